using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Linq;

namespace WSBuilder.Tests
{
    /// <summary>
    /// Plays the opponent of one table: it listens where the table sends (the table's opponent
    /// is at ::1, port 43006) and sends to the table's own port on 127.0.0.1.
    /// </summary>
    sealed class Peer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.IPv6Loopback, 43006);
        readonly BlockingCollection<Command> received = new BlockingCollection<Command>();

        public Peer()
        {
            listener.Start();
            Thread thread = new Thread(Accept);
            thread.IsBackground = true;
            thread.Start();
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    using (MemoryStream message = new MemoryStream())
                    {
                        client.GetStream().CopyTo(message);
                        Command got = new Command(message.ToArray());
                        received.Add(got);
                    }
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        public void Send(Command command)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", 43006))
            {
                byte[] data = command.Serialize();
                client.GetStream().Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// The next command of this code that the table sent; others before it are passed over.
        /// </summary>
        public Command Next(CommandCode code, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            Command command;
            while (received.TryTake(out command, end - DateTime.Now > TimeSpan.Zero ? end - DateTime.Now : TimeSpan.Zero))
            {
                if (command.Command_Code == code)
                    return command;
            }
            throw new TimeoutException("The table sent no " + code);
        }

        /// <summary>
        /// The last command of this code sent so far, once the table has been quiet for a moment.
        /// </summary>
        public Command Latest(CommandCode code)
        {
            Command last = Next(code);
            Command command;
            while (received.TryTake(out command, 500))
            {
                if (command.Command_Code == code)
                    last = command;
            }
            return last;
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}

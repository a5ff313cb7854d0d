using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WSBuilder.Tests
{
    /// <summary>
    /// A table for Alice as the lobby opens it, with the test as Bob across the network.
    /// </summary>
    sealed class Table : IDisposable
    {
        public readonly screen Screen;
        public readonly Form1 Main;
        public readonly Peer Bob = new Peer();

        public Table(bool started = true)
        {
            Main = Ui.Run(() => new Form1());
            List<string> deck = System.IO.File.ReadAllLines("Resources/deck.txt").Where(l => l.Trim() != "").ToList();
            Screen = Ui.Run(() =>
            {
                screen table = new screen(Main.newData, new Player("Alice", "127.0.0.1", deck), "::1");
                table.Owner = Main;
                table.Show();
                return table;
            });
            if (!started)
                return;
            Bob.Next(CommandCode.Check_Status);
            Bob.Send(new Command(CommandCode.Ready));
            Bob.Next(CommandCode.Start_Game);
            Bob.Send(new Command(CommandCode.Check_Status));
            Bob.Next(CommandCode.Ready);
            Bob.Send(new Command(CommandCode.Start_Game, "Bob", null, "::1"));
            Bob.Next(CommandCode.My_Info);
            Bob.Send(new Command(CommandCode.My_Info, new Player("Bob", "::1", deck)));
            Ui.WaitFor(() => Text("richTextBox3").Contains("Deck Card: 50"), "Bob's information");
        }

        public T Get<T>(string name)
        {
            return Ui.Run(() => Ui.Get<T>(Screen, name));
        }

        public string Text(string control)
        {
            return Ui.Get<Control>(Screen, control).Text;
        }

        public void Dispose()
        {
            Ui.Run(() =>
            {
                Screen.End_Receiver();
                Screen.Dispose();
                Main.Dispose();
            });
            Bob.Dispose();
        }
    }
}

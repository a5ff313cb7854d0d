/*
 * Drives the lobby window end to end from the main window. It checks that room announcements
 * arrive over UDP on port 43001, join requests over TCP on 43002, and answers to a joiner on
 * 43005, and that accepting a join opens the game table. Tests play the other machine with their
 * own sockets: a Host class repeats an announcement, and Announce builds it in the JSON form the
 * program reads, type names included. Each test closes its lobby or table and disposes the main
 * window, so the fixed ports are free for the next test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Xunit;

namespace WSBuilder.Tests
{
    public class LobbyTests
    {
        /// <summary>
        /// Starts the program's main window and opens the lobby from it, as DUEL does.
        /// </summary>
        static HostAndJoin OpenLobby(Form1 main)
        {
            // A lobby that a failed test left open would hold the lobby's ports.
            foreach (HostAndJoin left in Ui.Run(() => Application.OpenForms.OfType<HostAndJoin>().ToList()))
                Close(left);
            // The DUEL button handler is called by name on the main window, and it opens the
            // lobby.
            Ui.Run(() => Ui.Call(main, "btnDuel_Click", null, EventArgs.Empty));
            HostAndJoin lobby = Ui.Run(() => Application.OpenForms.OfType<HostAndJoin>().Single());
            // The lobby is returned only once its receiveTcp2 listener is set, so a test that
            // connects at once finds it ready.
            Ui.WaitFor(() => Ui.Get<TcpListener>(lobby, "receiveTcp2") != null, "the lobby to listen for answers");
            return lobby;
        }

        static void Close(HostAndJoin lobby)
        {
            // The Edit Deck handler serves as the way to close a lobby. The last test shows it
            // disposes the lobby and shows the main window again.
            Ui.Run(() => Ui.Call(lobby, "btnEditDeck_Click", null, EventArgs.Empty));
        }

        static T Control<T>(HostAndJoin lobby, string name) where T : Control
        {
            return Ui.Get<T>(lobby, name);
        }

        static string Announce(string name, params Player[] pending)
        {
            // The room's own address is left at the any-address. Players listed in Pending are
            // what the room list counts.
            Room room = new Room(name, "0.0.0.0");
            room.Pending.AddRange(pending);
            // TypeNameHandling.All writes a type entry for each object with short assembly names.
            // One test swaps the Room type name in that text to see the lobby pass it over.
            return JsonConvert.SerializeObject(room, Formatting.Indented, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All, TypeNameAssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple });
        }

        /// <summary>
        /// Announces a room to the lobby's own address every 300 ms, as a host does, until stopped.
        /// </summary>
        sealed class Host : IDisposable
        {
            /// <summary>
            /// The timer is kept so Dispose can stop the announcements. The UdpClient lives only in
            /// the timer's callback.
            /// </summary>
            readonly System.Threading.Timer timer;

            public Host(string lobbyAddress, string json)
            {
                UdpClient udp = new UdpClient();
                byte[] data = Encoding.UTF8.GetBytes(json);
                IPEndPoint to = new IPEndPoint(IPAddress.Parse(lobbyAddress), 43001);
                // The first datagram goes out at once and then one every 300 ms, so the lobby sees
                // the room again several times a second.
                timer = new System.Threading.Timer(_ => udp.Send(data, data.Length, to), null, 0, 300);
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void StartLoadsTheCatalogueAndDeckAndOpensTheLobbyWithThatDeck()
        {
            Form1 main = Ui.Run(() => { Form1 form = new Form1(); form.Show(); return form; });
            // The loaded catalogue holds 10 cards, at least one Climax and one Event. The deck
            // handed to the lobby holds 50 cards, all with names.
            Assert.Equal(10, main.newData.Count);
            Assert.Contains(main.newData, c => c.CardType == "Climax");
            Assert.Contains(main.newData, c => c.CardType == "Event");
            HostAndJoin lobby = OpenLobby(main);
            Assert.Same(main, Ui.Run(() => lobby.Owner));
            Assert.Equal("WS Duel", Ui.Run(() => lobby.Text));
            List<Card> deck = Ui.Get<List<Card>>(lobby, "deckList");
            Assert.Equal(50, deck.Count);
            Assert.All(deck, card => Assert.NotNull(card.CardName));
            // Opening the lobby hides the main window.
            Assert.False(Ui.Run(() => main.Visible));
            Close(lobby);
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void ThePlayerNameIsKeptInTheSettingsFileAndRequiredToHostOrJoin()
        {
            // Deleting the settings file first means any copy found later was written by opening
            // the lobby.
            File.Delete("setting.xml");
            Form1 main = Ui.Run(() => new Form1());
            HostAndJoin lobby = OpenLobby(main);
            Assert.True(File.Exists("setting.xml"));
            Ui.Post(() => Control<Button>(lobby, "btnHost").PerformClick());
            Assert.Equal("Please enter your name!", Ui.CloseMessage());
            Ui.Post(() => Control<Button>(lobby, "btnJoin").PerformClick());
            Assert.Equal("Please enter your name!", Ui.CloseMessage());
            // The refused clicks leave the host button in its idle text.
            Assert.Equal("HOST", Ui.Run(() => Control<Button>(lobby, "btnHost").Text));

            Ui.Run(() => Control<TextBox>(lobby, "txtName").Text = "Carol");
            // The name is saved as soon as it is typed, and a new lobby reads it back.
            Assert.Contains("<player-name>Carol</player-name>", File.ReadAllText("setting.xml"));
            Close(lobby);
            lobby = OpenLobby(main);
            Assert.Equal("Carol", Ui.Run(() => Control<TextBox>(lobby, "txtName").Text));
            Close(lobby);
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void HostAnnouncesTheRoomAndListensUntilCancelled()
        {
            Form1 main = Ui.Run(() => new Form1());
            HostAndJoin lobby = OpenLobby(main);
            Ui.Run(() =>
            {
                Control<TextBox>(lobby, "txtName").Text = "Carol";
                Control<TextBox>(lobby, "txtOppIP").Text = "127.0.0.1";
            });
            // The opponent address is set to loopback, and the test binds port 43001 there to
            // catch the host's announcement.
            using (UdpClient opponent = new UdpClient(new IPEndPoint(IPAddress.Loopback, 43001)))
            {
                opponent.Client.ReceiveTimeout = 5000;
                Ui.Run(() => Control<Button>(lobby, "btnHost").PerformClick());
                Assert.Equal("CANCEL", Ui.Run(() => Control<Button>(lobby, "btnHost").Text));
                Assert.Equal("ACCEPT", Ui.Run(() => Control<Button>(lobby, "btnJoin").Text));
                IPEndPoint from = null;
                string json = Encoding.UTF8.GetString(opponent.Receive(ref from));
                Assert.Equal("Carol", JsonConvert.DeserializeObject<Room>(json).Name);
                // Connecting to port 43002 shows the host is listening for join requests.
                using (TcpClient join = new TcpClient("127.0.0.1", 43002))
                {
                }

                // A second click on the host button cancels, and both buttons go back to their
                // idle texts.
                Ui.Run(() => Control<Button>(lobby, "btnHost").PerformClick());
                Assert.Equal("HOST", Ui.Run(() => Control<Button>(lobby, "btnHost").Text));
                Assert.Equal("JOIN", Ui.Run(() => Control<Button>(lobby, "btnJoin").Text));
                // The test drains what was sent before the cancel. After that, neither a datagram
                // within one second nor a connection to 43002 may succeed.
                Thread.Sleep(400);
                while (opponent.Available > 0)
                    opponent.Receive(ref from);
                opponent.Client.ReceiveTimeout = 1000;
                Assert.Throws<SocketException>(() => opponent.Receive(ref from));
                Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", 43002));
            }
            // Hosting again after the socket is closed shows the host can start anew.
            Ui.Run(() => Control<Button>(lobby, "btnHost").PerformClick());
            Assert.Equal("CANCEL", Ui.Run(() => Control<Button>(lobby, "btnHost").Text));
            Close(lobby);
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void FoundRoomsAreListedOnceAndDroppedWhenTheHostStops()
        {
            Form1 main = Ui.Run(() => new Form1());
            HostAndJoin lobby = OpenLobby(main);
            string address = Ui.Run(() => Control<TextBox>(lobby, "txtIPAddress").Text);
            ListView rooms = Control<ListView>(lobby, "roomListView");
            // Datagrams that are no room, or name a type no room holds, are passed over.
            using (UdpClient other = new UdpClient())
            {
                // One datagram is not JSON and the other names a type that is not a Room. If
                // either were listed, the wait below would end early or the count would later be
                // wrong.
                foreach (string text in new[] { "hello", Announce("Dave").Replace("WSBuilder.Room, WSBuilder", "System.IO.FileInfo, mscorlib") })
                    other.Send(Encoding.UTF8.GetBytes(text), Encoding.UTF8.GetByteCount(text), new IPEndPoint(IPAddress.Parse(address), 43001));
            }
            using (new Host(address, Announce("Dave", new Player("Erin", "10.0.0.9"))))
            {
                Ui.WaitFor(() => rooms.Items.Count == 1, "the room in the list");
                // A second of repeated announcements must still give one row: the name, the
                // address it came from, and a pending count of 1.
                Thread.Sleep(1000);
                string[] row = Ui.Run(() => rooms.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
                Assert.Equal(new[] { "Dave", address, "1" }, row);
                Assert.Equal(1, Ui.Run(() => rooms.Items.Count));

                // Hosting and cancelling while the room is listed lists it again as before.
                Ui.Run(() =>
                {
                    Control<TextBox>(lobby, "txtName").Text = "Carol";
                    Control<TextBox>(lobby, "txtOppIP").Text = "127.0.0.9";
                    // Hosting and cancelling in one step must not leave the room list empty or
                    // doubled.
                    Control<Button>(lobby, "btnHost").PerformClick();
                    Control<Button>(lobby, "btnHost").PerformClick();
                });
                Ui.WaitFor(() => rooms.Items.Count == 1, "the room in the list again");
                Thread.Sleep(1000);
                Assert.Equal(row, Ui.Run(() => rooms.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()));
            }
            // After Host stops, the room must disappear within a longer wait than the other checks
            // allow.
            Ui.WaitFor(() => rooms.Items.Count == 0, "the room to be dropped", 4);
            Close(lobby);
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void JoinAsksTheHostAndTheHostListsTheJoinerOnce()
        {
            Form1 main = Ui.Run(() => new Form1());
            HostAndJoin lobby = OpenLobby(main);
            string address = Ui.Run(() => Control<TextBox>(lobby, "txtIPAddress").Text);
            Ui.Run(() => Control<TextBox>(lobby, "txtName").Text = "Frank");
            ListView rooms = Control<ListView>(lobby, "roomListView");
            // The test plays the room's host by listening on 43002 at the lobby's own address,
            // where the join request is sent.
            TcpListener host = new TcpListener(IPAddress.Parse(address), 43002);
            host.Start();
            using (new Host(address, Announce("Dave")))
            {
                Ui.WaitFor(() => rooms.Items.Count == 1, "the room in the list");
                Ui.Run(() => rooms.Items[0].Selected = true);
                Ui.Run(() => Control<Button>(lobby, "btnJoin").PerformClick());
                using (TcpClient request = host.AcceptTcpClient())
                using (MemoryStream message = new MemoryStream())
                {
                    // CopyTo reads until the joiner closes the connection, so the whole command is
                    // read before it is parsed.
                    request.GetStream().CopyTo(message);
                    Command ask = new Command(message.ToArray());
                    Assert.Equal(CommandCode.Can_I_Join, ask.Command_Code);
                    Assert.Equal("Frank", (string)ask.Data1["Name"]);
                }
            }
            host.Stop();
            Close(lobby);

            lobby = OpenLobby(main);
            Ui.Run(() =>
            {
                Control<TextBox>(lobby, "txtName").Text = "Dave";
                Control<TextBox>(lobby, "txtOppIP").Text = "127.0.0.1";
            });
            Ui.Run(() => Control<Button>(lobby, "btnHost").PerformClick());
            rooms = Control<ListView>(lobby, "roomListView");
            // The same join request is sent twice, some time apart, and the list still holds one
            // row.
            for (int i = 0; i < 2; i++)
            {
                using (TcpClient join = new TcpClient("127.0.0.1", 43002))
                {
                    byte[] data = new Command(CommandCode.Can_I_Join, new Player("Frank", "10.0.0.9")).Serialize();
                    join.GetStream().Write(data, 0, data.Length);
                }
                Ui.WaitFor(() => rooms.Items.Count == 1, "the joiner in the list");
                Thread.Sleep(700);
            }
            Assert.Equal(1, Ui.Run(() => rooms.Items.Count));
            Assert.Equal("Frank", Ui.Run(() => rooms.Items[0].Text));
            // The listed address is the loopback address the request came from, not the one
            // written in the Player.
            Assert.Equal("127.0.0.1", Ui.Run(() => rooms.Items[0].SubItems[1].Text));
            Close(lobby);
            Ui.Run(() => main.Dispose());
        }

        static screen Table(Form1 main)
        {
            screen table = null;
            // The table opens without a call the test could wait on, so the open forms are checked
            // until a screen appears.
            Ui.WaitFor(() => (table = Application.OpenForms.OfType<screen>().FirstOrDefault()) != null, "the game table");
            return table;
        }

        static void Leave(screen table)
        {
            // The table plays against itself here, since its opponent's address is this machine;
            // it is left once its own handshake is over, which ends with its own information.
            Ui.WaitFor(() => Ui.Get<bool>(table, "IsMyInfo"), "the table's handshake");
            Ui.Run(() =>
            {
                table.End_Receiver();
                table.Dispose();
            });
        }

        [Fact]
        public void AcceptClosesTheLobbiesAndOpensTheTableFacingTheOtherPlayer()
        {
            Form1 main = Ui.Run(() => new Form1());
            HostAndJoin lobby = OpenLobby(main);
            Ui.Run(() =>
            {
                Control<TextBox>(lobby, "txtName").Text = "Dave";
                Control<TextBox>(lobby, "txtOppIP").Text = "127.0.0.1";
            });
            Ui.Run(() => Control<Button>(lobby, "btnHost").PerformClick());
            // Binding the joiner to a second loopback address makes its address differ from the
            // host's, so table.oppIP can show which one was taken.
            using (TcpClient join = new TcpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 0)))
            {
                join.Connect("127.0.0.1", 43002);
                byte[] data = new Command(CommandCode.Can_I_Join, new Player("Frank", "127.0.0.2")).Serialize();
                join.GetStream().Write(data, 0, data.Length);
            }
            ListView rooms = Control<ListView>(lobby, "roomListView");
            Ui.WaitFor(() => rooms.Items.Count == 1, "the joiner in the list");
            Ui.Run(() => rooms.Items[0].Selected = true);
            Ui.Run(() => Control<Button>(lobby, "btnJoin").PerformClick());
            screen table = Table(main);
            Assert.True(Ui.Run(() => lobby.IsDisposed));
            Assert.Equal("127.0.0.2", table.oppIP);
            Assert.Same(main, Ui.Run(() => table.Owner));
            Leave(table);

            lobby = OpenLobby(main);
            Ui.Run(() => Control<TextBox>(lobby, "txtName").Text = "Frank");
            // This lobby only waits as a joiner. An OK answer on 43005 opens the table facing the
            // answering machine, and the address inside the answer becomes this player's own.
            using (TcpClient answer = new TcpClient("127.0.0.1", 43005))
            {
                byte[] data = new Command(CommandCode.OK_to_Join, "127.0.0.3").Serialize();
                answer.GetStream().Write(data, 0, data.Length);
            }
            table = Table(main);
            Assert.True(Ui.Run(() => lobby.IsDisposed));
            Assert.Equal("127.0.0.1", table.oppIP);
            Assert.Equal("127.0.0.3", Ui.Get<Player>(table, "me").IpAddress);
            Leave(table);
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void AFullRoomIsReportedToTheJoiner()
        {
            Form1 main = Ui.Run(() => new Form1());
            HostAndJoin lobby = OpenLobby(main);
            using (TcpClient answer = new TcpClient("127.0.0.1", 43005))
            {
                byte[] data = new Command(CommandCode.Cant_Join_Room_Full).Serialize();
                answer.GetStream().Write(data, 0, data.Length);
            }
            // A full-room answer shows a message and leaves the lobby open.
            Assert.Equal("Can't join, the room is full.", Ui.CloseMessage());
            Assert.False(Ui.Run(() => lobby.IsDisposed));
            // The joiner still hears the answer of another room it asks.
            using (TcpClient answer = new TcpClient("127.0.0.1", 43005))
            {
                byte[] data = new Command(CommandCode.OK_to_Join, "127.0.0.3").Serialize();
                answer.GetStream().Write(data, 0, data.Length);
            }
            Leave(Table(main));
            Assert.True(Ui.Run(() => lobby.IsDisposed));
            Ui.Run(() => main.Dispose());
        }

        [Fact]
        public void EditDeckStopsTheLobbyAndShowsTheMainWindowAgain()
        {
            Form1 main = Ui.Run(() => { Form1 form = new Form1(); form.Show(); return form; });
            HostAndJoin lobby = OpenLobby(main);
            Ui.Run(() => Control<Button>(lobby, "btnEditDeck").PerformClick());
            Assert.True(Ui.Run(() => lobby.IsDisposed));
            Assert.True(Ui.Run(() => main.Visible));
            // TcpListener.Start throws if the port is still bound, so starting on 43005 shows Edit
            // Deck released the lobby's answer port.
            TcpListener answers = new TcpListener(IPAddress.Any, 43005);
            answers.Start();
            answers.Stop();
            lobby = OpenLobby(main);
            Assert.False(Ui.Run(() => main.Visible));
            Close(lobby);
            Ui.Run(() => main.Dispose());
        }
    }
}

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
            Ui.WaitFor(() => Text("txtOppInfo").Contains("Deck Card: 50"), "Bob's information");
        }

        /// <summary>
        /// Opens the control's menu as a right click does and chooses the item with this text.
        /// </summary>
        public void Menu(Control source, string item)
        {
            Ui.Run(() =>
            {
                // A right click tells the menu which control it opens on before it shows.
                typeof(ContextMenuStrip).GetMethod("SetSourceControl", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(source.ContextMenuStrip, new object[] { source });
                source.ContextMenuStrip.Show(source, new System.Drawing.Point(1, 1));
            });
            Ui.Post(() =>
            {
                ContextMenuStrip strip = source.ContextMenuStrip;
                ToolStripItem chosen = strip.Items.Cast<ToolStripItem>().First(i => i.Text == item);
                strip.Close();
                typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(strip, new object[] { new ToolStripItemClickedEventArgs(chosen) });
            });
        }

        /// <summary>
        /// Takes the next commands of these codes that the table sent and sends them back, as an
        /// opponent who made the same moves would.
        /// </summary>
        public void Echo(params CommandCode[] codes)
        {
            foreach (Command command in codes.Select(code => code == CommandCode.My_Info ? Bob.Latest(code) : Bob.Next(code)).ToList())
            {
                if (command.Command_Code == CommandCode.My_Info)
                {
                    command.Data1["Name"] = "Bob";
                    command.Data1["IpAddress"] = "::1";
                }
                Bob.Send(command);
            }
        }

        /// <summary>
        /// Moves the first card of the deck with this number to the top and draws it.
        /// </summary>
        public PictureBox Draw(string cardNo)
        {
            List<Card> deck = Get<List<Card>>("deckList");
            Panel hand = Get<Panel>("myHandZone");
            int before = Ui.Run(() => hand.Controls.Count);
            Ui.Run(() =>
            {
                Card card = deck.First(c => c.CardNo == cardNo);
                deck.Remove(card);
                deck.Add(card);
            });
            Menu(Get<PictureBox>("myDeck"), "Draw Card");
            Bob.Next(CommandCode.My_Info);
            Ui.WaitFor(() => hand.Controls.Count == before + 1 && hand.Controls[before].Tag != null, "the drawn card");
            return Ui.Run(() => (PictureBox)hand.Controls[before]);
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

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WSBuilder.Tests
{
    public class TableTests
    {
        static void ClickMenu(Table table, string menu, string item, Control source = null)
        {
            ContextMenuStrip strip = Ui.Get<ContextMenuStrip>(table.Screen, menu);
            ToolStripItem clicked = strip.Items.Cast<ToolStripItem>().First(i => i.Name == item || i.Text == item);
            Ui.Post(() => Ui.Call(table.Screen, menu.Replace("deck_ContextMenu", "deck_ContextMenu") + "_ItemClicked", strip, new ToolStripItemClickedEventArgs(clicked)));
        }

        [Fact]
        public void GameStartNamesBothPlayersAndFillsTheOpponentPanel()
        {
            using (Table table = new Table())
            {
                Assert.Equal("Alice VS   Bob", Ui.Run(() => table.Text("txtMainPlayerName")));
                string panel = Ui.Run(() => table.Text("richTextBox3"));
                Assert.Contains("IP: ::1", panel);
                Assert.Contains("Deck Card: 50", panel);
                int dice = int.Parse(Ui.Run(() => table.Text("lblDicePoint")));
                Assert.InRange(dice, 1, 6);
            }
        }

        [Fact]
        public void DrawMovesTheTopCardIntoTheHandAndTheOpponentFollows()
        {
            using (Table table = new Table())
            {
                Card top = table.Get<List<Card>>("deckList").Last();
                Ui.Post(() => Ui.Call(table.Screen, "deck_ContextMenu_ItemClicked", Ui.Get<ContextMenuStrip>(table.Screen, "deck_ContextMenu"),
                    new ToolStripItemClickedEventArgs(Ui.Get<ToolStripMenuItem>(table.Screen, "Draw"))));
                Command draw = table.Bob.Next(CommandCode.Draw_X_Card);
                Command info = table.Bob.Next(CommandCode.My_Info);
                Assert.Equal(49, table.Get<List<Card>>("deckList").Count);
                Panel hand = table.Get<Panel>("myHandZone");
                Assert.Same(top, Ui.Run(() => hand.Controls[0].Tag));
                Assert.Equal("49", Ui.Run(() => table.Text("myDeckNumber")));
                table.Bob.Send(draw);
                table.Bob.Send(info);
                Ui.WaitFor(() => table.Text("richTextBox3").Contains("Hand Card: 1"), "the opponent's hand to grow");
                Assert.Contains("Deck Card: 49", Ui.Run(() => table.Text("richTextBox3")));
                Assert.Equal("49", Ui.Run(() => table.Text("oppDeckNumber")));
            }
        }
    }
}

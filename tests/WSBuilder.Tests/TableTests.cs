using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WSBuilder.Tests
{
    public class TableTests
    {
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
                table.Menu(table.Get<PictureBox>("myDeck"), "Draw Card");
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

        [Fact]
        public void DrawingFromAnEmptyDeckSaysDeckOutAndLeavesTheTableUsable()
        {
            using (Table table = new Table())
            {
                Ui.Run(() => table.Get<List<Card>>("deckList").Clear());
                table.Menu(table.Get<PictureBox>("myDeck"), "Draw Card");
                Assert.Equal("Deck Out! Please Return Deck", Ui.CloseMessage());
                Assert.False(table.Get<bool>("lockControl"));
            }
        }

        [Fact]
        public void ShuffleReordersTheDeckAndTellsTheOpponentTheOrder()
        {
            using (Table table = new Table())
            {
                List<string> before = table.Get<List<Card>>("deckList").Select(c => c.CardNo).ToList();
                table.Menu(table.Get<PictureBox>("myDeck"), "Shuffle");
                Command shuffle = table.Bob.Next(CommandCode.Shuffle);
                List<string> after = table.Get<List<Card>>("deckList").Select(c => c.CardNo).ToList();
                Assert.NotEqual(before, after);
                Assert.Equal(after, ((JArray)shuffle.Data1).ToObject<List<string>>());
            }
        }

        [Fact]
        public void PointingAtACardShowsItsPictureAndDetails()
        {
            using (Table table = new Table())
            {
                PictureBox climax = table.Draw("WD-009");
                Ui.Run(() => Ui.Call(table.Screen, "SearchPicBox_MouseHover", climax, System.EventArgs.Empty));
                string details = Ui.Run(() => table.Text("richTextBox1"));
                Assert.Contains("Festival Night", details);
                Assert.Contains("Card No: WD-009", details);
                Assert.Contains("Climax Trigger: soul", Ui.Run(() => table.Text("richTextBox2")));
                PictureBox preview = table.Get<PictureBox>("PreviewCard");
                Assert.NotNull(Ui.Run(() => preview.Image));
                Assert.Equal(182, Ui.Run(() => preview.Width));
            }
        }

        [Fact]
        public void PlayingToStagePutsTheCardInTheChosenSlotOnBothTables()
        {
            using (Table table = new Table())
            {
                PictureBox card = table.Draw("WD-005");
                table.Menu(card, "To Stage");
                PictureBox slot = table.Get<PictureBox>("myChar2");
                Ui.WaitFor(() => slot.BackColor == Color.Aqua, "the stage slots to light up");
                Ui.Run(() => Ui.Call(table.Screen, "toStage_Click", slot, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Ui.WaitFor(() => slot.Tag != null, "the card on the stage");
                Assert.Equal("WD-005", Ui.Run(() => ((Card)slot.Tag).CardNo));
                Assert.Equal(8000, Ui.Run(() => (int)table.Get<NumericUpDown>("powerChar2").Value));
                Assert.Equal("WD-005", (string)table.Bob.Next(CommandCode.Play_Charater).Data1);
                table.Echo(CommandCode.Update_Power_Character, CommandCode.My_Info);
                PictureBox opposite = table.Get<PictureBox>("oppChar2");
                Ui.WaitFor(() => opposite.Tag != null, "the card on the opponent's stage");
                Assert.Equal("WD-005", Ui.Run(() => ((Card)opposite.Tag).CardNo));
                Assert.Equal("8000", Ui.Run(() => table.Text("OppCharPower2")));
            }
        }
    }
}

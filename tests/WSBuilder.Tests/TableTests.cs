using System.Collections.Generic;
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
    }
}

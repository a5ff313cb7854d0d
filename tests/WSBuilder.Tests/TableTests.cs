/*
 * Drives a full game table through its private handlers and fields, reached by name, and checks
 * both halves of every move. The local table changes its own zones and lists, and the command it
 * sends is picked up at the opponent's end. The same command is then sent back, so the table's
 * view of the opponent mirrors the move. Table wraps one running table: Get reads a field by name,
 * Text reads a control's text, Menu picks a context-menu item, Draw puts a given card in hand, and
 * Bob.Next and Bob.Send take and give commands on the opponent's connection. Most effects are
 * asynchronous, so each test waits on a visible condition before asserting. Several waits also
 * allow for cards that are still being animated.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WSBuilder.Tests
{
    /// <summary>
    /// Each test builds its own Table in a using block, so every test starts from a fresh 50-card
    /// deck and an empty board and nothing carries over.
    /// </summary>
    public class TableTests
    {
        [Fact]
        public void GameStartNamesBothPlayersAndFillsTheOpponentPanel()
        {
            using (Table table = new Table())
            {
                // The exact spacing between the two names is part of the assertion: VS is followed
                // by three spaces.
                Assert.Equal("Alice VS   Bob", Ui.Run(() => table.Text("txtMainPlayerName")));
                string panel = Ui.Run(() => table.Text("txtOppInfo"));
                // At game start the opponent panel shows the opponent's address and the full
                // 50-card deck.
                Assert.Contains("IP: ::1", panel);
                Assert.Contains("Deck Card: 50", panel);
                // The dice label must hold a whole number from 1 to 6; int.Parse throws if it is
                // not a number.
                int dice = int.Parse(Ui.Run(() => table.Text("lblDicePoint")));
                Assert.InRange(dice, 1, 6);
            }
        }

        [Fact]
        public void DrawMovesTheTopCardIntoTheHandAndTheOpponentFollows()
        {
            using (Table table = new Table())
            {
                // The top of the deck is the last element of deckList, so drawing takes
                // deckList.Last() and leaves 49.
                Card top = table.Get<List<Card>>("deckList").Last();
                table.Menu(table.Get<PictureBox>("myDeck"), "Draw Card");
                Ui.WaitFor(() => table.Get<List<Card>>("deckList").Count == 49, "the card to leave the deck");
                Panel hand = table.Get<Panel>("myHandZone");
                Assert.Same(top, Ui.Run(() => hand.Controls[0].Tag));
                Assert.Equal("49", Ui.Run(() => table.Text("myDeckNumber")));
                // Echoing the draw and the follow-up My_Info is what updates the opponent panel,
                // to one card in hand and 49 in the deck.
                table.Echo(CommandCode.Draw_X_Card, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("txtOppInfo").Contains("Hand Card: 1"), "the opponent's hand to grow");
                Assert.Contains("Deck Card: 49", Ui.Run(() => table.Text("txtOppInfo")));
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
                // Drawing from an empty deck shows this exact message, and lockControl must come
                // back false so the table still accepts input.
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
                // Shuffle's Data1 carries the complete new order as a JSON array of card numbers,
                // bottom first, matching deckList after the shuffle.
                Command shuffle = table.Bob.Next(CommandCode.Shuffle);
                List<string> after = table.Get<List<Card>>("deckList").Select(c => c.CardNo).ToList();
                // A shuffle that reproduced the old order of 50 cards would fail this; the chance
                // is negligible.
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
                // The hover handler is called directly by name with the drawn card's box as
                // sender, as if the pointer had rested on it.
                Ui.Run(() => Ui.Call(table.Screen, "SearchPicBox_MouseHover", climax, System.EventArgs.Empty));
                string details = Ui.Run(() => table.Text("txtCardDetails"));
                Assert.Contains("Festival Night", details);
                Assert.Contains("Card No: WD-009", details);
                Assert.Contains("Climax Trigger: soul", Ui.Run(() => table.Text("txtCardText")));
                PictureBox preview = table.Get<PictureBox>("PreviewCard");
                Assert.NotNull(Ui.Run(() => preview.Image));
                // The preview is shown at a width of 182 pixels whatever the size of the box that
                // was hovered.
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
                // Choosing a stage slot works in two steps: the menu lights the slots aqua, then a
                // left click on one calls toStage_Click.
                Ui.WaitFor(() => slot.BackColor == Color.Aqua, "the stage slots to light up");
                Ui.Run(() => Ui.Call(table.Screen, "toStage_Click", slot, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Ui.WaitFor(() => slot.Tag != null, "the card on the stage");
                Assert.Equal("WD-005", Ui.Run(() => ((Card)slot.Tag).CardNo));
                // The power box for slot 2 takes the card's printed power, 8000 for this card.
                Assert.Equal(8000, Ui.Run(() => (int)table.Get<NumericUpDown>("powerChar2").Value));
                Assert.Equal("WD-005", (string)table.Bob.Next(CommandCode.Play_Charater).Data1);
                // The card reaches the opponent's slot 2 once Update_Power_Character and My_Info
                // are echoed, and its power shows as 8000.
                table.Echo(CommandCode.Update_Power_Character, CommandCode.My_Info);
                PictureBox opposite = table.Get<PictureBox>("oppChar2");
                Ui.WaitFor(() => opposite.Tag != null, "the card on the opponent's stage");
                Assert.Equal("WD-005", Ui.Run(() => ((Card)opposite.Tag).CardNo));
                Assert.Equal("8000", Ui.Run(() => table.Text("OppCharPower2")));
            }
        }
    
        /// <summary>
        /// Puts a card on the named stage slot and waits for both tables to show it. Only My_Info
        /// is echoed, which is enough to fill the opponent's slot. The opponent's slot name comes
        /// from the local one, for example myChar3 becomes oppChar3.
        /// </summary>
        static PictureBox OnStage(Table table, string cardNo, string slotName)
        {
            PictureBox card = table.Draw(cardNo);
            table.Menu(card, "To Stage");
            PictureBox slot = table.Get<PictureBox>(slotName);
            Ui.WaitFor(() => slot.BackColor == Color.Aqua, "the stage slots to light up");
            Ui.Run(() => Ui.Call(table.Screen, "toStage_Click", slot, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Ui.WaitFor(() => slot.Tag != null, "the card on the stage");
            table.Echo(CommandCode.My_Info);
            PictureBox opposite = table.Get<PictureBox>(slotName.Replace("my", "opp"));
            Ui.WaitFor(() => opposite.Tag != null, "the card on the opponent's stage");
            return slot;
        }

        [Fact]
        public void ChangingAStagePowerShowsItInTheOpponentsBoxForThatSlot()
        {
            using (Table table = new Table())
            {
                OnStage(table, "WD-003", "myChar3");
                NumericUpDown power = table.Get<NumericUpDown>("powerChar3");
                // Setting the power can send more than one Update_Power_Character, so the loop
                // skips them until one carries 6500.
                Ui.Run(() => power.Value = 6500);
                Command change = table.Bob.Next(CommandCode.Update_Power_Character);
                // Data2 comes back from JSON as a boxed long, so it is unboxed as long before
                // narrowing to int.
                while ((int)(long)change.Data2 != 6500)
                    change = table.Bob.Next(CommandCode.Update_Power_Character);
                // Only the 6500 update is sent back. Slot 3's opponent box must show it, and slot
                // 2's box must stay empty.
                table.Bob.Send(change);
                Ui.WaitFor(() => table.Text("OppCharPower3") == "6500", "the opponent's power box");
                Assert.Equal("", Ui.Run(() => table.Text("OppCharPower2")));
                // The power stays through the opponent's next move.
                Player bob = new Player("Bob", "::1");
                // StageList is zero-based, so index 2 is slot 3, the slot where the card already
                // stands.
                bob.StageList[2] = "WD-003";
                bob.HandList.Add("WD-001");
                table.Bob.Send(new Command(CommandCode.My_Info, bob));
                Ui.WaitFor(() => table.Text("txtOppInfo").Contains("Hand Card: 1"), "the opponent's next information");
                // A My_Info that names the same card on the same slot must not reset the power box
                // to the card's printed value.
                Assert.Equal("6500", Ui.Run(() => table.Text("OppCharPower3")));
            }
        }

        [Fact]
        public void MenusMoveCardsBetweenZonesAndTheOpponentFollows()
        {
            using (Table table = new Table())
            {
                PictureBox slot = OnStage(table, "WD-001", "myChar1");
                table.Menu(slot, "To Hand");
                Panel hand = table.Get<Panel>("myHandZone");
                Ui.WaitFor(() => hand.Controls.Count == 1 && hand.Controls[0].Tag != null, "the card back in the hand");
                Assert.Null(Ui.Run(() => slot.Tag));
                // To_Hand and My_Info together empty the opponent's view of slot 1.
                table.Echo(CommandCode.To_Hand, CommandCode.My_Info);
                PictureBox opposite = table.Get<PictureBox>("oppChar1");
                Ui.WaitFor(() => opposite.Tag == null, "the opponent's stage to empty");

                PictureBox card = Ui.Run(() => (PictureBox)hand.Controls[0]);
                table.Menu(card, "To Memory");
                // The memory card's own box is read from the hand panel's first control, since it
                // is the only card there after the return.
                Ui.WaitFor(() => table.Get<List<Card>>("memoryList").Count == 1, "the card in memory");
                table.Echo(CommandCode.To_Memory, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppMemoryNumber") == "1", "the opponent's memory count");

                card = table.Draw("WD-002");
                table.Menu(card, "To Clock");
                Ui.WaitFor(() => table.Get<PictureBox>("myClock1").Tag != null, "the card on the clock");
                table.Echo(CommandCode.To_Clock, CommandCode.My_Info);
                Ui.WaitFor(() => table.Get<PictureBox>("oppClock1").Tag != null, "the opponent's clock");
                // The opponent's piles show the whole card, as mine do.
                Assert.All(new[] { "oppClock1", "oppMemory", "oppWaitingRoom" }, box => Assert.Equal(PictureBoxSizeMode.StretchImage, Ui.Run(() => table.Get<PictureBox>(box).SizeMode)));

                card = table.Draw("WD-004");
                table.Menu(card, "To Stock");
                Ui.WaitFor(() => table.Get<List<Card>>("stockList").Count == 1, "the card in stock");
                table.Echo(CommandCode.To_Stock, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppStockNumber") == "1", "the opponent's stock count");

                card = table.Draw("WD-006");
                table.Menu(card, "To Level");
                Ui.WaitFor(() => table.Get<PictureBox>("myLevel1").Tag != null, "the card on level");
                table.Echo(CommandCode.To_Level, CommandCode.My_Info);

                card = table.Draw("WD-007");
                int deck = table.Get<List<Card>>("deckList").Count;
                table.Menu(card, "To Bottom Deck");
                Ui.WaitFor(() => table.Get<List<Card>>("deckList").Count == deck + 1, "the card under the deck");
                // Bottom of the deck is index 0, the opposite end from the top, so the moved card
                // is deckList[0] and the count grows by one.
                Assert.Equal("WD-007", table.Get<List<Card>>("deckList")[0].CardNo);
                table.Echo(CommandCode.To_BottomDeck, CommandCode.My_Info);

                card = table.Draw("WD-008");
                table.Menu(card, "Discard");
                Ui.WaitFor(() => table.Get<List<Card>>("waitingRoom").Count == 1, "the card in the waiting room");
                table.Echo(CommandCode.To_WaitingRoom, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppWRNumber") == "1", "the opponent's waiting room count");

                table.Menu(table.Get<PictureBox>("myWaitingRoom"), "Return Top Card");
                // Return Top Card takes the last card discarded, WD-008, off the waiting room and
                // puts it on top of the deck, leaving the waiting room empty.
                Ui.WaitFor(() => table.Get<List<Card>>("deckList").Last().CardNo == "WD-008", "the card on top of the deck");
                Assert.Empty(table.Get<List<Card>>("waitingRoom"));
                table.Echo(CommandCode.To_TopDeck, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppWRNumber") == "0", "the opponent's waiting room to empty");
                // Every card drawn in this test has been moved on, so the hand ends empty.
                Assert.Equal(0, Ui.Run(() => hand.Controls.Count));
            }
        }

        [Fact]
        public void RestReverseAndChangeZoneTurnAndMoveTheCardOnBothTables()
        {
            using (Table table = new Table())
            {
                PictureBox reversed = OnStage(table, "WD-003", "myChar1");
                // The five opponent slot boxes and their starting places are kept, because resting
                // and moving shift them and the later bounds are checked against these places.
                PictureBox[] theirs = Enumerable.Range(1, 5).Select(i => table.Get<PictureBox>("oppChar" + i)).ToArray();
                Point[] places = Ui.Run(() => theirs.Select(box => box.Location).ToArray());
                // Before any turn, the opponent's view of an upright WD-003 does not have the mark
                // at the top left, so the opponent's cards are drawn turned round.
                Assert.False(MarkAtTopLeft(theirs[0]));
                table.Menu(reversed, "Reverse");
                Ui.WaitFor(() => !MarkAtTopLeft(reversed), "the card to turn");
                table.Echo(CommandCode.Reverse_Card);
                Ui.WaitFor(() => MarkAtTopLeft(theirs[0]), "the opponent's card to turn");

                PictureBox rested = OnStage(table, "WD-001", "myChar4");
                table.Menu(rested, "Rest");
                // Resting turns the card sideways, from 65 wide to 91 wide; standing again brings
                // it back to 65.
                Ui.WaitFor(() => rested.Width == 91, "the card to rest");
                table.Echo(CommandCode.Rest_Card);
                Ui.WaitFor(() => theirs[3].Width == 91, "the opponent's card to rest");
                table.Menu(rested, "Rest");
                Ui.WaitFor(() => rested.Width == 65, "the card to stand");
                table.Echo(CommandCode.Rest_Card);
                Ui.WaitFor(() => theirs[3].Width == 65, "the opponent's card to stand");
                table.Menu(rested, "Rest");
                // The third Rest is echoed without first waiting on the local box, so the opponent
                // side must rest the card again from the command alone.
                table.Echo(CommandCode.Rest_Card);
                Ui.WaitFor(() => theirs[3].Width == 91, "the opponent's card to rest again");

                // The rested card changes places with the reversed one: each keeps its turn, in the
                // slot's own place, with its power.
                ChangeZone(table, rested, "myChar1");
                // The mover's information comes while the card is still on its way.
                table.Echo(CommandCode.Character_Change_Zone, CommandCode.My_Info);
                // Slot 1 now holds WD-001 and slot 4 holds WD-003 on the opponent's side.
                Ui.WaitFor(() => CardNo(theirs[0]) == "WD-001" && CardNo(theirs[3]) == "WD-003", "the cards to change places on the opponent's side");
                Settle(table);
                // The rested card keeps its sideways size in its new slot, offset from the slot's
                // place. A slot at (x, y) becomes (x − 12, y + 12) with size 91 by 65.
                Assert.Equal(new Rectangle(places[0].X - 12, places[0].Y + 12, 91, 65), Ui.Run(() => theirs[0].Bounds));
                Assert.Equal(new Rectangle(places[3], new Size(65, 91)), Ui.Run(() => theirs[3].Bounds));
                Assert.True(MarkAtTopLeft(theirs[3]));
                // The reversed card kept its power of 5500 when it moved to slot 4.
                Assert.Equal("5500", Ui.Run(() => table.Text("OppCharPower4")));

                // The rested card goes on to an empty slot, and shows there whole.
                ChangeZone(table, table.Get<PictureBox>("myChar1"), "myChar2");
                // Slot 1 must go back to upright size at its own place once emptied, while slot 2
                // takes the rested card, offset and sideways.
                table.Echo(CommandCode.Character_Change_Zone, CommandCode.My_Info);
                Ui.WaitFor(() => CardNo(theirs[1]) == "WD-001" && theirs[0].Tag == null, "the card in the empty slot on the opponent's side");
                Settle(table);
                Assert.Equal(new Rectangle(places[1].X - 12, places[1].Y + 12, 91, 65), Ui.Run(() => theirs[1].Bounds));
                Assert.Equal(PictureBoxSizeMode.StretchImage, Ui.Run(() => theirs[1].SizeMode));
                Assert.Equal(new Rectangle(places[0], new Size(65, 91)), Ui.Run(() => theirs[0].Bounds));
            }
        }

        /// <summary>
        /// Waits until the table has handled what the opponent sent before.
        /// </summary>
        static void Settle(Table table)
        {
            // A fresh mark, chosen so no earlier chat line can match it by chance.
            string mark = System.Guid.NewGuid().ToString("N");
            table.Bob.Send(new Command(CommandCode.Send_Message, mark));
            // Once the mark shows in the chat log, every command sent before it has been handled,
            // assuming commands are handled in the order they arrive.
            Ui.WaitFor(() => table.Text("txtChatLog").Contains(mark), "the opponent's commands to be handled");
        }

        static void ChangeZone(Table table, PictureBox slot, string targetName)
        {
            // The card number is read before the move, because the wait that follows checks that
            // the target slot now holds that same card.
            string moved = CardNo(slot);
            table.Menu(slot, "Change Zone");
            PictureBox target = table.Get<PictureBox>(targetName);
            Ui.WaitFor(() => target.BackColor == Color.Aqua, "the stage slots to light up");
            Ui.Run(() => Ui.Call(table.Screen, "toOtherZone_Click", target, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
            Ui.WaitFor(() => CardNo(target) == moved, "the card in the other slot");
        }

        /// <summary>
        /// Whether the box shows WD-003's mark at the top left, as an upright card of mine and a
        /// reversed card of the opponent's do.
        /// </summary>
        static bool MarkAtTopLeft(PictureBox box)
        {
            // Colors are compared through ToArgb, because Color equality also compares how the
            // color was made, and a pixel read from GetPixel never equals the named Color.Black.
            return Ui.Run(() => box.Image != null && ((Bitmap)box.Image).GetPixel(5, 5).ToArgb() == Color.Black.ToArgb());
        }

        [Fact]
        public void StandAllStandsEveryRestedCardOnBothTables()
        {
            using (Table table = new Table())
            {
                PictureBox first = OnStage(table, "WD-001", "myChar1");
                PictureBox second = OnStage(table, "WD-002", "myChar2");
                Point place = Ui.Run(() => first.Location);
                table.Menu(first, "Rest");
                table.Echo(CommandCode.Rest_Card);
                table.Menu(second, "Rest");
                table.Echo(CommandCode.Rest_Card);
                Ui.WaitFor(() => table.Get<PictureBox>("oppChar2").Width == 91, "the opponent's cards to rest");
                // Stand All is called with a null sender, since only the mouse arguments are
                // passed.
                Ui.Run(() => Ui.Call(table.Screen, "btnStandAll_MouseClick", null, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Assert.Equal(65, Ui.Run(() => first.Width));
                Assert.Equal(65, Ui.Run(() => second.Width));
                // Standing puts each card back at its upright place, not the offset place it held
                // while rested.
                Assert.Equal(place, Ui.Run(() => first.Location));
                table.Echo(CommandCode.Stand_All);
                Ui.WaitFor(() => table.Get<PictureBox>("oppChar1").Width == 65 && table.Get<PictureBox>("oppChar2").Width == 65, "the opponent's cards to stand");
            }
        }
    
        static void Press(Table table, string button)
        {
            // Handlers are reached by the name pattern button + "_Click", for example
            // btnTakeDamage becomes btnTakeDamage_Click, with a null sender.
            Ui.Post(() => Ui.Call(table.Screen, button + "_Click", null, System.EventArgs.Empty));
        }

        [Fact]
        public void DamageGoesToTheClockOrIsCancelledToTheWaitingRoom()
        {
            using (Table table = new Table())
            {
                List<PictureBox> damage = table.Get<List<PictureBox>>("damageZone");
                Press(table, "btnTakeDamage");
                Press(table, "btnTakeDamage");
                // Each damage comes off the top of the deck, so two damages leave 50 − 2 = 48.
                Ui.WaitFor(() => damage.Count == 2 && damage.All(d => d.Visible && d.Tag != null), "two damage cards face up");
                Assert.Equal(48, table.Get<List<Card>>("deckList").Count);
                table.Echo(CommandCode.Take_Damage, CommandCode.Take_Damage);
                Ui.WaitFor(() => table.Text("oppDeckNumber") == "48", "the opponent's deck count");

                Press(table, "btnToClock");
                // Sending damage to the clock empties damageZone and puts both cards on the clock,
                // then lockControl must clear.
                Ui.WaitFor(() => damage.Count == 0 && table.Get<List<PictureBox>>("clockPicboxList").Count == 2, "the damage on the clock");
                Ui.WaitFor(() => !table.Get<bool>("lockControl"), "the table to unlock");
                table.Echo(CommandCode.Damage_To_Clock, CommandCode.My_Info);
                // The opponent's second clock slot fills from the echoed Damage_To_Clock and
                // My_Info.
                Ui.WaitFor(() => table.Get<PictureBox>("oppClock2").Tag != null, "the opponent's clock");

                Press(table, "btnTakeDamage");
                Ui.WaitFor(() => damage.Count == 1 && damage[0].Tag != null, "a damage card");
                Card cancelled = Ui.Run(() => (Card)damage[0].Tag);
                Press(table, "btnCancelDamage");
                Ui.WaitFor(() => damage.Count == 0 && table.Get<List<Card>>("waitingRoom").Count == 1, "the damage in the waiting room");
                // A cancelled damage card goes to the waiting room as the same Card instance.
                Assert.Same(cancelled, table.Get<List<Card>>("waitingRoom")[0]);
                Ui.WaitFor(() => !table.Get<bool>("lockControl"), "the table to unlock");
                table.Echo(CommandCode.Cancel_Damage, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppWRNumber") == "1", "the opponent's waiting room");
                // Cancel_Damage empties the opponent's damage row as well.
                Ui.WaitFor(() => table.Get<List<PictureBox>>("oppDamageZone").Count == 0, "the opponent's damage row to empty");
            }
        }

        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        public void TheSeventhClockCardLevelsUpAndTheRestOfTheClockGoesToTheWaitingRoom(int slot)
        {
            using (Table table = new Table())
            {
                List<PictureBox> damage = table.Get<List<PictureBox>>("damageZone");
                // Seven damages fill the clock to seven cards, which triggers the level-up choice
                // when they are sent to the clock.
                for (int i = 0; i < 7; i++)
                    Press(table, "btnTakeDamage");
                Ui.WaitFor(() => damage.Count == 7 && damage.All(d => d.Tag != null), "seven damage cards");
                Press(table, "btnToClock");
                Assert.Equal("Choose one card and send it to level zone", Ui.CloseMessage(20));
                PictureBox chosen = table.Get<PictureBox>("myClock" + slot);
                Card card = Ui.Run(() => (Card)chosen.Tag);
                // The chosen clock card goes to level slot 1. The other six go to the waiting room
                // and the clock list empties.
                Ui.Post(() => Ui.Call(table.Screen, "myClock_Click", chosen, System.EventArgs.Empty));
                Ui.WaitFor(() => table.Get<List<Card>>("waitingRoom").Count == 6, "the rest of the clock in the waiting room", 20);
                Assert.Same(card, Ui.Run(() => table.Get<PictureBox>("myLevel1").Tag));
                Assert.Empty(table.Get<List<PictureBox>>("clockPicboxList"));
                Ui.WaitFor(() => !table.Get<bool>("lockControl"), "the table to unlock");
                // Level_Up carries the chosen clock position, counted from 1, so the data is 1 or
                // 3 to match the theory's input.
                Assert.Equal(slot, (int)table.Bob.Next(CommandCode.Level_Up).Data1);
            }
        }

        static string CardNo(PictureBox box)
        {
            // An empty box gives null rather than throwing, which lets waits and the Where filters
            // treat empty slots as absent.
            return Ui.Run(() => box.Tag == null ? null : ((Card)box.Tag).CardNo);
        }

        /// <summary>
        /// Draws the card, sends it to my level zone and lets it reach the opponent's view of it
        /// in the same slot.
        /// </summary>
        static void ToLevel(Table table, string cardNo, int slot)
        {
            // The opponent's level box is named after the same slot number as the local one.
            table.Menu(table.Draw(cardNo), "To Level");
            Ui.WaitFor(() => table.Get<PictureBox>("myLevel" + slot).Tag != null, "the card on my level");
            table.Echo(CommandCode.To_Level);
            Ui.WaitFor(() => CardNo(table.Get<PictureBox>("oppLevel" + slot)) == cardNo, "the card on the opponent's view of my level");
        }

        [Fact]
        public void EachLevelMenuMoveTakesTheCardOutOfMyLevelZoneOnBothTables()
        {
            using (Table table = new Table())
            {
                PictureBox mine = table.Get<PictureBox>("myLevel2");
                PictureBox theirs = table.Get<PictureBox>("oppLevel2");
                // Slot 1 is filled once and left alone, so the last assertion proves that none of
                // the six moves out of slot 2 disturbed it.
                ToLevel(table, "WD-001", 1);
                Dictionary<string, CommandCode> moves = new Dictionary<string, CommandCode>
                {
                    { "To Waiting Room", CommandCode.To_WaitingRoom }, { "To Hand", CommandCode.To_Hand }, { "To Stock", CommandCode.To_Stock },
                    { "To Top Deck", CommandCode.To_TopDeck }, { "To Bottom Deck", CommandCode.To_BottomDeck }, { "To Memory", CommandCode.To_Memory }
                };
                foreach (KeyValuePair<string, CommandCode> move in moves)
                {
                    // The slot the last move freed takes the next level card on both tables.
                    ToLevel(table, "WD-002", 2);
                    Card card = Ui.Run(() => (Card)mine.Tag);
                    table.Menu(mine, move.Key);
                    // The card has landed when no moving copy of it (a box without a name) is left.
                    Ui.WaitFor(() => mine.Tag == null && !table.Screen.Controls.OfType<PictureBox>().Any(p => p.Name == "" && p.Tag == card), "the card to leave my level zone");
                    // Only the move's own command is echoed, so each move must clear the
                    // opponent's level slot 2 without a following My_Info.
                    table.Echo(move.Value);
                    Ui.WaitFor(() => theirs.Tag == null, "the card to leave the opponent's view of my level after " + move.Key);
                }
                // WD-001 is still in the opponent's view of level slot 1 after all six moves.
                Assert.Equal("WD-001", CardNo(table.Get<PictureBox>("oppLevel1")));
            }
        }

        [Fact]
        public void ToStageFromTheLevelZonePutsTheCardOnStageAndOffTheLevelOnBothTables()
        {
            using (Table table = new Table())
            {
                ToLevel(table, "WD-006", 1);
                table.Menu(table.Get<PictureBox>("myLevel1"), "To Stage");
                PictureBox slot = table.Get<PictureBox>("myChar4");
                Ui.WaitFor(() => slot.BackColor == Color.Aqua, "the stage slots to light up");
                Ui.Run(() => Ui.Call(table.Screen, "toStage_Click", slot, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Ui.WaitFor(() => slot.Tag != null, "the card on the stage");
                Assert.Equal("WD-006", CardNo(slot));
                Assert.Null(CardNo(table.Get<PictureBox>("myLevel1")));
                table.Echo(CommandCode.Play_Charater, CommandCode.My_Info);
                Ui.WaitFor(() => CardNo(table.Get<PictureBox>("oppChar4")) == "WD-006", "the card on the opponent's stage");
                Ui.WaitFor(() => table.Get<PictureBox>("oppLevel1").Tag == null, "the card to leave the opponent's view of my level");
            }
        }

        [Fact]
        public void AFullLevelZoneLeavesTheCardWhereItWas()
        {
            using (Table table = new Table())
            {
                for (int i = 1; i <= 3; i++)
                {
                    // The level zone has three slots, filled here with WD-001 to WD-003.
                    table.Menu(table.Draw("WD-00" + i), "To Level");
                    Ui.WaitFor(() => table.Get<PictureBox>("myLevel" + i).Tag != null, "the card on my level");
                }
                Panel hand = table.Get<Panel>("myHandZone");
                PictureBox card = table.Draw("WD-004");
                table.Menu(card, "To Level");
                Ui.Run(() => { });
                // With all three level slots full, To Level does nothing and the card stays in the
                // hand panel.
                Assert.Same(hand, Ui.Run(() => card.Parent));

                table.Menu(card, "Discard");
                Ui.WaitFor(() => table.Get<List<Card>>("waitingRoom").Count == 1, "the card in the waiting room");
                table.Menu(table.Get<PictureBox>("myWaitingRoom"), "View Waiting Room");
                Form view = OpenForm("Waiting Room");
                // The move from the waiting-room view is refused the same way: the waiting room
                // and the view still hold one card each.
                table.Menu(Ui.Run(() => Ui.Get<Panel>(view, "mainPanel").Controls[0]), "To Level");
                Ui.Run(() => { });
                Assert.Single(table.Get<List<Card>>("waitingRoom"));
                Assert.Equal(1, Ui.Run(() => Ui.Get<Panel>(view, "mainPanel").Controls.Count));
                Ui.Run(() => view.Close());

                table.Menu(table.Get<PictureBox>("myDeck"), "To Clock");
                PictureBox clock = table.Get<PictureBox>("myClock1");
                Ui.WaitFor(() => clock.Tag != null, "the card on the clock");
                // Clicking a clock card while the level zone is full leaves it on the clock and
                // slot 3 unchanged.
                Ui.Run(() => Ui.Call(table.Screen, "myClock_Click", clock, System.EventArgs.Empty));
                Assert.NotNull(CardNo(clock));
                Assert.Equal("WD-003", CardNo(table.Get<PictureBox>("myLevel3")));
            }
        }

        [Fact]
        public void TheOpponentsLevelClimaxDamageAndTriggerCardsShowOnMyTable()
        {
            using (Table table = new Table())
            {
                PictureBox[] clock = Enumerable.Range(1, 7).Select(i => table.Get<PictureBox>("oppClock" + i)).ToArray();
                // A To_Level from the opponent's hand at position 0 fills their level slot 1.
                table.Bob.Send(new Command(CommandCode.To_Level, "WD-006", "Hand", 0));
                Ui.WaitFor(() => CardNo(table.Get<PictureBox>("oppLevel1")) == "WD-006", "the card on the opponent's level");

                // The opponent's deck is the first 40 lines of the test deck file, one card number
                // per line.
                Player bob = new Player("Bob", "::1", System.IO.File.ReadAllLines("Resources/deck.txt").Take(40).ToList());
                bob.ClockList.AddRange(new[] { "WD-001", "WD-002", "WD-004", "WD-005", "WD-007", "WD-008", "WD-009" });
                table.Bob.Send(new Command(CommandCode.My_Info, bob));
                Ui.WaitFor(() => CardNo(clock[6]) == "WD-009", "the opponent's full clock");
                table.Bob.Send(new Command(CommandCode.Level_Up, 3));
                // Level_Up 3 picks the third clock card, WD-004. Level slot 1 is already taken, so
                // the card goes to their level slot 2, and the other six leave the clock.
                Ui.WaitFor(() => CardNo(table.Get<PictureBox>("oppLevel2")) == "WD-004", "the chosen clock card on the opponent's level", 15);
                Ui.WaitFor(() => clock.All(box => box.Tag == null), "the rest of the opponent's clock to leave", 15);

                table.Bob.Send(new Command(CommandCode.Use_Climax, "WD-010"));
                Ui.WaitFor(() => CardNo(table.Get<PictureBox>("oppClimax")) == "WD-010", "the opponent's climax");
                // A To_Waiting_Room from the Climax zone must clear the opponent's climax box
                // image.
                table.Bob.Send(new Command(CommandCode.To_WaitingRoom, "WD-010", "Climax", 0));
                Ui.WaitFor(() => table.Get<PictureBox>("oppClimax").Image == null, "the climax to leave the opponent's climax box");

                List<PictureBox> damage = table.Get<List<PictureBox>>("oppDamageZone");
                table.Bob.Send(new Command(CommandCode.Take_Damage, "WD-001"));
                table.Bob.Send(new Command(CommandCode.Take_Damage, "WD-002"));
                Ui.WaitFor(() => damage.Count == 2 && damage.All(box => box.Visible && box.Tag != null), "the opponent's damage row");
                table.Bob.Send(new Command(CommandCode.Damage_To_Clock));
                Ui.WaitFor(() => damage.Count == 0, "the damage to leave the row");
                // Damage_To_Clock puts the two damage cards on the opponent's clock in order. The
                // My_Info that follows, naming the same two, must not duplicate them.
                Assert.Equal(new[] { "WD-001", "WD-002" }, clock.Select(CardNo).Where(no => no != null));
                bob.ClockList = new List<string> { "WD-001", "WD-002" };
                table.Bob.Send(new Command(CommandCode.My_Info, bob));
                Ui.WaitFor(() => table.Text("txtOppInfo").Contains("Clock Card: 2"), "the opponent's information");
                Assert.Equal(new[] { "WD-001", "WD-002" }, clock.Select(CardNo).Where(no => no != null));

                table.Bob.Send(new Command(CommandCode.Take_Damage, "WD-003"));
                Ui.WaitFor(() => damage.Count == 1, "a damage card");
                table.Bob.Send(new Command(CommandCode.Cancel_Damage));
                Ui.WaitFor(() => damage.Count == 0, "the cancelled damage to leave the row");

                table.Bob.Send(new Command(CommandCode.Trigger, "WD-005"));
                PictureBox shown = null;
                // The trigger card is found as a visible box holding WD-005 at a fixed place on
                // the screen, and it is then disposed once it has moved to the stock.
                Ui.WaitFor(() => (shown = table.Screen.Controls.OfType<PictureBox>().FirstOrDefault(p => p.Visible && p.Location == new Point(590, 151) && CardNo(p) == "WD-005")) != null, "the opponent's trigger card");
                Ui.WaitFor(() => shown.IsDisposed, "the trigger card to go to the stock", 15);
            }
        }

        [Fact]
        public void TriggerPutsTheTopCardInStockAndConcentrateInTheWaitingRoom()
        {
            using (Table table = new Table())
            {
                Card top = table.Get<List<Card>>("deckList").Last();
                table.Menu(table.Get<PictureBox>("myDeck"), "Trigger");
                // Trigger sends the top card's number before the card reaches the stock.
                Command trigger = table.Bob.Next(CommandCode.Trigger);
                Assert.Equal(top.CardNo, (string)trigger.Data1);
                Ui.WaitFor(() => table.Get<List<Card>>("stockList").Count == 1, "the trigger card in stock", 15);
                Assert.Same(top, table.Get<List<Card>>("stockList")[0]);
                Ui.WaitFor(() => !table.Get<bool>("lockControl"), "the table to unlock");
                table.Echo(CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppStockNumber") == "1", "the opponent's stock");

                top = table.Get<List<Card>>("deckList").Last();
                table.Menu(table.Get<PictureBox>("myDeck"), "Concentrate");
                Ui.WaitFor(() => table.Get<List<Card>>("waitingRoom").Count == 1, "the top card in the waiting room");
                Assert.Same(top, table.Get<List<Card>>("waitingRoom")[0]);
                // Trigger and Concentrate each take one card from the top, so the deck goes from
                // 50 to 49 to 48.
                Assert.Equal(48, table.Get<List<Card>>("deckList").Count);
                table.Echo(CommandCode.To_WaitingRoom, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppWRNumber") == "1", "the opponent's waiting room");

                Ui.Run(() => table.Get<List<Card>>("deckList").Clear());
                foreach (string item in new[] { "Trigger", "Concentrate" })
                {
                    table.Menu(table.Get<PictureBox>("myDeck"), item);
                    Assert.Equal("Deck Out! Please Return Deck", Ui.CloseMessage());
                    // Both menu items meet an empty deck with the deck-out message and leave the
                    // table unlocked.
                    Assert.False(table.Get<bool>("lockControl"));
                }
            }
        }

        [Fact]
        public void ReturnDeckDiscardAndRevealWorkOnWholeZones()
        {
            using (Table table = new Table())
            {
                table.Draw("WD-001");
                table.Draw("WD-002");
                Press(table, "btnDiscard");
                // Discard All moves both drawn cards to the waiting room and empties the hand
                // panel.
                Ui.WaitFor(() => table.Get<List<Card>>("waitingRoom").Count == 2, "the hand in the waiting room");
                Assert.Equal(0, Ui.Run(() => table.Get<Panel>("myHandZone").Controls.Count));
                table.Echo(CommandCode.Discard_All_Hand, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppWRNumber") == "2", "the opponent's waiting room");

                // A card of any grade goes back.
                Ui.Run(() => table.Get<List<Card>>("waitingRoom")[0].Grade = 0);
                table.Menu(table.Get<PictureBox>("myWaitingRoom"), "Return to Deck");
                // 48 cards left in the deck plus the 2 returned make 50.
                Ui.WaitFor(() => table.Get<List<Card>>("deckList").Count == 50, "the waiting room back in the deck");
                Assert.Empty(table.Get<List<Card>>("waitingRoom"));
                table.Echo(CommandCode.Return_All_Deck, CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppDeckNumber") == "50", "the opponent's deck");

                table.Draw("WD-003");
                Press(table, "btnReveal");
                Command reveal = table.Bob.Next(CommandCode.Reveal_All_Hand);
                // Reveal's Data1 lists the card numbers in the hand; sending it back opens the
                // Opponent Hand window.
                Assert.Equal(new List<string> { "WD-003" }, ((JArray)reveal.Data1).ToObject<List<string>>());
                table.Bob.Send(reveal);
                Ui.WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "Opponent Hand"), "the opponent's hand on view");
                Ui.Run(() => Application.OpenForms.Cast<Form>().First(f => f.Text == "Opponent Hand").Close());
            }
        }
    
        static Form OpenForm(string title)
        {
            Form form = null;
            // A window is found among the open forms only by its exact title, so a later window
            // with the same title could be picked instead.
            Ui.WaitFor(() => (form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title)) != null, "the " + title + " window");
            return form;
        }

        [Fact]
        public void ZoneViewsShowTheCardsAndMoveThePickedOne()
        {
            using (Table table = new Table())
            {
                table.Menu(table.Get<PictureBox>("myDeck"), "View Library");
                Form view = OpenForm("Deck");
                Panel cards = Ui.Get<Panel>(view, "mainPanel");
                // The deck view shows one box per card, so the full deck gives 50 boxes.
                Assert.Equal(50, Ui.Run(() => cards.Controls.Count));
                Card card = Ui.Run(() => (Card)cards.Controls[10].Tag);
                Choose(view, 10, "To Waiting Room");
                Ui.WaitFor(() => table.Get<List<Card>>("waitingRoom").Count == 1, "the picked card in the waiting room");
                Assert.Same(card, table.Get<List<Card>>("waitingRoom")[0]);
                Assert.Equal(49, table.Get<List<Card>>("deckList").Count);
                // The picked card leaves both deckList and the open view, 50 to 49 each.
                Assert.Equal(49, Ui.Run(() => cards.Controls.Count));
                Ui.Run(() => view.Close());

                table.Echo(CommandCode.My_Info);
                Ui.WaitFor(() => table.Text("oppWRNumber") == "1", "the opponent's waiting room");
                Ui.Post(() => Ui.Call(table.Screen, "viewOppWaitingRoom_Click", null, System.EventArgs.Empty));
                Form theirs = OpenForm("Opponent Waiting Room");
                PictureBox their = Ui.Run(() => (PictureBox)Ui.Get<Panel>(theirs, "mainPanel").Controls[0]);
                Assert.Equal(card.CardNo, Ui.Run(() => ((Card)their.Tag).CardNo));
                // The opponent's cards are only looked at: a click asks nothing, no menu opens.
                Ui.Post(() => Ui.Call(their, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                // Any message box is closed before the assertion, so a failing test does not leave
                // a window open for the tests after it.
                MsgBox asked = Ui.Run(() => Application.OpenForms.OfType<MsgBox>().FirstOrDefault());
                if (asked != null)
                    Ui.Run(() => asked.Close());
                Assert.Null(asked);
                // The opponent's cards are only shown: their context menu never becomes visible
                // even when Show is called.
                Assert.False(Ui.Run(() => { their.ContextMenuStrip.Show(their, new Point(1, 1)); return their.ContextMenuStrip.Visible; }));
                Ui.Run(() => theirs.Close());
            }
        }

        /// <summary>
        /// Clicks the view's card at this index, picks the move in the choice that opens and waits
        /// until the move is made (the choice is disposed after it).
        /// </summary>
        static void Choose(Form view, int index, string move)
        {
            // The boxes are indexed in the view's panel order, so index 0 after a move is the next
            // card.
            PictureBox picked = Ui.Run(() => (PictureBox)Ui.Get<Panel>(view, "mainPanel").Controls[index]);
            Ui.Post(() => Ui.Call(view, "pic_Click", picked, System.EventArgs.Empty));
            MsgBox choice = null;
            Ui.WaitFor(() => (choice = Application.OpenForms.OfType<MsgBox>().FirstOrDefault(m => m.Visible)) != null, "the move choice");
            // The move button is found by its exact text among the buttons in movePanel.
            Ui.Run(() => Ui.Get<FlowLayoutPanel>(choice, "movePanel").Controls.OfType<Button>().First(b => b.Text == move).PerformClick());
            Ui.WaitFor(() => choice.IsDisposed, "the move to be made");
        }

        /// <summary>
        /// How many windows Mono's X11 driver still counts as modal; while it counts one, no other
        /// window of the program takes the pointer or the keyboard.
        /// </summary>
        static int ModalWindows()
        {
            // The stack is a non-public static field of the Windows Forms assembly, reached by
            // reflection.
            System.Reflection.FieldInfo stack = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("ModalWindows", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            return Ui.Run(() => ((System.Collections.Stack)stack.GetValue(null)).Count);
        }

        [Fact]
        public void ToStageFromAZoneViewEndsTheViewAndPutsTheCardOnStage()
        {
            using (Table table = new Table())
            {
                // From the deck view, through the move choice.
                bool back = false;
                ToolStripItem viewLibrary = Ui.Run(() => table.Get<PictureBox>("myDeck").ContextMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "View Library"));
                // back is set only once the handler returns, showing that the modal deck view has
                // ended and control has come back.
                Ui.Post(() => { Ui.Call(table.Screen, "deck_ContextMenu_ItemClicked", null, new ToolStripItemClickedEventArgs(viewLibrary)); back = true; });
                Form view = OpenForm("Deck");
                Card card = Ui.Run(() => (Card)Ui.Get<Panel>(view, "mainPanel").Controls[0].Tag);
                Choose(view, 0, "To Stage");
                Ui.WaitFor(() => back, "the deck view to end");
                // No modal window may be counted, or the stage slot clicked next could not take
                // input.
                Assert.Equal(0, ModalWindows());
                PictureBox slot = table.Get<PictureBox>("myChar2");
                Ui.Run(() => Ui.Call(table.Screen, "toStage_Click", slot, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Ui.WaitFor(() => slot.Tag != null, "the card on the stage");
                Assert.Same(card, Ui.Run(() => slot.Tag));
                // Taking the card from the deck view leaves 49 in deckList.
                Assert.Equal(49, table.Get<List<Card>>("deckList").Count);
                table.Echo(CommandCode.My_Info);
                Ui.WaitFor(() => table.Get<PictureBox>("oppChar2").Tag != null, "the card on the opponent's stage");

                // From the memory view, through the card's own menu.
                PictureBox hand = table.Draw("WD-004");
                table.Menu(hand, "To Memory");
                Ui.WaitFor(() => table.Get<List<Card>>("memoryList").Count == 1, "the card in memory");
                back = false;
                Ui.Post(() => { Ui.Call(table.Screen, "myMemory_Click", null, System.EventArgs.Empty); back = true; });
                view = OpenForm("Memory");
                table.Menu(Ui.Run(() => Ui.Get<Panel>(view, "mainPanel").Controls[0]), "To Stage");
                Ui.WaitFor(() => back, "the memory view to end");
                Assert.Equal(0, ModalWindows());
                slot = table.Get<PictureBox>("myChar3");
                Ui.Run(() => Ui.Call(table.Screen, "toStage_Click", slot, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                Ui.WaitFor(() => slot.Tag != null, "the memory card on the stage");
                Assert.Equal("WD-004", Ui.Run(() => ((Card)slot.Tag).CardNo));
                // To Stage from the memory view takes the card out of memoryList.
                Assert.Empty(table.Get<List<Card>>("memoryList"));
            }
        }

        [Fact]
        public void MovesFromTheStockViewTakeTheCardOutOfTheStock()
        {
            using (Table table = new Table())
            {
                List<Card> stock = table.Get<List<Card>>("stockList");
                for (int i = 1; i <= 4; i++)
                {
                    table.Menu(table.Get<PictureBox>("myDeck"), "To Stock");
                    Ui.WaitFor(() => stock.Count == i, "the card in stock");
                }
                // A copy of the stock in its current order, so each later move can be checked
                // against the card expected at the front of the view.
                List<Card> cards = Ui.Run(() => stock.ToList());
                table.Menu(table.Get<PictureBox>("myStock1"), "View Stock");
                Form view = OpenForm("Stock");

                // Index 0 is used every time because each move removes the picked card from the
                // view, so the next card moves up.
                Choose(view, 0, "To Memory");
                Ui.WaitFor(() => table.Get<List<Card>>("memoryList").Count == 1, "the card in memory");
                Assert.Equal(3, stock.Count);
                Choose(view, 0, "To Clock");
                Assert.Same(cards[1], Ui.Run(() => table.Get<PictureBox>("myClock1").Tag));
                Assert.Equal(2, stock.Count);
                Choose(view, 0, "To Level Zone");
                Assert.Same(cards[2], Ui.Run(() => table.Get<PictureBox>("myLevel1").Tag));
                Assert.Equal(1, stock.Count);
                Command level = table.Bob.Next(CommandCode.To_Level);
                Assert.Equal(cards[2].CardNo, (string)level.Data1);
                // To_Level's Data2 names the source zone, here Stock.
                Assert.Equal("Stock", (string)level.Data2);
                Choose(view, 0, "To Top Deck");
                Assert.Same(cards[3], table.Get<List<Card>>("deckList").Last());
                Assert.Empty(stock);
                // The stock counter reads 0 once all four cards have left.
                Assert.Equal("0", Ui.Run(() => table.Text("myStockNumber")));
                Ui.Run(() => view.Close());
            }
        }

        [Fact]
        public void ToMemoryFromTheStockViewsMenuTellsTheOpponentTheCardLeftTheStock()
        {
            using (Table table = new Table())
            {
                table.Menu(table.Get<PictureBox>("myDeck"), "To Stock");
                Ui.WaitFor(() => table.Get<List<Card>>("stockList").Count == 1, "the card in stock");
                table.Menu(table.Get<PictureBox>("myStock1"), "View Stock");
                Form view = OpenForm("Stock");
                table.Menu(Ui.Run(() => Ui.Get<Panel>(view, "mainPanel").Controls[0]), "To Memory");
                // The card's own menu in the stock view must tell the opponent that the card came
                // from Stock.
                Assert.Equal("Stock", (string)table.Bob.Next(CommandCode.To_Memory).Data2);
                Ui.WaitFor(() => table.Get<List<Card>>("memoryList").Count == 1, "the card in memory");
                Ui.Run(() => view.Close());
            }
        }

        [Fact]
        public void ShufflingTheWaitingRoomIntoTheDeckMovesEachCardOnceAndKeepsThePiles()
        {
            using (Table table = new Table())
            {
                table.Draw("WD-001");
                table.Draw("WD-002");
                table.Draw("WD-003");
                Press(table, "btnDiscard");
                List<Card> room = table.Get<List<Card>>("waitingRoom");
                List<Card> deck = table.Get<List<Card>>("deckList");
                Ui.WaitFor(() => room.Count == 3, "the hand in the waiting room");
                // shuffleDeck is called by reflection with no arguments; it shuffles the waiting
                // room back into the deck.
                Ui.Run(() => Ui.Call(table.Screen, "shuffleDeck", null, new object[0]));
                // After three draws the deck holds 47; adding the three discards back makes 50.
                Ui.WaitFor(() => room.Count == 0 && deck.Count == 50, "the waiting room in the deck", 15);
                System.Threading.Thread.Sleep(1000);
                // The pause lets the animation finish before checking. 50 distinct Card instances
                // means no card went in twice.
                Assert.Equal(50, Ui.Run(() => deck.Distinct().Count()));
                Assert.Empty(room);
                Assert.False(Ui.Run(() => table.Get<PictureBox>("myWaitingRoom").IsDisposed));

                // The opponent's pile plays the same animation and runs its action once.
                int runs = 0;
                // shuffleOppResolution takes the action to run after the opponent's shuffle
                // animation.
                Ui.Run(() => Ui.Call(table.Screen, "shuffleOppResolution", new System.Action(() => runs++)));
                Ui.WaitFor(() => runs > 0, "the opponent's shuffle action");
                System.Threading.Thread.Sleep(1000);
                // The second pause gives a repeated run time to happen, so a count of exactly 1
                // shows the action runs once.
                Assert.Equal(1, runs);
                Assert.False(Ui.Run(() => table.Get<PictureBox>("oppWaitingRoom").IsDisposed));
            }
        }

        /// <summary>
        /// Whether a moving copy of the card (a box without a name) is still on the table.
        /// </summary>
        static bool CopyLeft(Table table, Card card)
        {
            return Ui.Run(() => table.Screen.Controls.OfType<PictureBox>().Any(p => p.Name == "" && p.Tag == card));
        }

        [Fact]
        public void ThePublicMovesToMemoryWaitingRoomAndHandKeepTheZonesAndLeaveNoCopy()
        {
            using (Table table = new Table())
            {
                PictureBox card = table.Draw("WD-004");
                Card memoryCard = Ui.Run(() => (Card)card.Tag);
                // The public move is given the card only, so the card's box has to be set on the
                // screen before the call.
                Ui.Run(() => { table.Screen.pb = card; table.Screen.toMemory(memoryCard); });
                PictureBox memory = table.Get<PictureBox>("myMemory");
                Ui.WaitFor(() => memory.Tag == memoryCard && !CopyLeft(table, memoryCard), "the card on the memory");
                Assert.False(Ui.Run(() => memory.IsDisposed));

                List<Card> deck = table.Get<List<Card>>("deckList");
                // The top card is taken off deckList first, since toWaitingRoom is only given the
                // card; the test then checks it is the waiting room's last entry.
                Card milled = Ui.Run(() => { Card top = deck.Last(); deck.Remove(top); return top; });
                Ui.Run(() => { table.Screen.pb = table.Get<PictureBox>("myDeck"); table.Screen.toWaitingRoom(milled); });
                Assert.Same(milled, table.Get<List<Card>>("waitingRoom").Last());
                Assert.False(CopyLeft(table, milled));

                PictureBox climax = table.Draw("WD-009");
                Card climaxCard = Ui.Run(() => (Card)climax.Tag);
                Ui.Run(() => { table.Screen.pb = climax; table.Screen.toHand(climaxCard); });
                Panel hand = table.Get<Panel>("myHandZone");
                Ui.WaitFor(() => hand.Controls.Cast<Control>().Any(c => c.Tag == climaxCard), "the climax back in the hand");
                // No moving copy of the card is left on the screen after it returns to the hand.
                Assert.False(CopyLeft(table, climaxCard));
            }
        }

        [Fact]
        public void ChatTextGoesToBothChatLogsWithTheSendersName()
        {
            using (Table table = new Table())
            {
                TextBox chat = table.Get<TextBox>("txtChat");
                Ui.Run(() => chat.Text = "good game");
                // Enter in the chat box sends the text and clears the box.
                Ui.Run(() => Ui.Call(table.Screen, "txtChat_KeyDown", chat, new KeyEventArgs(Keys.Return)));
                Assert.Equal("", Ui.Run(() => chat.Text));
                table.Echo(CommandCode.Send_Message);
                Ui.WaitFor(() => table.Text("txtChatLog").Contains("Bob"), "the opponent's line in the chat log");
                // Each message and each log entry stands on a line of its own.
                string[] lines = Ui.Run(() => table.Get<RichTextBox>("txtChatLog").Lines);
                // Chat lines are "[time] Name:" followed by one or more spaces and the text. The
                // logger line has no colon after the name.
                Assert.Matches(@"^\[[^\]]*\] Alice: +good game$", lines[0]);
                Assert.Matches(@"^\[[^\]]*\] Bob: +good game$", lines[1]);
                Assert.Contains(Ui.Run(() => table.Get<RichTextBox>("txtLogger").Lines), line => System.Text.RegularExpressions.Regex.IsMatch(line, @"^\[[^\]]*\] Bob good game$"));
                // A name with braces is shown as typed.
                Ui.Run(() => table.Get<Player>("me").Name = "{Alice}");
                Ui.Run(() => chat.Text = "again");
                Ui.Run(() => Ui.Call(table.Screen, "txtChat_KeyDown", chat, new KeyEventArgs(Keys.Return)));
                table.Bob.Send(new Command(CommandCode.My_Info, new Player("{Bob}", "::1")));
                table.Bob.Send(new Command(CommandCode.Send_Message, "again"));
                Ui.WaitFor(() => table.Get<RichTextBox>("txtChatLog").Lines.Length > 4, "the opponent's second line");
                lines = Ui.Run(() => table.Get<RichTextBox>("txtChatLog").Lines);
                Assert.Matches(@"^\[[^\]]*\] \{Alice\}: +again$", lines[2]);
                Assert.Matches(@"^\[[^\]]*\] \{Bob\}: +again$", lines[3]);
            }
        }

        [Fact]
        public void EndTurnHandsTheTurnDisplayToTheOpponent()
        {
            using (Table table = new Table())
            {
                PictureBox mine = table.Get<PictureBox>("myTurnDisplay");
                PictureBox theirs = table.Get<PictureBox>("OppTurnDisplay");
                table.Bob.Send(new Command(CommandCode.End_Turn));
                // When the opponent ends their turn, my turn box turns ControlLight and theirs
                // ActiveCaption, and their status reads End.
                Ui.WaitFor(() => mine.BackColor == SystemColors.ControlLight, "my turn to show");
                Assert.Equal(SystemColors.ActiveCaption, Ui.Run(() => theirs.BackColor));
                Assert.Contains("Status: End", Ui.Run(() => table.Text("txtOppInfo")));
                Press(table, "btnEndTurn");
                table.Bob.Next(CommandCode.End_Turn);
                // Ending my own turn sends End_Turn and swaps the two colors back.
                Ui.WaitFor(() => theirs.BackColor == SystemColors.ControlLight, "the opponent's turn to show");
                Assert.Equal(SystemColors.ActiveCaption, Ui.Run(() => mine.BackColor));
            }
        }

        [Fact]
        public void ReconnectSendsMyInformationAndStartReceiveKeepsCommandsComing()
        {
            using (Table table = new Table())
            {
                Press(table, "btnReconnect");
                // My_Info's Data1 comes back as a JSON object, so the name is read by key.
                Assert.Equal("Alice", (string)table.Bob.Next(CommandCode.My_Info).Data1["Name"]);
                System.Threading.Thread receiver = table.Get<System.Threading.Thread>("receiverThread");
                Press(table, "btnStartReceive");
                // Start Receive replaces receiverThread with a new thread; a message sent after
                // that must still arrive.
                Ui.WaitFor(() => table.Get<System.Threading.Thread>("receiverThread") != receiver, "the receiver to restart");
                table.Bob.Send(new Command(CommandCode.Send_Message, "still here"));
                Ui.WaitFor(() => table.Text("txtChatLog").Contains("still here"), "the message after the restart");
            }
        }

        [Fact]
        public void AMessageCutShortDoesNotStopTheCommandsAfterIt()
        {
            using (Table table = new Table())
            {
                System.Threading.Thread receiver = table.Get<System.Threading.Thread>("receiverThread");
                byte[] message = new Command(CommandCode.Send_Message, "lost").Serialize();
                // The table listens on port 43006 on the loopback address; sending half a message
                // and closing makes the receiver start again.
                using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient("127.0.0.1", 43006))
                    client.GetStream().Write(message, 0, message.Length / 2);
                Ui.WaitFor(() => table.Get<System.Threading.Thread>("receiverThread") != receiver, "the receiver to start again");
                table.Bob.Send(new Command(CommandCode.Send_Message, "next one"));
                Ui.WaitFor(() => table.Text("txtChatLog").Contains("next one"), "the message after the cut-short one");
                // A message that comes in two parts is read whole.
                message = new Command(CommandCode.Send_Message, "in two parts").Serialize();
                // The 300 ms pause between the two writes splits the message, which must still be
                // read whole.
                using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient("127.0.0.1", 43006))
                {
                    client.GetStream().Write(message, 0, 10);
                    System.Threading.Thread.Sleep(300);
                    client.GetStream().Write(message, 10, message.Length - 10);
                }
                Ui.WaitFor(() => table.Text("txtChatLog").Contains("in two parts"), "the message sent in two parts");
                // A connection the opponent resets is reported, and receiving goes on.
                using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient("127.0.0.1", 43006))
                {
                    // Linger on with a timeout of zero makes Close reset the connection instead of
                    // ending it normally. The table reports a message containing reset and keeps
                    // receiving.
                    client.GetStream().Write(message, 0, 10);
                    client.Client.LingerState = new System.Net.Sockets.LingerOption(true, 0);
                    client.Client.Close();
                }
                Assert.Contains("reset", Ui.CloseMessage());
                table.Bob.Send(new Command(CommandCode.Send_Message, "after the reset"));
                Ui.WaitFor(() => table.Text("txtChatLog").Contains("after the reset"), "the message after the reset");
            }
        }

        [Fact]
        public void QuitStopsReceivingAndShowsTheMainWindow()
        {
            using (Table table = new Table())
            {
                // The main window is hidden first, so finding it visible after Quit shows that
                // Quit brought it back.
                Ui.Run(() => table.Main.Visible = false);
                Press(table, "btnQuit");
                Ui.WaitFor(() => table.Screen.IsDisposed, "the table to close");
                Assert.True(Ui.Run(() => table.Main.Visible));
                // Binding port 43006 again would throw if the table were still listening, so this
                // shows Quit released it.
                System.Net.Sockets.TcpListener port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Any, 43006);
                port.Start();
                port.Stop();
            }
        }
    
        [Fact]
        public void DeckStockClimaxAndEventMenusPutTheCardWhereTheirTextSays()
        {
            using (Table table = new Table())
            {
                PictureBox deck = table.Get<PictureBox>("myDeck");
                table.Menu(deck, "To Stock");
                Ui.WaitFor(() => table.Get<List<Card>>("stockList").Count == 1, "the top card in stock");
                table.Menu(deck, "To Clock");
                Ui.WaitFor(() => table.Get<PictureBox>("myClock1").Tag != null, "the top card on the clock");
                Card top = table.Get<List<Card>>("deckList").Last();
                table.Menu(deck, "Reveal Top");
                Assert.Equal(top.CardNo, (string)table.Bob.Next(CommandCode.Reveal_Top).Data1);
                Ui.WaitFor(() => table.Screen.Controls.OfType<PictureBox>().Any(p => p.Tag == top && p.Visible), "the revealed card");
                // Reveal Top only shows the card: it stays on top, and the deck still holds 48
                // after the cards sent to stock and clock.
                Assert.Same(top, table.Get<List<Card>>("deckList").Last());
                Assert.Equal(48, table.Get<List<Card>>("deckList").Count);

                table.Menu(table.Get<PictureBox>("myStock1"), "Pay Cost");
                // Pay Cost moves the stock card to the waiting room, emptying the stock.
                Ui.WaitFor(() => table.Get<List<Card>>("waitingRoom").Count == 1, "the paid card in the waiting room");
                Assert.Empty(table.Get<List<Card>>("stockList"));

                PictureBox climax = table.Draw("WD-010");
                table.Menu(climax, "Use Climax");
                Ui.WaitFor(() => table.Get<PictureBox>("myClimax").Tag != null, "the climax in play");
                Assert.Equal("WD-010", (string)table.Bob.Next(CommandCode.Use_Climax).Data1);
                PictureBox ev = table.Draw("WD-007");
                table.Menu(ev, "Use Event");
                // Use Event sends the event card to the waiting room after it is played, so the
                // waiting room reaches two and the hand ends empty.
                Ui.WaitFor(() => table.Get<List<Card>>("waitingRoom").Count == 2, "the event in the waiting room", 15);
                Assert.Equal("WD-007", table.Get<List<Card>>("waitingRoom").Last().CardNo);
                Assert.Equal(0, Ui.Run(() => table.Get<Panel>("myHandZone").Controls.Count));
            }
        }
    }
}

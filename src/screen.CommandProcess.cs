/*
 * Applies commands received about the opponent to this client's copy of the game: it updates the
 * opponent's Player state, writes a log line and animates the affected card on the form. Each
 * command code selects one branch. Some branches build an action and enqueue it on updateAction,
 * the dice branches run at once, and card branches pick a source PictureBox from Data2, trim the
 * matching opponent list, then pass the card, route, rotation and a completion action to
 * MovingOneStep through Invoke. Opponent zone lists are used as stacks whose last entry is the
 * top.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace WSBuilder
{
    public partial class screen : Form
    {
        /// <summary>
        /// Static card catalogue shared by every screen instance. Handlers resolve the card number
        /// in Data1 against it with MyExtensions.FindByNo, so it must be filled before any card
        /// command arrives; the later card.CardName reads need a found card.
        /// </summary>
        public static List<Card> listCard = new List<Card>();

        /// <summary>
        /// Dispatches one Command by its CommandCode; codes not tested below do nothing. Data1
        /// carries the main payload (a Player, a dice value, a slot index or a card number), Data2
        /// the source zone name, Data3 a zone slot and Data4 a clock position. Each field is read
        /// only by the branches that need it.
        /// </summary>
        public void CommandProcess(Command command)
        {
            // These two delegates wrap the field-refresh methods so they can be passed to
            // Control.Invoke, which runs them on the thread that owns the form and waits for them
            // to finish.
            UpdateInfo update = new UpdateInfo(UpdateField);
            UpdateInfo updateNotSynchronize = new UpdateInfo(UpdateFieldNotSynchronize);
            MoveCard moveCard = new MoveCard(MovingOneStep);
            // card, action and startPb are shared by all branches. The lambdas below capture these
            // variables, not copies, so an action reads card as it stands when the action runs.
            Card card = null;
            Action action = null;
            PictureBox startPb = null;

            if (command.CommandCode == CommandCode.Diceout)
            {
                // Diceout replaces the whole opponent Player with the received object and sets
                // checkDeckOpp before both refreshes. UpdateFieldNotSynchronize is called directly
                // here, while UpdateField goes through Invoke.
                Action diceout = () => 
                {
                    checkDeckOpp = true;
                    oppPlayer = (Player)command.Data1;
                    UpdateFieldNotSynchronize();
                    Invoke(update);
                };
                // Queued on updateAction instead of run here; whatever drains that queue decides
                // when it executes.
                updateAction.Enqueue(diceout);
            }
            else if (command.CommandCode == CommandCode.Dice_Result)
            {
                // Compares this client's diceResult with the opponent's roll. If ours is higher,
                // this client starts, tells the peer with First_Turn, refreshes and calls
                // DrawCardWithEffect(5). On a tie a tiebreak double is rolled and sent. If ours is
                // lower nothing happens in this branch; a First_Turn command from the peer is
                // handled further down.
                Action dice = () =>
                {
                    int result = Convert.ToInt32(command.Data1);
                    setLog(oppPlayer.Name, "has just rolled dice out " + result);
                    if (diceResult > result)
                    {
                        me.Turns = Player.Turn.Start;
                        setLog(me.Name, "take the first turn");
                        Sender(CommandCode.First_Turn);
                        Invoke(updateNotSynchronize);
                        DrawCardWithEffect(5);
                    }
                    else if (diceResult == result)
                    {
                        // reRoll of 0 means no tiebreak value has been drawn yet, so a tie does
                        // not draw and resend a second value while one is pending.
                        if (reRoll == 0)
                        {
                            Random rr = new Random();
                            reRoll = rr.NextDouble();
                            Sender(CommandCode.Re_Roll, reRoll);
                        }
                    }
                };
                // Unlike most branches, the dice comparison runs at once on the calling thread
                // instead of being queued.
                dice();
            }
            else if (command.CommandCode == CommandCode.Re_Roll)
            {
                // Handles the peer's tiebreak value. If this client has not drawn its own yet, it
                // draws and sends one first, so both sides end up comparing a pair. Example: own
                // 0.72 against a received 0.31 means this client starts; own 0.31 against 0.72
                // does nothing here.
                Action roll = () =>
                {
                    double result = (double)command.Data1;
                    if (reRoll == 0)
                    {
                        Random rr = new Random();
                        reRoll = rr.NextDouble();
                        Sender(CommandCode.Re_Roll, reRoll);
                    }
                    if (reRoll > result)
                    {
                        me.Turns = Player.Turn.Start;
                        setLog("Randomly " + me.Name, "take the first turn");
                        Sender(CommandCode.First_Turn);
                        Invoke(updateNotSynchronize);
                        DrawCardWithEffect(5);
                    }
                };
                roll();
            }
            else if (command.CommandCode == CommandCode.First_Turn)
            {
                // The peer announced it starts, so the opponent's turn state is set to Start. This
                // client still refreshes and calls DrawCardWithEffect(5), the same as the winning
                // branches do.
                Action start = () => 
                {
                    oppPlayer.Turns = Player.Turn.Start;
                    setLog(oppPlayer.Name, "take the first turn");
                    Invoke(updateNotSynchronize);
                    DrawCardWithEffect(5);
                };
                updateAction.Enqueue(start);
            }
            else if (command.CommandCode == CommandCode.Redraw)
            {
                // Redraw replaces oppPlayer with the peer's snapshot. It then runs the
                // unsynchronized refresh and the normal refresh, in that order, on the UI thread.
                Action redraw = () =>
                {
                    oppPlayer = (Player)command.Data1;
                    Invoke(updateNotSynchronize);
                    Invoke(update);
                };
                updateAction.Enqueue(redraw);
            }
            else if (command.CommandCode == CommandCode.Draw_Card)
            {
                // Only logs and refreshes; no opponent list is changed in this branch.
                Action drawCard = () =>
                {
                    setLog(oppPlayer.Name, "has just drew one card.");
                    Invoke(update);
                };
                updateAction.Enqueue(drawCard);
            }
            else if (command.CommandCode == CommandCode.Draw_Card_Withouth_Effect)
            {
                Action drawCardWithoutEffect = () =>
                {
                    // Opponent hand entries are placeholders here: an empty string stands for an
                    // unseen card, so the hand count follows the opponent while the contents stay
                    // hidden. The end of DeckList is treated as the top, so the last entry is the
                    // one removed.
                    oppPlayer.HandList.Add("");
                    oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1);
                    setLog(oppPlayer.Name, "has just drew one card.");
                    Invoke(update);
                };
                updateAction.Enqueue(drawCardWithoutEffect);
            }
            else if (command.CommandCode == CommandCode.Rest)
            {
                // The slot index is parsed before the lambda is built, so the queued action
                // captures a plain int rather than reading the command later.
                int index = Convert.ToInt32(command.Data1);
                // Toggles rest on an opponent stage card. Reverse or Active turns it landscape
                // (91x65, moved 12 left and 12 down), and Rest turns it back to portrait (65x91,
                // moved 12 right and 12 up). The Reverse branch below makes a Reverse image the
                // Active one turned 180 degrees. Because of that, the two landscape paths end in
                // the same orientation: Reverse plus 90, or Active plus 180 plus 90.
                Action reset = () => 
                {
                    if (getStateCard(oppStagePbList[index]) == StateCard.Reverse)
                    {
                        oppStagePbList[index].Width = 91;
                        oppStagePbList[index].Height = 65;
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        oppStagePbList[index].Location = new Point(oppStagePbList[index].Location.X - 12, oppStagePbList[index].Location.Y + 12);
                    }
                    else if (getStateCard(oppStagePbList[index]) == StateCard.Rest)
                    {
                        oppStagePbList[index].Width = 65;
                        oppStagePbList[index].Height = 91;
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        oppStagePbList[index].Location = new Point(oppStagePbList[index].Location.X + 12, oppStagePbList[index].Location.Y - 12);
                    }
                    else
                    {
                        oppStagePbList[index].Width = 91;
                        oppStagePbList[index].Height = 65;
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        oppStagePbList[index].Location = new Point(oppStagePbList[index].Location.X - 12, oppStagePbList[index].Location.Y + 12);
                    }
                    // The stage box's Tag holds the Card shown in that slot, and its name is used
                    // for the log line.
                    card = (Card)oppStagePbList[index].Tag;
                    // \cf1 and \cf2 are RTF colour-table switches placed around the HTML-decoded
                    // card name.
                    setLog(oppPlayer.Name, "has just rested \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 .");
                    
                };
                updateAction.Enqueue(reset);
            }
            else if (command.CommandCode == CommandCode.Reverse)
            {
                int index = Convert.ToInt32(command.Data1);
                // Upright cards (Active or Reverse) get a half-turn, which toggles between those
                // two states. A rested card is first stood back to portrait 65x91, moved 12 right
                // and 12 up, and then turned 270 and 180 degrees.
                Action reverse = () =>
                {
                    if (getStateCard(oppStagePbList[index]) == StateCard.Active || getStateCard(oppStagePbList[index]) == StateCard.Reverse)
                    {
                        // The upright path rotates a fresh clone, so the RotateFlip does not alter
                        // the Image object the box held before.
                        oppStagePbList[index].Image = (Image)oppStagePbList[index].Image.Clone();
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                    else
                    {
                        oppStagePbList[index].Width = 65;
                        oppStagePbList[index].Height = 91;
                        oppStagePbList[index].Location = new Point(oppStagePbList[index].Location.X + 12, oppStagePbList[index].Location.Y - 12);
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                    card = (Card)oppStagePbList[index].Tag;
                    setLog(oppPlayer.Name, "has just reversed \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 .");
                };
                updateAction.Enqueue(reverse);
            }
            else if (command.CommandCode == CommandCode.Character_Send_To_Waiting)
            {
                // Data2 names the zone the card leaves, and that name chooses startPb. Zones
                // counted in oppPlayer (Deck, Hand, Stock, Memory) lose their last entry. For
                // Stage, Data3 indexes oppStagePbList directly. For Level it picks box 1 to 3 and
                // for Clock box 1 to 7; any other value leaves startPb null. Climax removes no
                // list entry here.
                int i;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                string from = (string)command.Data2;
                if (from == "Deck") { startPb = oppDeck; oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1); }
                if (from == "Hand") { startPb = oppHand; oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1); }
                if (from == "Stage")
                {
                    i = Convert.ToInt32(command.Data3);
                    startPb = oppStagePbList[i];
                    // Clears the power label of the vacated stage slot on the UI thread. i is
                    // assigned just above, so the lambda reads that slot.
                    Action clearPower = () => oppPowerList[i].Text = "";
                    Invoke(clearPower);
                }
                if (from == "Stock") { startPb = oppStock1; oppPlayer.StockList.RemoveAt(oppPlayer.StockList.Count - 1); }
                if (from == "Memory") { startPb = oppMemory; oppPlayer.MemoryList.RemoveAt(oppPlayer.MemoryList.Count - 1); }
                if (from == "Level")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppLevel1;
                    else if (i == 2) startPb = oppLevel2;
                    else if (i == 3) startPb = oppLevel3;
                }
                if (from == "Climax") { startPb = oppClimax; }
                if (from == "Clock")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppClock1;
                    else if (i == 2) startPb = oppClock2;
                    else if (i == 3) startPb = oppClock3;
                    else if (i == 4) startPb = oppClock4;
                    else if (i == 5) startPb = oppClock5;
                    else if (i == 6) startPb = oppClock6;
                    else if (i == 7) startPb = oppClock7;
                }
                setLog(oppPlayer.Name, "has just send \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 from " + from + " to Waiting Room.");
                moveCard = new MoveCard(MovingOneStep);
                // The arguments are the card, the start and target boxes, the rotation, a
                // completion delegate and its argument array. Here the delegate is toWaitingRoom,
                // which receives the card and false.
                Invoke(moveCard, card, startPb, oppWaitingRoom, RotateFlipType.Rotate180FlipNone, new Action<Card, bool>(toWaitingRoom), new Object[]{card, false});
            }
            else if (command.CommandCode == CommandCode.Character_Send_To_Stock)
            {
                // Sends a card to Stock from Deck, Hand, Waiting Room, Stage or Climax. The log
                // line does not name the card, and the card number joins StockList only through
                // the completion action.
                int i;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                string from = (string)command.Data2;
                if (from == "Deck") { startPb = oppDeck; oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1); }
                if (from == "Hand") { startPb = oppHand; oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1); }
                if (from == "Waiting Room") { startPb = oppWaitingRoom; oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1); }
                if (from == "Stage")
                {
                    i = Convert.ToInt32(command.Data3);
                    startPb = oppStagePbList[i];
                    Action clearPower = () => oppPowerList[i].Text = "";
                    Invoke(clearPower);
                }
                if (from == "Climax") { startPb = oppClimax; }
                setLog(oppPlayer.Name, "has just sent one card from " + from + " to Stock.");
                moveCard = new MoveCard(MovingOneStep);
                action = () => oppPlayer.StockList.Add(card.CardNo);
                // Stock is the one target here reached with a 270-degree rotation.
                Invoke(moveCard, card, startPb, oppStock1, RotateFlipType.Rotate270FlipNone, action, new Object[]{});
            }
            else if (command.CommandCode == CommandCode.Character_Send_To_Hand)
            {
                // Returns a card to Hand from Deck, Stock, Waiting Room, Stage, Climax, Level or
                // Clock. Unlike a plain draw, which adds an empty placeholder, the completion
                // action adds the real card number to HandList.
                int i;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                string from = (string)command.Data2;
                if (from == "Deck") { startPb = oppDeck; oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1); }
                if (from == "Stock") { startPb = oppStock1; oppPlayer.StockList.RemoveAt(oppPlayer.StockList.Count - 1); }
                if (from == "Waiting Room") { startPb = oppWaitingRoom; oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1); }
                if (from == "Stage")
                {
                    i = Convert.ToInt32(command.Data3);
                    startPb = oppStagePbList[i];
                    Action clearPower = () => oppPowerList[i].Text = "";
                    Invoke(clearPower);
                }
                if (from == "Climax") { startPb = oppClimax; }
                if (from == "Level")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppLevel1;
                    else if (i == 2) startPb = oppLevel2;
                    else if (i == 3) startPb = oppLevel3;
                }
                if (from == "Clock")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppClock1;
                    else if (i == 2) startPb = oppClock2;
                    else if (i == 3) startPb = oppClock3;
                    else if (i == 4) startPb = oppClock4;
                    else if (i == 5) startPb = oppClock5;
                    else if (i == 6) startPb = oppClock6;
                    else if (i == 7) startPb = oppClock7;
                }
                setLog(oppPlayer.Name, "has just return \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 from " + from + " to Hand.");
                moveCard = new MoveCard(MovingOneStep);
                action = () => oppPlayer.HandList.Add(card.CardNo);
                Invoke(moveCard, card, startPb, oppHand, RotateFlipType.Rotate180FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Character_Send_To_Clock)
            {
                // Sends a card to Clock. The target box is found by scanning oppClockPbList rather
                // than being read from the command.
                int i;
                int clockIndex;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                string from = (string)command.Data2;
                if (from == "Deck") { startPb = oppDeck; oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1); }
                if (from == "Stock") { startPb = oppStock1; oppPlayer.StockList.RemoveAt(oppPlayer.StockList.Count - 1); }
                if (from == "Waiting Room") { startPb = oppWaitingRoom; oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1); }
                if (from == "Stage")
                {
                    i = Convert.ToInt32(command.Data3);
                    startPb = oppStagePbList[i];
                    Action clearPower = () => oppPowerList[i].Text = "";
                    Invoke(clearPower);
                }
                if (from == "Climax") { startPb = oppClimax; }
                if (from == "Level")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppLevel1;
                    else if (i == 2) startPb = oppLevel2;
                    else if (i == 3) startPb = oppLevel3;
                }
                if (from == "Hand") { startPb = oppHand; oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1); }
                // clockIndex counts filled boxes from the start of oppClockPbList until the first
                // empty one. Example: three boxes with images followed by an empty one gives 3,
                // which is the fourth box.
                clockIndex = 0;
                foreach (PictureBox pb in oppClockPbList)
                {
                    if (pb.Image != null) clockIndex++;
                    else break;
                }
                setLog(oppPlayer.Name, "has just send \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 from " + from + " to Clock.");
                moveCard = new MoveCard(MovingOneStep);
                // The target box is hidden and raised above its neighbours during the move. It is
                // shown again only by the completion action.
                oppClockPbList[clockIndex].Visible = false;
                oppClockPbList[clockIndex].BringToFront();
                action = () => oppClockPbList[clockIndex].Visible = true;
                Invoke(moveCard, card, startPb, oppClockPbList[clockIndex], RotateFlipType.Rotate180FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Character_Send_To_Memory)
            {
                // Sends a card to Memory from Deck, Stock, Waiting Room, Stage, Climax or Hand.
                // MemoryList receives the card number on completion, and the card arrives turned
                // 90 degrees.
                int i;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                string from = (string)command.Data2;
                if (from == "Deck") { startPb = oppDeck; oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1); }
                if (from == "Stock") { startPb = oppStock1; oppPlayer.StockList.RemoveAt(oppPlayer.StockList.Count - 1); }
                if (from == "Waiting Room") { startPb = oppWaitingRoom; oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1); }
                if (from == "Stage")
                {
                    i = Convert.ToInt32(command.Data3);
                    startPb = oppStagePbList[i];
                    Action clearPower = () => oppPowerList[i].Text = "";
                    Invoke(clearPower);
                }
                if (from == "Climax") { startPb = oppClimax; }
                if (from == "Hand") { startPb = oppHand; oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1); }
                setLog(oppPlayer.Name, "has just send \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 from " + from + " to Memory.");
                moveCard = new MoveCard(MovingOneStep);
                action = () => oppPlayer.MemoryList.Add(card.CardNo);
                Invoke(moveCard, card, startPb, oppMemory, RotateFlipType.Rotate90FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Card_Send_To_Deck_Top)
            {
                int i;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                string from = (string)command.Data2;
                // A card returned from hand to the deck is drawn face down by switching CardImg to
                // the back image. FindByNo returns a copy, so the card in listCard keeps its
                // picture.
                if (from == "Hand") { startPb = oppHand; card.CardImg = "back.png"; oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1); }
                if (from == "Stock") { startPb = oppStock1; oppPlayer.StockList.RemoveAt(oppPlayer.StockList.Count - 1); }
                // The Stage source needs Data3 as the index into oppStagePbList and clears that
                // slot's power text, the same as in the other send branches.
                if (from == "Stage")
                {
                    i = Convert.ToInt32(command.Data3);
                    startPb = oppStagePbList[i];
                    Action clearPower = () => oppPowerList[i].Text = "";
                    Invoke(clearPower);
                }
                // Climax and Waiting Room form one else-if pair. Only Waiting Room removes an
                // entry, the last one in WaitingRoomList.
                if (from == "Climax") { startPb = oppClimax; }
                else if (from == "Waiting Room") { startPb = oppWaitingRoom; oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1); }
                if (from == "Level")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppLevel1;
                    else if (i == 2) startPb = oppLevel2;
                    else if (i == 3) startPb = oppLevel3;
                }
                if (from == "Clock")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppClock1;
                    else if (i == 2) startPb = oppClock2;
                    else if (i == 3) startPb = oppClock3;
                    else if (i == 4) startPb = oppClock4;
                    else if (i == 5) startPb = oppClock5;
                    else if (i == 6) startPb = oppClock6;
                    else if (i == 7) startPb = oppClock7;
                }
                setLog(oppPlayer.Name, "has just sent one card from " + from + " to top of Deck.");
                moveCard = new MoveCard(MovingOneStep);
                // Adding at the end places the card on top of the deck, matching draws that remove
                // the last entry.
                action = () => oppPlayer.DeckList.Add(card.CardNo);
                Invoke(moveCard, card, startPb, oppDeck, RotateFlipType.Rotate180FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Card_Send_To_Deck_Bottom)
            {
                int i;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                string from = (string)command.Data2;
                // A card from Hand travels face down here too, the same as in the top-of-deck
                // branch.
                if (from == "Hand") { startPb = oppHand; card.CardImg = "back.png"; oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1); }
                if (from == "Stock") { startPb = oppStock1; oppPlayer.StockList.RemoveAt(oppPlayer.StockList.Count - 1); }
                if (from == "Stage")
                {
                    i = Convert.ToInt32(command.Data3);
                    startPb = oppStagePbList[i];
                    Action clearPower = () => oppPowerList[i].Text = "";
                    Invoke(clearPower);
                }
                if (from == "Climax") { startPb = oppClimax; }
                else if (from == "Waiting Room") { startPb = oppWaitingRoom; oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1); }
                if (from == "Level")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppLevel1;
                    else if (i == 2) startPb = oppLevel2;
                    else if (i == 3) startPb = oppLevel3;
                }
                if (from == "Clock")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppClock1;
                    else if (i == 2) startPb = oppClock2;
                    else if (i == 3) startPb = oppClock3;
                    else if (i == 4) startPb = oppClock4;
                    else if (i == 5) startPb = oppClock5;
                    else if (i == 6) startPb = oppClock6;
                    else if (i == 7) startPb = oppClock7;
                }
                setLog(oppPlayer.Name, "has just sent one card from " + from + " to bottom of Deck.");
                moveCard = new MoveCard(MovingOneStep);
                // Insert at index 0 places the card at the bottom, the entry that removals from
                // the end reach last.
                action = () => oppPlayer.DeckList.Insert(0, card.CardNo);
                Invoke(moveCard, card, startPb, oppDeck, RotateFlipType.Rotate180FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Card_Send_To_Level)
            {
                int i;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                // destination is chosen below from whichever Level box is still empty, not from
                // the command.
                PictureBox destination = null;
                string from = (string)command.Data2;
                if (from == "Hand") { startPb = oppHand; oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1); }
                if (from == "Deck") { startPb = oppDeck; oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1); }
                if (from == "Stock") { startPb = oppStock1; oppPlayer.StockList.RemoveAt(oppPlayer.StockList.Count - 1); }
                if (from == "Waiting Room") { startPb = oppWaitingRoom; oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1); }
                if (from == "Stage")
                {
                    i = Convert.ToInt32(command.Data3);
                    startPb = oppStagePbList[i];
                    Action clearPower = () => oppPowerList[i].Text = "";
                    Invoke(clearPower);
                }
                if (from == "Climax") { startPb = oppClimax; }
                if (from == "Clock")
                {
                    i = Convert.ToInt32(command.Data3);
                    if (i == 1) startPb = oppClock1;
                    else if (i == 2) startPb = oppClock2;
                    else if (i == 3) startPb = oppClock3;
                    else if (i == 4) startPb = oppClock4;
                    else if (i == 5) startPb = oppClock5;
                    else if (i == 6) startPb = oppClock6;
                    else if (i == 7) startPb = oppClock7;
                }
                // Fills the Level boxes in order 1, 2, 3. Example: with Level1 showing an image
                // and Level2 empty, the card goes to Level2. If all three hold images, the method
                // returns before logging or animating.
                if (oppLevel1.Image == null) destination = oppLevel1;
                else if (oppLevel2.Image == null) destination = oppLevel2;
                else if (oppLevel3.Image == null) destination = oppLevel3;
                else return;
                setLog(oppPlayer.Name, "has just sent one card from " + from + " to Level.");
                moveCard = new MoveCard(MovingOneStep);
                // The Level box gets its picture from getTexture only when the move completes.
                action = () => destination.Image = getTexture(card);
                Invoke(moveCard, card, startPb, destination, RotateFlipType.Rotate90FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Damage_One)
            {
                // Builds a fresh 65x91 box with a transparent background, hidden at first, at the
                // point given by GetOppDamageLocation. It is added to oppDamageZone and to the
                // form as the animation target.
                PictureBox damageCard = new PictureBox();
                damageCard.Visible = false;
                damageCard.Width = 65;
                damageCard.Height = 91;
                damageCard.Location = GetOppDamageLocation();
                damageCard.Image = null;
                damageCard.BackColor = Color.Transparent;
                damageCard.SizeMode = PictureBoxSizeMode.StretchImage;
                damageCard.Tag = null;
                oppDamageZone.Add(damageCard);
                Controls.Add(damageCard);
                damageCard.BringToFront();
                // The damage card comes off the top of the opponent's deck. UpdateDamage runs once
                // now and again as the completion action after the move.
                oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1);
                UpdateDamage();
                setLog(oppPlayer.Name, "has just taken one damage.");
                action = () => UpdateDamage();
                Invoke(moveCard, card, oppDeck, damageCard, RotateFlipType.Rotate180FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Trigger_One)
            {
                // A trigger takes the top deck card into a temporary box at a fixed point on the
                // form. The box's image is turned 180 degrees, and its Tag holds the card as the
                // stage boxes' Tags do. It stays hidden until the move, and the card number is
                // recorded in TriggerList on completion.
                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                startPb = oppDeck;
                oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1);
                PictureBox trigger = new PictureBox();
                trigger.Location = new Point(590, 151);
                trigger.Width = 65;
                trigger.Height = 91;
                trigger.Image = getTexture(card);
                trigger.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                trigger.Tag = card;
                trigger.SizeMode = PictureBoxSizeMode.StretchImage;
                trigger.MouseHover += new EventHandler(SearchPicBox_MouseHover);
                trigger.Visible = false;
                Controls.Add(trigger);
                setLog(oppPlayer.Name, "has just triggered one card.");
                moveCard = new MoveCard(MovingOneStep);
                action = () => oppPlayer.TriggerList.Add(card.CardNo);
                Invoke(moveCard, card, startPb, trigger, RotateFlipType.Rotate180FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Climax_Phase)
            {
                // A Climax card moves from oppHand to oppClimax with a 270-degree turn. ClimaxList
                // receives its number when the move completes.
                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                moveCard = new MoveCard(MovingOneStep);
                startPb = oppHand;
                setLog(oppPlayer.Name, "has just used the Climax \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 .");
                action = () => oppPlayer.ClimaxList.Add(card.CardNo);
                Invoke(moveCard, card, startPb, oppClimax, RotateFlipType.Rotate270FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Evenement_Phase)
            {
                // An event card follows the trigger pattern: a temporary hidden box named EventUse
                // at the same fixed point, image turned 180 degrees, Tag set to the card and a
                // hover handler attached. On completion the card number is added to ClimaxList.
                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                startPb = oppHand;
                PictureBox eventUse = new PictureBox();
                eventUse.Name = "EventUse";
                eventUse.Location = new Point(590, 151);
                eventUse.Width = 65;
                eventUse.Height = 91;
                eventUse.Image = getTexture(card);
                eventUse.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                eventUse.Tag = card;
                eventUse.SizeMode = PictureBoxSizeMode.StretchImage;
                eventUse.MouseHover += new EventHandler(SearchPicBox_MouseHover);
                eventUse.BringToFront();
                eventUse.Visible = false;
                Controls.Add(eventUse);
                moveCard = new MoveCard(MovingOneStep);
                setLog(oppPlayer.Name, "has just used a Event Card \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 .");
                action = () => oppPlayer.ClimaxList.Add(card.CardNo);
                Invoke(moveCard, card, startPb, eventUse, RotateFlipType.Rotate180FlipNone, action, new Object[] { });
            }
            else if (command.CommandCode == CommandCode.Character_Play)
            {
                int i;

                card = MyExtensions.FindByNo(listCard, (string)command.Data1);
                string from = (string)command.Data2;
                // Data3 is the stage slot the character enters. It is read up front because the
                // completion lambda captures i. The source zones here form a single else-if chain.
                i = Convert.ToInt32(command.Data3);
                if (from == "Deck") { startPb = oppDeck; oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1); }
                else if (from == "Hand") { startPb = oppHand; oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1); }
                else if (from == "Waiting Room") { startPb = oppWaitingRoom; oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1); }
                else if (from == "Stock") { startPb = oppStock1; oppPlayer.StockList.RemoveAt(oppPlayer.StockList.Count - 1); }
                else if (from == "Memory") { startPb = oppMemory; oppPlayer.MemoryList.RemoveAt(oppPlayer.MemoryList.Count - 1); }
                else if (from == "Clock")
                {
                    // Data4 gives the clock position counted from 1, so the start box is n - 1.
                    // Example: 3 starts the move from oppClockPbList[2]. Zero or a negative value
                    // falls back to the first box.
                    int n = Convert.ToInt32(command.Data4);
                    if (n > 0)
                    {
                        startPb = oppClockPbList[n - 1];
                    }
                    else
                    {
                        startPb = oppClockPbList[0];
                    }
                }
                setLog(oppPlayer.Name, "has just played \\cf1 " + System.Net.WebUtility.HtmlDecode(card.CardName) + " \\cf2 Character from " + from + " to Stage.");
                moveCard = new MoveCard(MovingOneStep);
                // The stage slot receives the card's texture only when the move completes, so the
                // slot shows its old image during the animation.
                action = () => oppStagePbList[i].Image = getTexture(card);
                Invoke(moveCard, card, startPb, oppStagePbList[i], RotateFlipType.Rotate180FlipNone, action, new Object[] { });
            }
        }
    }
}

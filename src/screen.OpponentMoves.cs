/*
 * Replays the opponent's actions on this form: each handler reads a Command or card, updates
 * oppPlayer's zone lists, moves card images between PictureBoxes, writes a log line through
 * setLog, and refreshes through Invoke(update). Animations go through the moveCard and
 * moveCardCustomSpeed fields, which each handler rebinds to MovingOneStep and invokes with a card,
 * a start box, an end box, a rotation and a completion Action. Whole piles are moved one card at a
 * time by an Action that passes itself as that completion Action, so the next card starts only
 * after the previous move calls back. Reveals are held on screen by one-shot WinForms timers, and
 * CheckStatus builds a timer handler that repeatedly sends a status command to the opponent over
 * TCP.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using Newtonsoft.Json;
using WSBuilder;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;


namespace WSBuilder
{
    public partial class screen : Form
    {
        #region Opponent Animation

        #region Update

        /// <summary>
        /// Delegate invoked after each change to opponent state so the UI refreshes; every screen
        /// method below ends by calling it. HandleCommand sets it to updateOppInfo.
        /// </summary>
        private UpdateInfo update;
        #endregion

        #region MoveCard
        /// <summary>
        /// Invoked with six arguments: card, start box, end box, rotation, completion Action and an
        /// extra argument array, with no speed value.
        /// </summary>
        private MoveCard moveCard;

        /// <summary>
        /// Same call shape as moveCard but with a speed argument before the completion Action;
        /// every call in this file passes 10.
        /// </summary>
        private MoveCardCustomSpeed moveCardCustomSpeed;
        #endregion

        /// <summary>
        /// Clears only the power label of stage slot i; the stage PictureBox itself keeps its image
        /// and Tag.
        /// </summary>
        private void ToZero(int i)
        {
            oppPowerList[i].Text = "";
        }

        private void oppMemoryToScreen(Card card)
        {
            oppMemory.Image = getTexture(card);
            // The memory card is drawn turned 90 degrees, unlike the hand, clock and stage images,
            // which are turned 180.
            oppMemory.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            oppMemory.Tag = card;
            oppMemory.SizeMode = PictureBoxSizeMode.StretchImage;
            oppMemory.MouseHover += SearchPicBox_MouseHover;
            Invoke(update);
        }

        /// <summary>
        /// clockIndex is a zero-based index into oppClockPbList, and the slot is made visible first
        /// in case it was hidden.
        /// </summary>
        private void oppClockToScreen(Card card, int clockIndex)
        {
            oppClockPbList[clockIndex].Visible = true;
            oppClockPbList[clockIndex].Image = getTexture(card);
            oppClockPbList[clockIndex].Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            oppClockPbList[clockIndex].Tag = card;
            oppClockPbList[clockIndex].SizeMode = PictureBoxSizeMode.StretchImage;
            oppClockPbList[clockIndex].MouseHover += SearchPicBox_MouseHover;
            Invoke(update);
        }

        private void oppLevelToScreen(Card card, PictureBox destination)
        {
            destination.Visible = true;
            // Brought to the front so the level card is drawn over any control that overlaps the
            // slot.
            destination.BringToFront();
            destination.Image = getTexture(card);
            destination.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            destination.Tag = card;
            destination.SizeMode = PictureBoxSizeMode.StretchImage;
            destination.MouseHover += SearchPicBox_MouseHover;
            Invoke(update);
        }

        private void oppDamageToScreen(Card card, PictureBox damageCard)
        {
            damageCard.Image = getTexture(card);
            damageCard.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            damageCard.Tag = card;
            damageCard.Visible = true;
            damageCard.MouseHover += SearchPicBox_MouseHover;
            Invoke(update);
        }

        #region oppDiscardHandAll
        /// <summary>
        /// Data1 is cast straight to List&lt;string&gt; here, whereas oppOpenHand converts a
        /// JArray; the command must already hold a real list. The list replaces the opponent's hand
        /// and must hold at least one card, because Last throws on an empty list.
        /// </summary>
        private void oppDiscardHandAll(Command c)
        {
            List<string> hand = (List<string>)c.Data1;
            oppPlayer.HandList.Clear();
            oppPlayer.HandList.AddRange(hand);
            Card card = MyExtensions.FindByNo(listCard, oppPlayer.HandList.Last());
            //update opponent hand after discard
            setLog(oppPlayer.Name, "has just discarded entire of hand.");
            moveCardCustomSpeed = new MoveCardCustomSpeed(MovingOneStep);
            // Declared as null before it is assigned so the lambda can refer to itself and restart
            // the next move from inside its own callback.
            Action action = null;
            // For a hand [A, B, C], C is animated first; its callback removes C and sends it to
            // the waiting room, then animates B, then A, and the chain stops once the hand is
            // empty.
            action = () =>
            {
                oppPlayer.HandList.RemoveAt(oppPlayer.HandList.Count - 1);
                toWaitingRoom(card, false);

                if (oppPlayer.HandList.Count > 0)
                {
                    card = MyExtensions.FindByNo(listCard, oppPlayer.HandList.Last());
                    Invoke(update);
                    Invoke(moveCardCustomSpeed, new object[] { card, oppHand, oppWaitingRoom, RotateFlipType.Rotate180FlipNone, 10, action, new object[0] });
                }
            };
            Invoke(moveCardCustomSpeed, new object[] { card, oppHand, oppWaitingRoom, RotateFlipType.Rotate180FlipNone, 10, action, new object[0] });
        }
        #endregion

        #region oppOpenHand
        private void oppOpenHand(Command c)
        {
            // Data1 arrives here as a Newtonsoft JArray, so it is converted to a string list
            // before it replaces the hand.
            List<string> hand = ((Newtonsoft.Json.Linq.JArray)c.Data1).ToObject<List<string>>();
            oppPlayer.HandList.Clear();
            oppPlayer.HandList.AddRange(hand);

            List<Card> handCards = MyExtensions.getListCard(oppPlayer.HandList, listCard);

            CustomDialog dialog = new CustomDialog(handCards);
            // The dialog is set up and shown inside an Action passed to Invoke so it runs on the
            // form's UI thread.
            Action action = () =>
            {
                dialog.Owner = this;
                dialog.Text = "Opponent Hand";
                dialog.ShowDialog();
                // A form shown with ShowDialog is hidden rather than disposed when closed, so it
                // is disposed once the modal call returns.
                dialog.Dispose();
            };
            Invoke(action);
        }
        #endregion

        #region oppReturnAllWaitingRoom
        private void oppReturnAllWaitingRoom(Command c)
        {

            // The top (last) waiting-room card is looked up and popped before its animation
            // starts; Last throws if the waiting room is empty.
            Card card = MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList.Last());

            oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1);

            setLog(oppPlayer.Name, "has just returned all cards in Waiting Room to Deck.");
            moveCardCustomSpeed = new MoveCardCustomSpeed(MovingOneStep);
            Action action = null;
            // Each callback appends the card that just arrived to DeckList, then pops and animates
            // the next one. Waiting room [A, B, C] ends with C, B, A appended to the deck in that
            // order.
            action = () =>
            {
                oppPlayer.DeckList.Add(card.CardNo);
                if (oppPlayer.WaitingRoomList.Count > 0)
                {
                    card = MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList.Last());
                    oppPlayer.WaitingRoomList.RemoveAt(oppPlayer.WaitingRoomList.Count - 1);

                    Invoke(update);
                    Invoke(moveCardCustomSpeed, new object[] { card, oppWaitingRoom, oppDeck, RotateFlipType.Rotate180FlipNone, 10, action, new object[0] });

                }
            };
            Invoke(moveCardCustomSpeed, new object[] { card, oppWaitingRoom, oppDeck, RotateFlipType.Rotate180FlipNone, 10, action, new object[0] });
        }
        #endregion

        #region oppRemoveClock
        private void oppRemoveClock(Command c)
        {
            // Data1 carries a one-based clock position, which is turned into an index into
            // oppClockPbList.
            int clockIndex = Convert.ToInt32(c.Data1);
            clockIndex--;
            Card card = (Card)oppClockPbList[clockIndex].Tag;
            PictureBox levelSlot = null;
            // The first empty slot among level 1 to 3 is chosen; if all three hold images, the
            // method returns before touching the clock slot.
            if (oppLevel1.Image == null)
                levelSlot = oppLevel1;
            else if (oppLevel2.Image == null)
                levelSlot = oppLevel2;
            else if (oppLevel3.Image == null)
                levelSlot = oppLevel3;
            else
                return;

            oppClockPbList[clockIndex].Tag = null;
            oppClockPbList[clockIndex].Image = null;

            moveCard = new MoveCard(MovingOneStep);
            // oppLevelUp later invokes the moveCardCustomSpeed field without assigning it, so it
            // relies on the binding made here.
            moveCardCustomSpeed = new MoveCardCustomSpeed(MovingOneStep);
            // When the card reaches the level slot, oppLevelUp draws it there and then clears the
            // remaining clock cards.
            Action action = () => oppLevelUp(card, levelSlot);
            Invoke(moveCardCustomSpeed, new object[] { card, oppClockPbList[clockIndex], levelSlot, RotateFlipType.Rotate90FlipNone, 10, action, new object[0] });
        }
        #endregion

        #region oppOpenZoneToScreen
        private void oppOpenZoneToScreen(Command c)
        {
            // Data1 is the card number, Data2 names the source zone and Data3 is the card's index
            // in that zone's list.
            String cardNo = (String)c.Data1;
            Card card = MyExtensions.FindByNo(listCard, cardNo);
            String from = (String)c.Data2;
            int index = Convert.ToInt32(c.Data3);
            PictureBox startPb = null; //from zone
            // An unrecognised zone name removes nothing from any list and leaves startPb null; the
            // move then starts from oppDeck through the ?? fallback.
            switch (from)
            {
                case "Deck":
                    startPb = oppDeck;
                    oppPlayer.DeckList.RemoveAt(index);
                    break;
                case "Stock":
                    startPb = oppStock1;
                    oppPlayer.StockList.RemoveAt(index);
                    break;
                case "Waiting Room":
                    startPb = oppWaitingRoom;
                    oppPlayer.WaitingRoomList.RemoveAt(index);
                    break;
                case "Memory":
                    startPb = oppMemory;
                    oppPlayer.MemoryList.RemoveAt(index);
                    break;
            }
            // Card names are passed through HtmlDecode so HTML entities in the name appear as
            // plain characters in the log.
            setLog(oppPlayer.Name, "has just added '" + WebUtility.HtmlDecode(card.CardName) + "' from " + from + " to Hand.");
            Action action = () =>
            {
                Invoke(update);
            };
            moveCard = new MoveCard(MovingOneStep);
            Invoke(moveCard, new object[] { card, startPb ?? oppDeck, oppHand, RotateFlipType.Rotate180FlipNone, action, new object[0] });
        }
        #endregion

        #region oppOpenTopDeck
        private void oppOpenTopDeck(Command c)
        {
            String cardNo = (String)c.Data1;
            Card card = MyExtensions.FindByNo(listCard, cardNo);
            // The clone is the one that gets the back.png face on the way back, so the Card found
            // in listCard keeps its own image name.
            Card cardClone = card.Clone(); // create clone card for fake PictureBox
            PictureBox startPb = oppDeck; // from zone
            // The top of the deck is the last list entry. It is removed while the card is on show
            // and added back in the final callback, so the deck ends with the same card on top.
            oppPlayer.DeckList.RemoveAt(oppPlayer.DeckList.Count - 1);
            //Create fake card
            PictureBox trigger = new PictureBox();
            // The temporary box is placed at a fixed form position and given card size 65 by 91,
            // and stays hidden until the first move reaches it.
            trigger.Location = new Point(590, 151);
            trigger.Width = 65;
            trigger.Height = 91;
            trigger.Image = getTexture(card);
            trigger.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            trigger.Tag = card;
            trigger.SizeMode = PictureBoxSizeMode.StretchImage;
            trigger.MouseHover += SearchPicBox_MouseHover;
            trigger.Visible = false;
            Controls.Add(trigger);
            // The text embeds the RTF colour control words \cf1 and \cf2 around the card name.
            setLog(oppPlayer.Name, "has just revealed \\cf1 " + WebUtility.HtmlDecode(card.CardName) + " \\cf2 from the top of deck .");
            moveCardCustomSpeed = new MoveCardCustomSpeed(MovingOneStep);
            Action reveal = () =>
            {
                trigger.BringToFront();
                trigger.Visible = true;

                //Create new Timer to delay card revealing
                System.Windows.Forms.Timer revealTimer = new System.Windows.Forms.Timer();
                // A WinForms timer ticks on the UI thread; it is stopped on its first tick, so the
                // card stays face up for one 2000 ms interval and the timer is then disposed.
                revealTimer.Tick += (sender2, e2) =>
                {
                    revealTimer.Stop();
                    trigger.Visible = false; // hide a trigger card
                    cardClone.CardImg = "back.png";
                    Action action = () =>
                    {
                        trigger.Dispose();
                        oppPlayer.DeckList.Add(cardClone.CardNo);
                        Invoke(update);
                    };
                    moveCardCustomSpeed = new MoveCardCustomSpeed(MovingOneStep);
                    // The return trip starts from the hidden temporary box, and its callback
                    // disposes that box only after the move back to the deck has finished.
                    Invoke(moveCardCustomSpeed, new object[] { cardClone, trigger, startPb, RotateFlipType.Rotate180FlipNone, 10, action, new object[0] });
                    revealTimer.Dispose();
                };
                revealTimer.Interval = 2000;
                revealTimer.Start();
            };
            Invoke(moveCardCustomSpeed, new object[] { card, startPb, trigger, RotateFlipType.Rotate180FlipNone, 10, reveal, new object[0] });
        }
        #endregion

        #region oppReinitializeDeck
        private void oppReinitializeDeck(Command c)
        {
            // Data1 is cast directly to a list of card numbers, which becomes the whole new deck
            // order after the shuffle animation starts.
            List<String> jsonList = (List<String>)c.Data1;
            ShuffleOppDeckAnimation(7);//shuffle animation

            //update opponent deck
            oppPlayer.DeckList.Clear();
            oppPlayer.DeckList.AddRange(jsonList);
            setLog(oppPlayer.Name, "has just shuffled the deck.");
            Invoke(update);
        }
        #endregion

        #region oppLevelUp
        /// <summary>
        /// startPb is the level slot the card was moved to. A self-calling Action walks
        /// oppClockPbList from the end, sends each filled clock card to the waiting room and drops
        /// each box from the list.
        /// </summary>
        private void oppLevelUp(Card card, PictureBox startPb)
        {
            Action action = null;
            action = () =>
            {
                // The level card is drawn only on a pass that starts with seven boxes in the list,
                // which is the first pass when the list is full. card is overwritten with clock
                // cards further down.
                if (oppClockPbList.Count == 7)
                {
                    startPb.Visible = true;
                    startPb.BringToFront();
                    startPb.Image = getTexture(card);
                    startPb.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    startPb.Tag = card;
                    startPb.SizeMode = PictureBoxSizeMode.StretchImage;
                    startPb.MouseHover += SearchPicBox_MouseHover;
                }
                //moveCard 7 clock to waitingRoom
                if (oppClockPbList.Count == 0)
                {
                    oppClockPbList.Add(oppClock1);
                    oppClockPbList.Add(oppClock2);
                    oppClockPbList.Add(oppClock3);
                    oppClockPbList.Add(oppClock4);
                    oppClockPbList.Add(oppClock5);
                    oppClockPbList.Add(oppClock6);
                    oppClockPbList.Add(oppClock7);
                }
                else
                {
                    // Empty clock boxes are dropped from the list at once, with no animation. For
                    // example, with clock 7 empty and 1 to 6 filled, box 7 is dropped and then six
                    // cards move to the waiting room one after another.
                    if (oppClockPbList.Last().Tag == null)
                    {
                        oppClockPbList.RemoveAt(oppClockPbList.Count - 1);
                        Invoke(action);
                        return;
                    }

                    card = (Card)oppClockPbList.Last().Tag;
                    oppClockPbList.Last().Image = null;
                    oppClockPbList.Last().Tag = null;
                    moveCard = new MoveCard(MovingOneStep);
                    Action levelUp = () =>
                    {
                        toWaitingRoom(card, false);
                        oppClockPbList.RemoveAt(oppClockPbList.Count - 1);
                        setLog(oppPlayer.Name, "has just level up.");
                        Invoke(action);
                    };
                    // The last box is still the one just cleared here, because it is removed from
                    // the list only in the levelUp callback.
                    Invoke(moveCardCustomSpeed, new object[] { card, oppClockPbList.Last(), oppWaitingRoom, RotateFlipType.Rotate180FlipNone, 10, levelUp, new object[0] });
                }
            };
            Invoke(action);
        }
        #endregion

        #region oppClimaxPhase
        private void oppClimaxPhase(Card card)
        {
            // Before the new climax replaces it, any climax already shown is drawn on the
            // waiting-room box without rotation.
            if (oppClimax.Tag != null)
            {
                Card climaxcard = (Card)oppClimax.Tag;
                oppWaitingRoom.Tag = climaxcard;
                oppWaitingRoom.Image = getTexture(climaxcard);
                oppWaitingRoom.SizeMode = PictureBoxSizeMode.StretchImage;
            }
            oppClimax.Image = getRawTexture(card);
            oppClimax.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            oppClimax.Tag = card;
            oppClimax.SizeMode = PictureBoxSizeMode.StretchImage;
            oppClimax.MouseHover += SearchPicBox_MouseHover;
            Invoke(update);
        }
        #endregion

        #region oppCancelDamage
        /// <summary>
        /// Sends every box in oppDamageZone to the waiting room, newest first, one card at a time;
        /// the zone must hold at least one box when this is called.
        /// </summary>
        private void oppCancelDamage()
        {
            Card card = null;
            Action action = null;
            action = () =>
            {
                card = (Card)oppDamageZone.Last().Tag;
                oppDamageZone.Last().Visible = false;
                moveCard = new MoveCard(MovingOneStep);
                Action cancel = () =>
                {
                    // The damage PictureBox is disposed and removed only after its animation is
                    // done; a log line and a refresh are written for each card.
                    oppDamageZone.Last().Dispose();
                    oppDamageZone.RemoveAt(oppDamageZone.Count - 1);
                    toWaitingRoom(card, false);
                    setLog(oppPlayer.Name, "has just canceled the damage.");
                    Invoke(update);

                    // Once the zone is empty the chain ends; otherwise the same action starts on
                    // the new last box.
                    if (oppDamageZone.Count == 0) return;

                    Invoke(action);
                };
                Invoke(moveCard, new object[] { card, oppDamageZone.Last(), oppWaitingRoom, RotateFlipType.Rotate180FlipNone, cancel, new object[0] });
            };
            Invoke(action);
        }
        #endregion

        #region oppPutDownCharacter
        /// <summary>
        /// i is a zero-based stage slot, and the power label at the same index is kept in step with
        /// the card placed there.
        /// </summary>
        private void oppPutDownCharacter(Card card, int i)
        {
            oppStagePbList[i].Image = getTexture(card);
            oppStagePbList[i].Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            oppStagePbList[i].Tag = card;
            oppStagePbList[i].SizeMode = PictureBoxSizeMode.StretchImage;
            oppStagePbList[i].MouseHover += SearchPicBox_MouseHover;
            oppPowerList[i].Text = card.CardPower.ToString();
            Invoke(update);
        }
        #endregion

        #region oppAnimateFieldMove
        /// <summary>
        /// Moves a card from stage slot touch to slot target. A card already in target is swapped
        /// back into touch. The rested flags switch boxes between upright 65 by 91 and sideways 91
        /// by 65.
        /// </summary>
        private void oppAnimateFieldMove(Card card, int touch, int target, bool fromRest, bool toRest, Bitmap fromBitmap)
        {

            if (oppStagePbList[target].Tag != null)
            {
                Card cardClone = (Card)oppStagePbList[target].Tag;
                // The bitmap is copied because target's Image is replaced by fromBitmap below, and
                // touch needs its own image of the displaced card.
                Bitmap clone = (Bitmap)oppStagePbList[target].Image.Clone();
                oppStagePbList[touch].Tag = cardClone;
                oppStagePbList[touch].Image = clone;


                if (fromRest)
                {
                    if (toRest)
                    {
                        // Turning a box sideways widens it by 26 and shortens it by 26; moving it
                        // 12 left and 12 down keeps it close to its old centre.
                        oppStagePbList[touch].Width = 91;
                        oppStagePbList[touch].Height = 65;
                        oppStagePbList[touch].Location = new Point(oppStagePbList[touch].Location.X - 12, oppStagePbList[touch].Location.Y + 12);
                    }
                    else
                    {
                        oppStagePbList[target].Width = 91;
                        oppStagePbList[target].Height = 65;
                        oppStagePbList[target].Location = new Point(oppStagePbList[target].Location.X - 12, oppStagePbList[target].Location.Y + 12);
                    }
                }
                else
                {
                    if (toRest)
                    {
                        oppStagePbList[touch].Width = 91;
                        oppStagePbList[touch].Height = 65;
                        oppStagePbList[touch].Location = new Point(oppStagePbList[touch].Location.X - 12, oppStagePbList[touch].Location.Y + 12);

                        // The reverse change: target goes back to upright size and moves 12 right
                        // and 12 up, undoing the sideways offset.
                        oppStagePbList[target].Width = 65;
                        oppStagePbList[target].Height = 91;
                        oppStagePbList[target].Location = new Point(oppStagePbList[target].Location.X + 12, oppStagePbList[target].Location.Y - 12);
                    }
                }

            }
            else
            {
                // With target empty, only the fromRest cases change a box size; an upright card
                // moving to an empty slot changes no size.
                if (fromRest)
                {
                    if (toRest)
                    {
                        oppStagePbList[touch].Width = 91;
                        oppStagePbList[touch].Height = 65;
                        oppStagePbList[touch].Location = new Point(oppStagePbList[touch].Location.X - 12, oppStagePbList[touch].Location.Y + 12);
                    }
                    else
                    {
                        oppStagePbList[target].Width = 91;
                        oppStagePbList[target].Height = 65;
                        oppStagePbList[target].Location = new Point(oppStagePbList[target].Location.X - 12, oppStagePbList[target].Location.Y + 12);
                    }
                }
            }

            // If target was empty, touch keeps whatever Tag it already held, and its label shows
            // that card's power or blank when the Tag is null.
            oppPowerList[touch].Text = oppStagePbList[touch].Tag == null ? "" : ((Card)oppStagePbList[touch].Tag).CardPower.ToString();
            // fromBitmap is used as given, with no rotation applied here, unlike the other
            // placement methods.
            oppStagePbList[target].Image = fromBitmap;
            oppStagePbList[target].Tag = card;
            oppStagePbList[target].SizeMode = PictureBoxSizeMode.StretchImage;
            oppStagePbList[target].MouseHover += SearchPicBox_MouseHover;
            oppPowerList[target].Text = card.CardPower.ToString();

            Invoke(update);
        }
        #endregion

        #region oppAnimateMoveBack
        private void oppAnimateMoveBack(int index, int power)
        {
            // index is one-based here; index 1 updates the label at position 0.
            oppPowerList[index - 1].Text = power.ToString();
        }
        #endregion

        #region oppAnimateDamageToPlayer
        /// <summary>
        /// Moves the first damage card into the first empty clock slot and then calls next. On
        /// either early return, next is not called, so a chain of calls ends there.
        /// </summary>
        private void oppAnimateDamageToPlayer(Action next)
        {
            if (oppDamageZone.Count == 0)
                return;

            // With clock 7 known to be empty, the search below always finds a destination slot, so
            // destination is never null when it is used.
            if (oppClock7.Image != null)
                return;

            PictureBox startPb = oppDamageZone.First(); //from zone
            Card card = (Card)startPb.Tag;
            oppDamageZone.First().Visible = false;
            PictureBox destination = null;
            if (oppClock1.Image == null)
                destination = oppClock1;
            else if (oppClock2.Image == null)
                destination = oppClock2;
            else if (oppClock3.Image == null)
                destination = oppClock3;
            else if (oppClock4.Image == null)
                destination = oppClock4;
            else if (oppClock5.Image == null)
                destination = oppClock5;
            else if (oppClock6.Image == null)
                destination = oppClock6;
            else if (oppClock7.Image == null)
                destination = oppClock7;

            moveCardCustomSpeed = new MoveCardCustomSpeed(MovingOneStep);
            Action action = delegate
            {
                // The clock image is drawn only when the move has finished, so the card is not
                // shown twice during the animation.
                destination.Image = getTexture(card);
                destination.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                destination.Tag = card;
                destination.SizeMode = PictureBoxSizeMode.StretchImage;
                destination.MouseHover += SearchPicBox_MouseHover;
                destination.BringToFront();
                // The damage box is disposed and removed from the front of the list only after
                // arrival, so the next call uses the following card.
                oppDamageZone.First().Dispose();
                oppDamageZone.RemoveAt(0);
                Invoke(update);
                Invoke(next);
            };
            Invoke(moveCardCustomSpeed, new object[] { card, startPb, destination, RotateFlipType.Rotate180FlipNone, 10, action, new object[0] });
        }
        #endregion

        #region oppTriggerToStock
        private void oppTriggerToStock(Card card, PictureBox trigger)
        {
            trigger.BringToFront();
            trigger.Visible = true;
            Action action = () =>
            {
                trigger.Dispose();
                Invoke(update);
            };
            moveCard = new MoveCard(MovingOneStep);

            //Create new Timer to delay card revealing
            System.Windows.Forms.Timer revealTimer = new System.Windows.Forms.Timer();
            // The trigger card stays visible for one 3000 ms tick before the timer stops itself
            // and the card flies face down to stock.
            revealTimer.Tick += (sender2, e2) =>
            {
                revealTimer.Stop();
                trigger.Visible = false;
                // This changes the Card object passed in, not a copy as oppOpenTopDeck uses, so
                // its image name stays back.png afterwards.
                card.CardImg = "back.png";
                // Rotate270 is used for the move into stock, which differs from the 180-degree
                // turn used for moves into hand, deck and waiting room.
                Invoke(moveCard, new object[] { card, trigger, oppStock1, RotateFlipType.Rotate270FlipNone, action, new object[0] });
                revealTimer.Dispose();
            };
            revealTimer.Interval = 3000;
            revealTimer.Start();
        }
        #endregion

        #region oppEventOpenTopDeck
        private void oppEventOpenTopDeck(Card card, PictureBox eventUse)
        {
            eventUse.Visible = true;
            eventUse.BringToFront();
            // When the move completes, the temporary event box is disposed and the card is drawn
            // as the new top of the waiting room.
            Action use = () =>
            {
                eventUse.Dispose();
                oppWaitingRoom.Image = getTexture(card);
                oppWaitingRoom.Tag = card;
                oppWaitingRoom.SizeMode = PictureBoxSizeMode.StretchImage;
                oppWaitingRoom.MouseHover += SearchPicBox_MouseHover;
                Invoke(update);
            };
            moveCard = new MoveCard(MovingOneStep);

            //Create new Timer to delay card revealing
            System.Windows.Forms.Timer revealTimer = new System.Windows.Forms.Timer();
            // A one-shot 2000 ms delay keeps the event card on show before it moves to the waiting
            // room; the timer stops and disposes itself on its first tick.
            revealTimer.Tick += (sender2, e2) =>
            {
                //Stop timer
                revealTimer.Stop();
                eventUse.Visible = false;
                Invoke(moveCard, new object[] { card, eventUse, oppWaitingRoom, RotateFlipType.Rotate180FlipNone, use, new object[0] });
                revealTimer.Dispose();
            };
            revealTimer.Interval = 2000;
            revealTimer.Start();
        }
        #endregion

        #region oppChat
        /// <summary>
        /// The timestamp and bold name are inserted as RTF, the name escaped. The chat text itself
        /// goes in through AppendText, so RTF control words typed by the opponent are not
        /// interpreted.
        /// </summary>
        private void oppChat(Command c)
        {
            String chat = (String)c.Data1;
            //gen current time
            string timeLog = DateTime.Now.ToString("HH:mm:ss tt");

            StringBuilder sb = new StringBuilder();
            sb.Append("{\\rtf1\\ansi ");
            sb.Append(@"[" + timeLog + @"] \b " + EscapeRtf(oppPlayer.Name) + @": \b0  }");
            // A zero-length selection at the end makes SelectedRtf insert after the existing text
            // instead of replacing selected text.
            txtChatLog.Select(txtChatLog.TextLength, 0);
            txtChatLog.SelectedRtf = sb.ToString();
            txtChatLog.AppendText(chat + Environment.NewLine);

            //scroll down
            txtChatLog.Focus();
            // Focusing the chat log and moving the caret to its end makes the box scroll to the
            // newest line before focus returns to the input box.
            txtChatLog.SelectionStart = txtChatLog.TextLength;

            //move focus back to txtChat
            txtChat.Focus();
        }
        #endregion
        #endregion

        #region Check Status
        /// <summary>
        /// Each call captures its own count, so every handler returned counts its ticks from zero
        /// on its own.
        /// </summary>
        private EventHandler CheckStatus()
        {
            int count = 0;
            return (sender, e) =>
            {
                // count passes 10 on the twelfth tick, when startLoop is stopped and disposed; the
                // send below still runs on that tick, so twelve sends are attempted in all.
                if (count > 10)
                {
                    startLoop.Stop();
                    startLoop.Dispose();
                }
                try
                {
                    byte[] buffer = new Command(CommandCode.Check_Status).Serialize();
                    // A new TCP connection to the opponent's address and port is opened for every
                    // tick, used for a single write of the serialized Check_Status command, and
                    // then closed.
                    TcpClient tcp = new TcpClient(oppPlayer.IpAddress, port);
                    tcp.GetStream().Write(buffer, 0, buffer.Length);
                    tcp.Close();
                }
                catch (Exception ex)
                {
                    // A failed connection or write is only printed to the console, and the tick
                    // still counts toward the limit.
                    Console.WriteLine(ex.Message);
                }
                count++;
            };
        }
        #endregion
    }
}

/*
 * Handlers and helpers for the player's card table, built on one pattern: a button or card click
 * sends a command through Sender, animates a card between picture boxes with MovingOneStep via
 * Invoke, and finishes in a callback that updates the card lists and calls UpdateField. The shared
 * field pb holds the box being acted on, tempCard the card being played, and time the current
 * animation timer; most moves do nothing while time is running. Multi-step actions (damage to
 * clock, cancel damage, return deck, discard hand) first call DisableControl and finish with
 * EnableControl once their chain runs out of cards. returnDeck and discardAllCard run on worker
 * threads and pass all their control work to the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace WSBuilder
{
    public partial class screen : Form
    {

        /// <summary>
        /// Animates a clone of the card from myDeck to a new hidden box. Only when the animation
        /// ends does the callback show that box and append the original card to deckList, so the
        /// card is not in deckList while it moves.
        /// </summary>
        private void RevealTop(Card c)
        {
            PictureBox startPb = myDeck;
            Card card = c.Clone();

            // The new box uses the upright card size of 65x91 and takes its Tag and texture from
            // c, not from the clone. It is added to the form and brought to the front so the
            // arriving card is drawn above the table.
            PictureBox destination = new PictureBox { Location = new System.Drawing.Point(590, 350), Visible = false, Width = 65, Height = 91, Tag = c, Image = getTexture(c), BackColor = Color.Transparent };
            destination.SizeMode = PictureBoxSizeMode.StretchImage;
            destination.MouseHover += new EventHandler(SearchPicBox_MouseHover);
            this.Controls.Add(destination);
            destination.BringToFront();
            UpdateField();

            MoveCardCustomSpeed dlgt = new MoveCardCustomSpeed(MovingOneStep);
            Action callback = () =>
            {
                destination.Visible = true;
                deckList.Add(c);
                UpdateField();
            };
            // MoveCardCustomSpeed takes one more numeric argument than MoveCard, here 10, before
            // the callback. Invoke runs the move on the UI thread, so this method can also be
            // called from a worker thread.
            this.Invoke(dlgt, card, startPb, destination, RotateFlipType.RotateNoneFlipNone, 10, callback, new object[0]);
        }

        /// <summary>
        /// Moves the oldest damage card (the front of damageZone) into the lowest empty clock slot,
        /// one card per call. An empty damage zone re-enables the buttons, and a clock list of
        /// seven boxes goes to fullDamage instead. While the timer runs, nothing happens. Any
        /// exception is only written to the console.
        /// </summary>
        private void damageToClock()
        {
            try
            {
                if (damageZone.Count == 0) { EnableControl(); return; }
                if (clockPicboxList.Count == 7) { fullDamage(); return; }
                if (!time.Enabled)
                {
                    pb = damageZone.First();
                    Card card = (Card)pb.Tag;
                    // If the seventh slot already shows an image, the method returns here and the
                    // damage card stays in damageZone.
                    if (myClock7.Image != null) return;
                    // The start point is read in screen coordinates before the damage box is
                    // disposed two lines below, because the animation needs the position after the
                    // box is gone.
                    PictureBox startPb = new PictureBox() { Location = pb.PointToScreen(Point.Empty) };
                    damageZone.RemoveAt(0);
                    pb.Dispose();
                    UpdateDamage();

                    PictureBox destination = null;
                    // The check above guarantees myClock7 is empty, so one of these branches
                    // always matches and destination is never null. For example, with slots 1 to 3
                    // filled, the card goes to myClock4.
                    if (myClock1.Image == null) destination = myClock1;
                    else if (myClock2.Image == null) destination = myClock2;
                    else if (myClock3.Image == null) destination = myClock3;
                    else if (myClock4.Image == null) destination = myClock4;
                    else if (myClock5.Image == null) destination = myClock5;
                    else if (myClock6.Image == null) destination = myClock6;
                    else if (myClock7.Image == null) destination = myClock7;
                    // The slot stays hidden until sendDamageToClock finishes the move.
                    destination.Visible = false;
                    destination.BringToFront();

                    sendDamageToClock(card, destination, startPb);

                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        

        private void clockToWaitingRoom(string name)
        {
            // Walks the clock from the end. The chosen slot, already emptied, is dropped from the
            // list without animation and the method calls itself again; the first filled slot is
            // the one that moves to the waiting room. Each drop closes the clock's gaps, so the
            // slot of the given name may hold another card by then. An empty list only unlocks
            // the buttons.
            if (clockPicboxList.Count == 0) { EnableControl(); }
            else if (clockPicboxList.Last().Tag == null) { clockPicboxList.RemoveAt(clockPicboxList.Count - 1); clockToWaitingRoom(name); }
            else
            {
                // The last box in clockPicboxList is the one that moves.
                pb = clockPicboxList.Last();
                // Unhooking the level-up handler keeps a clock card that is leaving from being
                // clicked into a level slot.
                pb.Click -= new EventHandler(myClock_Click);
                Card card = (Card)pb.Tag;
                if (!time.Enabled)
                {
                    // The card moves to the waiting room, and dropToWaitingRoom goes on with the
                    // rest of the clock once it is there.
                    dropToWaitingRoom(card, myWaitingRoom, pb, name);
                    // The box leaves clockPicboxList as soon as the move starts.
                    // defaultStatePicbox clears both its Image and Tag, because clock slot names
                    // are not on its keep lists.
                    clockPicboxList.Remove(pb);
                    defaultStatePicbox(pb);
                }
            }

        }

        /// <summary>
        /// Takes the newest damage card from the end of damageZone, one per call. While the timer
        /// runs, nothing happens and the card stays where it is.
        /// </summary>
        private void cancelDamage()
        {
            // An empty damage zone ends the sequence that btnCancelDamage_Click started by
            // disabling the buttons.
            if (damageZone.Count == 0) { EnableControl(); }
            else
            {
                pb = damageZone.Last();
                Card card = (Card)pb.Tag;
                if (!time.Enabled)
                {
                    // The card moves to the waiting room, and damageResult goes on with the next
                    // damage card once it is there.
                    damageZone.RemoveAt(damageZone.Count - 1);
                    damageResult(card, myWaitingRoom, pb);
                    // The damage box is disposed right after damageResult is called with it and
                    // the card.
                    pb.Dispose();
                }
            }
            return;
        }

        /// <summary>
        /// Runs on the worker thread started by btnReturn_Click. The whole body is passed to the UI
        /// thread with Invoke because it changes controls. Waiting-room cards and then stage cards
        /// go into deckList, which is shuffled, recorded in me.DeckList as card numbers, redrawn,
        /// animated and unlocked.
        /// </summary>
        private void returnDeck()
        {
            Action returnAll = () =>
            {
                // Taking index 0 each time keeps waiting-room order. For example, [A, B] adds A
                // and then B before the shuffle.
                while (waitingRoom.Any())
                {
                    Card card = waitingRoom.ElementAt(0);
                    waitingRoom.RemoveAt(0);
                    // Every card goes back into the deck, whatever its Grade.
                    deckList.Add(card);
                }
                foreach (PictureBox pb in stagePicboxList)
                {
                    if (pb.Tag != null)
                    {
                        Card stageCard = (Card)pb.Tag;

                        // A stage card is cleared from its slot and goes into the deck as well.
                        deckList.Add(stageCard);
                        // Clearing Image and Tag makes the slot read as empty to every later Tag
                        // != null check, including the right-click restore in toOtherZone_Click.
                        pb.Image = null;
                        pb.Tag = null;
                    }
                }
                deckList.Shuffle();
                // me.DeckList is set after the shuffle, so it holds the new order.
                me.DeckList = MyExtensions.getListNo(deckList);
                UpdateField();
                UpdateDurationStage();
                UpdatePowerStage();
                ShuffleDeckAnimation(5);
                EnableControl();
            };
            this.Invoke(returnAll);
        }

        /// <summary>
        /// Runs on the worker thread started by btnDiscard_Click and passes its work to the UI
        /// thread. Hand cards go to waitingRoom in hand order.
        /// </summary>
        private void discardAllCard()
        {
            Action discard = () =>
            {
                // Index 0 is read every time because disposing a control removes it from
                // myHandZone.Controls. That removal is what shrinks Count and ends the loop.
                while (myHandZone.Controls.Count > 0)
                {
                    Card card = (Card)myHandZone.Controls[0].Tag;
                    myHandZone.Controls[0].Dispose();
                    waitingRoom.Add(card);
                }
                UpdateField();
                EnableControl();
            };
            this.Invoke(discard);
        }

        /// <summary>
        /// Shakes a copy of the deck image for a given number of timer ticks. A dummy box with
        /// myDeck's image and size is added at the deck's place. The shuffle lambda is run through
        /// Invoke, so the timer is created on the UI thread.
        /// </summary>
        private void ShuffleDeckAnimation(int times)
        {
            PictureBox dummy = new PictureBox();
            dummy.Location = myDeck.Location;
            dummy.Image = myDeck.Image;
            dummy.Width = myDeck.Width;
            dummy.Height = myDeck.Height;
            dummy.SizeMode = PictureBoxSizeMode.StretchImage;
            this.Controls.Add(dummy);

            int shuffleTime = times;
            Action shuffle = null;
            shuffle = () =>
            {
                // The jitter range is a tenth of the deck size in each direction. A 65x91 deck
                // gives pw = 13 / 2 = 6 and ph = 18 / 2 = 9, and because Random.Next excludes its
                // upper bound, dx falls in -6..5 and dy in -9..8.
                int pw = (myDeck.Width / 5) / 2;
                int ph = (myDeck.Height / 5) / 2;
                int startX = dummy.Location.X;
                int startY = dummy.Location.Y;
                Random rnd = new Random();
                // This replaces the shared time field, so while the shake runs, every
                // !time.Enabled check elsewhere refuses to start a move.
                time = new System.Windows.Forms.Timer();
                time.Tick += (_sender, _e) =>
                {
                    // Each tick places the dummy at a new offset from its fixed start point, not
                    // from its last place. After the given number of moves, the next tick disposes
                    // the dummy and stops the timer, so times + 1 ticks run at 10 ms.
                    if (shuffleTime > 0)
                    {
                        int dx = rnd.Next(-pw, pw);
                        int dy = rnd.Next(-ph, ph);
                        dummy.Location = new Point(startX + dx, startY + dy);
                        shuffleTime--;
                    }
                    else
                    {
                        dummy.Dispose();
                        time.Stop();
                    }
                };
                time.Interval = 10;
                time.Start();
            };
            this.Invoke(shuffle);
        }

        /// <summary>
        /// Same shake as ShuffleDeckAnimation, but it copies oppDeck and also takes over the shared
        /// time field.
        /// </summary>
        private void ShuffleOppDeckAnimation(int times)
        {
            PictureBox dummy = new PictureBox();
            dummy.Location = oppDeck.Location;
            dummy.Image = oppDeck.Image;
            dummy.Width = oppDeck.Width;
            dummy.Height = oppDeck.Height;
            dummy.SizeMode = PictureBoxSizeMode.StretchImage;
            this.Controls.Add(dummy);

            int shuffleTime = times;
            Action shuffle = null;
            shuffle = () =>
            {
                int pw = (oppDeck.Width / 5) / 2;
                int ph = (oppDeck.Height / 5) / 2;
                int startX = dummy.Location.X;
                int startY = dummy.Location.Y;
                Random rnd = new Random();
                time = new System.Windows.Forms.Timer();
                time.Tick += (_sender, _e) =>
                {
                    if (shuffleTime > 0)
                    {
                        int dx = rnd.Next(-pw, pw);
                        int dy = rnd.Next(-ph, ph);
                        dummy.Location = new Point(startX + dx, startY + dy);
                        shuffleTime--;
                    }
                    else
                    {
                        dummy.Dispose();
                        time.Stop();
                    }
                };
                time.Interval = 10;
                time.Start();
            };
            this.Invoke(shuffle);
        }

        /// <summary>
        /// Resets a slot after its card leaves. It removes the two stage click handlers, which does
        /// nothing if they were not attached.
        /// </summary>
        private void defaultStatePicbox(PictureBox pb)
        {
            if (pb.Name == "myChar1" || pb.Name == "myChar2" || pb.Name == "myChar3" || pb.Name == "myChar4" || pb.Name == "myChar5")
            {
                // A character slot turned sideways (91x65) is set back to 65x91 and moved by (+12,
                // -12), so its centre stays about where it was. A box at (100,200) with centre
                // (145,232) becomes one at (112,188) with centre (144,233).
                if (pb.Width == 91 && pb.Height == 65)
                {
                    pb.Width = 65;
                    pb.Height = 91;
                    pb.Location = new Point(pb.Location.X + 12, pb.Location.Y - 12);
                }
            }
            if (pb.Name == "oppChar1" || pb.Name == "oppChar2" || pb.Name == "oppChar3" || pb.Name == "oppChar4" || pb.Name == "oppChar5")
            {
                if (pb.Width == 91 && pb.Height == 65)
                {
                    pb.Width = 65;
                    pb.Height = 91;
                    pb.Location = new Point(pb.Location.X + 12, pb.Location.Y - 12);
                }

            }
            // Decks, the first stock box, EventUse and the waiting rooms keep their image.
            // EventUse and the waiting rooms also keep their Tag. Every other box is fully
            // emptied.
            if (pb.Name != "oppDeck" && pb.Name != "myDeck" && pb.Name != "myStock1" && pb.Name != "oppStock1" && pb.Name != "EventUse" && pb.Name != "myWaitingRoom" && pb.Name != "oppWaitingRoom")
                pb.Image = null;
            if (pb.Name != "EventUse" && pb.Name != "myWaitingRoom" && pb.Name != "oppWaitingRoom")
                pb.Tag = null;
            pb.MouseClick -= new MouseEventHandler(stageCard_MouseClick);

            pb.MouseClick -= new MouseEventHandler(Climax_MouseClick);

        }

        /// <summary>
        /// Builds a log-style phrase from the source zone and the card type, compared without
        /// regard to case. For example, "Hand" with type "Climax" gives "Hand climax", and any type
        /// other than climax or character gives "Hand card".
        /// </summary>
        private string GetCommand(Card card, string from)
        {
            string command = from;
            if (card.CardType.ToLower() == "climax")
            {
                command += " climax";
            }
            else if (card.CardType.ToLower() == "character")
            {
                command += " character";
            }
            else { command += " card"; }
            return command;
        }

        /// <summary>
        /// Treats two bitmaps as equal when their PNG encodings give the same Base64 text. It
        /// compares encoded bytes, not pixels. Both images are saved into the same stream, which is
        /// rewound to position 0 before the second save.
        /// </summary>
        public static bool ImageCompare(Bitmap firstImage, Bitmap secondImage)
        {
            MemoryStream ms = new MemoryStream();
            firstImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

            string firstBitmap = Convert.ToBase64String(ms.ToArray());
            ms.Position = 0;

            secondImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);

            string secondBitmap = Convert.ToBase64String(ms.ToArray());

            if (firstBitmap.Equals(secondBitmap))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Turns a control's screen position into a position relative to the form by subtracting
        /// the form's location, then subtracting a further 8 and 30. For example, with the form at
        /// (100,50) and the box at screen (400,300), the result is (292,220).
        /// </summary>
        private Point PointToScreen(PictureBox pb) //point to screen ของ ui user
        {
            int x = -this.Location.X;
            int y = -this.Location.Y;
            Point p = new Point(pb.PointToScreen(Point.Empty).X + x, pb.PointToScreen(Point.Empty).Y + y);
            return new Point(p.X - 8, p.Y - 30);
        }

        /// <summary>
        /// Disables twelve action buttons and sets lockControl. A locked sequence holds this state
        /// until its chain calls EnableControl.
        /// </summary>
        private void DisableControl()
        {
            btnDraw.Enabled = false;
            btnDiscard.Enabled = false;
            btnReturn.Enabled = false;
            btnReveal.Enabled = false;
            btnConcentrate.Enabled = false;
            btnShuffle.Enabled = false;
            btnEndTurn.Enabled = false;
            btnTrigger.Enabled = false;
            btnTakeDamage.Enabled = false;
            btnCancelDamage.Enabled = false;
            btnToClock.Enabled = false;
            btnStandAll.Enabled = false;
            lockControl = true;
        }

        /// <summary>
        /// Enables ten buttons and clears lockControl. btnCancelDamage and btnToClock are left as
        /// they are, so they stay off after DisableControl. It ends with UpdateField.
        /// </summary>
        private void EnableControl()
        {
            btnDraw.Enabled = true;
            btnDiscard.Enabled = true;
            btnReturn.Enabled = true;
            btnReveal.Enabled = true;
            btnConcentrate.Enabled = true;
            btnShuffle.Enabled = true;
            btnEndTurn.Enabled = true;
            btnTrigger.Enabled = true;
            btnTakeDamage.Enabled = true;
            btnStandAll.Enabled = true;
            lockControl = false;
            UpdateField();
        }

        /// <summary>
        /// Closes gaps in the clock. It collects the cards in clockFullList order, empties every
        /// slot, and rewrites the cards from index 0. For example, cards in slots 1, 3 and 4 end up
        /// in slots 1, 2 and 3.
        /// </summary>
        private void RefreshClock()
        {
            List<Card> temp = new List<Card>();
            foreach (PictureBox p in clockFullList)
            {
                if (p.Tag != null) temp.Add((Card)p.Tag);
                p.Image = null;
                p.Tag = null;
            }
            int i = 0;
            foreach (Card c in temp)
            {
                clockFullList[i].Image = getTexture(c);
                clockFullList[i].Tag = c;
                i++;
            } //Refresh Clock Table
            // clockPicboxList is rebuilt in slot order from myClock1 to myClock7 with only the
            // filled boxes, so Count matches the number of clock cards that damageToClock compares
            // with 7. Empty slots lose ClockAction_Click.
            clockPicboxList.Clear();
            if (myClock1.Tag == null) myClock1.Click -= new EventHandler(ClockAction_Click);
            else { clockPicboxList.Add(myClock1); }
            if (myClock2.Tag == null) myClock2.Click -= new EventHandler(ClockAction_Click);
            else { clockPicboxList.Add(myClock2); }
            if (myClock3.Tag == null) myClock3.Click -= new EventHandler(ClockAction_Click);
            else { clockPicboxList.Add(myClock3); }
            if (myClock4.Tag == null) myClock4.Click -= new EventHandler(ClockAction_Click);
            else { clockPicboxList.Add(myClock4); }
            if (myClock5.Tag == null) myClock5.Click -= new EventHandler(ClockAction_Click);
            else { clockPicboxList.Add(myClock5); }
            if (myClock6.Tag == null) myClock6.Click -= new EventHandler(ClockAction_Click);
            else { clockPicboxList.Add(myClock6); }
            if (myClock7.Tag == null) myClock7.Click -= new EventHandler(ClockAction_Click);
            else { clockPicboxList.Add(myClock7); }
            foreach (PictureBox ele in clockPicboxList)
            {
                ele.BringToFront();
            }


        }

        /// <summary>
        /// Closes gaps in the opponent's clock the same way, turning each image 180 degrees. It
        /// does not keep a separate list of filled boxes.
        /// </summary>
        private void RefreshOppClock()
        {
            List<Card> temp = new List<Card>();
            foreach (PictureBox p in oppClockPbList)
            {
                if (p.Tag != null) temp.Add((Card)p.Tag);
                p.Image = null;
                p.Tag = null;
            }
            int i = 0;
            foreach (Card c in temp)
            {
                oppClockPbList[i].Image = getTexture(c);
                oppClockPbList[i].Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                oppClockPbList[i].Tag = c;
                i++;
            } //Refresh Clock Table
        }

        private void RefreshStage()
        {

        }

        private void rollDice()
        {
        }

        /// <summary>
        /// The receiver is set up before anything else is logged or sent. The die result lies in
        /// 1..6 because Random.Next excludes 7. CheckStatus() is called here, and the handler it
        /// returns is attached to startLoop.Tick.
        /// </summary>
        private void screen_Load(object sender, EventArgs e)
        {
            InitializeReceiver();
            setLog("", "Game Start! \n");
            Random r = new Random();
            diceResult = r.Next(1, 7);
            setLog(me.Name, "has just rolled dice out " + diceResult);
            StartGame();
            startLoop.Tick += CheckStatus();
        }

        /// <summary>
        /// viewIndex records the hovered box's place in the hand so ViewCard_MouseLeave can put it
        /// back. It is -1 for boxes outside the hand. Boxes placed directly on the form are not
        /// raised or given a border.
        /// </summary>
        private void SearchPicBox_MouseHover(object sender, EventArgs e)
        {

            PictureBox pb = (PictureBox)sender;
            viewIndex = myHandZone.Controls.IndexOf(pb);
            if (pb.Tag != null)
            {
                Card c = (Card)pb.Tag;
                LoadData(c);
                if (pb.Parent.Name != "screen")
                {
                    pb.BringToFront();
                    pb.BorderStyle = BorderStyle.Fixed3D;
                }
            }
        }

        private void ViewCard_MouseLeave(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            if (pb.Parent.Name != "screen")
            {
                if (viewIndex > -1)
                    myHandZone.Controls.SetChildIndex(myHandZone.Controls[myHandZone.Controls.IndexOf(pb)], viewIndex);
                pb.BorderStyle = BorderStyle.None;
            }
            viewIndex = -1;
        }

        /// <summary>
        /// Only a left click on a box that has a context menu, with the cursor still inside it,
        /// opens the menu. The menu is centred on the cursor. In the hand it is pushed 5 px down
        /// and opens upward to the right.
        /// </summary>
        private void CardClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                PictureBox pb = (PictureBox)sender;
                if (pb.ContextMenuStrip != null)
                {
                    Point pt;
                    if (pb.ClientRectangle.Contains(pb.PointToClient(Control.MousePosition)))
                    {
                        pt = pb.PointToClient(System.Windows.Forms.Cursor.Position);
                        if (pb.Parent == myHandZone) pt.Y += 5; else pt.Y -= 0;
                        pt.X -= pb.ContextMenuStrip.Width / 2;
                        if (pb.Parent == myHandZone) pb.ContextMenuStrip.Show(pb, pt, ToolStripDropDownDirection.AboveRight);
                        else pb.ContextMenuStrip.Show(pb, pt, ToolStripDropDownDirection.Default);
                    }
                }
            }
        }

        private void ClockAction_Click(object sender, EventArgs e)
        {
        }

        private void Climax_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Plays the card held in the shared pb and tempCard to the clicked stage slot (pb2). A
        /// left click clears the slot highlights, works out the source zone, empties the source,
        /// sends Play_Charater and animates the move, with searchMove finishing it. A right click
        /// cancels the pending play.
        /// </summary>
        public void toStage_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                foreach (PictureBox ele in stagePicboxList)
                {
                    ele.BackColor = myTurnDisplay.BackColor;
                    ele.MouseClick -= new MouseEventHandler(toStage_Click);
                }
                PictureBox pb2 = (PictureBox)sender;
                int stageIndex = 0;
                int actionType = 0;
                string from;
                // myChar1 to myChar5 map to stage index 0 to 4. Any other name leaves 0.
                if (pb2.Name == "myChar1") { stageIndex = 0; } else if (pb2.Name == "myChar2") { stageIndex = 1; } else if (pb2.Name == "myChar3") { stageIndex = 2; } else if (pb2.Name == "myChar4") { stageIndex = 3; } else if (pb2.Name == "myChar5") { stageIndex = 4; }
                // The source is read from pb before it can be disposed below. A hand card is
                // recognised by its parent, and pile boxes by their own name. Anything unmatched
                // counts as Deck.
                if (pb.Parent.Name == "myHandZone") from = "Hand"; else if (pb.Name == "myWaitingRoom") { from = "Waiting Room"; } else if (pb.Name == "myStock1") { from = "Stock"; } else if (pb.Name == "myMemory") { from = "Memory"; } else from = "Deck";
                // The start is in screen coordinates, taken before disposal. The destination uses
                // the form-relative PointToScreen helper.
                PictureBox startPb = new PictureBox() { Location = pb.PointToScreen(Point.Empty) };
                PictureBox destination = new PictureBox() { Location = PointToScreen(pb2) };
                if (pb.Parent.Name == "myHandZone") pb.Dispose();
                if (pb.Name == "myClock1" || pb.Name == "myClock3" || pb.Name == "myClock4" || pb.Name == "myClock5" || pb.Name == "myClock6" || pb.Name == "myClock7" || pb.Name == "myClock2")
                {
                    pb.Image = null;
                    pb.Tag = null;
                    clockPicboxList.Remove(pb);
                    from = "Clock";
                    // For a card taken from the clock or the level zone, actionType carries the
                    // slot number; for example "myClock4" gives 4. In all other cases it stays 0.
                    actionType = Convert.ToInt32(pb.Name.Replace("myClock", ""));
                    RefreshClock();
                }
                if (pb.Name.StartsWith("myLevel"))
                {
                    from = "Level";
                    actionType = Convert.ToInt32(pb.Name.Replace("myLevel", ""));
                    defaultStatePicbox(pb);
                }
                Sender(CommandCode.Play_Charater, tempCard.CardNo, from, stageIndex, actionType);
                UpdateHand();

                // If the target slot already holds a card, pb is pointed at that slot and its card
                // is passed to HandToWR before the new card moves in.
                if (pb2.Tag != null)
                {
                    pb = pb2;
                    HandToWR((Card)pb2.Tag);
                }

                MoveCard dlgt = new MoveCard(MovingOneStep);
                Action callback = () =>
                {
                    searchMove(tempCard, pb2, startPb, from);
                };
                this.Invoke(dlgt, tempCard, startPb, destination, RotateFlipType.RotateNoneFlipNone, callback, new object[0]);
            }
            else if (e.Button == MouseButtons.Right)
            {
                foreach (PictureBox ele in stagePicboxList)
                {
                    ele.BackColor = myTurnDisplay.BackColor;
                    ele.MouseClick -= new MouseEventHandler(toStage_Click);
                }
                tempIndex = -1;
                tempCard = null;
                UpdateField();
            }

        }

        /// <summary>
        /// Moves the stage card in the shared pb to the clicked stage slot. Its state is read by
        /// getStateCard before the source slot is cleared, and searchStage uses it in the callback.
        /// The message carries both slot numbers. For example, "myChar2" gives 2; a name not of the
        /// form myCharN makes Convert.ToInt32 throw.
        /// </summary>
        private void toOtherZone_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                foreach (PictureBox ele in stagePicboxList)
                {
                    ele.BackColor = myTurnDisplay.BackColor;
                    ele.MouseClick -= new MouseEventHandler(toOtherZone_Click);
                    ele.MouseHover -= new EventHandler(SearchPicBox_MouseHover);
                    ele.MouseClick -= new MouseEventHandler(stageCard_MouseClick);
                }

                PictureBox pb2 = (PictureBox)sender;
                StateCard stateFrom = getStateCard(pb);
                pb.Image = null;
                pb.Tag = null;
                pb.MouseHover -= new EventHandler(SearchPicBox_MouseHover);
                pb.MouseClick -= new MouseEventHandler(stageCard_MouseClick);
                string fromSlot ,toSlot;
                fromSlot = pb.Name.Replace("myChar", "");
                toSlot = pb2.Name.Replace("myChar", "");
                Sender(CommandCode.Character_Change_Zone, tempCard.CardNo,Convert.ToInt32(fromSlot),Convert.ToInt32(toSlot));
                MoveCard dlgt = new MoveCard(MovingOneStep);
                Action callback = () =>
                {
                    searchStage(pb2, stateFrom);
                };
                this.Invoke(dlgt, tempCard, pb, pb2, RotateFlipType.RotateNoneFlipNone, callback, new object[0]);
            }
            else if (e.Button == MouseButtons.Right)
            {
                foreach (PictureBox ele in stagePicboxList)
                {
                    ele.BackColor = myTurnDisplay.BackColor;
                    ele.MouseClick -= new MouseEventHandler(toOtherZone_Click);
                    ele.MouseHover -= new EventHandler(SearchPicBox_MouseHover);
                    ele.MouseClick -= new MouseEventHandler(stageCard_MouseClick);
                    // Handlers are removed before they are added again, so each occupied slot ends
                    // up with exactly one click handler and one hover handler, and empty slots
                    // have none.
                    if (ele.Tag != null) {
                        ele.MouseClick += new MouseEventHandler(stageCard_MouseClick);
                        ele.MouseHover += new EventHandler(SearchPicBox_MouseHover);
                    }
                }
                tempCard = null;
                UpdateField();
            }
        }


        /// <summary>
        /// A left click stores the clicked stage box in the shared pb field, which
        /// toOtherZone_Click then reads as its source.
        /// </summary>
        public void stageCard_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                pb = (PictureBox)sender;
            }
        }

        /// <summary>
        /// The dialog is modal and owned by this form.
        /// </summary>
        private void myMemory_Click(object sender, EventArgs e)
        {
            CustomDialog dlg = new CustomDialog(memoryList, "Memory");
            dlg.Owner = this;
            dlg.ShowDialog();
        }

        private void myWaitingRoom_Click(object sender, EventArgs e)
        {
        }

        private void myDeck_Click(object sender, EventArgs e)
        {
        }

        private void myDeck_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void btnDraw_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty deck throws InvalidOperationException here, before anything is sent.
                DrawCardWithEffect(1);
            }
            catch (Exception ex)
            {
                // Exceptions of any other type are caught and dropped without a message.
                if (ex is InvalidOperationException || ex is IndexOutOfRangeException)
                {
                    MessageBox.Show("Deck Out! Please Return Deck");
                }
            }
        }

        /// <summary>
        /// me.DeckList is refreshed from the shuffled list before it is sent, so the message
        /// carries the new order.
        /// </summary>
        private void btnShuffle_Click(object sender, EventArgs e)
        {
            deckList.Shuffle();
            me.DeckList = MyExtensions.getListNo(deckList);
            Sender(CommandCode.Shuffle, me.DeckList);
        }

        private void btnTrigger_Click(object sender, EventArgs e)
        {
            TriggerCard();
        }

        /// <summary>
        /// Takes the top card, which is the last item of deckList, as damage. An empty deck makes
        /// Last() throw before Take_Damage is sent. The box is added to damageZone hidden, with no
        /// Tag, so later placement counts it at once. The card's face appears only in the callback.
        /// While the timer runs, nothing happens.
        /// </summary>
        private void btnTakeDamage_Click(object sender, EventArgs e)
        {

            try
            {
                if (!time.Enabled)
                {
                    pb = myDeck;
                    Card card = deckList.Last();
                    Sender(CommandCode.Take_Damage, card.CardNo);
                    deckList.RemoveAt(deckList.Count - 1);
                    PictureBox startPb = new PictureBox();
                    // pb is myDeck here, so the start is its form-relative Location, not a screen
                    // point.
                    startPb.Location = pb.Location;
                    PictureBox damageCard = new PictureBox();
                    damageCard.Visible = false;
                    damageCard.Width = 65;
                    damageCard.Height = 91;
                    damageCard.Location = GetDamageLocation();
                    damageCard.Image = null;
                    damageCard.BackColor = Color.Transparent;
                    damageCard.SizeMode = PictureBoxSizeMode.StretchImage;
                    damageZone.Add(damageCard);
                    this.Controls.Add(damageCard);
                    damageCard.BringToFront();
                    UpdateDamage();

                    MoveCard dlgt = new MoveCard(MovingOneStep);
                    Action callback = () =>
                    {
                        damageCard.Image = getTexture(card);
                        damageCard.Tag = card;
                        damageCard.Visible = true;
                        damageCard.BringToFront();
                        UpdateField();
                    };
                    this.Invoke(dlgt, card, startPb, damageCard, RotateFlipType.RotateNoneFlipNone, callback, new object[0]);
                }
            }
            catch (Exception ex)
            {
                if (ex is InvalidOperationException || ex is IndexOutOfRangeException)
                {
                    Console.WriteLine(ex.Message);
                    MessageBox.Show("Deck Out! Please Return Deck");
                }
            }
        }

        private void btnConcentrate_Click(object sender, EventArgs e)
        {
            ConcentrateCard();
        }

        private void btnEndTurn_Click(object sender, EventArgs e)
        {
            // Both turn states are set locally and the field is redrawn before End_Turn is sent.
            me.Turns = Player.Turn.End;
            oppPlayer.Turns = Player.Turn.Start;
            UpdateFieldNotSynchronize();
            Sender(CommandCode.End_Turn);
        }

        private void myStock1_Click(object sender, EventArgs e)
        {
        }


        private void btnToClock_Click(object sender, EventArgs e)
        {
            // The command is sent first. The buttons stay locked until damageToClock finds
            // damageZone empty.
            Sender(CommandCode.Damage_To_Clock);
            DisableControl();
            damageToClock();
        }

        private void myClock_Click(object sender, EventArgs e)
        {
            PictureBox destination = null;
            // Level slots fill from 1 to 3. With all three full the card stays on the clock and
            // nothing is sent.
            if (myLevel1.Image == null) destination = myLevel1;
            else if (myLevel2.Image == null) destination = myLevel2;
            else if (myLevel3.Image == null) destination = myLevel3;
            else return;
            // Level_Up carries the clock slot number; for example, "myClock3" gives 3. The name is
            // saved before the box is reset or disposed, so the callback can pass it on.
            pb = (PictureBox)sender;
            pb.Click -= new EventHandler(myClock_Click);
            String name = pb.Name;
            Card card = (Card)pb.Tag;
            string s = pb.Name.Replace("myClock", "");
            Sender(CommandCode.Level_Up, Convert.ToInt32(s));
            PictureBox startPb = new PictureBox();
            startPb.Location = pb.PointToScreen(Point.Empty);

            // A box placed directly on the form is kept and reset. A box inside another container
            // is disposed.
            if (pb.Parent.Name != "screen") pb.Dispose();
            else
            {
                defaultStatePicbox(pb);
            }
            UpdateHand();
            MoveCardCustomSpeed dlgt = new MoveCardCustomSpeed(MovingOneStep);
            // The callback draws the card turned 270 degrees into the chosen level slot and then
            // starts clockToWaitingRoom.
            Action callback = () =>
            {
                Bitmap level = getTexture(card);
                level.RotateFlip(RotateFlipType.Rotate270FlipNone);
                clockDraw(destination, level, card);
                clockToWaitingRoom(name);
            };
            this.Invoke(dlgt, card, startPb, destination, RotateFlipType.Rotate270FlipNone, 10, callback, new object[0]);

        }

        private void btnCancelDamage_Click(object sender, EventArgs e)
        {
            Sender(CommandCode.Cancel_Damage);
            // The cancel chain takes one card per step and calls EnableControl when damageZone is
            // empty.
            DisableControl();
            cancelDamage();
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            // The check uses me.WaitingRoomList, while returnDeck empties the local waitingRoom
            // list.
            if (me.WaitingRoomList.Count > 0)
            {
                Sender(CommandCode.Return_All_Deck);
                DisableControl();
                Thread th = new Thread(returnDeck);
                th.Start();
            }
        }

        private void powerChar_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends the value with the slot number taken from the control's Tag, then moves
            // focus to the hand. Because ValueChanged also sends, Enter repeats the value already
            // sent.
            if (e.KeyCode == Keys.Return)
            {
                NumericUpDown nu = (NumericUpDown)sender;
                Sender(CommandCode.Update_Power_Character, Convert.ToInt32(nu.Tag), Convert.ToInt32(nu.Value));
                this.Focus();
                myHandZone.Focus();
            }
            else if (e.KeyCode == Keys.D0 || e.KeyCode == Keys.D1 || e.KeyCode == Keys.D2 || e.KeyCode == Keys.D3 || e.KeyCode == Keys.D4 || e.KeyCode == Keys.D5 || e.KeyCode == Keys.D6 || e.KeyCode == Keys.D7 || e.KeyCode == Keys.D8 || e.KeyCode == Keys.D9
                || e.KeyCode == Keys.NumPad0 || e.KeyCode == Keys.NumPad1 || e.KeyCode == Keys.NumPad2 || e.KeyCode == Keys.NumPad3 || e.KeyCode == Keys.NumPad4 || e.KeyCode == Keys.NumPad5 || e.KeyCode == Keys.NumPad6 || e.KeyCode == Keys.NumPad7 || e.KeyCode == Keys.NumPad8 || e.KeyCode == Keys.NumPad9)
            {
                // Top-row and numpad digits are let through. Every other key is suppressed,
                // including Backspace, the arrow keys and minus.
                return;
            }
            else
                e.SuppressKeyPress = true;
        }

        private void screen_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing this form ends the whole application.
            Application.Exit();
        }

        private void powerChar_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nu = (NumericUpDown)sender;
            Sender(CommandCode.Update_Power_Character, Convert.ToInt32(nu.Tag), Convert.ToInt32(nu.Value));
        }

        private void btnDiscard_Click(object sender, EventArgs e)
        {
            // me.HandList is sent before the worker thread starts emptying the hand.
            if (myHandZone.Controls.Count > 0)
            {
                Sender(CommandCode.Discard_All_Hand, me.HandList);
                DisableControl();
                Thread th = new Thread(discardAllCard);
                th.Start();
            }
        }

        private void btnReveal_Click(object sender, EventArgs e)
        {
            // Only sends the hand list. Nothing on this table changes.
            Sender(CommandCode.Reveal_All_Hand, me.HandList);
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            // Shows the owner form again, stops the receiver, then disposes this form. The Owner
            // must be a Form1, or the cast throws.
            Form1 frmMain = (Form1)this.Owner;
            frmMain.Visible = true;
            End_Receiver();
            this.Dispose();
        }

        private void viewOppWaitingRoom_Click(object sender, EventArgs e)
        {
            // The opponent's waiting-room list is turned into cards through getListCard with
            // listCard, then shown in a modal dialog.
            CustomDialog dialog = new CustomDialog(oppPlayer.WaitingRoomList.getListCard(listCard), "Opponent Waiting Room");
            dialog.Owner = this;
            dialog.ShowDialog();
        }

        private void viewOppMemoryClick(object sender, EventArgs e)
        {
            CustomDialog dialog = new CustomDialog(oppPlayer.MemoryList.getListCard(listCard), "Opponent Memory");
            dialog.Owner = this;
            dialog.ShowDialog();
        }
    }
}

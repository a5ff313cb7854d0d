/*
 * Drives the card-table animations and list updates for shuffling, searching and stage swaps on
 * the form. Shuffling copies a discard pile picture box and swings it back and forth beside the
 * deck on nested WinForms timers, then runs a shuffle action once. shuffleDeck's action moves the
 * discard pile into deckList card by card through MovingOneStep before shuffling. searchMove and
 * searchStage place the pending tempCard into a target picture box, and searchStage sends the
 * slot's former card to pb. Both need tempCard set first and clear it afterwards; searchMove also
 * needs tempIndex.
 */
namespace WSBuilder {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Collections.Generic;
    using System.Linq;
    using Newtonsoft.Json;
    public partial class screen : Form {
        public delegate void ToMemory(Card card);

        #region shuffle method
        /// <summary>
        /// Moves the discard pile back into the deck one card at a time, last card first. Each
        /// finished move calls the same step again through nextStep, and the deck is shuffled only
        /// once the discard pile is empty.
        /// </summary>
        private void shuffleDeck(Delegate method, params object[] args) {
            Action nextStep = null;
            Action shuffle = () => {
                // The empty pile ends the chain: EnableControl is called, the pile picture is
                // cleared, and only then is deckList shuffled. If the pile is empty from the
                // start, this runs straight after the animation.
                if (waitingRoom.Count == 0) {
                    EnableControl();
                    myWaitingRoom.Image = null;
                    myWaitingRoom.Tag = null;
                    deckList.Shuffle();
                } else {
                    // Takes the top (last) card. afterMove removes by the last index, which is
                    // this card as long as the list is not changed during the move.
                    Card card = waitingRoom.Last();
                    MoveCardCustomSpeed mc = new MoveCardCustomSpeed(MovingOneStep);
                    Action afterMove = () => {
                        this.deckList.Add(card);
                        this.waitingRoom.RemoveAt(this.waitingRoom.Count - 1);
                        this.UpdateField();
                        // Calls back into the shuffle step for the next card. nextStep is only
                        // assigned after the lambda is built, which is why it is captured as a
                        // variable rather than used directly.
                        this.Invoke(nextStep);
                    };
                    // Runs the move on the UI thread at speed 10, with afterMove as its method
                    // argument. The lists are changed inside afterMove, not here.
                    this.Invoke(mc, card, myWaitingRoom, myDeck, RotateFlipType.RotateNoneFlipNone, 10, afterMove, new object[0]);
                }
            };
            // Closes the loop so afterMove can reach this same action; the animation below runs
            // first and starts the chain.
            nextStep = shuffle;
            Shuffling(shuffle);
        }

        /// <summary>
        /// Plays the same animation but only shuffles deckList, leaving the discard pile as it is.
        /// </summary>
        private void shuffleOnDeckTop() {
            Action shuffle = () => {
                deckList.Shuffle();
            };
            Shuffling(shuffle);
        }

        /// <summary>
        /// Plays the shuffle animation and then invokes the shuffle action once. The outer timer
        /// starts six pairs of legs, one after the other, on a copy of the discard pile picture
        /// box, the "dummy"; on its seventh tick it removes and disposes that copy.
        /// </summary>
        private void Shuffling(Action shuffle) {
            // The copy starts on top of myWaitingRoom with the same image. Bringing myWaitingRoom
            // to the front hides the copy beneath it until the first leg begins.
            PictureBox dummy = new PictureBox { Location = myWaitingRoom.Location, Size = myWaitingRoom.Size, Image = myWaitingRoom.Image, SizeMode = PictureBoxSizeMode.StretchImage };
            Controls.Add(dummy);
            myWaitingRoom.BringToFront();
            // The counter is decremented before use, so the outer ticks see 5, 4, 3, 2, 1 and 0
            // for the six pairs, and -1 for the clean-up.
            int shuffleTime = 6;
            // newX, newY and speed are shared by both legs of the pair in progress; legsRunning
            // makes sure only one pair uses them at a time.
            int newX = 0, newY = 0;
            float speed = 0;
            bool legsRunning = false;
            // Assigns the form's time field. Each pair of legs runs on its own legTimer.
            time = new Timer();
            time.Tick += (sender, e) => {
                // While a pair of legs is under way, the tick waits for it to end.
                if (legsRunning) return;
                shuffleTime--;
                // Once the counter drops below zero, the last pair has ended and the copy goes.
                if (shuffleTime < 0) {
                    // After the last pair, the copy is taken off the form and freed, and disposing
                    // time ends the outer timer.
                    Controls.Remove(dummy);
                    dummy.Dispose();
                    time.Dispose();
                } else {
                    dummy.BringToFront();
                    myDeck.BringToFront();

                    // Outward target: 30 pixels left of the deck, at the deck's height.
                    newX = myDeck.Location.X - 30;  
                    newY = myDeck.Location.Y;
                    // Each move covers the remaining distance divided by speed, then speed drops
                    // by one, so the last step divides by 1 and lands on the target. For a
                    // 30-pixel leg starting at the deck: 30/5 = 6, 24/4 = 6, 18/3 = 6, 12/2 = 6,
                    // 6/1 = 6.
                    speed = 5;
                    legsRunning = true;
                    Timer legTimer = new Timer();
                    EventHandler moving = null;
                    moving = (sender2, e2) => {
                        if (speed > 0) {
                            if (dummy != null) {
                                dummy.Location = new Point(
                                    Convert.ToInt32(dummy.Location.X + ((newX - dummy.Location.X) / speed))
                                , Convert.ToInt32(dummy.Location.Y + ((newY - dummy.Location.Y) / speed)));
                            }
                            speed--;
                        } else {
                            // The same legTimer is stopped, given the return handler and
                            // restarted, with speed reset and the target set to the deck itself.
                            legTimer.Stop();
                            speed = 5;
                            newX = myDeck.Location.X;
                            newY = myDeck.Location.Y;
                            dummy.BringToFront();
                            EventHandler movingBack = null;
                            movingBack = (sender3, e3) => {
                                if (speed > 0) {
                                    if (dummy != null) {
                                        dummy.Location = new Point(
                                            Convert.ToInt32(dummy.Location.X + ((newX - dummy.Location.X) / speed))
                                        , Convert.ToInt32(dummy.Location.Y + ((newY - dummy.Location.Y) / speed)));
                                    }
                                    speed--;
                                } else {
                                    legTimer.Stop();
                                    legTimer.Dispose();
                                    // Clearing the flag lets the next outer tick start the
                                    // following pair.
                                    legsRunning = false;
                                    // Only the last pair of legs invokes shuffle, so the action
                                    // runs once.
                                    if (shuffleTime == 0) this.Invoke(shuffle);
                                }
                            };
                            legTimer.Tick += movingBack;
                            legTimer.Interval = 10;
                            legTimer.Start();
                        }
                    };
                    legTimer.Tick += moving;
                    legTimer.Interval = 10;
                    legTimer.Start();
                }
            };
            time.Interval = 10;
            time.Start();
        }

        /// <summary>
        /// Plays the same animation as Shuffling, built on oppWaitingRoom and oppDeck, with the
        /// outward leg 30 pixels to the right of the deck. It also stores its timer in the form's
        /// time field and invokes shuffle once, after the sixth pair.
        /// </summary>
        private void shuffleOppResolution(Action shuffle) {
            PictureBox dummy = new PictureBox { Location = oppWaitingRoom.Location, Size = oppWaitingRoom.Size, Image = oppWaitingRoom.Image, SizeMode = PictureBoxSizeMode.StretchImage };
            Controls.Add(dummy);
            oppWaitingRoom.BringToFront();
            int shuffleTime = 6;
            int newX = 0, newY = 0;
            float speed = 0;
            bool legsRunning = false;
            time = new Timer();
            time.Tick += (sender, e) => {
                if (legsRunning) return;
                shuffleTime--;
                if (shuffleTime < 0) {
                    Controls.Remove(dummy);
                    dummy.Dispose();
                    time.Dispose();
                } else {
                    dummy.BringToFront();
                    oppDeck.BringToFront();
                    newX = oppDeck.Location.X + 30;  
                    newY = oppDeck.Location.Y;
                    speed = 5;
                    legsRunning = true;
                    Timer legTimer = new Timer();
                    EventHandler moving = null;
                    moving = (sender2, e2) => {
                        if (speed > 0) {
                            if (dummy != null) {
                                dummy.Location = new Point(
                                    Convert.ToInt32(dummy.Location.X + ((newX - dummy.Location.X) / speed))
                                , Convert.ToInt32(dummy.Location.Y + ((newY - dummy.Location.Y) / speed)));
                            }
                            speed--;
                        } else {
                            legTimer.Stop();
                            speed = 5;
                            newX = oppDeck.Location.X;
                            newY = oppDeck.Location.Y;
                            dummy.BringToFront();
                            EventHandler movingBack = null;
                            movingBack = (sender3, e3) => {
                                if (speed > 0) {
                                    if (dummy != null) {
                                        dummy.Location = new Point(
                                            Convert.ToInt32(dummy.Location.X + ((newX - dummy.Location.X) / speed))
                                        , Convert.ToInt32(dummy.Location.Y + ((newY - dummy.Location.Y) / speed)));
                                    }
                                    speed--;
                                } else {
                                    legTimer.Stop();
                                    legTimer.Dispose();
                                    legsRunning = false;
                                    if (shuffleTime == 0) this.Invoke(shuffle);
                                }
                            };
                            legTimer.Tick += movingBack;
                            legTimer.Interval = 10;
                            legTimer.Start();
                        }
                    };
                    legTimer.Tick += moving;
                    legTimer.Interval = 10;
                    legTimer.Start();
                }
            };
            time.Interval = 10;
            time.Start();
        }
        #endregion

        #region Move Card Method
        /// <summary>
        /// Signatures for card moves between two picture boxes. MoveCardCustomSpeed adds moveSpeed
        /// and is the type used above to invoke MovingOneStep.
        /// </summary>
        delegate void MoveCard(Card card, PictureBox start, PictureBox destination, RotateFlipType flipCard, Delegate method, params object[] args);
        delegate void MoveCardCustomSpeed(Card card, PictureBox start, PictureBox destination, RotateFlipType flipCard, int moveSpeed, Delegate method, params object[] args);

        #endregion

        #region Searching Method

        /// <summary>
        /// Removes the card at tempIndex from the list named by from, frees the start picture box
        /// and fills pb2. The picture comes from card, while the tag and power come from tempCard,
        /// so tempCard must be set. A from value other than the four names removes nothing.
        /// </summary>
        private void searchMove(Card card, PictureBox pb2, PictureBox startPb, string from) {

            if (from == "Waiting Room") {
                waitingRoom.RemoveAt(tempIndex);
            } else if (from == "Deck") {
                deckList.RemoveAt(tempIndex);
                
            } else if (from == "Stock") {
                stockList.RemoveAt(tempIndex);
                
            } else if (from == "Memory") {
                memoryList.RemoveAt(tempIndex);
            }
            
            startPb.Dispose();
            Bitmap bitmap = getTexture(card);
            pb2.Image = bitmap;
            pb2.Tag = tempCard;
            pb2.SizeMode = PictureBoxSizeMode.StretchImage;
            
            pb2.MouseHover += SearchPicBox_MouseHover;

            this.setPowerDisplay(pb2, tempCard.CardPower);
            // Resets the pending search state, with -1 marking no index.
            tempIndex = -1;
            tempCard = null;
            UpdateHand();
            UpdateField();
        }

        /// <summary>
        /// Active is given Normal's value, so both are 0 and compare equal; Rest follows as 1 and
        /// Reverse as 2.
        /// </summary>
        public enum StateCard {
            Normal,
            Active = Normal,
            Rest,
            Reverse
        }

        /// <summary>
        /// Puts tempCard into stage slot pb2 in state stateFrom, and tempCard must be set. A card
        /// already in pb2 moves to pb with its own state. Rested cards use a 91x65 box shifted 12
        /// left and 12 down, upright cards a 65x91 box, so the branches resize whichever box
        /// changes between the two shapes.
        /// </summary>
        private void searchStage(PictureBox pb2, StateCard stateFrom) {
            if (pb2.Tag != null) {
                StateCard stateCard = this.getStateCard(pb2);

                Card slotCard = (Card)pb2.Tag;
                pb.Tag = slotCard;
                pb.Image = getTexture(slotCard);
                this.setPowerDisplay(pb, slotCard.CardPower);

                // Incoming card rested: if the slot card was rested too, pb takes the landscape
                // shape and pb2 keeps it; otherwise pb2 turns landscape.
                if (stateFrom == StateCard.Rest) {
                    if (stateCard == StateCard.Rest) {
                        this.pb.Width = 91; this.pb.Height = 65;
                        this.pb.Location = new Point(this.pb.Location.X - 12, this.pb.Location.Y + 12);
                    } else if (stateCard == StateCard.Normal || stateCard == StateCard.Reverse) {
                        pb2.Width = 91; pb2.Height = 65;
                        pb2.Location = new Point(pb2.Location.X - 12, pb2.Location.Y + 12);
                    }
                } else {
                    // Incoming card upright onto a rested slot: pb turns landscape for the old
                    // card, and pb2 goes back to 65x91.
                    if (stateCard == StateCard.Rest) {
                        if (stateFrom == StateCard.Normal || stateFrom == StateCard.Reverse) {
                            this.pb.Width = 91; this.pb.Height = 65;
                            this.pb.Location = new Point(this.pb.Location.X - 12, this.pb.Location.Y + 12);

                            pb2.Width = 65; pb2.Height = 91;
                            pb2.Location = new Point(pb2.Location.X + 12, pb2.Location.Y - 12);
                        }
                    }
                }
                
                // The fresh texture for pb is rotated to match the old card's state.
                if (stateCard == StateCard.Rest) {
                    pb.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                if (stateCard == StateCard.Reverse) {
                    pb.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
            } else {
                // Empty slot: pb shows power 0, and pb2 only changes shape when the incoming card
                // is rested.
                this.setPowerDisplay(pb, 0);
                if (stateFrom == StateCard.Rest) {
                    pb2.Width = 91; pb2.Height = 65;
                    pb2.Location = new Point(pb2.Location.X - 12, pb2.Location.Y + 12);
                }
            }
                
            // The new bitmap is rotated in place to match stateFrom before tempCard becomes the
            // slot's tag.
            pb2.Image = getTexture(this.tempCard);
            
            if (stateFrom == StateCard.Rest) pb2.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            if (stateFrom == StateCard.Reverse) pb2.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            pb2.Tag = this.tempCard;
            pb2.SizeMode = PictureBoxSizeMode.StretchImage;
            // Every occupied stage slot, not only pb2, gets the click and hover handlers.
            foreach (PictureBox slot in stagePicboxList) {
                if (slot.Tag != null) {
                    slot.MouseClick += new MouseEventHandler(this.stageCard_MouseClick);
                    slot.MouseHover += SearchPicBox_MouseHover;
                }
            }
            this.setPowerDisplay(pb2, this.tempCard.CardPower);
            this.tempCard = null;
            UpdateField();
        }
        #endregion

        #region UpdatePowerLevel
        private delegate void UpdateInfo();
        private delegate void RollDice();
        #endregion
    }
}

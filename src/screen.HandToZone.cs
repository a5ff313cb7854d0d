/*
 * Moves the player's cards between zones of the game table, each move animated and reported to the
 * other side. The zone methods read the source from the shared member pb and turn its name into a
 * zone label and slot index. They send that through Sender, then reset or dispose the source box
 * and hand a throwaway box holding the start position to the move animation via Invoke. Each call
 * passes a closing Action that fills the destination box, adds the card to the matching list
 * (memoryList, stockList, waitingRoom, clockPicboxList or deckList) and refreshes the view. Draws
 * chain card by card through that Action, and the damage methods chain into the next damage step
 * from theirs.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;

namespace WSBuilder
{
    public partial class screen : Form
	{
        //--- Animation

        private void DrawCardWithEffect(int number)
        {
            // This is where the draw recursion ends, and the only place here that calls
            // EnableControl after DisableControl. A count of zero or less draws nothing and just
            // turns the controls back on.
            if (number <= 0)
            {
                EnableControl();
                return;
            }

            // The top of the deck is the last element of deckList. Last throws on an empty list,
            // so the deck must hold at least number cards when the draw starts.
            Card card = this.deckList.Last();
            DisableControl();
            // One Draw_X_Card command goes out per card, because each recursive step sends its
            // own.
            Sender(CommandCode.Draw_X_Card);

            // The new hand box is sized like the other hand cards.
            PictureBox newCard = new PictureBox();
            Bitmap bitmap = getTexture(card);

            newCard.Width = 65;
            newCard.Height = 91;

            newCard.Location = GetLocation();
            // Image and Tag stay empty until the closing Action fills them, so the card counts as
            // arriving and not yet as held.
            newCard.Image = null; 
            newCard.Tag = null; 
            newCard.SizeMode = PictureBoxSizeMode.StretchImage;
            
            // The box joins myHandZone before UpdateHand, so the hand layout already includes the
            // incoming card.
            myHandZone.Controls.Add(newCard);
            UpdateHand();

            MoveCard move = MovingOneStep;

            
            // The Action passed last completes the draw. The card leaves deckList only inside it,
            // and only then does the next card start. For example, number 3 gives three moves one
            // after another, and then a call with 0 re-enables the controls.
            this.Invoke(move, card, myDeck, newCard, RotateFlipType.RotateNoneFlipNone, new System.Action(() =>
            {
                newCard.Image = bitmap;
                newCard.Tag = card;
                // GetHandMenu builds a fresh menu for this card rather than reusing one.
                newCard.ContextMenuStrip = GetHandMenu(card); //--- アタッチすると前のやつが残るので注意
                newCard.MouseHover += SearchPicBox_MouseHover;
                newCard.MouseLeave += ViewCard_MouseLeave;
                // Removing the last element matches the Last call above. Until this runs, the same
                // card is still on top of the deck.
                deckList.RemoveAt(deckList.Count - 1);
                UpdateHand();
                UpdateFieldNotSynchronize();
                DrawCardWithEffect(number - 1);
            }), new object[0]);
        }

        //--- Delegate


        //--- Add specific picBox to Field

        public delegate void MoveCardHandToMem();
        /// <summary>
        /// Puts a card into memory, face up and turned sideways, from whichever zone pb currently
        /// stands for.
        /// </summary>
        public void HandToMemory(Card card)
        {
            int number = 0;
            string from;

            // The zone label and index come only from pb.Name. The stage slots myChar1 to myChar5
            // give indexes 0 to 4, and clock and level boxes give the number in their name. Any
            // other name is reported as Hand with index 0.
            if (pb.Name == "myDeck")
                from = "Deck";

            else if (pb.Name == "myStock1")
                from = "Stock";

            else if (pb.Name == "myClimax")
                from = "Climax";

            else if (pb.Name == "myChar1")
            {
                from = "Stage";
                number = 0;
            }
            else if (pb.Name == "myChar2")
            {
                from = "Stage";
                number = 1;
            }
            else if (pb.Name == "myChar3")
            {
                from = "Stage";
                number = 2;
            }
            else if (pb.Name == "myChar4")
            {
                from = "Stage";
                number = 3;
            }
            else if (pb.Name == "myChar5")
            {
                from = "Stage";
                number = 4;
            }
            else if (pb.Name == "myMemory")
            {
                from = "Memory";
            }
            else if (pb.Name == "myWaitingRoom")
            {
                from = "Waiting Room";
            }
            else if (pb.Name.Contains("myClock"))
            {
                from = "Clock";
                // The text left after removing "myClock" must be an integer, or Convert.ToInt32
                // throws. For example, "myClock3" gives 3.
                number = Convert.ToInt32(pb.Name.Replace("myClock", ""));
            }
            else if (pb.Name.Contains("myLevel"))
            {
                from = "Level";
                number = Convert.ToInt32(pb.Name.Replace("myLevel", ""));
            }
            else
            {
                from = "Hand";
            }

            // The command is sent before the source box is cleared, while pb still names the
            // origin.
            Sender(CommandCode.To_Memory, card.CardNo, from, number); //--- Sender

            // newpb only carries pb's screen position as the start of the animation. It is not
            // added to any control here.
            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            // Boxes placed directly on the form are fixed slots and are reset for reuse. Boxes
            // with any other parent, such as cards inside myHandZone, are disposed.
            if (pb.Parent.Name != "screen")
                pb.Dispose();
            else
                defaultStatePicbox(pb);

            UpdateHand();

            MoveCard move = MovingOneStep;
            // The rotation given to the move matches the Rotate270 applied to the texture below,
            // so the card lands at the angle it keeps in memory.
            this.Invoke(move, card, newpb, myMemory, RotateFlipType.Rotate270FlipNone, new System.Action(() =>
            {
                myMemory.Image = getTexture(card);
                // getTexture returns an unrotated image, so it is turned here after assignment.
                myMemory.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                myMemory.Tag = card;
                myMemory.SizeMode = PictureBoxSizeMode.StretchImage;
                // memoryList grows here, while the single myMemory box shows only the latest card.
                memoryList.Add(card);
                myMemory.MouseHover += SearchPicBox_MouseHover;
                myMemory.BringToFront();
                UpdateField();
            }), new object[0]);
        }

        public delegate void MoveCardHandToLevel();
        public void HandToLevel(Card card)
        {
            // With all three level slots full the card stays where it was and nothing is sent.
            PictureBox destination = null;
            if (myLevel1.Image == null)
            {
                destination = myLevel1;
            }
            else if (myLevel2.Image == null)
            {
                destination = myLevel2;
            }
            else if (myLevel3.Image == null)
            {
                destination = myLevel3;
            }
            else
            {
                return;
            }
            // A stage card's power box goes back to 0 as the card leaves; other boxes have none.
            setPowerDisplay(pb, 0);

            // The same name-to-zone mapping as in HandToMemory, but level names are not listed, so
            // a level box is reported as Hand.
            int number = 0;
            string from;

            if (pb.Name == "myDeck")
                from = "Deck";

            else if (pb.Name == "myStock1")
                from = "Stock";

            else if (pb.Name == "myClimax")
                from = "Climax";

            else if (pb.Name == "myChar1")
            {
                from = "Stage";
                number = 0;
            }
            else if (pb.Name == "myChar2")
            {
                from = "Stage";
                number = 1;
            }
            else if (pb.Name == "myChar3")
            {
                from = "Stage";
                number = 2;
            }
            else if (pb.Name == "myChar4")
            {
                from = "Stage";
                number = 3;
            }
            else if (pb.Name == "myChar5")
            {
                from = "Stage";
                number = 4;
            }
            else if (pb.Name == "myMemory")
            {
                from = "Memory";
            }
            else if (pb.Name == "myWaitingRoom")
            {
                from = "Waiting Room";
            }
            else if (pb.Name.Contains("myClock"))
            {
                from = "Clock";
                number = Convert.ToInt32(pb.Name.Replace("myClock", ""));
            }
            else
            {
                from = "Hand";
            }

            Sender(CommandCode.To_Level, card.CardNo, from, number); //--- Sender
           
            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            // The source is released only after the full-level check above. When that check
            // returns early, the card keeps its place.
            if (pb.Parent.Name != "screen")
                pb.Dispose();
            else
                defaultStatePicbox(pb);

            UpdateHand();

            MoveCard move = MovingOneStep;
            this.Invoke(move, card, newpb, destination, RotateFlipType.Rotate270FlipNone, new System.Action(() =>
            {
                // Visible is set because the slot's Image was null when it was chosen.
                destination.Visible = true;
                destination.Image = getTexture(card);
                destination.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                destination.Tag = card;
                destination.SizeMode = PictureBoxSizeMode.StretchImage;
                // Removing the handler before adding it keeps exactly one subscription, however
                // many times a card is put in this slot.
                destination.MouseHover -= SearchPicBox_MouseHover;
                destination.MouseHover += SearchPicBox_MouseHover;
                destination.BringToFront();
                UpdateField();
            }), new object[0]);
        }

        public delegate void MoveCardHandToHand();
        /// <summary>
        /// Returns a card to the hand from any zone and builds a new hand box for it, like a drawn
        /// card.
        /// </summary>
        public void HandToHand(Card card)
        {
            int number = 0;
            string from;

            // Here the level slots myLevel1 to myLevel3 map to indexes 1 to 3, unlike the
            // zero-based stage indexes 0 to 4.
            if (pb.Name == "myDeck")
                from = "Deck";

            else if (pb.Name == "myStock1")
                from = "Stock";

            else if (pb.Name == "myClimax")
                from = "Climax";

            else if (pb.Name == "myLevel1")
            {
                from = "Level";
                number = 1;
            }
            else if (pb.Name == "myLevel2")
            {
                from = "Level";
                number = 2;
            }
            else if (pb.Name == "myLevel3")
            {
                from = "Level";
                number = 3;
            }
            else if (pb.Name == "myChar1")
            {
                from = "Stage";
                number = 0;
            }
            else if (pb.Name == "myChar2")
            {
                from = "Stage";
                number = 1;
            }
            else if (pb.Name == "myChar3")
            {
                from = "Stage";
                number = 2;
            }
            else if (pb.Name == "myChar4")
            {
                from = "Stage";
                number = 3;
            }
            else if (pb.Name == "myChar5")
            {
                from = "Stage";
                number = 4;
            }
            else if (pb.Name == "myMemory")
            {
                from = "Memory";
            }
            else if (pb.Name == "myWaitingRoom")
            {
                from = "Waiting Room";
            }
            else if (pb.Name.Contains("myClock"))
            {
                from = "Clock";
                number = Convert.ToInt32(pb.Name.Replace("myClock", ""));
            }
            else
            {
                from = "Hand";
            }

            Sender(CommandCode.To_Hand, card.CardNo, from, number); //--- Sender
            
            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            if (pb.Parent.Name != "screen")
                pb.Dispose();
            else
                defaultStatePicbox(pb);

            // The new hand box is created and laid out before the move starts, with no image until
            // the closing Action sets one.
            PictureBox newCard = new PictureBox();
            newCard.Width = 65;
            newCard.Height = 91;
            newCard.Image = null;
            newCard.SizeMode = PictureBoxSizeMode.StretchImage;
            newCard.Location = GetLocation();
            myHandZone.Controls.Add(newCard);
            UpdateHand();

            MoveCard move = MovingOneStep;
            this.Invoke(move, card, newpb, newCard, RotateFlipType.RotateNoneFlipNone, new System.Action(() =>
            {
                newCard.Image = getTexture(card);
                newCard.Tag = card;
                newCard.ContextMenuStrip = GetHandMenu(card);
                // The click handler, the menu and the hover handlers are attached only after the
                // card lands.
                newCard.MouseClick += CardClick;
                newCard.MouseHover += SearchPicBox_MouseHover;
                newCard.MouseLeave += ViewCard_MouseLeave;
                UpdateHand();
                UpdateField();
            }), new object[0]);
        }

        public delegate void MoveCardHandToClock();
        public void HandToClock(Card card)
        {
            // When the seventh clock slot is taken, the move is refused before anything is sent or
            // cleared.
            if (myClock7.Image != null)
                return;

            int number = 0;
            string from;

            if (pb.Name == "myDeck")
                from = "Deck";

            else if (pb.Name == "myStock1")
                from = "Stock";

            else if (pb.Name == "myClimax")
                from = "Climax";

            else if (pb.Name == "myChar1")
            {
                from = "Stage";
                number = 0;
            }
            else if (pb.Name == "myChar2")
            {
                from = "Stage";
                number = 1;
            }
            else if (pb.Name == "myChar3")
            {
                from = "Stage";
                number = 2;
            }
            else if (pb.Name == "myChar4")
            {
                from = "Stage";
                number = 3;
            }
            else if (pb.Name == "myChar5")
            {
                from = "Stage";
                number = 4;
            }
            else if (pb.Name == "myMemory")
            {
                from = "Memory";
            }
            else if (pb.Name == "myWaitingRoom")
            {
                from = "Waiting Room";
            }
            else
            {
                from = "Hand";
            }

            Sender(CommandCode.To_Clock, card.CardNo, from, number); //--- Sender

            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            // The texture is loaded here and passed to clockDraw when the card lands.
            Bitmap bitmap = getTexture(card);

            if (pb.Parent.Name != "screen")
                pb.Dispose();
            else
                defaultStatePicbox(pb);

            UpdateHand();
            UpdateFieldNotSynchronize();

            // Slots are filled in order 1 to 7. The check at the top ensures myClock7 is empty, so
            // destination is always set.
            PictureBox destination = null;
            if (myClock1.Image == null)
            {
                destination = myClock1;
            }
            else if (myClock2.Image == null)
            {
                destination = myClock2;
            }
            else if (myClock3.Image == null)
            {
                destination = myClock3;
            }
            else if (myClock4.Image == null)
            {
                destination = myClock4;
            }
            else if (myClock5.Image == null)
            {
                destination = myClock5;
            }
            else if (myClock6.Image == null)
            {
                destination = myClock6;
            }
            else if (myClock7.Image == null)
            {
                destination = myClock7;
            }

            MoveCard move = MovingOneStep;
            this.Invoke(move, card, newpb, destination, RotateFlipType.RotateNoneFlipNone, new System.Action(() =>
            {
                clockDraw(destination, bitmap, card);
                clockPicboxList.Add(destination);
                UpdateField();

                // A seventh card in clockPicboxList means all seven slots are filled, and it
                // triggers fullDamage.
                if (clockPicboxList.Count == 7)
                {
                    fullDamage();
                }
            }), new object[0]);
        }

        public delegate void MoveCardHandToStock();
        public void HandToStock(Card card)
        {
            int number = 0;
            string from;

            // tempImg keeps the real image name so it can be restored once the card reaches the
            // stock.
            string tempImg = card.CardImg.Clone().ToString();

            if (pb.Name == "myDeck")
            {
                from = "Deck";
                // Only a card taken from the deck gets "back.png" for the move. The original image
                // comes back in the closing Action.
                card.CardImg = "back.png";
            }

            else if (pb.Name == "myStock1")
                from = "Stock";

            else if (pb.Name == "myClimax")
                from = "Climax";

            else if (pb.Name == "myLevel1")
            {
                from = "Level";
                number = 1;
            }
            else if (pb.Name == "myLevel2")
            {
                from = "Level";
                number = 2;
            }
            else if (pb.Name == "myLevel3")
            {
                from = "Level";
                number = 3;
            }
            else if (pb.Name == "myChar1")
            {
                from = "Stage";
                number = 0;
            }
            else if (pb.Name == "myChar2")
            {
                from = "Stage";
                number = 1;
            }
            else if (pb.Name == "myChar3")
            {
                from = "Stage";
                number = 2;
            }
            else if (pb.Name == "myChar4")
            {
                from = "Stage";
                number = 3;
            }
            else if (pb.Name == "myChar5")
            {
                from = "Stage";
                number = 4;
            }
            else if (pb.Name == "myMemory")
            {
                from = "Memory";
            }
            else if (pb.Name == "myWaitingRoom")
            {
                from = "Waiting Room";
            }
            else if (pb.Name.Contains("myClock"))
            {
                from = "Clock";
                number = Convert.ToInt32(pb.Name.Replace("myClock", ""));
            }
            else
            {
                from = "Hand";
            }

            Sender(CommandCode.To_Stock, card.CardNo, from, number); //--- Sender

            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            if (pb.Parent.Name != "screen")
                pb.Dispose();
            else
                defaultStatePicbox(pb);

            UpdateHand();
            UpdateFieldNotSynchronize();

            MoveCard move = MovingOneStep;
            // Stock cards travel with a 90-degree turn, unlike the 270 used for memory and level.
            this.Invoke(move, card, newpb, myStock1, RotateFlipType.Rotate90FlipNone, new System.Action(() =>
            {
                // The image must be restored before the card enters stockList, or a card from the
                // deck would stay with "back.png".
                card.CardImg = tempImg;
                this.stockList.Add(card);
                UpdateHand();
                UpdateField();
            }), new object[0]);
        }

        public delegate void MoveCardHandToWR();
        public void HandToWR(Card card)
        {   //--- クライマックス置いたり、フレンドバックアップで捨てる時
            int number = 0;
            string from;

            // Waiting-room boxes are not listed here, so a card moved from myWaitingRoom would be
            // reported as Hand.
            if (pb.Name == "myDeck")
                from = "Deck";

            else if (pb.Name == "myStock1")
                from = "Stock";

            else if (pb.Name == "myClimax")
                from = "Climax";

            else if (pb.Name == "myLevel1")
            {
                from = "Level";
                number = 1;
            }
            else if (pb.Name == "myLevel2")
            {
                from = "Level";
                number = 2;
            }
            else if (pb.Name == "myLevel3")
            {
                from = "Level";
                number = 3;
            }
            else if (pb.Name == "myChar1")
            {
                from = "Stage";
                number = 0;
            }
            else if (pb.Name == "myChar2")
            {
                from = "Stage";
                number = 1;
            }
            else if (pb.Name == "myChar3")
            {
                from = "Stage";
                number = 2;
            }
            else if (pb.Name == "myChar4")
            {
                from = "Stage";
                number = 3;
            }
            else if (pb.Name == "myChar5")
            {
                from = "Stage";
                number = 4;
            }
            else if (pb.Name == "myMemory")
            {
                from = "Memory";
            }
            else if (pb.Name.Contains("myClock"))
            {
                from = "Clock";
                number = Convert.ToInt32(pb.Name.Replace("myClock", ""));
            }
            else
            {
                from = "Hand";
            }

            Sender(CommandCode.To_WaitingRoom, card.CardNo, from, number); //--- Sender

            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            Bitmap bitmap = getTexture(card);

            if (pb.Parent.Name != "screen")
                pb.Dispose();
            else
                defaultStatePicbox(pb);
            UpdateHand();

            MoveCard move = MovingOneStep;
            this.Invoke(move, card, newpb, myWaitingRoom, RotateFlipType.RotateNoneFlipNone, new System.Action(() =>
            {
                // myWaitingRoom shows only the last card added, while the waitingRoom list keeps
                // them all.
                myWaitingRoom.Image = bitmap;
                myWaitingRoom.Tag = card;
                myWaitingRoom.SizeMode = PictureBoxSizeMode.StretchImage;
                waitingRoom.Add(card);
                UpdateField();
            }), new object[0]);
        }

        //--- Damage

        /// <summary>
        /// ストックからダメージにカードを送り、それをデッキへ送る遅延処理付き
        /// </summary>
        /// <param name="destination">送り先のピクチャボックス</param>
        /// <param name="card">送るカードのデータ</param>
        public void toStockDamageDeckField(PictureBox startPb, Card card, PictureBox destination, Card c)
        {
            Action proc = new Action(() =>
              {
                  destination.Visible = true;
                  // A Forms Timer raises Tick on the thread that created it, which is why proc is
                  // run through Invoke. It is stopped on its first tick, so it fires once, and is
                  // disposed after the return move is started.
                  System.Windows.Forms.Timer delay = new System.Windows.Forms.Timer();
                  delay.Tick += new System.EventHandler((sender2, e2) => {
                      delay.Stop();
                      destination.Visible = false;
                      // The card's image is changed to the back before the move back to the deck.
                      card.CardImg = "back.png";
                      MoveCardCustomSpeed move = MovingOneStep;
                      this.Invoke(move, card, destination, startPb, RotateFlipType.RotateNoneFlipNone, 10, new System.Action(() =>
                      {
                          // destination is disposed only after the card reaches the deck, so the
                          // box is not used after this call.
                          destination.Dispose();
                          deckList.Add(c);
                          UpdateField();
                      }), new object[0]);
                      delay.Dispose();
                  });
                  delay.Interval = 2000;
                  delay.Start();
              });
            this.Invoke(proc);
        }

        public delegate void MoveCardDamageToClock();
        /// <summary>
        /// Moves a damage card into a clock slot. It then either ends in fullDamage on the seventh
        /// clock card or calls damageToClock to go on with the damage.
        /// </summary>
        public void sendDamageToClock(Card card, PictureBox destination, PictureBox pb)
        {
            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            Bitmap bitmap = getTexture(card);

            MethodOneSend move = MethodMovingOneStep;
            this.Invoke(move, card, newpb, destination, RotateFlipType.RotateNoneFlipNone, new System.Action(() =>
            {
                destination.Visible = true;
                // destination is made visible before clockDraw paints the card into it.
                clockDraw(destination, bitmap, card);
                clockPicboxList.Add(destination);
                UpdateField();

                if (clockPicboxList.Count == 7)
                {
                    fullDamage();
                }
                else
                {
                    damageToClock();
                }
            }));
        }

        public delegate void MoveCardDamageToWR();
        /// <summary>
        /// The animation ends at myWaitingRoom, and the same name goes both to the move and to
        /// clockToWaitingRoom once the card is stored.
        /// </summary>
        public void dropToWaitingRoom(Card card, PictureBox destination, PictureBox pb, string name)
        {
            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            Bitmap bitmap = getTexture(card);

            MoveCardDamageClock move = MethodMovingOneStep;
            this.Invoke(move, card, newpb, myWaitingRoom, RotateFlipType.RotateNoneFlipNone, name, new System.Action(() =>
            {
                myWaitingRoom.Image = bitmap;
                myWaitingRoom.Tag = card;
                myWaitingRoom.SizeMode = PictureBoxSizeMode.StretchImage;
                waitingRoom.Add(card);
                UpdateField();
                clockToWaitingRoom(name);
            }));
        }

        public delegate void MoveCardDamageResult();
        public void damageResult(Card card, PictureBox destination, PictureBox pb)
        {
            PictureBox newpb = new PictureBox();
            newpb.Location = pb.PointToScreen(Point.Empty);

            Bitmap bitmap = getTexture(card);

            // Unlike the methods above, MovingOneStep is called directly here, not through Invoke.
            // The caller must therefore already be on the form's thread, as Windows Forms controls
            // require.
            MovingOneStep(card, newpb, destination, RotateFlipType.RotateNoneFlipNone, 1, new System.Action(() =>
            {
                myWaitingRoom.Image = bitmap;
                myWaitingRoom.Tag = card;
                myWaitingRoom.SizeMode = PictureBoxSizeMode.StretchImage;
                waitingRoom.Add(card);

                // The card is shown in myWaitingRoom and stored in waitingRoom whatever
                // destination the animation ends at. UpdateDamage, UpdateField and cancelDamage
                // then run in that order.
                UpdateDamage();
                UpdateField();
                cancelDamage();
            }));
        }
    }
}

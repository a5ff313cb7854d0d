/*
 * Shows a card's details, lays out the hand and damage rows, builds the card context menus, and
 * moves cards between zones on the screen form. A move works through shared form fields: pb is the
 * source box, CreateDummy puts a floating copy in newpb or dummy, and MovingEffect or
 * MovingOneStep starts a 10 ms Timer-driven MoveEvent. A second form Timer (time, and also time2
 * and time3 for the longer sequences) then performs the follow-up: it disposes the copy, adds the
 * card to a zone list and calls UpdateField or a layout method. Several moves check time.Enabled
 * first and do nothing while it runs. Moves the player starts pass a CommandCode and the card
 * number to Sender before the animation begins.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Net.Sockets;
using System.Drawing.Drawing2D;
using System.Net;
using Newtonsoft.Json;

namespace WSBuilder
{
    public partial class screen : Form
    {
        /// <summary>
        /// Builds the details box piece by piece. Bold labels are inserted at the end as small RTF
        /// documents through SelectedRtf, and the name and traits are added with AppendText so they
        /// go in as plain text. The card text replaces txtCardText as a single RTF document. Any
        /// exception shows its message in a box and is not passed on.
        /// </summary>
        public void LoadData(Card _card)
        {
        
            try {
                txtCardDetails.Clear();
                // Sets the selection font back to the box font before inserting, so formatting
                // left from the previous card is not carried into the new one.
                txtCardDetails.SelectionFont = txtCardDetails.Font;
                StringBuilder sb = new StringBuilder();
                sb.Append(@"{\rtf1\ansi ");
                // Each fragment closes its own brace, so every SelectedRtf string is a complete
                // RTF document on its own.
                sb.Append(@"\b Name: \b0  }");
                // A zero-length selection at the end means SelectedRtf inserts after the existing
                // text and replaces nothing.
                txtCardDetails.Select(txtCardDetails.TextLength, 0);
                txtCardDetails.SelectedRtf = sb.ToString();
                // The name is HTML-decoded first, so an entity such as &amp; is shown as &.
                txtCardDetails.AppendText(WebUtility.HtmlDecode(_card.CardName));

                StringBuilder sb2 = new StringBuilder();
                sb2.Append(@"{\rtf1\ansi \line ");
                sb2.Append(@"\b Card No: \b0" + _card.CardNo + @" \line ");
                sb2.Append(@"\b Color: \b0" + _card.CardColor + @" \line ");
                sb2.Append(@"\b Type: \b0" + _card.CardType + @" \line ");
                sb2.Append(@"\b Level: \b0 " + _card.CardLevel + @" \line ");
                sb2.Append(@"\b Cost: \b0 " + _card.CardCost + @" \line ");
                sb2.Append(@"\b Power: \b0 " + _card.CardPower + @" \line ");
                sb2.Append(@"\b Soul: \b0 " + _card.CardSoul + @" \line ");
                // The trigger goes through Update.symbolEncryption, as the card text does, and the
                // result is placed inside the RTF string.
                sb2.Append(@"\b Trigger: \b0 " + WSBuilder.Update.symbolEncryption(_card.CardTrigger) + @" \line ");
                sb2.Append(@"\b Traits 1: \b0  }");
                txtCardDetails.Select(txtCardDetails.TextLength, 0);
                txtCardDetails.SelectedRtf = sb2.ToString();
                txtCardDetails.AppendText(_card.CardTrail1);
                txtCardDetails.SelectionFont = txtCardDetails.Font; // reset font

                string text2 = @"{\rtf1\ansi \line \b Traits 2: \b0  }";
                txtCardDetails.Select(txtCardDetails.TextLength, 0);
                txtCardDetails.SelectedRtf = text2;
                // The end is selected again because inserting text2 has moved it.
                txtCardDetails.Select(txtCardDetails.TextLength, 0);
                txtCardDetails.AppendText(_card.CardTrail2);

                // The converted text is placed inside the RTF without escaping, so any RTF control
                // words it contains are rendered, not shown as text.
                String text = WSBuilder.Update.symbolEncryption( _card.CardText);
                StringBuilder sb3 = new StringBuilder();
                sb3.Append(@"{\rtf1\ansi ");
                sb3.Append(text + @" \line ");

                // Climax cards also get their trigger's text from Form1.GetClimaxTriggerText,
                // after the card text.
                if (_card.CardType == "Climax")
                    sb3.Append(Form1.GetClimaxTriggerText(_card.CardTrigger));

                sb3.Append(@"}");
                // Setting Rtf replaces the whole content, so unlike txtCardDetails this box needs
                // no Clear first.
                txtCardText.Rtf = sb3.ToString();

                // Every "gif" in the image name becomes "data", so "abc.gif" loads
                // "Resources/abc.data" through Form1.BinaryToImage.
                String imageName = _card.CardImg.Replace("gif", "data");
                Image image = Form1.BinaryToImage(@"Resources/" +imageName);
                // Climax cards are shown landscape at 182x130, and other cards portrait at
                // 130x182, each at its own offset inside the preview area.
                if (_card.CardType == "Climax")
                {
                    PreviewCard.Width = 182;
                    PreviewCard.Height = 130;
                    PreviewCard.Location = new Point(28, 44);
                    PreviewCard.Image = image;
                    PreviewCard.SizeMode = PictureBoxSizeMode.StretchImage;
                }
                else
                {
                    PreviewCard.Width = 130;
                    PreviewCard.Height = 182;
                    PreviewCard.Location = new Point(48, 21);
                    PreviewCard.Image = image;
                    PreviewCard.SizeMode = PictureBoxSizeMode.StretchImage;
                }



            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }
        //=================================================== Add Card to my hand ==================================================
        public Point GetLocation()
        {
            // The next card goes right after the last hand control's right edge, at y 10. An empty
            // hand starts at (5, 10). UpdateHand repositions every card afterwards anyway.
            if (myHandZone.Controls.Count > 0)
            {
                return new Point(myHandZone.Controls[myHandZone.Controls.Count - 1].Right, 10);
            }
            else
            {
                return new Point(5, 10);
            }
        }

        public Point GetDamageLocation()
        {
            // The own clock grows to the right with a 5 px gap after the last box. An empty row
            // starts at (466, 358).
            if (damageZone.Count > 0)
            {
                return new Point(damageZone.Last().Right + 5, 358);
            }
            else
            {
                return new Point(466, 358);
            }
        }
        /// <summary>
        /// The opponent's row grows to the left: the next box starts 70 px left of the last one's
        /// left edge, which leaves a 5 px gap for a 65 px wide card. An empty row starts at (690,
        /// 151).
        /// </summary>
        public Point GetOppDamageLocation()
        {
            if (oppDamageZone.Count > 0)
            {

                return new Point(oppDamageZone.Last().Left-70, 151);
            }
            else
            {
                return new Point(690, 151);
            }
        }
        /// <summary>
        /// Lays out every hand control in one row at y 10, starting at x 5. If the cards together
        /// are wider than 580 px, they overlap: padding = excess / count, and card i sits at 5 +
        /// i*(width - padding). For example, 10 cards of 65 px give 650, an excess of 70, padding 7
        /// and a step of 58, so the last card sits at 527 and ends at 592. Otherwise each step is
        /// width + 5. It also writes the shared padding field, which UpdateDamage writes as well.
        /// </summary>
        public void UpdateHand()
        {

            if (myHandZone.Controls.Count > 0)
            {
                // Uses the first control's width for all cards, so it assumes every card in the
                // hand has the same size.
                int totalWidth = myHandZone.Controls.Count * myHandZone.Controls[0].Width;
                int margin = totalWidth - 580;
                if (margin > 0)
                {
                    // Integer division drops the remainder, so the row can end a few pixels past
                    // 580, as in the example above.
                    padding = margin / myHandZone.Controls.Count;
                    myHandZone.Controls[0].Location = new Point(5, 10);
                    for (int num = 1; num < myHandZone.Controls.Count; num++)
                    {
                        Point point = new Point(5 + myHandZone.Controls[num].Width * num - padding * num, 10);

                        myHandZone.Controls[num].Location = point;

                    }
                }
                else
                {
                    padding = 5;
                    myHandZone.Controls[0].Location = new Point(5, 10);
                    for (int num = 1; num < myHandZone.Controls.Count; num++)
                    {
                        Point point = new Point(5 + (myHandZone.Controls[num].Width + padding) * num, 10);

                        myHandZone.Controls[num].Location = point;

                    }
                }

            }
        }

        /// <summary>
        /// CardType is compared in lower case, so "Character" and "character" both get "To Stage".
        /// A null CardType throws here. The play item, if any, comes first; the zone moves are
        /// always present.
        /// </summary>
        private ContextMenuStrip GetHandMenu(Card c)
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            if (c.CardType.ToLower() == "character")
                cms.Items.Add("To Stage");
            if (c.CardType.ToLower() == "climax")
                cms.Items.Add("Use Climax");
            if (c.CardType.ToLower() == "event")
                cms.Items.Add("Use Event");
            cms.Items.Add("Discard");
            cms.Items.Add("To Top Deck");
            cms.Items.Add("To Bottom Deck");
            cms.Items.Add("To Stock");
            cms.Items.Add("To Level");
            cms.Items.Add("To Clock");
            cms.Items.Add("To Memory");
            // The same three handlers are attached in GetStageMenu and GetClockMenu, so they serve
            // all three menus.
            cms.ItemClicked += new ToolStripItemClickedEventHandler(contextMenu_ItemClicked);
            cms.Opening += new CancelEventHandler(contextMenu_Opening);
            cms.MouseLeave += new System.EventHandler(deck_ContextMenu_MouseLeave);
            return cms;
        }

        /// <summary>
        /// Only character cards get Change Zone, Rest and Reverse. Other types get just the zone
        /// moves, with To Hand and To Waiting Room in place of Discard.
        /// </summary>
        private ContextMenuStrip GetStageMenu(Card c)
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            if (c.CardType.ToLower() == "character")
            {
                cms.Items.Add("Change Zone");
                cms.Items.Add("Rest");
                cms.Items.Add("Reverse");
            }
            cms.Items.Add("To Hand");
            cms.Items.Add("To Waiting Room");
            cms.Items.Add("To Top Deck");
            cms.Items.Add("To Bottom Deck");
            cms.Items.Add("To Stock");
            cms.Items.Add("To Level");
            cms.Items.Add("To Clock");
            cms.Items.Add("To Memory");
            cms.ItemClicked += new ToolStripItemClickedEventHandler(contextMenu_ItemClicked);
            cms.Opening += new CancelEventHandler(contextMenu_Opening);
            cms.MouseLeave += new System.EventHandler(deck_ContextMenu_MouseLeave);
            return cms;
        }

        /// <summary>
        /// Only character cards can go back to the stage from here. The remaining items match the
        /// stage menu's zone moves.
        /// </summary>
        private ContextMenuStrip GetClockMenu(Card c)
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            if (c.CardType.ToLower() == "character")
            {
                cms.Items.Add("To Stage");
            }
            cms.Items.Add("To Hand");
            cms.Items.Add("To Waiting Room");
            cms.Items.Add("To Top Deck");
            cms.Items.Add("To Bottom Deck");
            cms.Items.Add("To Stock");
            cms.Items.Add("To Level");
            cms.Items.Add("To Clock");
            cms.Items.Add("To Memory");
            cms.ItemClicked += new ToolStripItemClickedEventHandler(contextMenu_ItemClicked);
            cms.Opening += new CancelEventHandler(contextMenu_Opening);
            cms.MouseLeave += new System.EventHandler(deck_ContextMenu_MouseLeave);
            return cms;
        }
        /// <summary>
        /// Packs the two clock rows the same way UpdateHand packs the hand, but with a 315 px
        /// limit. The own row runs right from x 466 at y 358, and the opponent's row runs left from
        /// x 690 at y 151. For example, 6 cards of 65 px give 390, an excess of 75, padding 12 and
        /// a step of 53, so own card i is at 466 + 53i and the opponent's card i is at 690 - 53i.
        /// </summary>
        public void UpdateDamage()
        {
            if (damageZone.Count > 0)
            {
                int totalWidth = damageZone.First().Width * damageZone.Count;
                int margin = totalWidth - 315;
                if (margin > 0)
                {
                    padding = margin / damageZone.Count;
                    damageZone[0].Location = new Point(466, 358);
                    for (int num = 1; num < damageZone.Count; num++)
                    {
                        Point point = new Point(466 + damageZone[num].Width * num - padding * num, 358);

                        damageZone[num].Location = point;

                    }
                }
                else
                {
                    padding = 5;
                    damageZone[0].Location = new Point(466, 358);
                    for (int num = 1; num < damageZone.Count; num++)
                    {
                        Point point = new Point(466 + (damageZone[num].Width + padding) * num, 358);

                        damageZone[num].Location = point;

                    }
                }
            }
            // Padding is the shared field, so when both rows have cards, the value from the
            // opponent's row is the one left in it.
            if (oppDamageZone.Count > 0)
            {
                int totalWidth = oppDamageZone.First().Width * oppDamageZone.Count;
                int margin = totalWidth - 315;
                if (margin > 0)
                {
                    padding = margin / oppDamageZone.Count;
                    oppDamageZone[0].Location = new Point(690, 151);
                    for (int num = 1; num < oppDamageZone.Count; num++)
                    {
                        // The signs are reversed from the own row: each card moves left by width -
                        // padding.
                        Point point = new Point(690 - oppDamageZone[num].Width * num + padding * num, 151);

                        oppDamageZone[num].Location = point;

                    }
                }
                else
                {
                    padding = 5;
                    oppDamageZone[0].Location = new Point(690, 151);
                    for (int num = 1; num < oppDamageZone.Count; num++)
                    {
                        Point point = new Point(690 - (oppDamageZone[num].Width + padding) * num, 151);

                        oppDamageZone[num].Location = point;

                    }
                }
            }
        }

        //=============================================== On Going Animation ===============================================

        private StateCard getStateCard(PictureBox pb)
        {
            // Works out the card's pose. A box that is not 65x91 counts as Rest. An upright box is
            // Normal if its image matches a freshly made getTexture, and Reverse otherwise, which
            // is what toReverse's 180° turn produces. Both bitmaps are in using blocks, so the
            // clone and the texture are disposed after the comparison.
            Card c = (Card)pb.Tag;
            using (Bitmap b = (Bitmap)pb.Image.Clone())
            using (Bitmap compare = getTexture(c))
            {
                if (pb.Width == 65 && pb.Height == 91)
                {
                    if (ImageCompare(compare, b))
                        return StateCard.Normal;
                    else
                        return StateCard.Reverse;
                }
                else
                    return StateCard.Rest;
            }
        }
        /// <summary>
        /// Animates one card from start to destination with a floating 65x91 box in move.dummy,
        /// placed on top of the form, at speed 20. AfterFinish calls method with args through
        /// DynamicInvoke; when it runs is up to MoveEvent.timer_Tick. Any exception goes to a
        /// message box and the console, and no callback runs.
        /// </summary>
        private void MovingOneStep(Card card, PictureBox start, PictureBox destination, RotateFlipType flipCard, Delegate method, params Object[] args)
        {

            MoveEvent move = new MoveEvent();
            move.method = method;
            move.args = args;
            try
            {


                move.AfterFinish = () =>
                {
                    move.method.DynamicInvoke(move.args);
                };


                // Both points are taken before defaultStatePicbox resets start below.
                Point startPoint = PointToScreen(start);
                Point destinationPoint = PointToScreen(destination);

                move.dummy = new PictureBox();
                move.dummy.Width = 65;
                move.dummy.Height = 91;
                move.dummy.Image = getTexture(card);
                move.dummy.Tag = card;
                move.dummy.SizeMode = PictureBoxSizeMode.StretchImage;
                move.dummy.Location = startPoint;
                this.Controls.Add(move.dummy);
                move.dummy.BringToFront();
                // RotateFlip changes the bitmap in place, so it turns the texture that getTexture
                // returned for this box.
                move.dummy.Image.RotateFlip(flipCard);
                // Only the plain 90° and 270° turns swap the box to 91x65; flipped variants keep
                // the portrait size.
                if (flipCard == RotateFlipType.Rotate270FlipNone || flipCard == RotateFlipType.Rotate90FlipNone)
                {
                    move.dummy.Width = 91;
                    move.dummy.Height = 65;
                }
                defaultStatePicbox(start);
                move.newX = destinationPoint.X;
                move.newY = destinationPoint.Y;
                move.speed = 20;
                move.time = new System.Windows.Forms.Timer();
                move.time.Tick += new EventHandler(move.timer_Tick);
                move.time.Interval = 10;
                move.time.Start();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Same as the overload above, except the caller gives the speed instead of the fixed 20.
        /// </summary>
        private void MovingOneStep(Card card, PictureBox start, PictureBox destination, RotateFlipType flipCard, int moveSpeed, Delegate method, params Object[] args)
        {

            MoveEvent move = new MoveEvent();
            move.method = method;
            move.args = args;
            try
            {


                move.AfterFinish = () =>
                {
                    move.method.DynamicInvoke(move.args);
                };


                Point startPoint = PointToScreen(start);
                Point destinationPoint = PointToScreen(destination);

                move.dummy = new PictureBox();
                move.dummy.Width = 65;
                move.dummy.Height = 91;
                move.dummy.Image = getTexture(card);
                move.dummy.Tag = card;
                move.dummy.SizeMode = PictureBoxSizeMode.StretchImage;
                move.dummy.Location = startPoint;
                this.Controls.Add(move.dummy);
                move.dummy.BringToFront();
                move.dummy.Image.RotateFlip(flipCard);
                if (flipCard == RotateFlipType.Rotate270FlipNone || flipCard == RotateFlipType.Rotate90FlipNone)
                {
                    move.dummy.Width = 91;
                    move.dummy.Height = 65;
                }
                defaultStatePicbox(start);
                move.newX = destinationPoint.X;
                move.newY = destinationPoint.Y;
                move.speed = moveSpeed;
                move.time = new System.Windows.Forms.Timer();
                move.time.Tick += new EventHandler(move.timer_Tick);
                move.time.Interval = 10;
                move.time.Start();

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Puts a floating copy of the card over the current source box pb and stores it in newpb,
        /// where later steps move, hide or dispose it.
        /// </summary>
        private void CreateDummy(Card card)
        {
            newpb = new PictureBox();
            newpb.Width = 65;
            newpb.Height = 91;
            newpb.Image = getTexture(card);
            newpb.Tag = card;
            newpb.SizeMode = PictureBoxSizeMode.StretchImage;
            newpb.Location = pb.PointToScreen(Point.Empty);
            this.Controls.Add(newpb);
            newpb.BringToFront();
        }
        /// <summary>
        /// Puts the copy in dummy, not newpb, at a position the caller gives. toLevel passes the
        /// opponent clock box's Location.
        /// </summary>
        private void CreateDummy(Card card, Point location)
        {
            dummy = new PictureBox();
            dummy.Width = 65;
            dummy.Height = 91;
            dummy.Image = getTexture(card);
            dummy.Tag = card;
            dummy.SizeMode = PictureBoxSizeMode.StretchImage;
            dummy.Location = location;
            this.Controls.Add(dummy);
            dummy.BringToFront();
        }
        //=================================================== Moving Card Zone ==================================================
        private void MovingEffect(int x, int y, float _speed)
        {
            // MoveEvent gets the form and the target, not a box; which control it moves is decided
            // inside MoveEvent. Nothing is returned, so callers schedule their follow-up on their
            // own timer.
            MoveEvent move = new MoveEvent();
            move.form = this;
            move.newX = x;
            move.newY = y;
            move.speed = _speed;
            move.time = new System.Windows.Forms.Timer();
            move.time.Tick += new EventHandler(move.timer_Tick);
            move.time.Interval = 10;
            move.time.Start();

        }
        private void MovingEffect2(int x, int y, float _speed)
        {
            // Same as MovingEffect but runs MoveEvent2; toLevel is the caller that uses it.
            MoveEvent2 move = new MoveEvent2();
            move.form = this;
            move.newX = x;
            move.newY = y;
            move.speed = _speed;
            move.time = new System.Windows.Forms.Timer();
            move.time.Tick += new EventHandler(move.timer_Tick);
            move.time.Interval = 10;
            move.time.Start();

        }
        /// <summary>
        /// Toggles the rested pose. Normal turns 90° to 91x65 and shifts by (-12, +12); because
        /// width and height trade 26 px, this keeps the box about centred. Rest turns 270° back to
        /// 65x91 and undoes the shift. Reverse, already at 180°, turns 180° and then 90°. That is
        /// 450°, the same 90° image a Normal card gets when rested.
        /// </summary>
        private void toRest(PictureBox pb)
        {
            if (getStateCard(pb) == StateCard.Normal)
            {
                pb.Width = 91;
                pb.Height = 65;
                pb.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                pb.Location = new Point(pb.Location.X - 12, pb.Location.Y + 12);
            }
            else if (getStateCard(pb) == StateCard.Rest)
            {
                pb.Width = 65;
                pb.Height = 91;
                pb.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                pb.Location = new Point(pb.Location.X + 12, pb.Location.Y - 12);
            }
            else
            {
                pb.Width = 91;
                pb.Height = 65;
                pb.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                pb.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                pb.Location = new Point(pb.Location.X - 12, pb.Location.Y + 12);
            }
        }

        private void toReverse(PictureBox pb)
        {
            // Normal and Reverse both take a 180° turn of a copy of the image, so calling this
            // twice returns to Normal without rotating the previous bitmap object.
            if (getStateCard(pb) == StateCard.Normal || getStateCard(pb) == StateCard.Reverse)
            {
                pb.Image = (Image)pb.Image.Clone();
                pb.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
            else
            {
                // A rested card, turned 90°, first goes back to upright size and position. It then
                // turns 270° (total 360°, upright) and 180°, so it ends in Reverse.
                pb.Width = 65;
                pb.Height = 91;
                pb.Location = new Point(pb.Location.X + 12, pb.Location.Y - 12);
                pb.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                pb.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
        }
        /// <summary>
        /// Runs on the UI thread through Invoke. The copy is made at pb and recorded in
        /// waitingzoneBefore, the card is shown on myWaitingRoom, and the copy is disposed.
        /// myWaitingRoom is then recorded after it, so the list gets both in that order.
        /// </summary>
        public void toWaitingRoom(Card card)
        {
            Action myMethod = () =>
            {
                CreateDummy(card);
                waitingzoneBefore.Add(newpb);
                toWaitingRoom(card, true);
                newpb.Dispose();
                waitingzoneBefore.Add(myWaitingRoom);
            };
            this.Invoke(myMethod);
        }
        /// <summary>
        /// For one's own room, the box shows the card and waitingRoom gets it. For the opponent's
        /// room, only the box changes, with the texture turned 180°. Both paths redraw with
        /// UpdateField.
        /// </summary>
        private void toWaitingRoom(Card card, bool yourWR)
        {
            if (yourWR)
            {
                myWaitingRoom.Image = getTexture(card);
                myWaitingRoom.Tag = card;
                myWaitingRoom.SizeMode = PictureBoxSizeMode.StretchImage;
                waitingRoom.Add(card);
                UpdateField();
            }
            else
            {
                oppWaitingRoom.Image = getTexture(card);
                oppWaitingRoom.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                oppWaitingRoom.Tag = card;
                oppWaitingRoom.SizeMode = PictureBoxSizeMode.StretchImage;
                UpdateField();
            }

        }
        /// <summary>
        /// Skipped while time is running, so a second memory move during an animation does nothing.
        /// The card's own box is disposed, and the later tick shows the card on the memory box.
        /// </summary>
        public void toMemory(Card card)
        {
            Action myMethod = () =>
            {
               
                // time is the form-wide timer shared by the moves. The check reads the old
                // instance before it is replaced below.
                if (!time.Enabled)
                {
                    CreateDummy(card);
                    // The copy travels to (590, 350), the same point useEventCard and TriggerCard
                    // use.
                    MovingEffect(590, 350, 20);
                    pb.Dispose();
                    // The handler stops time on its first tick, so the memory box update runs
                    // once, about 10 ms after start.
                    time = new System.Windows.Forms.Timer();
                    time.Tick += (object sender2, EventArgs e2) =>
                    {
                        time.Stop();
                        dummy.Dispose();
                        myMemory.Image = getTexture(card);
                        myMemory.Tag = card;
                        myMemory.SizeMode = PictureBoxSizeMode.StretchImage;
                        myMemory.MouseHover += new EventHandler(SearchPicBox_MouseHover);
                    };
                    time.Interval = 10;
                    time.Start();
                }
            };
            this.Invoke(myMethod);

        }
        /// <summary>
        /// Takes the last box of oppDamageZone. Its position becomes dummy's start, the box is
        /// disposed, and MovingEffect2 heads for (601, 279). One tick later the card is added to
        /// levelZone. An empty oppDamageZone makes the index -1, and the indexer throws.
        /// </summary>
        public void toLevel(Card card)
        {
            Action myMethod = () =>
            {
                CreateDummy(card, oppDamageZone[oppDamageZone.Count-1].Location);
                oppDamageZone[oppDamageZone.Count-1].Dispose();
                MovingEffect2(601, 279, 20);               
                time = new System.Windows.Forms.Timer();
                time.Tick += (object sender2, EventArgs e2) =>
                {
                    time.Stop();
                    dummy.Dispose();
                    levelZone.Add(card);
                    UpdateField();
                };
                time.Interval = 10;
                time.Start();
            };
            this.Invoke(myMethod);

        }
        /// <summary>
        /// Characters are sent to (223, 421) and events to (287, 421). Any other type gets no
        /// animation: dummy is pointed at newpb, so the tick disposes the copy itself. The source
        /// box pb is always disposed, and the card is rebuilt in the hand by addCardToHand.
        /// </summary>
        public void toHand(Card card)
        {
            Action myMethod = () =>
            {
                CreateDummy(card);
                if (card.CardType == "Character")
                    MovingEffect(223, 421, 20);
                else if (card.CardType == "Event")
                    MovingEffect(287, 421, 20);
                else
                    dummy = newpb;
                
                pb.Dispose();
                time = new System.Windows.Forms.Timer();
                time.Tick += (object sender2, EventArgs e2) =>
                {
                    time.Stop();
                    dummy.Dispose();
                    addCardToHand(card);
                };
                time.Interval = 10;
                time.Start();
            };
            this.Invoke(myMethod);

        }
        public void toClock(Card card)
        {
            Action myMethod = () =>
            {
                CreateDummy(card);
                // The copy moves straight down to y 279, keeping the copy's own x. newpb is
                // disposed right away, and the tick adds the card with addDamage.
                MovingEffect(newpb.Location.X, 279, 20);
                newpb.Dispose();
                time = new System.Windows.Forms.Timer();
                time.Tick += (object sender2, EventArgs e2) =>
                {
                    time.Stop();
                    dummy.Dispose();
                    addDamage(card);
                };
                time.Interval = 10;
                time.Start();
            };
            this.Invoke(myMethod);

        }
        public void toStock(Card card)
        {
            Action myMethod = () =>
            {
                CreateDummy(card);
                // The copy heads for (479, 421). One tick later the card joins stockList and
                // UpdateField redraws.
                MovingEffect(479, 421, 20);
                pb.Dispose();
                time = new System.Windows.Forms.Timer();
                time.Tick += (object sender2, EventArgs e2) =>
                {
                    time.Stop();
                    dummy.Dispose();
                    stockList.Add(card);
                    UpdateField();
                };
                time.Interval = 10;
                time.Start();
            };
            this.Invoke(myMethod);

        }
        /// <summary>
        /// Maps pb's name to the zone name and index passed to Sender. myChar1 to myChar5 become
        /// Stage with index 0 to 4. Clock and level boxes take the number after their prefix, so
        /// "myClock3" gives 3. Any other name counts as Hand. Only the final MovingOneStep call
        /// goes through Invoke.
        /// </summary>
        public void toTopDeck(Card card)
        {
            int index = 0;
            // The number sent is the CardNo of listCard's entry for this card, not of the card
            // itself.
            Card newCard = listCard.FindByNo(card.CardNo);
            String from;
            if (pb.Name == "myDeck")
                from = "Deck";
            else if (pb.Name == "myStock1")
                from = "Stock";
            else if (pb.Name == "myClimax")
                from = "Climax";
            else if (pb.Name == "myChar1")
            {
                from = "Stage";
                index = 0;
            }
            else if (pb.Name == "myChar2")
            {
                from = "Stage";
                index = 1;
            }
            else if (pb.Name == "myChar3")
            {
                from = "Stage";
                index = 2;
            }
            else if (pb.Name == "myChar4")
            {
                from = "Stage";
                index = 3;
            }
            else if (pb.Name == "myChar5")
            {
                from = "Stage";
                index = 4;
            }
            else if (pb.Name == "myMemory")
                from = "Memory";
            else if (pb.Name == "myWaitingRoom")
                from = "Waiting Room";
            else if (pb.Name.Contains("myClock"))
            {
                from = "Clock";
                index = Convert.ToInt32(pb.Name.Replace("myClock", ""));
            }
            else if (pb.Name.Contains("myLevel"))
            {
                from = "Level";
                index = Convert.ToInt32(pb.Name.Replace("myLevel", ""));
            }
            else
                from = "Hand";

            Sender(CommandCode.To_TopDeck, newCard.CardNo, from, index);
            // startPb is never shown. It only carries the start point for MovingOneStep, taken before
            // pb may be disposed.
            PictureBox startPb = new PictureBox();
            startPb.Location = pb.PointToScreen(Point.Empty);
            // Boxes whose parent is named "screen" are fixed zone boxes, so they are reset and
            // kept. Other boxes, such as hand cards inside myHandZone, are disposed.
            if (pb.Parent.Name != "screen")
            {
                pb.Dispose();
            }
            else
            {
                defaultStatePicbox(pb);
            }
            // Closes the gap a disposed hand card leaves before the animation starts.
            UpdateHand();
            UpdateFieldNotSynchronize();
            MoveCard mc = MovingOneStep;
            Action act = () =>
            {
                deckList.Add(card);
                UpdateField();
            };
            // Invoke with the argument array calls the MovingOneStep overload without a speed. The
            // card goes on top of the deck when the move ends.
            this.Invoke(mc, new Object[] { card, startPb, myDeck, RotateFlipType.RotateNoneFlipNone, act, new Object[0] });
        }

        /// <summary>
        /// Same as toTopDeck, but the card goes under the deck, and it sends the card's own number
        /// without a listCard lookup and does not call UpdateFieldNotSynchronize.
        /// </summary>
        public void toBottomDeck(Card card)
        {
            int index = 0;
            String from;
            if (pb.Name == "myDeck")
                from = "Deck";
            else if (pb.Name == "myStock1")
                from = "Stock";
            else if (pb.Name == "myClimax")
                from = "Climax";
            else if (pb.Name == "myChar1")
            {
                from = "Stage";
                index = 0;
            }
            else if (pb.Name == "myChar2")
            {
                from = "Stage";
                index = 1;
            }
            else if (pb.Name == "myChar3")
            {
                from = "Stage";
                index = 2;
            }
            else if (pb.Name == "myChar4")
            {
                from = "Stage";
                index = 3;
            }
            else if (pb.Name == "myChar5")
            {
                from = "Stage";
                index = 4;
            }
            else if (pb.Name == "myMemory")
                from = "Memory";
            else if (pb.Name == "myWaitingRoom")
                from = "Waiting Room";
            else if (pb.Name.Contains("myClock"))
            {
                from = "Clock";
                index = Convert.ToInt32(pb.Name.Replace("myClock", ""));
            }
            else if (pb.Name.Contains("myLevel"))
            {
                from = "Level";
                index = Convert.ToInt32(pb.Name.Replace("myLevel", ""));
            }
            else
                from = "Hand";
            // Unlike toTopDeck, the card's own CardNo is sent.
            Sender(CommandCode.To_BottomDeck, card.CardNo, from, index);
            PictureBox startPb = new PictureBox();
            startPb.Location = pb.PointToScreen(Point.Empty);
            if (pb.Parent.Name != "screen")
                pb.Dispose();
            else
            {
                defaultStatePicbox(pb);
            }
            UpdateHand();

            MoveCard mc = MovingOneStep;
            Action act = () =>
            {
                // Index 0 is the bottom. deckList's last element is the top, since ConcentrateCard
                // and TriggerCard draw with Last().
                deckList.Insert(0, card);
                UpdateField();
            };
            this.Invoke(mc, new Object[] { card, startPb, myDeck, RotateFlipType.RotateNoneFlipNone, act, new Object[0] });
        }
        /// <summary>
        /// Runs directly, without Invoke. It does nothing while time is running. The copy is
        /// resized to 91x65 and shows getRawTexture's bitmap, and the source box is disposed. One
        /// tick after the move starts, myClimax shows the card and climaxZone gets it.
        /// </summary>
        public void useClimax(Card card)
        {
            if (!time.Enabled)
            {
                Sender(CommandCode.Use_Climax, card.CardNo);
                Bitmap bitmap = getRawTexture(card);
                CreateDummy(card);
                newpb.Width = 91;
                newpb.Height = 65;
                newpb.Image = bitmap;
                pb.Dispose();
                MovingEffect(myClimax.Location.X, myClimax.Location.Y, 20);
                time = new System.Windows.Forms.Timer();
                time.Tick += (object sender2, EventArgs e2) =>
                {
                    time.Stop();
                    myClimax.Image = getTexture(card);
                    myClimax.Tag = card;
                    myClimax.SizeMode = PictureBoxSizeMode.StretchImage;
                    newpb.Dispose();
                    climaxZone.Add(card);
                    UpdateField();
                };
                time.Interval = 10;
                time.Start();

            }
        }
        /// <summary>
        /// Chains three timers. time (10 ms) starts time3, which waits 2000 ms with the card shown
        /// at (590, 350). time3 then moves the copy toward the waiting room and starts time2 (10
        /// ms). time2 disposes dummy and calls toWaitingRoom, then replaces itself with a 200 ms
        /// timer that disposes dummy again. Only time and time2 are checked before starting.
        /// </summary>
        private void useEventCard(Card card)
        {
            if (!time.Enabled && !time2.Enabled)
            {

                Sender(CommandCode.Use_Event, card.CardNo);
                CreateDummy(card);
                pb.Dispose();
                UpdateHand();
                int newX = 590;
                int newY = 350;
                MovingEffect(newX, newY, 20);
                time = new System.Windows.Forms.Timer();
                time2 = new System.Windows.Forms.Timer();
                time3 = new System.Windows.Forms.Timer();
                time.Tick += (object sender2, EventArgs e2) =>
                {
                    time.Stop();
                    time3.Start();
                };
                time3.Tick += (object sender1, EventArgs e1) =>
                {
                    time3.Stop();
                    MovingEffect(myWaitingRoom.Location.X, myWaitingRoom.Location.Y, 20);
                    time2.Start();
                };
                time3.Interval = 2000;
                time2.Tick += (object sender2, EventArgs e2) =>
                {
                    time2.Stop();
                    dummy.Dispose();
                    toWaitingRoom(card, true);

                    // time2 is replaced inside its own handler, so the guard above sees the new
                    // 200 ms timer until it stops.
                    time2 = new System.Windows.Forms.Timer();
                    time2.Interval = 200;
                    time2.Tick += (object sender3, EventArgs e3) =>
                    {
                        time2.Stop();
                        dummy.Dispose();
                    };
                    time2.Start();

                };
                time.Interval = 10;
                time2.Interval = 10;
                time.Start();

            }
        }

        /// <summary>
        /// The hover and click handlers are taken off before they are added, so a box drawn again
        /// keeps one of each.
        /// </summary>
        public void clockDraw(PictureBox pic, Bitmap bitmap, Card card)
        {
            // Shows the bitmap the caller passes, not a fresh getTexture, so the caller decides
            // the orientation.
            pic.Image = bitmap;
            pic.Tag = card;
            pic.SizeMode = PictureBoxSizeMode.StretchImage;
            pic.MouseHover -= new System.EventHandler(SearchPicBox_MouseHover);
            pic.MouseHover += new System.EventHandler(SearchPicBox_MouseHover);
            pic.Click -= new EventHandler(ClockAction_Click);
            pic.Click += new EventHandler(ClockAction_Click);
            pic.Visible = true;
            pic.BringToFront();
        }
        /// <summary>
        /// The box's position in stagePicboxList picks powerChar1 to powerChar5. A box not in the
        /// list gives IndexOf -1 and changes nothing.
        /// </summary>
        private void setPowerDisplay(PictureBox pic, int power)
        {
            if (stagePicboxList.IndexOf(pic) == 0)
                powerChar1.Value = power;
            if (stagePicboxList.IndexOf(pic) == 1)
                powerChar2.Value = power;
            if (stagePicboxList.IndexOf(pic) == 2)
                powerChar3.Value = power;
            if (stagePicboxList.IndexOf(pic) == 3)
                powerChar4.Value = power;
            if (stagePicboxList.IndexOf(pic) == 4)
                powerChar5.Value = power;
        }

        /// <summary>
        /// Reads the counter that matches the box's slot in stagePicboxList. It returns 0 for a box
        /// outside the list.
        /// </summary>
        private int getCurrentPower(PictureBox pic)
        {
            if (stagePicboxList.IndexOf(pic) == 0)
                return Convert.ToInt32(powerChar1.Value);
            else if (stagePicboxList.IndexOf(pic) == 1)
                return Convert.ToInt32(powerChar2.Value);
            else if (stagePicboxList.IndexOf(pic) == 2)
                return Convert.ToInt32(powerChar3.Value);
            else if (stagePicboxList.IndexOf(pic) == 3)
                return Convert.ToInt32(powerChar4.Value);
            else if (stagePicboxList.IndexOf(pic) == 4)
                return Convert.ToInt32(powerChar5.Value);
            else
                return 0;
        }
        /// <summary>
        /// Creates a 65x91 hand card at GetLocation with its own click, hover and leave handlers
        /// and a hand menu for its type. UpdateHand then re-lays out the whole hand, so overlap
        /// applies once the row passes 580 px.
        /// </summary>
        public void addCardToHand(Card card)
        {
            PictureBox newCard = new PictureBox();
            newCard.Width = 65;
            newCard.Height = 91;
            newCard.SizeMode = PictureBoxSizeMode.StretchImage;
            newCard.Location = GetLocation();
            newCard.Image = getTexture(card);
            newCard.Tag = card;
            newCard.MouseClick += new MouseEventHandler(CardClick);
            newCard.ContextMenuStrip = GetHandMenu(card);
            newCard.MouseHover += new EventHandler(SearchPicBox_MouseHover);
            newCard.MouseLeave += new System.EventHandler(ViewCard_MouseLeave);
            myHandZone.Controls.Add(newCard);
            UpdateHand();
        }
        public void addCardSender(Card card, String from, int index)
        {
            // Passes the source zone name and index in the same form toTopDeck builds.
            Sender(CommandCode.Add_Card, card.CardNo, from, index);
        }

        /// <summary>
        /// Tells the opponent that the card went from the named zone to the level zone, as
        /// HandToLevel does.
        /// </summary>
        public void levelSender(Card card, String from)
        {
            Sender(CommandCode.To_Level, card.CardNo, from, 0);
        }


        //============================================= Direct mode event action =============================================
        private void fullDamage()
        {
            // Once the prompt returns OK, each clock box's click is switched from
            // ClockAction_Click to myClock_Click. Removing myClock_Click before adding it keeps a
            // single subscription if this runs twice.
            DialogResult dlgResult = MessageBox.Show("Choose one card and send it to level zone");
            if (dlgResult == DialogResult.OK)
            {
                foreach (PictureBox pic in clockPicboxList)
                {
                    pic.Click -= new EventHandler(ClockAction_Click);
                    pic.Click -= new EventHandler(myClock_Click);
                    pic.Click += new EventHandler(myClock_Click);
                }
            }
        }

        private void ConcentrateCard()
        {
            try
            {
                // Sets pb to myDeck so the move code treats the deck box as the source, then
                // removes the top card (deckList's last) and passes it to HandToWR. Nothing
                // happens while time runs.
                if (!time.Enabled)
                {
                    pb = myDeck;
                    Card card = deckList.Last();
                    deckList.RemoveAt(deckList.Count() - 1);
                    HandToWR(card);
                }
            }
            catch (Exception e)
            {
                // An empty deck makes Last() throw InvalidOperationException, which shows the
                // deck-out message. Exceptions of other types are caught and ignored.
                if (e is InvalidOperationException || e is IndexOutOfRangeException)
                {
                    MessageBox.Show("Deck Out! Please Return Deck");
                }
            }
        }

        private void TriggerCard()
        {
            try
            {
                // Runs only when all three timers are idle. It draws the top card, sends Trigger
                // and shows the copy at (590, 350). time (10 ms) starts time2, which keeps the
                // card in view for 3000 ms. time2 then turns the copy into a landscape card back,
                // removes its hover handler and moves it to myStock1. time3 (10 ms) then adds the
                // card to stockList and calls EnableControl.
                if (!time.Enabled && !time2.Enabled && !time3.Enabled)
                {
                    pb = myDeck;
                    Card card = deckList.Last();
                    // Controls are disabled before the deck changes and enabled again only by
                    // time3's tick at the end of the chain.
                    DisableControl();
                    deckList.RemoveAt(deckList.Count() - 1);
                    CreateDummy(card);
                    Sender(CommandCode.Trigger, card.CardNo);
                    int newX = 590;
                    int newY = 350;
                    MovingEffect(newX, newY, 20);
                    time = new System.Windows.Forms.Timer();
                    time2 = new System.Windows.Forms.Timer();
                    time3 = new System.Windows.Forms.Timer();
                    time.Tick += (object sender2, EventArgs e2) =>
                    {
                        time.Stop();
                        time2.Start();
                    };
                    time2.Tick += (object sender2, EventArgs e2) =>
                    {
                        time2.Stop();
                        newpb.Image=Properties.Resources.back;
                        newpb.Width = 91;
                        newpb.Height = 65;
                        // The card back is turned 90° to fit the 91x65 landscape box, matching how
                        // cards sit in the stock.
                        newpb.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        newpb.MouseHover -= new EventHandler(SearchPicBox_MouseHover);
                        MovingEffect(myStock1.Location.X, myStock1.Location.Y, 20);
                        time3.Start();

                    };
                    time3.Tick += (object sender1, EventArgs e1) =>
                    {
                        time3.Stop();
                        stockList.Add(card);
                        EnableControl();
                    };
                    time.Interval = 10;
                    time2.Interval = 3000;
                    time3.Interval = 10;
                    time.Start();

                }
            }
            catch (Exception e)
            {
                // As in ConcentrateCard, only an empty deck shows the message. Last() throws
                // before DisableControl, so controls stay enabled in that case.
                if (e is InvalidOperationException || e is IndexOutOfRangeException)
                {
                    MessageBox.Show("Deck Out! Please Return Deck");
                }
            }
        }
    }
}

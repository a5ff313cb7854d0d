/*
 * Handles the game screen's interactive controls: the deck, card, stock and waiting-room context
 * menus, the sliding menu panel, the chat box, and the stand-all, reconnect and receiver buttons.
 * Most menu actions change a local card list or zone and also call Sender with a CommandCode so
 * the other side can mirror the change. Several handlers share form fields: pb holds the control a
 * card is moving from, tempCard and tempIndex hold a card waiting for a stage click, and an Aqua
 * stage highlight marks that wait. lockControl and that highlight make the Opening handlers cancel
 * menus, and menuSlideTimer is shared by both panel slides.
 */
namespace WSBuilder
{
    using Newtonsoft.Json;
    using System;
    using System.CodeDom;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO.Compression;
    using System.Linq;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    public partial class screen : Form
    {
        #region Form Method
        /// <summary>
        /// Picks the deck action by item Name. In each branch that takes a card, an
        /// InvalidOperationException or IndexOutOfRangeException is reported as the deck running
        /// out, and any other exception shows its own message.
        /// </summary>
        private void deck_ContextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem clickedItem = e.ClickedItem;
            if (clickedItem.Name == "Shuffle")
            {
                ShuffleDeckAnimation(7);
                // The deck is shuffled after the animation starts. me.DeckList is then rebuilt
                // from deckList.getListNo() before sending, so the order sent is the order just
                // produced.
                deckList.Shuffle();
                me.DeckList = deckList.getListNo();
                Sender(CommandCode.Shuffle, me.DeckList);
            }
            else if (clickedItem.Name == "View")
            {
                CustomDialog dialog = new CustomDialog(deckList, "Deck");
                dialog.Owner = this;
                dialog.ShowDialog();
            }
            else
            {
                if (clickedItem.Name == "Draw")
                {
                    try
                    {
                        this.DrawCardWithEffect(1);
                    }
                    catch (Exception ex)
                    {
                        if ((ex is InvalidOperationException) || (ex is IndexOutOfRangeException))
                        {
                            MessageBox.Show("Deck Out! Please Return Deck");
                        }
                        else
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else if (clickedItem.Name == "Concentrate")
                {
                    try
                    {
                        this.ConcentrateCard();
                    }
                    catch (Exception ex)
                    {
                        if ((ex is InvalidOperationException) || (ex is IndexOutOfRangeException))
                        {
                            MessageBox.Show("Deck Out! Please Return Deck");
                        }
                        else
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else if (clickedItem.Name == "Trigger")
                {
                    try
                    {
                        this.TriggerCard();
                    }
                    catch (Exception ex)
                    {
                        if ((ex is InvalidOperationException) || (ex is IndexOutOfRangeException))
                        {
                            MessageBox.Show("Deck Out! Please Return Deck");
                        }
                        else
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
                else
                {
                    Card card;
                    if (clickedItem.Name == "revealTopToolStripMenuItem")
                    {
                        try
                        {
                            // The last element of deckList is treated as the top card. Last() runs
                            // before Sender and RemoveAt, so if it throws, nothing is sent and the
                            // deck is unchanged.
                            card = deckList.Last();
                            Sender(CommandCode.Reveal_Top, card.CardNo);
                            deckList.RemoveAt(deckList.Count - 1);
                            RevealTop(card);
                        }
                        catch (Exception ex)
                        {
                            if ((ex is InvalidOperationException) || (ex is IndexOutOfRangeException))
                            {
                                MessageBox.Show("Deck Out! Please Return Deck");
                            }
                            else
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                    }
                    else if (clickedItem.Name == "toStockToolStripMenuItem")
                    {
                        try
                        {
                            // The shared pb field is pointed at the deck so it no longer holds
                            // whatever control an earlier menu click left there.
                            pb = myDeck;
                            card = deckList.Last();
                            deckList.RemoveAt(deckList.Count - 1);
                            HandToStock(card);
                        }
                        catch (Exception ex)
                        {
                            if ((ex is InvalidOperationException) || (ex is IndexOutOfRangeException))
                            {
                                MessageBox.Show("Deck Out! Please Return Deck");
                            }
                            else
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                    }
                    else if (clickedItem.Name == "toClockToolStripMenuItem")
                    {
                        try
                        {
                            // Same as the stock branch: pb is set to the deck, then the top card
                            // is taken off deckList and handed to the clock.
                            pb = myDeck;
                            card = deckList.Last();
                            deckList.RemoveAt(deckList.Count - 1);
                            HandToClock(card);
                        }
                        catch (Exception ex)
                        {
                            if ((ex is InvalidOperationException) || (ex is IndexOutOfRangeException))
                            {
                                MessageBox.Show("Deck Out! Please Return Deck");
                            }
                            else
                            {
                                MessageBox.Show(ex.Message);
                            }
                        }
                    }
                }
            }
        }

	/// <summary>
	/// Slides the menu panel down 5 pixels per tick until its top passes Y 700. A fresh timer
	/// replaces menuSlideTimer each time so any running slide-up stops first.
	/// </summary>
	private void menuGroupBox_MouseLeave(object sender, EventArgs e)
	{ 
		// If the panel is already below Y 700, no new timer is made and only the running slide is
		// stopped.
		if (menuGroupBox.Location.Y > 700)
		{
			menuSlideTimer.Stop();
		}
		else
		{
			{
				menuSlideTimer.Stop();
				menuSlideTimer = new System.Windows.Forms.Timer();
				menuSlideTimer.Tick += delegate (object sender2, EventArgs e2)
				{
					if (menuGroupBox.Location.Y > 700)
					{
						menuSlideTimer.Stop();
					}
					else
						menuGroupBox.Location = new Point(menuGroupBox.Location.X, menuGroupBox.Location.Y + 5);
				};
				// Each tick moves 5 pixels, and the stop test runs before the move. Starting at
				// 575, the panel reaches 705 after 26 ticks, and the next tick stops the timer.
				menuSlideTimer.Interval = 1;
				menuSlideTimer.Start();
			}
		}
	}

	/// <summary>
	/// Counterpart of menuGroupBox_MouseLeave: slides the panel up 5 pixels per tick until its top is above
	/// Y 580. Stopping menuSlideTimer first keeps both slides from moving the panel at once.
	/// </summary>
	private void menuGroupBox_MouseHover(object sender, MouseEventArgs e)
	{
		// If the panel is already above Y 580, only the running slide is stopped.
		if (menuGroupBox.Location.Y < 580)
		{
			menuSlideTimer.Stop();
		}
		else
		{
			{
				menuSlideTimer.Stop();
				menuSlideTimer = new System.Windows.Forms.Timer();
				menuSlideTimer.Tick += delegate (object sender2, EventArgs e2)
				{
					if (menuGroupBox.Location.Y < 580)
					{
						menuSlideTimer.Stop();
					}
					else
						menuGroupBox.Location = new Point(menuGroupBox.Location.X, menuGroupBox.Location.Y - 5);
				};
				// The stop test needs Y below 580, so starting at 705 the panel ends at 575 after
				// 26 ticks, not at 580. The two slides therefore move between 575 and 705.
				menuSlideTimer.Interval = 1;
				menuSlideTimer.Start();
			}
		}
	}

        /// <summary>
        /// Runs the clicked card-menu action on the card in the menu's source picture box. It first
        /// clears any pending To Stage selection: stage boxes get the turn display's colour back,
        /// toStage_Click is detached, and tempCard and tempIndex are reset.
        /// </summary>
        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            foreach (PictureBox myChar in stagePicboxList)
            {
                myChar.BackColor = myTurnDisplay.BackColor;
                myChar.MouseClick -= new MouseEventHandler(toStage_Click);
            }
            tempIndex = -1;
            tempCard = null;
            ToolStripItem item = e.ClickedItem;
            ContextMenuStrip menu = (ContextMenuStrip)sender;
            // pb is set from the source control so the zone-moving calls below act on this box.
            // contextMenu_Opening cancels the menu when Tag is null, so the cast reads a card
            // here.
            pb = (PictureBox)menu.SourceControl;
            Card card = (Card)pb.Tag;
            string itemText = item.Text;
            if (itemText == "To Stage")
            {
                // The stage boxes turn Aqua and listen for toStage_Click. tempCard, and tempIndex
                // (the box's position in myHandZone, or -1 if it is not there), keep the card
                // until a stage box is clicked. While any box is Aqua, contextMenu_Opening stops
                // card menus from opening.
                foreach (PictureBox myChar in stagePicboxList)
                {
                    myChar.BackColor = Color.Aqua;
                    myChar.MouseClick += new MouseEventHandler(toStage_Click);
                }
                tempCard = card;
                tempIndex = myHandZone.Controls.IndexOf(pb);
            }
            else if (itemText == "Use Climax")
            {
                useClimax(card);
            }
            else if (itemText == "Use Event")
            {
                useEventCard(card);
            }
            // A second if chain starts here. No text it tests appears in the first chain, so one
            // click runs at most one action.
            if (itemText == "Change Zone")
            {
                foreach (PictureBox myChar in stagePicboxList)
                {
                    myChar.BackColor = Color.Aqua;
                    // stageCard_MouseClick is detached while the boxes wait for a target, so a
                    // click picks a zone instead of doing its usual stage action.
                    myChar.MouseClick += new MouseEventHandler(toOtherZone_Click);
                    myChar.MouseClick -= new MouseEventHandler(stageCard_MouseClick);
                }
                tempCard = card;
            }
            else if (itemText == "Rest")
            {
                // The slot number comes from the box name: "myChar3" becomes "3" and then 3.
                // Convert.ToInt32 throws FormatException if what remains is not a number. The
                // command is sent before the local toRest.
                string slot = pb.Name.Replace("myChar", "");
                Sender(CommandCode.Rest_Card, Convert.ToInt32(slot));
                toRest(pb);
            }
            else if (itemText == "Reverse")
            {
                // The slot is parsed the same way as for Rest, and Sender runs before the local
                // toReverse.
                string slot = pb.Name.Replace("myChar", "");
                Sender(CommandCode.Reverse_Card, Convert.ToInt32(slot));
                toReverse(pb);
            }
            else if (itemText == "Discard")
            {
                HandToWR(card);
            }
            else if (itemText == "To Waiting Room")
            {
                // Only stage boxes, whose names contain "myChar", have their power display set to
                // 0 before the card leaves. Hand cards skip this step. The same check comes before
                // each move to another zone below.
                if (pb.Name.Contains("myChar"))
                {
                    setPowerDisplay(pb, 0);
                }
                HandToWR(card);
            }
            else if (itemText == "To Memory")
            {
                if (pb.Name.Contains("myChar"))
                {
                    setPowerDisplay(pb, 0);
                }
                HandToMemory(card);
            }
            else if (itemText == "To Level")
            {
                // HandToLevel resets a stage card's power once the level zone has room for it.
                HandToLevel(card);
            }
            else if (itemText == "To Clock")
            {
                if (pb.Name.Contains("myChar"))
                {
                    setPowerDisplay(pb, 0);
                }
                HandToClock(card);
            }
            else if (itemText == "To Stock")
            {
                if (pb.Name.Contains("myChar"))
                {
                    setPowerDisplay(pb, 0);
                }
                HandToStock(card);
            }
            else if (itemText == "To Top Deck")
            {
                if (pb.Name.Contains("myChar"))
                {
                    setPowerDisplay(pb, 0);
                }
                toTopDeck(card);
            }
            else if (itemText == "To Bottom Deck")
            {
                if (pb.Name.Contains("myChar"))
                {
                    setPowerDisplay(pb, 0);
                }
                toBottomDeck(card);
            }
            else if (itemText == "To Hand")
            {
                if (pb.Name.Contains("myChar"))
                {
                    setPowerDisplay(pb, 0);
                }
                HandToHand(card);
            }
            else if (itemText == "View Waiting Room")
            {
                CustomDialog dialog = new CustomDialog(waitingRoom, "Waiting Room");
                dialog.Owner = this;
                dialog.ShowDialog();
            }
            else if (itemText == "Return to Deck")
            {
                // Nothing happens when the waiting room is empty. Otherwise the command is sent,
                // controls are disabled, and returnDeck runs on a new thread instead of the UI
                // thread.
                if (me.WaitingRoomList.Count > 0)
                {
                    Sender(CommandCode.Return_All_Deck);
                    DisableControl();
                    Thread thread = new Thread(new ThreadStart(returnDeck));
                    thread.Start();
                }
            }
            else if (itemText == "Pay Cost")
            {
                // Pay Cost and Send to Waiting Room do the same thing: the last card of stockList
                // is removed and passed to HandToWR.
                Card c = stockList.Last();
                stockList.RemoveAt(stockList.Count - 1);
                HandToWR(c);
            }
            else if (itemText == "Send to Waiting Room")
            {
                Card c = stockList.Last();
                stockList.RemoveAt(stockList.Count - 1);
                HandToWR(c);
            }
            else if (itemText == "View Stock")
            {
                CustomDialog dialog = new CustomDialog(stockList, "Stock");
                dialog.Owner = this;
                dialog.ShowDialog();
            }
            else if (itemText == "Return Top Card")
            {
                // The last waiting-room card is taken as the top one. pb is set to myWaitingRoom
                // so toTopDeck sees the waiting room as the source.
                Card c = waitingRoom.Last();
                waitingRoom.RemoveAt(waitingRoom.Count - 1);
                pb = myWaitingRoom;
                toTopDeck(c);
            }
        }

        /// <summary>
        /// Cancels a card menu when its source box holds no card, when controls are locked, or when
        /// any stage box is Aqua because a To Stage or Change Zone pick is still pending.
        /// </summary>
        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip menu = (ContextMenuStrip)sender;
            PictureBox sourceControl = (PictureBox)menu.SourceControl;
            if ((sourceControl.Tag == null) || lockControl)
            {
                e.Cancel = true;
            }
            foreach (PictureBox item in stagePicboxList)
            {
                if (item.BackColor == Color.Aqua)
                {
                    e.Cancel = true;
                }
            }
        }

        private void Stock_ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // The stock menu opens only when stockList has at least one card and controls are
            // unlocked.
            if ((stockList.Count <= 0) || lockControl)
            {
                e.Cancel = true;
            }
        }

        private void deck_ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            if (lockControl)
            {
                e.Cancel = true;
            }
        }

        private void context_Opening(object sender, CancelEventArgs e)
        {
            // Any menu wired to this handler is cancelled every time, so it never shows.
            e.Cancel = true;
        }

        private void txtChat_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter sends the text, unchanged, only if it is not blank after trimming. The
            // sender's own line is then written to the log locally.
            if (e.KeyCode == Keys.Return)
            {
                string text = txtChat.Text;
                if (text.Trim() != "")
                {
                    Sender(CommandCode.Send_Message, text);
                    txtChat.Text = "";
                    // "HH" is a 24-hour clock, so a time might read "14:05:09 PM", with the AM/PM
                    // marker added after it.
                    string stamp = DateTime.Now.ToString("HH:mm:ss tt");
                    StringBuilder builder = new StringBuilder();
                    builder.Append(@"{\rtf1\ansi ");
                    // Only the timestamp and the bold name are built as RTF, and me.Name goes
                    // through EscapeRtf first. The message itself is added as plain text with
                    // AppendText.
                    builder.Append("[" + stamp + @"] \b " + EscapeRtf(me.Name) + @": \b0  }");
                    // An empty selection at the end of the log makes SelectedRtf insert there
                    // instead of replacing text the user had selected.
                    txtChatLog.Select(txtChatLog.TextLength, 0);
                    txtChatLog.SelectedRtf = builder.ToString();
                    txtChatLog.AppendText(text + Environment.NewLine);
                    // The log gets focus and the caret moves to its end so it scrolls to the
                    // newest line. Focus then goes back to the input box.
                    txtChatLog.Focus();
                    txtChatLog.SelectionStart = txtChatLog.TextLength;
                    txtChat.Focus();
                }
            }
        }

        /// <summary>
        /// Closes a picture box's context menu once the pointer is outside both the box and the
        /// open menu. Control.MousePosition is in screen coordinates, so each PointToClient
        /// converts it for one of the two controls.
        /// </summary>
        private void control_MouseLeave(object sender, EventArgs e)
        {
            PictureBox picture = (PictureBox)sender;
            if (picture.ClientRectangle.Contains(picture.PointToClient(Control.MousePosition)))
            {
            }
            else
            {
                if (picture.ContextMenuStrip.ClientRectangle.Contains(picture.ContextMenuStrip.PointToClient(Control.MousePosition)))
                {
                    return;
                }
                picture.ContextMenuStrip.Close();
            }
        }

        private void deck_ContextMenu_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stand_All is sent first, then applied to each occupied stage box. A rested box goes back
        /// to 65 by 91 and moves 12 right and 12 up, so (100, 200) becomes (112, 188). Every
        /// occupied box, rested or not, has its image reloaded from getTexture.
        /// </summary>
        private void btnStandAll_MouseClick(object sender, MouseEventArgs e)
        {
            Sender(CommandCode.Stand_All);
            foreach (PictureBox image in stagePicboxList)
            {
                if (image.Tag != null)
                {
                    if (getStateCard(image) == StateCard.Rest)
                    {
                        image.Width = 65;
                        image.Height = 91;
                        image.Location = new Point(image.Location.X + 12, image.Location.Y - 12);
                    }
                    Card tag = (Card)image.Tag;
                    image.Image = getTexture(tag);
                }
            }
        }

        private void btnReconnect_Click(object sender, EventArgs e)
        {
            // Sends this player's info again. Any exception is shown as a message instead of
            // reaching the caller.
            try
            {
                SendMyInfo();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnStartReceive_Click(object sender, EventArgs e)
        {
            // The current receiver is ended before a new one is set up.
            End_Receiver();
            InitializeReceiver();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the disposing path, where disposing is true, and the
            // base Form is disposed in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

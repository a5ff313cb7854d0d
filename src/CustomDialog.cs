/*
 * Shows the cards of one zone as a grid of pictures and lets the user move a card from that zone
 * into another zone of the owning screen form. The dialog's Text holds the zone name: it decides
 * which menu items are built, whether moves are allowed at all, and which of the owner's lists is
 * trimmed. A move removes the card at the same index i from List, from the owner's list for that
 * zone and from mainPanel, then re-lays out the remaining pictures. Index i must therefore match
 * across mainPanel.Controls, List and the owner's zone list. Owner is cast to screen in every
 * handler, so the dialog must be owned by a screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO.Compression;
using System.Drawing;
using Newtonsoft.Json;

namespace WSBuilder
{
    public partial class CustomDialog : Form
    {
        /// <summary>
        /// Holds this dialog's own entries, copied from the caller's list. Each removal from it is
        /// mirrored by index onto the owner's matching zone list.
        /// </summary>
        public List<Card> List { get; set; } = new List<Card>();
        /// <summary>
        /// Text is not assigned here, so the menu items GetMenuStrip chooses while createCard runs
        /// depend on whatever Text holds at construction. IsMyZone, by contrast, is checked again
        /// on every click and every menu opening.
        /// </summary>
        public CustomDialog(List<Card> _list)
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // Copying the entries one by one lets later RemoveAt calls on List leave the count of
            // _list unchanged.
            foreach (var c in _list) List.Add(c);
            createCard();
        }
        /// <summary>
        /// Use this overload when the zone name is known. It drives the menu filtering, the
        /// IsMyZone checks and the choice of owner list in every move.
        /// </summary>
        public CustomDialog(List<Card>_list,string _title)
        {
            InitializeComponent();
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            foreach (var c in _list) List.Add(c);
            // The title must be set before createCard, because GetMenuStrip reads Text to decide
            // which move items each card gets.
            Text = _title;
            createCard();
        }

        /// <summary>
        /// Builds one 65x91 picture per card, in List order, so a control's index in
        /// mainPanel.Controls equals the card's index in List. GetLocation() reads the current
        /// control count, which equals the index the new picture gets once it is added. Example:
        /// when the tenth card is built the count is 9, so it goes to column 0, row 1, at (5,101).
        /// </summary>
        private void createCard()
        {
            // Starting from an empty panel keeps the control count equal to the number of cards
            // placed so far.
            mainPanel.Controls.Clear();
            foreach (var c in List)
            {
                PictureBox newPic = new PictureBox();
                newPic.Width = 65;
                newPic.Height = 91;
                newPic.Image = screen.getTexture(c);
                newPic.Location = GetLocation();
                // The Card travels in Tag, so the hover, click and menu handlers recover it from
                // the sender control.
                newPic.Tag = c;
                newPic.SizeMode = PictureBoxSizeMode.StretchImage;
                // Hovering a card passes it to the owner's LoadData.
                newPic.MouseHover += Card_MouseHover;
                // A left click asks where the card goes; a right click opens its menu.
                newPic.MouseClick += (sender, e) => { if (e.Button == MouseButtons.Left && IsMyZone) pic_Click(sender, e); };
                // Each picture gets its own menu, so the menu's SourceControl identifies the card.
                // The items are fixed from the card's type and from Text at this moment.
                newPic.ContextMenuStrip = GetMenuStrip(c);
                mainPanel.Controls.Add(newPic);
            }
        }

        /// <summary>
        /// Points the owner's "myMemory" picture at the last card still in List, rotated 270
        /// degrees, or clears it when List is empty. Callers run it after List.RemoveAt, so Last()
        /// reflects the remaining cards.
        /// </summary>
        private void memoryDraw()
        {
            screen owner = (screen)Owner;
            // Controls.Find with true also searches nested child controls. First() throws if no
            // control has this name.
            PictureBox memory = (PictureBox)owner.Controls.Find("myMemory", true).First();
            if (List.Count > 0)
            {
                memory.Image = screen.getTexture(List.Last());
                // RotateFlip changes the bitmap in place, so the image already assigned to the
                // picture is shown rotated.
                memory.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            }
            else memory.Image = null;
        }
        /// <summary>
        /// Same as memoryDraw for the owner's "myWaitingRoom" picture, but the image is not
        /// rotated.
        /// </summary>
        private void waitingRoomDraw()
        {
            screen owner = (screen)Owner;
            PictureBox waitingRoom = (PictureBox)owner.Controls.Find("myWaitingRoom", true).First();
            if (List.Count>0)
            {
                waitingRoom.Image = screen.getTexture(List.Last());
            }
            else waitingRoom.Image = null;
        }

        /// <summary>
        /// Disposing a picture removes it from mainPanel.Controls, so every later picture moves
        /// down one index. This step moves each picture to the grid slot for its new index, which
        /// closes the gap.
        /// </summary>
        private void rePositionCard()
        {
            // Only Location changes inside the loop, so the collection being enumerated is not
            // modified.
            foreach (PictureBox p in mainPanel.Controls)
            {
                p.Location = GetLocation(mainPanel.Controls.IndexOf(p));
            }
        }

        /// <summary>
        /// Lays the cards out in a grid nine columns wide. Each slot is 70 px wide (65 px card plus
        /// a 5 px gap) and each row is 96 px high (91 px card plus a 5 px gap), starting at (5,5).
        /// The loop works out count/9 as the row and count%9 as the column.
        /// </summary>
        private Point GetLocation()
        {
            int scale= mainPanel.Controls.Count;
            int mul = 0;
            while (scale > 8)
            {
                scale -= 9;
                mul++;
            }
            // Example: with a count of 20, scale goes 20 to 11 to 2 and mul reaches 2, giving
            // (145,197).
            return new Point(5 + 70 * scale, 5 + mul * 96);
        }

        /// <summary>
        /// Uses the same grid arithmetic for a given index. rePositionCard calls it after a
        /// removal.
        /// </summary>
        private Point GetLocation(int index)
        {
            int scale = index;
            int mul = 0;
            while (scale > 8)
            {
                scale -= 9;
                mul++;
            }
            return new Point(5 + 70 * scale, 5 + mul * 96);
        }
        /// <summary>
        /// Asks through MsgBox, titled with the zone name, where the clicked card should go, then
        /// carries out the move. The MouseClick lambda only reaches this handler on a left click in
        /// one of the user's own zones. An unmatched Result string, or any result other than OK,
        /// changes nothing.
        /// </summary>
        private void pic_Click(object sender, EventArgs e)
        {
            PictureBox pb = (PictureBox)sender;
            // This index works for List and for the owner's zone list because createCard added the
            // pictures in order and removals keep that order.
            int i = mainPanel.Controls.IndexOf(pb);
            Card card = (Card)pb.Tag;
            screen owner = (screen)Owner;
            // The using block disposes the MsgBox once the choice has been handled.
            using(MsgBox msg = new MsgBox(Text))
            {
                DialogResult result=msg.ShowDialog();
                if(result==DialogResult.OK)
                {
                    string res = msg.Result;
                    if(res== "To Stage")
                    {
                        // For "To Stage" the dialog hides, every stage slot is highlighted and its
                        // click switched to owner.toStage_Click, and the owner is given the card,
                        // the source picture and the index. The card is not removed here; the
                        // owner completes the move when a slot is clicked.
                        Hide();
                        foreach (var slot in owner.stagePicboxList)
                        {
                            slot.BackColor = Color.Aqua;
                            slot.MouseClick -= owner.stageCard_MouseClick;
                            slot.MouseClick += owner.toStage_Click;
                        }
                        owner.tempCard = card;
                        // Maps the zone name to the owner's source picture. Any other Text,
                        // including "Waiting Room", falls through to myWaitingRoom.
                        owner.pb = Text == "Deck" ? owner.myDeck : Text == "Stock" ? owner.myStock1 : Text == "Memory" ? owner.myMemory : owner.myWaitingRoom;
                        owner.tempIndex = i;
                        Close();
                    }
                    else if(res== "To Waiting Room")
                    {
                        // Moves the card to the owner's waitingRoom list. The owner's waiting-room
                        // picture reuses the clicked picture's image before that picture is
                        // disposed.
                        List.RemoveAt(i);
                        if (Text == "Memory")
                        {
                            memoryDraw();
                            owner.memoryList.RemoveAt(i);
                        }
                        else if (Text == "Deck")
                        {
                            owner.deckList.RemoveAt(i);
                        }
                        else if (Text == "Stock")
                        {
                            owner.stockList.RemoveAt(i);
                        }
                        owner.waitingRoom.Add(card);
                        PictureBox pic = (PictureBox)owner.Controls.Find("myWaitingRoom", true).First();
                        pic.Image = pb.Image;
                        // The picture must be disposed before rePositionCard, so the removed card
                        // no longer takes up an index in the grid.
                        owner.UpdateField();
                        pb.Dispose();
                        rePositionCard();
                    }
                    else if(res=="To Hand")
                    {
                        // The card goes to the hand first. addCardSender then receives the source
                        // zone name and the index the card had, and only after that is the card
                        // removed from the owner's list.
                        owner.addCardToHand(card);
                        List.RemoveAt(i);
                        if (Text == "Memory")
                        {
                            owner.addCardSender(card, "Memory", i);
                            owner.memoryList.RemoveAt(i);
                            memoryDraw();
                        }
                        else if (Text == "Waiting Room")
                        {
                            owner.addCardSender(card, "Waiting Room", i);
                            owner.waitingRoom.RemoveAt(i);
                        }
                        else if (Text == "Deck")
                        {
                            owner.addCardSender(card, "Deck", i);
                            owner.deckList.RemoveAt(i);
                        }
                        else if (Text == "Stock")
                        {
                            owner.addCardSender(card, "Stock", i);
                            owner.stockList.RemoveAt(i);
                        }
                        owner.UpdateField();
                        pb.Dispose();
                        rePositionCard();
                    }
                    else if(res=="To Memory")
                    {
                        // The source zone's picture is stored in owner.pb before
                        // owner.HandToMemory runs, and owner.Synchronize is called afterward.
                        List.RemoveAt(i);
                        if (Text=="Waiting Room")
                        {
                            owner.waitingRoom.RemoveAt(i);
                            owner.pb = owner.myWaitingRoom;
                        }
                        else if(Text=="Deck")
                        {
                            owner.deckList.RemoveAt(i);
                            owner.pb = owner.myDeck;
                        }
                        else if (Text == "Stock")
                        {
                            owner.stockList.RemoveAt(i);
                            owner.pb = owner.myStock1;
                        }
                        owner.HandToMemory(card);
                        owner.Synchronize();
                        pb.Dispose();
                        rePositionCard();
                    }
                    else if(res== "To Level Zone")
                    {
                        // Fills the first empty of the three level pictures with the card, rotated
                        // 270 degrees, through owner.clockDraw. If all three are full the handler
                        // returns before anything is removed.
                        PictureBox level1 = (PictureBox)owner.Controls.Find("myLevel1", true).First();
                        PictureBox level2 = (PictureBox)owner.Controls.Find("myLevel2", true).First();
                        PictureBox level3 = (PictureBox)owner.Controls.Find("myLevel3", true).First();
                        Bitmap img = screen.getTexture(card);
                        // getTexture returns a new Bitmap here, so rotating it changes only the
                        // image drawn into the level slot.
                        img.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        if (level1.Image==null)
                        {
                            owner.clockDraw(level1, img, card);
                        }
                        else if(level2.Image == null)
                        {
                            owner.clockDraw(level2, img, card);
                        }
                        else if(level3.Image == null)
                        {
                            owner.clockDraw(level3, img, card);
                        }
                        else return;
                        // The card is removed only after a level slot has been filled, so a full
                        // level zone leaves List and the owner's lists untouched.
                        List.RemoveAt(i);
                        if(Text== "Memory")
                        {
                            owner.memoryList.RemoveAt(i);
                            memoryDraw();
                        }
                        else if(Text=="Waiting Room")
                        {
                            owner.waitingRoom.RemoveAt(i);
                        }
                        else if(Text=="Deck")
                        {
                            owner.deckList.RemoveAt(i);
                        }
                        else if (Text == "Stock")
                        {
                            owner.stockList.RemoveAt(i);
                        }
                        // The owner is told which card reached the level zone and which zone it
                        // came from.
                        owner.levelSender(card, Text);
                        pb.Dispose();
                        rePositionCard();
                        owner.UpdateField();
                    }
                    else if (res== "To Clock")
                    {
                        // Fills the first free slot of the seven clock pictures, in order from 1
                        // to 7, with the unrotated texture. If all seven are full the handler
                        // returns and nothing is removed.
                        PictureBox clock1 = (PictureBox)owner.Controls.Find("myClock1", true).First();
                        PictureBox clock2 = (PictureBox)owner.Controls.Find("myClock2", true).First();
                        PictureBox clock3 = (PictureBox)owner.Controls.Find("myClock3", true).First();
                        PictureBox clock4 = (PictureBox)owner.Controls.Find("myClock4", true).First();
                        PictureBox clock5 = (PictureBox)owner.Controls.Find("myClock5", true).First();
                        PictureBox clock6 = (PictureBox)owner.Controls.Find("myClock6", true).First();
                        PictureBox clock7 = (PictureBox)owner.Controls.Find("myClock7", true).First();
                        if (clock1.Image==null)
                        {
                            owner.clockDraw(clock1, screen.getTexture(card), card);
                        }
                        else if (clock2.Image == null)
                        {
                            owner.clockDraw(clock2, screen.getTexture(card), card);
                        }
                        else if (clock3.Image == null)
                        {
                            owner.clockDraw(clock3, screen.getTexture(card), card);
                        }
                        else if (clock4.Image == null)
                        {
                            owner.clockDraw(clock4, screen.getTexture(card), card);
                        }
                        else if (clock5.Image == null)
                        {
                            owner.clockDraw(clock5, screen.getTexture(card), card);
                        }
                        else if (clock6.Image == null)
                        {
                            owner.clockDraw(clock6, screen.getTexture(card), card);
                        }
                        else if (clock7.Image == null)
                        {
                            owner.clockDraw(clock7, screen.getTexture(card), card);
                        }
                        else return;
                        List.RemoveAt(i);
                        if (Text == "Memory")
                        {
                            owner.memoryList.RemoveAt(i);
                            memoryDraw();
                        }
                        else if (Text == "Waiting Room")
                        {
                            owner.waitingRoom.RemoveAt(i);
                        }
                        else if (Text == "Deck")
                        {
                            owner.deckList.RemoveAt(i);
                        }
                        else if (Text == "Stock")
                        {
                            owner.stockList.RemoveAt(i);
                        }
                        pb.Dispose();
                        rePositionCard();
                        owner.UpdateField();
                    }
                    else if(res=="To Stock")
                    {
                        // The card is appended straight to owner.stockList, and then the source
                        // zone's list is trimmed at index i.
                        List.RemoveAt(i);
                        owner.stockList.Add(card);
                        if (Text == "Memory")
                        {
                            owner.memoryList.RemoveAt(i);
                            memoryDraw();
                        }
                        else if (Text == "Waiting Room")
                        {
                            owner.waitingRoom.RemoveAt(i);
                        }
                        else if (Text == "Deck")
                        {
                            owner.deckList.RemoveAt(i);
                        }
                        owner.UpdateField();
                        pb.Dispose();
                        rePositionCard();
                    }
                    else if(res=="To Top Deck")
                    {
                        // The card is appended to the end of owner.deckList, and then the source
                        // zone's list is trimmed at index i.
                        List.RemoveAt(i);
                        owner.deckList.Add(card);
                        if (Text == "Memory")
                        {
                            owner.memoryList.RemoveAt(i);
                            memoryDraw();
                        }
                        else if (Text == "Waiting Room")
                        {
                            owner.waitingRoom.RemoveAt(i);
                        }
                        else if (Text == "Deck")
                        {
                            owner.deckList.RemoveAt(i);
                        }
                        else if (Text == "Stock")
                        {
                            owner.stockList.RemoveAt(i);
                        }
                        owner.UpdateField();
                        pb.Dispose();
                        rePositionCard();
                    }
                }
            }
            
        }
        //list of context menu operation
        private ContextMenuStrip GetMenuStrip(Card c)
        {
            // Builds a new menu for one card. "To Stage" is offered only when CardType equals
            // "character", ignoring case. Move items that lead back into the zone being viewed are
            // left out, so those branches never run in contextMenu_ItemClicked.
            ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
            // Writes the current zone name to the console each time a menu is built.
            Console.WriteLine(Text);
            if (c.CardType.ToLower()=="character")
            {
                contextMenuStrip.Items.Add("To Stage");
            }
            contextMenuStrip.Items.Add("To Hand");
            if (Text != "Waiting Room") contextMenuStrip.Items.Add("To Waiting Room");
            if (Text != "Deck") contextMenuStrip.Items.Add("To Top Deck");
            if (Text != "Deck") contextMenuStrip.Items.Add("To Bottom Deck");
            if (Text != "Stock") contextMenuStrip.Items.Add("To Stock");
            contextMenuStrip.Items.Add("To Level");
            contextMenuStrip.Items.Add("To Clock");
            if (Text != "Memory") contextMenuStrip.Items.Add("To Memory");
            // All card menus share these three handlers; each handler tells the card apart through
            // the sender.
            contextMenuStrip.ItemClicked += contextMenu_ItemClicked;
            contextMenuStrip.Opening += contextMenu_Opening;
            // The menu closes as soon as the pointer leaves it.
            contextMenuStrip.MouseLeave += deck_ContextMenu_MouseLeave;
            return contextMenuStrip;
        }

        private void deck_ContextMenu_MouseLeave(object sender,EventArgs e)
        {
            ContextMenuStrip contextMenuStrip= (ContextMenuStrip)sender;
            contextMenuStrip.Close();
        }

        /// <summary>
        /// Cancelling the opening keeps the menu hidden for any zone that IsMyZone rejects, so
        /// cards in the opponent's zones cannot be moved.
        /// </summary>
        private void contextMenu_Opening(object sender,System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = !IsMyZone;
        }

        /// <summary>
        /// Whether this view shows one of my own zones, whose cards can be moved. The opponent's
        /// zones are only looked at.
        /// </summary>
        private bool IsMyZone
        {
            get { return Text == "Deck" || Text == "Waiting Room" || Text == "Memory" || Text == "Stock"; }
        }

        /// <summary>
        /// Carries out a menu move for the card whose picture opened the menu. Most branches remove
        /// the card at index i from List and from the owner's zone list, store the source picture
        /// in owner.pb, and leave placement to an owner method such as HandToWR, HandToStock or
        /// HandToLevel. They then refresh the field, dispose the picture and re-lay out the grid.
        /// </summary>
        private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripItem currentClickedItem = e.ClickedItem;
            ContextMenuStrip currentSender = (ContextMenuStrip)sender;
            screen owner = (screen)Owner;
            // SourceControl is the picture the menu was opened on, since each picture owns its own
            // menu.
            PictureBox selected = (PictureBox)currentSender.SourceControl;
            int i = mainPanel.Controls.IndexOf(selected);
            Card card = (Card)selected.Tag;
            string selectedText = currentClickedItem.Text;
            if(selectedText== "To Stage")
            {

                // owner.pb tells the owner's toStage_Click which zone picture the card came from.
                if (Text == "Memory") { owner.pb = owner.myMemory; }
                else if (Text == "Deck") { owner.pb = owner.myDeck; }
                else if (Text == "Stock") { owner.pb = owner.myStock1; }
                else if (Text == "Waiting Room") { owner.pb = owner.myWaitingRoom; }
                // The dialog hides and then closes, which ends its modal run. The stage move is
                // completed by the owner's toStage_Click handler, using tempCard and tempIndex.
                Hide();
                // Each stage slot is highlighted and its click handler swapped, so the user's next
                // slot click places the stored card.
                foreach (var slot in owner.stagePicboxList)
                {
                    slot.BackColor = Color.Aqua;
                    slot.MouseClick -= owner.stageCard_MouseClick;
                    slot.MouseClick += owner.toStage_Click;
                }
                owner.tempCard = card;
                owner.tempIndex = i;
                Close();
            }
            else if(selectedText== "To Waiting Room")
            {
                // No "Waiting Room" branch is needed here, because the menu omits this item when
                // the waiting room is being viewed.
                List.RemoveAt(i);
                if (Text == "Memory")
                {
                    owner.memoryList.RemoveAt(i);
                    owner.pb = owner.myMemory;
                }
                else if (Text == "Deck")
                {
                    owner.deckList.RemoveAt(i);
                    owner.pb = owner.myDeck;
                }
                else if (Text == "Stock")
                {
                    owner.stockList.RemoveAt(i);
                    owner.pb = owner.myStock1;
                }
                // The owner places the card in the waiting room using owner.pb as the source
                // picture.
                owner.HandToWR(card);
                owner.UpdateField();
                selected.Dispose();
                rePositionCard();
            }
            else if(selectedText=="To Hand")
            {
                // Works the same way as "To Hand" in pic_Click: add to hand, report the source and
                // index through addCardSender, then trim the source list.
                owner.addCardToHand(card);
                List.RemoveAt(i);
                if (Text == "Memory")
                {
                    owner.addCardSender(card, "Memory", i);
                    owner.memoryList.RemoveAt(i);
                    memoryDraw();
                }
                else if (Text == "Waiting Room")
                {
                    owner.addCardSender(card, "Waiting Room", i);
                    owner.waitingRoom.RemoveAt(i);
                }
                else if (Text == "Deck")
                {
                    owner.addCardSender(card, "Deck", i);
                    owner.deckList.RemoveAt(i);
                }
                else if (Text == "Stock")
                {
                    owner.addCardSender(card, "Stock", i);
                    owner.stockList.RemoveAt(i);
                }
                owner.UpdateField();
                selected.Dispose();
                rePositionCard();
            }
            else if(selectedText== "To Memory")
            {
                // Viewing Memory never reaches this branch, because GetMenuStrip leaves this item
                // out for that zone.
                List.RemoveAt(i);
                if (Text == "Waiting Room")
                {
                    owner.waitingRoom.RemoveAt(i);
                    owner.pb = owner.myWaitingRoom;
                }
                else if (Text == "Deck")
                {
                    owner.deckList.RemoveAt(i);
                    owner.pb = owner.myDeck;
                }
                else if (Text == "Stock")
                {
                    owner.stockList.RemoveAt(i);
                    owner.pb = owner.myStock1;
                }
                owner.HandToMemory(card);
                owner.UpdateField();
                selected.Dispose();
                rePositionCard();
            }
            else if(selectedText== "To Top Deck")
            {
                // No "Deck" branch is needed, because the deck items are not offered while the
                // deck is being viewed.
                List.RemoveAt(i);
                if (Text == "Memory")
                {
                    owner.memoryList.RemoveAt(i);
                    owner.pb = owner.myMemory;
                }
                else if (Text == "Waiting Room")
                {
                    owner.waitingRoom.RemoveAt(i);
                    owner.pb = owner.myWaitingRoom;
                }
                else if (Text == "Stock")
                {
                    owner.stockList.RemoveAt(i);
                    owner.pb = owner.myStock1;
                }
                // The owner puts the card on top of the deck.
                owner.toTopDeck(card);
                owner.UpdateField();
                selected.Dispose();
                rePositionCard();
            }
            else if(selectedText== "To Bottom Deck")
            {
                List.RemoveAt(i);
                if (Text == "Memory")
                {
                    owner.memoryList.RemoveAt(i);
                    owner.pb = owner.myMemory;
                }
                else if (Text == "Waiting Room")
                {
                    owner.waitingRoom.RemoveAt(i);
                    owner.pb = owner.myWaitingRoom;
                }
                else if (Text == "Stock")
                {
                    owner.stockList.RemoveAt(i);
                    owner.pb = owner.myStock1;
                }
                // The owner puts the card at the bottom of the deck.
                owner.toBottomDeck(card);
                owner.UpdateField();
                selected.Dispose();
                rePositionCard();
            }
            else if(selectedText== "To Stock")
            {
                // The "Stock" source is excluded because the menu omits this item in the stock
                // view.
                List.RemoveAt(i);
                if (Text == "Memory")
                {
                    owner.memoryList.RemoveAt(i);
                    owner.pb = owner.myMemory;
                }
                else if (Text == "Waiting Room")
                {
                    owner.waitingRoom.RemoveAt(i);
                    owner.pb = owner.myWaitingRoom;
                }
                else if (Text == "Deck")
                {
                    owner.deckList.RemoveAt(i);
                    owner.pb = owner.myDeck;
                }
                owner.HandToStock(card);
                owner.UpdateField();
                selected.Dispose();
                rePositionCard();
            }
            else if(selectedText== "To Clock")
            {
                // This clock move removes the card before calling owner.HandToClock, unlike pic_Click,
                // which first checks for a free slot.
                List.RemoveAt(i);
                if (Text == "Memory")
                {
                    owner.memoryList.RemoveAt(i);
                    owner.pb = owner.myMemory;
                }
                else if (Text == "Waiting Room")
                {
                    owner.waitingRoom.RemoveAt(i);
                    owner.pb = owner.myWaitingRoom;
                }
                else if (Text == "Deck")
                {
                    owner.deckList.RemoveAt(i);
                    owner.pb = owner.myDeck;
                }
                else if (Text == "Stock")
                {
                    owner.stockList.RemoveAt(i);
                    owner.pb = owner.myStock1;
                }
                // The owner places the card in the clock.
                owner.HandToClock(card);
                owner.UpdateField();
                selected.Dispose();
                rePositionCard();
            }
            else if(selectedText== "To Level")
            {
                // As with "To Level Zone", a full level zone leaves the card where it was.
                if (owner.myLevel1.Image != null && owner.myLevel2.Image != null && owner.myLevel3.Image != null)
                    return;
                // Removal begins only after the full-zone check has passed.
                List.RemoveAt(i);
                if (Text == "Memory")
                {
                    owner.memoryList.RemoveAt(i);
                    owner.pb = owner.myMemory;
                }
                else if (Text == "Waiting Room")
                {
                    owner.waitingRoom.RemoveAt(i);
                    owner.pb = owner.myWaitingRoom;
                }
                else if (Text == "Deck")
                {
                    owner.deckList.RemoveAt(i);
                    owner.pb = owner.myDeck;
                }
                else if (Text == "Stock")
                {
                    owner.stockList.RemoveAt(i);
                    owner.pb = owner.myStock1;
                }
                // The owner places the card in the level zone with owner.pb as the source picture.
                owner.HandToLevel(card);
                owner.UpdateField();
                selected.Dispose();
                rePositionCard();
            }
        }

        /// <summary>
        /// Loads the hovered card into the owner through LoadData.
        /// </summary>
        private void Card_MouseHover(object sender,EventArgs e)
        {
            PictureBox p = (PictureBox)sender;
            Card c = (Card)p.Tag;
            screen owner = (screen)Owner;
            owner.LoadData(c);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace WSBuilder
{
    public partial class screen : Form
    {
        #region Game state
        Random random = new Random();
        System.Windows.Forms.Timer RandomMode = new System.Windows.Forms.Timer();
        Queue<Action> updateAction = new Queue<Action>();
        Player.Turn nextTurn = Player.Turn.Re;
        bool give_info_respond = false;
        bool IsMyInfo = false;
        bool IsServer = false;
        // The opponent's NAT port: a listener of the opponent once one is known, and a client to it
        // after that.
        dynamic dotSender;
        TcpListener dotNATReceiver;
        int OppDotNATReceiver = 0;
        // What a waiting-room command of the opponent names: the card, the zone it concerns, whose
        // pile it is ("ToPlayer" or "ToOpponent") and where the card comes from.
        Card InfoWaitingRoomCard;
        string InfoZone;
        string InfoMemoryZone;
        string mode;
        string LocationSource;
        List<string> WaitingRoomList = new List<string>();
        List<PictureBox> waitingzoneBefore = new List<PictureBox>();
        List<Card> levelZone = new List<Card>();
        List<Card> climaxZone = new List<Card>();
        // The box of a card on its way to the opponent's clock.
        PictureBox delayClock = new PictureBox();
        string StringIPAddress
        {
            get { return me.IpAddress; }
        }
        #endregion

        private void Sound(int kind)
        {
            if (kind == 2) SystemSounds.Exclamation.Play();
            else SystemSounds.Asterisk.Play();
        }

        /// <summary>
        /// Receives on the NAT port as on the table's own port.
        /// </summary>
        private void ReceiverProcess()
        {
            receiveTcp = dotNATReceiver;
            receiverThread = new Thread(Receiver);
            receiverThread.IsBackground = true;
            receiverThread.Start();
        }

        #region Opponent zones
        private void updateOppHandList()
        {
            updateOppDecklogList();
        }

        private void updateOppDeckList()
        {
            oppDeckNumber.Text = oppPlayer.DeckList.Count.ToString();
            oppDeck.Image = oppPlayer.DeckList.Count > 0 ? Properties.Resources.back : null;
        }

        private void updateOppStockList()
        {
            oppStockNumber.Text = oppPlayer.StockList.Count.ToString();
            updateOppDecklogList();
        }

        /// <summary>
        /// Lays the opponent's clock out from ClockList, oldest card first.
        /// </summary>
        private void updateOppClockList()
        {
            for (int i = 0; i < oppClockPbList.Count; i++)
                oppClockPbList[i].Tag = i < oppPlayer.ClockList.Count ? listCard.FindByNo(oppPlayer.ClockList[i]) : null;
            RefreshOppClock();
            foreach (PictureBox clock in oppClockPbList.Where(p => p.Tag != null))
                clock.BringToFront();
            updateOppDecklogList();
        }

        private void updateOppMemoryList()
        {
            oppMemoryNumber.Text = oppPlayer.MemoryList.Count.ToString();
            updateOppDecklogList();
        }

        private void updateOppWaitingRoomList()
        {
            oppWRNumber.Text = oppPlayer.WaitingRoomList.Count.ToString();
            updateOppDecklogList();
        }

        /// <summary>
        /// Shows each opponent stage slot that holds another card than StageList names, facing this
        /// player. Slots that keep their card keep their rest or reverse turn.
        /// </summary>
        private void updateOppStageList()
        {
            for (int i = 0; i < oppStagePbList.Count; i++)
            {
                PictureBox slot = oppStagePbList[i];
                string shown = slot.Tag == null ? null : ((Card)slot.Tag).CardNo;
                if (shown == oppPlayer.StageList[i])
                    continue;
                defaultStatePicbox(slot);
                oppPowerList[i].Text = "";
                if (oppPlayer.StageList[i] == null)
                    continue;
                Card card = listCard.FindByNo(oppPlayer.StageList[i]);
                slot.Image = getTexture(card);
                slot.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                slot.Tag = card;
                slot.SizeMode = PictureBoxSizeMode.StretchImage;
                oppPowerList[i].Text = card.CardPower.ToString();
            }
        }

        /// <summary>
        /// Stands a rested opponent card: the turn that rested it is undone and the box is upright
        /// again in its own place.
        /// </summary>
        private void StandOppCard(PictureBox slot)
        {
            slot.Width = 65;
            slot.Height = 91;
            slot.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            slot.Location = new Point(slot.Location.X + 12, slot.Location.Y - 12);
        }

        private void oppPlayCharacter(object sender, MouseEventArgs e)
        {
            PictureBox slot = (PictureBox)sender;
            if (slot.Tag != null)
                LoadData((Card)slot.Tag);
        }

        private void CharacterStageClick(object sender, MouseEventArgs e)
        {
            pb = (PictureBox)sender;
        }

        private void Level2_Click(object sender, MouseEventArgs e)
        {
            if (oppLevel2.Tag != null)
                LoadData((Card)oppLevel2.Tag);
        }

        private void Level3_Click(object sender, MouseEventArgs e)
        {
            if (oppLevel3.Tag != null)
                LoadData((Card)oppLevel3.Tag);
        }
        #endregion

        #region Waiting room and clock
        /// <summary>
        /// Puts the card that the last waiting-room command named on the pile it names.
        /// </summary>
        private void AddCardToWaitingRoom()
        {
            if (InfoWaitingRoomCard == null)
                return;
            WaitingRoomList.Add(InfoWaitingRoomCard.CardNo);
            if (mode == "ToPlayer")
                waitingRoom.Add(InfoWaitingRoomCard);
            UpdateWaitingRoom();
        }

        private void ClearWaitingRoom()
        {
            InfoWaitingRoomCard = null;
            InfoZone = null;
            mode = null;
            LocationSource = null;
        }

        /// <summary>
        /// Shows the top card and the count of both waiting rooms, as the field refresh draws them.
        /// </summary>
        private void UpdateWaitingRoom()
        {
            UpdateFieldNotSynchronize();
            updateOppInfo();
        }

        /// <summary>
        /// Puts the card shown in the box at the end of the opponent's clock list;
        /// RefreshDelayClockCard shows it.
        /// </summary>
        private void AddToDelayClock(PictureBox from)
        {
            if (from.Tag is Card)
                oppPlayer.ClockList.Add(((Card)from.Tag).CardNo);
        }

        private void RefreshDelayClockCard()
        {
            updateOppClockList();
        }

        /// <summary>
        /// Puts a card in the next place of this player's damage row.
        /// </summary>
        private void addDamage(Card card)
        {
            PictureBox damageCard = new PictureBox();
            damageCard.Width = 65;
            damageCard.Height = 91;
            damageCard.Location = GetDamageLocation();
            damageCard.Image = getTexture(card);
            damageCard.Tag = card;
            damageCard.SizeMode = PictureBoxSizeMode.StretchImage;
            damageCard.MouseHover += SearchPicBox_MouseHover;
            damageZone.Add(damageCard);
            Controls.Add(damageCard);
            damageCard.BringToFront();
            UpdateDamage();
            UpdateField();
        }
        #endregion

        #region Stage
        /// <summary>
        /// Returns each empty stage slot to its upright size.
        /// </summary>
        private void UpdateDurationStage()
        {
            foreach (PictureBox slot in stagePicboxList)
            {
                if (slot.Tag == null)
                    defaultStatePicbox(slot);
            }
        }

        /// <summary>
        /// Shows each stage card's power in its slot's power box, and 0 for an empty slot.
        /// </summary>
        private void UpdatePowerStage()
        {
            foreach (PictureBox slot in stagePicboxList)
                setPowerDisplay(slot, slot.Tag == null ? 0 : ((Card)slot.Tag).CardPower);
        }
        #endregion

        /// <summary>
        /// The action that turns a hand card face up: it shows the picture and hands the box the
        /// card's menu and preview.
        /// </summary>
        private Action FlipCard(PictureBox card, Bitmap face)
        {
            return () =>
            {
                card.Image = face;
                card.MouseClick += CardClick;
                card.MouseHover += SearchPicBox_MouseHover;
                card.MouseLeave += ViewCard_MouseLeave;
            };
        }

        delegate void MethodOneSend(Card card, PictureBox start, PictureBox destination, RotateFlipType flipCard, Delegate method);
        delegate void MoveCardDamageClock(Card card, PictureBox start, PictureBox destination, RotateFlipType flipCard, string name, Delegate method);

        private void MethodMovingOneStep(Card card, PictureBox start, PictureBox destination, RotateFlipType flipCard, Delegate method)
        {
            MovingOneStep(card, start, destination, flipCard, method);
        }

        /// <summary>
        /// The move of a card that leaves the clock slot called name; the slot itself is handled by
        /// the callback.
        /// </summary>
        private void MethodMovingOneStep(Card card, PictureBox start, PictureBox destination, RotateFlipType flipCard, string name, Delegate method)
        {
            MovingOneStep(card, start, destination, flipCard, method);
        }

        private void Sender(CommandCode cc, Object data1, Object data2, Object data3, Object data4, Object data5)
        {
            try
            {
                Command cmd = new Command(cc, data1, data2, data3, data4, data5);
                byte[] buffer = cmd.Serialize();
                TcpClient tcp = new TcpClient(oppPlayer.IpAddress, port);
                NetworkStream networkStream = tcp.GetStream();
                networkStream.Write(buffer, 0, buffer.Length);
                tcp.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                MessageBox.Show(e.Message);
            }
        }
    }
}

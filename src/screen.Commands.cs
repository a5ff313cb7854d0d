/*
 * Receives the opponent's commands and mirrors each move on this screen. HandleCommand switches on
 * the command code, updates the oppPlayer lists and the opp* picture boxes, and runs most of that
 * work through Invoke on the form's UI thread. Several codes form a start-up handshake:
 * Check_Status answers Ready, Ready sends Start_Game, Received_Deck starts a thread that sends
 * Roll_Dice, and Roll_Dice runs the dice animation in StartGame. The helpers further down redraw
 * the counters and turn colours (updateOppInfo, UpdateField), rebuild the local player's lists and
 * send them to the peer (Synchronize), write RTF log lines, and draw cards into the hand. Most
 * commands use Data1 to Data6 by position, and each code gives them its own meaning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Media;
using Newtonsoft.Json;
using System.Net;
using System.Net.Sockets;
namespace WSBuilder
{
    using Microsoft.VisualBasic;

    public partial class screen : Form
    {
        #region Main
        /// <summary>
        /// Applies one received command to the opponent's half of the board and sometimes to the
        /// local half. The meaning of Data1 to Data6 depends on the code. For Rest_Card, Data1 is a
        /// stage slot counted from 1. For the zone moves, Data1 is often the direction ("ToPlayer"
        /// or "ToOpponent") and Data2 or Data3 names the source zone. Most branches hand their work
        /// to this.Invoke, so the controls are touched on the UI thread and this method can be
        /// entered from another thread.
        /// </summary>
        private void HandleCommand(Command c)
        {
            // update is a field rather than a local. It is assigned here on every call, and the
            // My_Info branch calls it to redraw the opponent counters through updateOppInfo.
            update = new UpdateInfo(updateOppInfo);
            UpdateInfo updateField = new UpdateInfo(UpdateField);
            UpdateInfo updateNotSynchronize = new UpdateInfo(UpdateFieldNotSynchronize);
            RollDice rollDice = new RollDice(this.rollDice);
            // These locals are shared by all the case sections and are captured by the lambdas
            // those sections build. Only one case runs per call, so each lambda sees the values
            // set in its own section.
            Action action = null;
            PictureBox startPb = oppDeck;
            Card card = null;
            MoveCard moveCard = null;
            int index = 0;
            // Each move names the zone its card comes from; a card that leaves the climax box or a
            // level slot (1-3, named after the stage slot by Play_Charater) leaves the opponent's
            // view of it too.
            if ("Climax".Equals(c.Data2))
                this.Invoke(new Action(() => defaultStatePicbox(oppClimax)));
            if ("Level".Equals(c.Data2))
            {
                // For Play_Charater the level number is read from Data4, and for every other code
                // from Data3. A value of 2 gives index 1 and selects oppLevel2. A value outside 1
                // to 3 throws IndexOutOfRangeException before the switch is reached.
                PictureBox levelSlot = new[] { oppLevel1, oppLevel2, oppLevel3 }[Convert.ToInt32(c.Command_Code == CommandCode.Play_Charater ? c.Data4 : c.Data3) - 1];
                // The slot is reset on the UI thread before the command's own branch runs.
                this.Invoke(new Action(() => defaultStatePicbox(levelSlot)));
            }
            switch (c.Command_Code)
            {
                // Answers a status probe with Ready. ready_respond makes only the first
                // Check_Status of a session produce a reply, so repeated probes send nothing more.
                case CommandCode.Check_Status:
                    if (ready_respond == false)
                    {
                        ready_respond = true;
                        Sender(CommandCode.Ready);
                    }

                    break;
                // Arrives from the peer's Ready branch, which sends its name, password and address
                // as Data1 to Data3. The branch switches the direct connection over to the port
                // named by the command and then records the opponent's identity and the opening
                // turn states.
                case CommandCode.Start_Game:
                    Action startAction = delegate ()
                    {
                        try
                        {
                            // The current sender is stopped before a new TcpClient replaces it
                            // further down.
                            dotSender.Stop();
                            // A local listener is started only when OppDotNATReceiver already
                            // holds a value above 1000. The listener binds that earlier value on
                            // all interfaces, and the field is overwritten from Data3 only
                            // afterwards. receiverRun is set before ReceiverProcess is called, and
                            // End_Receiver clears it again.
                            if (OppDotNATReceiver > 1000)
                            {
                                dotNATReceiver = new TcpListener(IPAddress.Any, OppDotNATReceiver);
                                receiverRun = true;
                                dotNATReceiver.Start();
                                ReceiverProcess();
                            }

                            // The new port comes from Data3. The connection on the next line uses
                            // oppPlayer.IpAddress as it stood before this command, because that
                            // field is only reassigned from Data3 further down.
                            OppDotNATReceiver = (int)c.Data3;
                            dotSender = new TcpClient(oppPlayer.IpAddress, OppDotNATReceiver);

                        }
                        catch (Exception ex)
                        {

                        }

                        // These assignments run after the try block. Any exception thrown while
                        // the connection is being set up is caught and ignored above, so the
                        // player fields are still filled in.
                        oppPlayer.Name = c.Data1;
                        txtMainPlayerName.Text = me.Name + " VS   " + oppPlayer.Name;
                        oppPlayer.Password = c.Data2;
                        // The opponent's turn state is set to Start and the local player's to Re.
                        // First_Turn can later swap the two.
                        oppPlayer.Turns = Player.Turn.Start;
                        oppPlayer.IpAddress = c.Data3;
                        me.Turns = Player.Turn.Re;
                        // Both branches keep the text before the first space of StringIPAddress. A
                        // string with no space is used whole.
                        if (IsServer)
                        {
                            me.IpAddress = StringIPAddress.Split(' ')[0];
                        }

                        else me.IpAddress = StringIPAddress.Split(' ')[0];
                        // The dice button is disabled and the rest of the controls are enabled,
                        // because the game has moved past the dice phase.
                        WindowsExtensions.BeginInvoke(btnRollDice, () => this.btnRollDice.Enabled = false);
                        WindowsExtensions.BeginInvoke(this, this.EnableControl);

                        // RandomMode is the timer that the dice animation in StartGame starts when
                        // it finishes. It is stopped and disposed once the game is set up.
                        RandomMode.Enabled = false;
                        RandomMode.Stop();
                        RandomMode.Dispose();
                        setLog("System", "has setup new game successful!");
                    };
                    this.Invoke(startAction);
                    break;
                // status makes sure Start_Game is sent only once, however many Ready messages
                // arrive.
                case CommandCode.Ready:
                    if (status == false)
                    {
                        status = true;
                        Action updateReady = delegate ()
                        {
                            // startLoop is the Windows Forms dice timer created in StartGame. It
                            // is stopped and disposed on the UI thread before Start_Game goes out.
                            startLoop.Stop();
                            startLoop.Dispose();
                        };
                        this.Invoke(updateReady);
                        // The name, password and address sent here are read by the peer's
                        // Start_Game branch as Data1, Data2 and Data3.
                        Sender(CommandCode.Start_Game, me.Name, me.Password, me.IpAddress);
                    }

                    break;
                // Waiting for the opponent's deck is moved to a background thread so the UI thread
                // is not blocked. IsBackground keeps that thread from holding the process open
                // after the form closes.
                case CommandCode.Received_Deck:
                    Action checkDeck = delegate ()
                    {
                        Thread checkThread = new Thread(WaitingForStart);
                        checkThread.IsBackground = true;
                        checkThread.Start();
                    };
                    this.Invoke(checkDeck);
                    break;
                case CommandCode.Roll_Dice:
                    // StartGame is run on the UI thread because it creates a Windows Forms timer,
                    // and that timer ticks through the message loop of the thread that created it.
                    Action diceSync = this.StartGame;
                    this.Invoke(diceSync);
                    break;
                case CommandCode.Re_Roll:
                    Action reroll = delegate ()
                    {
                        // Negating the result marks a re-roll. A result of 4 becomes -4 and is
                        // shown as "-4", and a second Re_Roll turns it back into 4.
                        diceResult *= -1;
                        lblDicePoint.Text = diceResult.ToString();
                        setLog("System", "Your opponent activate RE-ROLL mechanic!");
                    };
                    this.Invoke(reroll);
                    break;
                case CommandCode.First_Turn:
                    Action firstTurn = delegate ()
                    {
                        // nextTurn decides who starts. When it is Re, the local player waits and
                        // the opponent gets Start; any other value gives the local player Start.
                        if (nextTurn == Player.Turn.Re)
                        {
                            me.Turns = Player.Turn.Re;
                            oppPlayer.Turns = Player.Turn.Start;
                        }
                        else
                        {
                            me.Turns = Player.Turn.Start;
                            oppPlayer.Turns = Player.Turn.Re;
                        }
                        // Traced: when me.isFirst is true and the local turn is Start, "You go
                        // FIRST" is logged; when me.isFirst is false and the local turn is Re,
                        // "You go SECOND" is logged. Every other combination logs the opponent's
                        // order, which is chosen by oppPlayer.isSecond.
                        if (me.isFirst && me.Turns == Player.Turn.Start || me.isFirst == false && me.Turns == Player.Turn.Re)
                        {
                            if (me.isFirst)
                                setLog("System", "You go FIRST, send to level mode to start!");
                            else setLog("System", "You go SECOND, send to level mode to start!");
                        }
                        else
                        {
                            if (oppPlayer.isSecond)
                                setLog("System", "Your opponent go SECOND, send to level mode to start!");
                            else setLog("System", "Your opponent go FIRST, send to level mode to start!");
                        }
                    };
                    this.Invoke(firstTurn);
                    break;

                case CommandCode.My_Info:
                    Action info = delegate ()
                    {
                        setLog("System", "Receive opponent infomation successful!");
                        // Data1 arrives as a Json.NET JObject and is turned into a new Player,
                        // which replaces oppPlayer as a whole, including its name and turn state.
                        oppPlayer = ((Newtonsoft.Json.Linq.JObject)c.Data1).ToObject<Player>();
                        updateOppClockList();
                        updateOppStageList();
                        // Through the update field this calls updateOppInfo. That method rebuilds
                        // oppPlayer.ClockList from the clock boxes drawn by updateOppClockList
                        // just before, so the clock list received here is replaced by what the
                        // boxes show.
                        update();
                        updateOppDeckList();
                        updateOppDecklogList();
                        // give_info_respond is reset and IsMyInfo is set, so other code can tell
                        // that the opponent's information has arrived.
                        give_info_respond = false;
                        IsMyInfo = true;
                    };
                    this.Invoke(info);
                    break;
                // The opponent's hand contents are hidden, so a blank Card is animated from
                // oppDeck to oppHand, turned 180 degrees to face this side. The hand and deck
                // lists are refreshed only when the move finishes.
                case CommandCode.Draw_Card:
                    card = new Card();
                    action = () =>
                    {
                        Sound(1);
                        updateOppHandList();
                        updateOppDeckList();
                    };
                    moveCard = MovingOneStep;
                    // MovingOneStep is called through Invoke with the card, the start and end
                    // boxes, the rotation, the action to run when the move finishes, and an empty
                    // extra-argument array.
                    this.Invoke(moveCard, card, oppDeck, oppHand, RotateFlipType.Rotate180FlipNone, action, new object[0]);
                    break;
                // Handled exactly like Draw_Card: each command received moves one card on screen.
                case CommandCode.Draw_X_Card:
                    card = new Card();
                    action = () =>
                    {
                        Sound(1);
                        updateOppHandList();
                        updateOppDeckList();
                    };
                    moveCard = MovingOneStep;
                    this.Invoke(moveCard, card, oppDeck, oppHand, RotateFlipType.Rotate180FlipNone, action, new object[0]);
                    break;
                case CommandCode.Rest_Card:
                    // Data1 counts stage slots from 1, so it is reduced by one to index
                    // oppStagePbList. For example, slot 3 becomes index 2.
                    index = Convert.ToInt32(c.Data1);
                    index--;
                    action = () =>
                    {
                        Sound(1);
                        // A width of 91 marks a rested, sideways card, because resting sets the
                        // box to 91 by 65 and standing sets it back to 65 by 91. Rest_Card
                        // therefore toggles: a card that is already rested is stood up instead.
                        if (oppStagePbList[index].Width == 91)
                        {
                            StandOppCard(oppStagePbList[index]);
                            return;
                        }
                        // The image is rotated in place and the box turns sideways. The box grows
                        // 26 pixels wider and 26 pixels shorter, and the shift of 12 to the left
                        // and 12 down keeps its centre within a pixel of where it was.
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        oppStagePbList[index].Width = 91;
                        oppStagePbList[index].Height = 65;
                        oppStagePbList[index].Location = new Point(oppStagePbList[index].Location.X - 12, oppStagePbList[index].Location.Y + 12);
                    };
                    this.Invoke(action);
                    break;
                // Reverse_Card stands a rested card first, so the 180-degree turn is applied to an
                // upright image.
                case CommandCode.Reverse_Card:
                    index = Convert.ToInt32(c.Data1);
                    index--;
                    action = () =>
                    {
                        Sound(1);
                        if (oppStagePbList[index].Width == 91)
                            StandOppCard(oppStagePbList[index]);
                        // The clone gives the slot its own bitmap, so the rotation on the next
                        // line does not alter the Image object the slot held before.
                        oppStagePbList[index].Image = (Image)oppStagePbList[index].Image.Clone();
                        oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    };
                    this.Invoke(action);
                    break;
                case CommandCode.To_WaitingRoom:
                    Action toWaitingRoom = delegate ()
                    {
                        Sound(1);
                        // Data1 is used twice: as the card number looked up for
                        // InfoWaitingRoomCard, and as the direction stored in mode. Data2 is both
                        // InfoZone and the source zone.
                        InfoWaitingRoomCard = MyExtensions.FindByNo(listCard, c.Data1);
                        InfoZone = c.Data2;
                        mode = c.Data1;
                        LocationSource = c.Data2;

                        // WaitingRoomList is pointed at one player's list. A mode other than
                        // "ToPlayer" or "ToOpponent" leaves it as it was.
                        switch (mode)
                        {
                            case "ToPlayer":
                                WaitingRoomList = me.WaitingRoomList;
                                break;
                            case "ToOpponent":
                                WaitingRoomList = oppPlayer.WaitingRoomList;
                                break;
                        }
                        switch (LocationSource)
                        {
                            case "stage":
                                // Here Data4 is a stage index counted from 0, unlike Rest_Card's
                                // Data1, which counts from 1.
                                index = Convert.ToInt32(c.Data4);
                                // When Data6 is "0" the slot loses its image. Any other value
                                // keeps the image and turns it back by 270 degrees.
                                if (c.Data6 == "0")
                                    oppStagePbList[index].Image = null;
                                else
                                {
                                    oppStagePbList[index].Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                }
                                // The slot returns to the upright size, and its click handlers are
                                // removed. Removing a handler that was never attached changes
                                // nothing, so this is harmless on an empty slot.
                                oppStagePbList[index].Width = 65;
                                oppStagePbList[index].Height = 91;
                                oppStagePbList[index].Tag = null;
                                oppStagePbList[index].SizeMode = PictureBoxSizeMode.StretchImage;
                                oppStagePbList[index].MouseClick -= oppPlayCharacter;
                                oppStagePbList[index].MouseClick -= CharacterStageClick;
                                updateOppStageList();
                                break;
                            case "clock":
                                // Data6 selects what leaves: "0" empties and hides oppLevel3, "1"
                                // puts oppLevel2 back upright, and "2" removes clock card Data4.
                                // Any other value touches nothing and skips the extra refresh.
                                bool refreshClock = true;
                                switch (c.Data6)
                                {
                                    case "0":
                                        oppLevel3.Visible = false;
                                        oppLevel3.Width = 65;
                                        oppLevel3.Height = 91;
                                        oppLevel3.Tag = null;
                                        oppLevel3.Image = null;
                                        oppLevel3.UseWaitCursor = false;
                                        oppLevel3.MouseClick -= Level3_Click;
                                        break;
                                    case "1":
                                        oppLevel2.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                        oppLevel2.Width = 65;
                                        oppLevel2.Height = 91;
                                        oppLevel2.Tag = null;
                                        oppLevel2.UseWaitCursor = false;
                                        oppLevel2.MouseClick -= Level2_Click;
                                        break;
                                    case "2":
                                        // Visible clock boxes are visited in list order, so when
                                        // box Data4 is visible the shifting branch further down
                                        // matches first. The clearing branch matches only when box
                                        // Data4 is hidden and box Data4+1 is visible. Example with
                                        // Data4 = 2 and boxes 0 to 4 visible: box 2 matches, the
                                        // cards in boxes 3 and 4 move into boxes 2 and 3, and box
                                        // 4 is emptied.
                                        foreach (PictureBox pbClock in oppClockPbList)
                                        {
                                            if (pbClock.Visible)
                                            {
                                                if (Convert.ToInt32(c.Data4) + 1 == oppClockPbList.IndexOf(pbClock))
                                                {
                                                    // this is the last pbClock
                                                    if (Convert.ToInt32(c.Data4) == 0)
                                                    {
                                                        oppClockPbList[0].Image = null;
                                                        oppClockPbList[0].Tag = null;
                                                        updateOppClockList();
                                                        RefreshOppClock();
                                                        // This break leaves the foreach, not the switch, so
                                                        // only one box is ever handled.
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        oppClockPbList[Convert.ToInt32(c.Data4)].Image = null;
                                                        oppClockPbList[Convert.ToInt32(c.Data4)].Tag = null;
                                                        updateOppClockList();
                                                        RefreshOppClock();
                                                        break;
                                                    }

                                                }
                                                else if (Convert.ToInt32(c.Data4) == oppClockPbList.IndexOf(pbClock))
                                                {
                                                    // The shift runs to the end of oppClockPbList,
                                                    // including hidden boxes, so every card after the
                                                    // removed one moves down by exactly one box.
                                                    for (int i = Convert.ToInt32(c.Data4); i < oppClockPbList.Count - 1; i++)
                                                    {
                                                        oppClockPbList[i].Image = oppClockPbList[i + 1].Image;
                                                        oppClockPbList[i].Tag = oppClockPbList[i + 1].Tag;
                                                    }
                                                    oppClockPbList[oppClockPbList.Count - 1].Image = null;
                                                    oppClockPbList[oppClockPbList.Count - 1].Tag = null;
                                                    updateOppClockList();
                                                    RefreshOppClock();
                                                    break;
                                                }
                                            }
                                        }

                                        // int.Parse throws on a CardLevel that is not a number.
                                        // When the card's level is below the opponent's level, the
                                        // extra RefreshOppClock below is skipped; the loop
                                        // branches above have already called it once when a box
                                        // matched.
                                        if (int.Parse(InfoWaitingRoomCard.CardLevel) < oppPlayer.Level)
                                            refreshClock = false;
                                        break;
                                    default:
                                        refreshClock = false;
                                        break;


                                }
                                if (refreshClock)
                                    RefreshOppClock();
                                break;
                            case "memory":
                                oppMemory.Tag = null;
                                oppMemory.Image = null;
                                break;
                            case "stock":
                                // List.Remove takes out only the first matching card number and
                                // does nothing when the number is absent. Every hand-like source
                                // name below does the same removal on HandList.
                                oppPlayer.StockList.Remove(c.Data5);
                                break;
                            case "opphand":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphanddec":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphandclo":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphandmem":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphandwai":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "oppsto":
                                oppPlayer.StockList.Remove(c.Data5);
                                break;
                            case "delete":
                                break;
                            default: break;

                        }
                        // Execution is already on the UI thread here, so this Invoke runs its
                        // delegate immediately. AddCardToWaitingRoom and ClearWaitingRoom
                        // therefore see mode, LocationSource and WaitingRoomList as set above.
                        Action addToWaitingRoom = delegate ()
                        {
                            AddCardToWaitingRoom();
                            ClearWaitingRoom();
                        };
                        this.Invoke(addToWaitingRoom);
                    };
                    this.Invoke(toWaitingRoom);
                    break;
                case CommandCode.To_Stock:
                    Action toStock = delegate ()
                    {
                        Sound(1);
                        // As in To_WaitingRoom, Data1 serves as both the direction and the lookup
                        // key. The source zone comes from Data3 in this command, not Data2.
                        InfoZone = c.Data2;
                        mode = c.Data1;
                        card = MyExtensions.FindByNo(listCard, c.Data1);
                        switch (c.Data1)
                        {
                            case "ToOpponent":
                                WaitingRoomList = oppPlayer.WaitingRoomList;
                                // Moves up to ten cards from the front of the opponent's waiting
                                // room to the stock. With 4 cards, all 4 move and the loop stops
                                // when the list is empty; with 12, ten move and 2 remain. An empty
                                // list at the start makes WaitingRoomList[0] throw
                                // ArgumentOutOfRangeException.
                                for (int i = 0; i < 10;)
                                {
                                    oppPlayer.StockList.Add(oppPlayer.WaitingRoomList[0]);
                                    oppPlayer.WaitingRoomList.RemoveAt(0);
                                    i++;
                                    if (oppPlayer.WaitingRoomList.Count == 0) break;
                                }
                                // The chained assignment sets both Tag and Image to null. The
                                // waiting-room box is emptied even when cards remain in the list.
                                WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Tag = oppWaitingRoom.Image = null);
                                WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Image = null);
                                updateOppWaitingRoomList();
                                break;
                            case "ToPlayer":
                                WaitingRoomList = me.WaitingRoomList;
                                // When the stock belongs to the local player, Synchronize rebuilds
                                // the local lists and sends them to the peer, and then the
                                // controls are re-enabled.
                                Synchronize();
                                EnableControl();
                                break;
                        }
                        switch (c.Data3)
                        {
                            case "stage":
                                // Data4 is a stage index counted from 0. Both the box and
                                // oppPlayer.StageList are cleared, so updateOppStageList draws the
                                // slot as empty.
                                index = Convert.ToInt32(c.Data4);
                                oppStagePbList[index].Width = 65;
                                oppStagePbList[index].Height = 91;
                                oppStagePbList[index].Tag = null;
                                oppStagePbList[index].SizeMode = PictureBoxSizeMode.StretchImage;
                                oppPlayer.StageList[index] = null;
                                updateOppStageList();
                                break;
                            case "clock":
                                // At level 1 the card came from oppLevel3, and at level 2 from
                                // oppLevel2. Each break here leaves the switch section, so for
                                // those levels the clock shift and the RefreshOppClock below do
                                // not run.
                                if (oppPlayer.Level == 1)
                                {
                                    oppLevel3.Visible = false;
                                    oppLevel3.Width = 65;
                                    oppLevel3.Height = 91;
                                    oppLevel3.Tag = null;
                                    oppLevel3.Image = null;
                                    oppLevel3.UseWaitCursor = false;
                                    oppLevel3.MouseClick -= Level3_Click;
                                    break;
                                }
                                if (oppPlayer.Level == 2)
                                {
                                    // The null check allows an empty oppLevel2, so the rotation is
                                    // skipped when there is nothing to turn.
                                    if (oppLevel2.Image != null)
                                        oppLevel2.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                    oppLevel2.Width = 65;
                                    oppLevel2.Height = 91;
                                    oppLevel2.Tag = null;
                                    oppLevel2.UseWaitCursor = false;
                                    oppLevel2.MouseClick -= Level2_Click;
                                    break;
                                }

                                // For other levels, clock card Data4 is removed with the same
                                // search and shift described in To_WaitingRoom's clock case.
                                foreach (PictureBox pbClock in oppClockPbList)
                                {
                                    if (pbClock.Visible)
                                    {
                                        if (Convert.ToInt32(c.Data4) + 1 == oppClockPbList.IndexOf(pbClock))
                                        {
                                            // this is the last pbClock
                                            if (Convert.ToInt32(c.Data4) == 0)
                                            {
                                                oppClockPbList[0].Image = null;
                                                oppClockPbList[0].Tag = null;
                                                updateOppClockList();
                                                RefreshOppClock();
                                                break;
                                            }
                                            else
                                            {
                                                oppClockPbList[Convert.ToInt32(c.Data4)].Image = null;
                                                oppClockPbList[Convert.ToInt32(c.Data4)].Tag = null;
                                                updateOppClockList();
                                                RefreshOppClock();
                                                break;
                                            }

                                        }
                                        else if (Convert.ToInt32(c.Data4) == oppClockPbList.IndexOf(pbClock))
                                        {
                                            for (int i = Convert.ToInt32(c.Data4); i < oppClockPbList.Count - 1; i++)
                                            {
                                                oppClockPbList[i].Image = oppClockPbList[i + 1].Image;
                                                oppClockPbList[i].Tag = oppClockPbList[i + 1].Tag;
                                            }
                                            oppClockPbList[oppClockPbList.Count - 1].Image = null;
                                            oppClockPbList[oppClockPbList.Count - 1].Tag = null;
                                            updateOppClockList();
                                            RefreshOppClock();
                                            break;
                                        }
                                    }
                                }


                                // Runs after the loop whether or not any box matched, so the clock
                                // is redrawn even when Data4 named no visible box.
                                RefreshOppClock();
                                break;
                            case "memory":
                                oppMemory.Tag = null;
                                oppMemory.Image = null;
                                break;
                            case "waitingroom":
                                updateOppWaitingRoomList();
                                if (mode == "ToPlayer")
                                {
                                    // Both directions take the top card from
                                    // oppPlayer.WaitingRoomList. The image is set, then rotated,
                                    // then tagged in three separate calls, and the rotation relies
                                    // on the image set by the call before it.
                                    WindowsExtensions.BeginInvoke(myWaitingRoom, () => myWaitingRoom.Image = getTexture(MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList[oppPlayer.WaitingRoomList.Count - 1])));
                                    WindowsExtensions.BeginInvoke(myWaitingRoom, () => myWaitingRoom.Image.RotateFlip(RotateFlipType.Rotate90FlipNone));
                                    WindowsExtensions.BeginInvoke(myWaitingRoom, () => myWaitingRoom.Tag = MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList[oppPlayer.WaitingRoomList.Count - 1]));
                                }
                                if (mode == "ToOpponent")
                                {
                                    WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Image = getTexture(MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList[oppPlayer.WaitingRoomList.Count - 1])));
                                    WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Image.RotateFlip(RotateFlipType.Rotate180FlipNone));
                                    WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Tag = MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList[oppPlayer.WaitingRoomList.Count - 1]));
                                }
                                break;
                            case "delete":
                                break;
                        }
                    };
                    this.Invoke(toStock);
                    break;
                case CommandCode.To_Hand:
                    Action toHand = delegate ()
                    {
                        Sound(1);
                        // Data1 is the source zone, Data2 the direction, and Data3 the index in
                        // the waiting room. Only "waitingroom" does any work; "iclock" and "stage"
                        // fall through with nothing to do.
                        switch (c.Data1)
                        {
                            case "waitingroom":
                                index = Convert.ToInt32(c.Data3);
                                // For "ToOpponent" the card at index Data3 moves from the
                                // opponent's waiting room into the opponent's hand. The box then
                                // shows the new top card, or nothing once the waiting room is
                                // empty.
                                if (c.Data2 == "ToOpponent")
                                {
                                    oppPlayer.HandList.Add(oppPlayer.WaitingRoomList[index]);
                                    oppPlayer.WaitingRoomList.RemoveAt(index);
                                    if (oppPlayer.WaitingRoomList.Count == 0)
                                    {
                                        WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Image = null);
                                        WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Tag = null);
                                    }
                                    else
                                    {
                                        WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Image = getTexture(MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList[oppPlayer.WaitingRoomList.Count - 1])));
                                        WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Image.RotateFlip(RotateFlipType.Rotate180FlipNone));
                                        WindowsExtensions.BeginInvoke(oppWaitingRoom, () => oppWaitingRoom.Tag = MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList[oppPlayer.WaitingRoomList.Count - 1]));
                                    }
                                    updateOppWaitingRoomList();
                                    updateOppHandList();
                                    break;
                                }
                                // For any other direction the local player takes the card. The
                                // work is deferred into action, which MovingOneStep runs after the
                                // move from oppWaitingRoom to myDeck has been shown.
                                action = () =>
                                {
                                    // When Data4 is "1" the card is taken by position from
                                    // waitingRoom. The reply sent at the end uses "ToOpponent" so
                                    // the peer's branch above moves its copy of the same index.
                                    if (c.Data4 == "1")
                                    {
                                        PictureBox newCard = new PictureBox();
                                        Bitmap bitmap = getTexture(waitingRoom[index]);
                                        newCard.Width = 65;
                                        newCard.Height = 91;
                                        newCard.Location = GetLocation();
                                        newCard.Image = bitmap;
                                        newCard.Tag = waitingRoom[index];
                                        newCard.SizeMode = PictureBoxSizeMode.StretchImage;
                                        myHandZone.Controls.Add(newCard);
                                        // My lists are rebuilt from waitingRoom by Synchronize.
                                        waitingRoom.RemoveAt(index);
                                        // WaitingRoomList is rebuilt from waitingRoom, so the top
                                        // card shown next is the new last element.
                                        WaitingRoomList = waitingRoom.getListNo();
                                        if (WaitingRoomList.Count == 0)
                                        {
                                            myWaitingRoom.Tag = myWaitingRoom.Image = null;
                                        }
                                        else
                                        {
                                            myWaitingRoom.Image = getTexture(listCard.FindByNo(WaitingRoomList[WaitingRoomList.Count - 1]));
                                            myWaitingRoom.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                                            myWaitingRoom.Tag = listCard.FindByNo(WaitingRoomList[WaitingRoomList.Count - 1]);
                                        }
                                        Synchronize();
                                        UpdateHand();
                                        Sender(CommandCode.To_Hand, "waitingroom", "ToOpponent", c.Data3, "1");
                                    }
                                    else if (c.Data4 == "0")
                                    {
                                        card = MyExtensions.FindByNo(listCard, c.Data5);
                                        WaitingRoomList.Remove(card.CardNo);
                                        waitingRoom.RemoveAt(waitingRoom.FindIndex(w => w.CardNo == card.CardNo));
                                        UpdateWaitingRoom();
                                        PictureBox newCard = new PictureBox();
                                        Bitmap bitmap = getTexture(card);
                                        newCard.Width = 65;
                                        newCard.Height = 91;
                                        newCard.Location = GetLocation();
                                        newCard.Image = bitmap;
                                        newCard.Tag = card;
                                        newCard.SizeMode = PictureBoxSizeMode.StretchImage;
                                        myHandZone.Controls.Add(newCard);
                                        Synchronize();
                                        UpdateHand();
                                        // Unlike the reply above, this one also carries Data5, so
                                        // the peer receives the card number along with the index.
                                        Sender(CommandCode.To_Hand, "waitingroom", "ToOpponent", c.Data3, "1", c.Data5);
                                    }
                                };
                                MoveCard myMoveWR = MovingOneStep;
                                this.Invoke(myMoveWR, card, oppWaitingRoom, myDeck, RotateFlipType.Rotate90FlipNone, action, new object[0]);
                                break;
                            case "iclock":
                                break;
                            case "stage":
                                break;
                        }

                    };
                    this.Invoke(toHand);
                    break;
                case CommandCode.To_Clock:
                    Action toClock = delegate ()
                    {
                        Sound(1);
                        // First the card is removed from the opponent's list for the source zone
                        // named by Data1. "waitingroom" and "memory" remove the last element, and
                        // "memory" throws on an empty MemoryList. The hand variants remove card
                        // number Data5.
                        switch (c.Data1)
                        {
                            case "waitingroom":
                                index = oppPlayer.WaitingRoomList.Count - 1;
                                oppPlayer.WaitingRoomList.RemoveAt(index);
                                break;
                            case "memory":
                                oppPlayer.MemoryList.RemoveAt(oppPlayer.MemoryList.Count - 1);
                                break;
                            case "hand":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphand":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphanddec":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphandclo":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphandmem":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "opphandwai":
                                oppPlayer.HandList.Remove(c.Data5);
                                break;
                            case "delete":
                                break;
                        }
                        Bitmap bm = null;
                        // Data3 names the zone the card leaves on screen, and Data4 its position
                        // there. bm is filled only when Data3 is "stage".
                        switch (c.Data3)
                        {
                            case "stage":
                                // A copy of the stage image is taken and turned sideways before
                                // the slot is emptied, so the clock box can show the same picture.
                                bm = (Bitmap)oppStagePbList[Convert.ToInt32(c.Data4)].Image.Clone();
                                bm.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                // The long condition is true only when Data1 is none of the hand,
                                // memory, waiting-room or stock names listed, for example "stage"
                                // or "delete". In that case the stage copy goes into the clock box
                                // at ClockList.Count - 1.
                                if (c.Data1 != "hand" && c.Data1 != "opphand" && c.Data1 != "memory" && c.Data1 != "waitingroom" && c.Data1 != "stock" && c.Data1 != "oppsto" && c.Data1 != "opphanddec" && c.Data1 != "opphandclo" && c.Data1 != "opphandmem" && c.Data1 != "opphandwai")
                                {
                                    index = oppPlayer.ClockList.Count - 1;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Width = 65;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Height = 91;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Tag = null;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].SizeMode = PictureBoxSizeMode.StretchImage;
                                    // Moving by (+12, -12) reverses the offset Rest_Card applies.
                                    // It is applied here whether or not the slot was rested.
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Location = new Point(oppStagePbList[Convert.ToInt32(c.Data4)].Location.X + 12, oppStagePbList[Convert.ToInt32(c.Data4)].Location.Y - 12);
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Image = null;
                                    oppClockPbList[index].Width = 65;
                                    oppClockPbList[index].Height = 91;

                                    oppClockPbList[index].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[index].Image = bm;
                                }
                                else
                                {
                                    // For a source in the list, the card drawn from its number
                                    // goes into the last clock box. The loop then walks back from
                                    // ClockList.Count - 2 to the nearest filled box and copies it
                                    // one place up. With 3 clock cards, index is 1, and if box 1
                                    // is filled it is copied into box 2.
                                    index = oppPlayer.ClockList.Count - 2;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Width = 65;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Height = 91;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Tag = null;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].SizeMode = PictureBoxSizeMode.StretchImage;
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Location = new Point(oppStagePbList[Convert.ToInt32(c.Data4)].Location.X + 12, oppStagePbList[Convert.ToInt32(c.Data4)].Location.Y - 12);
                                    oppStagePbList[Convert.ToInt32(c.Data4)].Image = null;
                                    oppClockPbList[oppClockPbList.Count - 1].Width = 65;
                                    oppClockPbList[oppClockPbList.Count - 1].Height = 91;

                                    oppClockPbList[oppClockPbList.Count - 1].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[oppClockPbList.Count - 1].Image = MyExtensions.FindByNo(listCard, c.Data5).ToBitmap();
                                    for (int i = index; i >= 0; i--)
                                    {
                                        if (oppClockPbList[i].Tag != null)
                                        {
                                            oppClockPbList[i + 1].Image = oppClockPbList[i].Image;
                                            oppClockPbList[i + 1].Tag = oppClockPbList[i].Tag;
                                            break;
                                        }
                                    }
                                }

                                break;
                            case "waitingroom":
                                index = Convert.ToInt32(c.Data4);
                                // The card shown in the waiting-room box is handed to
                                // AddToDelayClock before the box is emptied. Then the list entry
                                // at Data4 is removed.
                                AddToDelayClock(oppWaitingRoom);
                                oppWaitingRoom.Image = null;
                                oppWaitingRoom.Tag = null;
                                oppPlayer.WaitingRoomList.RemoveAt(index);
                                // The clock list is redrawn here only while cards remain in the
                                // waiting room. The redraw at the end of this branch runs either
                                // way.
                                if (oppPlayer.WaitingRoomList.Count > 0)
                                    updateOppClockList();
                                break;
                            case "opphand":
                                // Data4 is the target clock index for the first branch. In the
                                // else branch, index is reset to ClockList.Count - 1 and the card
                                // goes into the last clock box, with the nearest filled earlier
                                // box copied up one place, as in the stage case.
                                index = Convert.ToInt32(c.Data4);
                                if (c.Data1 != "hand" && c.Data1 != "opphand" && c.Data1 != "memory" && c.Data1 != "waitingroom" && c.Data1 != "stock" && c.Data1 != "oppsto" && c.Data1 != "opphanddec" && c.Data1 != "opphandclo" && c.Data1 != "opphandmem" && c.Data1 != "opphandwai")
                                {
                                    oppClockPbList[index].Width = 65;
                                    oppClockPbList[index].Height = 91;
                                    oppClockPbList[index].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[index].Image = bm;
                                }
                                else
                                {
                                    index = oppPlayer.ClockList.Count - 1;
                                    oppClockPbList[oppClockPbList.Count - 1].Width = 65;
                                    oppClockPbList[oppClockPbList.Count - 1].Height = 91;
                                    oppClockPbList[oppClockPbList.Count - 1].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[oppClockPbList.Count - 1].Image = MyExtensions.FindByNo(listCard, c.Data5).ToBitmap();
                                    for (int i = index - 1; i >= 0; i--)
                                    {
                                        if (oppClockPbList[i].Tag != null)
                                        {
                                            oppClockPbList[i + 1].Image = oppClockPbList[i].Image;
                                            oppClockPbList[i + 1].Tag = oppClockPbList[i].Tag;
                                            break;
                                        }
                                    }
                                }
                                break;
                            // Handled like "opphand".
                            case "opphanddec":
                                index = Convert.ToInt32(c.Data4);
                                if (c.Data1 != "hand" && c.Data1 != "opphand" && c.Data1 != "memory" && c.Data1 != "waitingroom" && c.Data1 != "stock" && c.Data1 != "oppsto" && c.Data1 != "opphanddec" && c.Data1 != "opphandclo" && c.Data1 != "opphandmem" && c.Data1 != "opphandwai")
                                {
                                    oppClockPbList[index].Width = 65;
                                    oppClockPbList[index].Height = 91;
                                    oppClockPbList[index].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[index].Image = bm;
                                }
                                else
                                {
                                    index = oppPlayer.ClockList.Count - 1;
                                    oppClockPbList[oppClockPbList.Count - 1].Width = 65;
                                    oppClockPbList[oppClockPbList.Count - 1].Height = 91;
                                    oppClockPbList[oppClockPbList.Count - 1].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[oppClockPbList.Count - 1].Image = MyExtensions.FindByNo(listCard, c.Data5).ToBitmap();
                                    for (int i = index - 1; i >= 0; i--)
                                    {
                                        if (oppClockPbList[i].Tag != null)
                                        {
                                            oppClockPbList[i + 1].Image = oppClockPbList[i].Image;
                                            oppClockPbList[i + 1].Tag = oppClockPbList[i].Tag;
                                            break;
                                        }
                                    }
                                }
                                break;
                            // Handled like "opphand".
                            case "opphandclo":
                                index = Convert.ToInt32(c.Data4);
                                if (c.Data1 != "hand" && c.Data1 != "opphand" && c.Data1 != "memory" && c.Data1 != "waitingroom" && c.Data1 != "stock" && c.Data1 != "oppsto" && c.Data1 != "opphanddec" && c.Data1 != "opphandclo" && c.Data1 != "opphandmem" && c.Data1 != "opphandwai")
                                {
                                    oppClockPbList[index].Width = 65;
                                    oppClockPbList[index].Height = 91;
                                    oppClockPbList[index].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[index].Image = bm;
                                }
                                else
                                {
                                    index = oppPlayer.ClockList.Count - 1;
                                    oppClockPbList[oppClockPbList.Count - 1].Width = 65;
                                    oppClockPbList[oppClockPbList.Count - 1].Height = 91;
                                    oppClockPbList[oppClockPbList.Count - 1].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[oppClockPbList.Count - 1].Image = MyExtensions.FindByNo(listCard, c.Data5).ToBitmap();
                                    for (int i = index - 1; i >= 0; i--)
                                    {
                                        if (oppClockPbList[i].Tag != null)
                                        {
                                            oppClockPbList[i + 1].Image = oppClockPbList[i].Image;
                                            oppClockPbList[i + 1].Tag = oppClockPbList[i].Tag;
                                            break;
                                        }
                                    }
                                }
                                break;
                            // Handled like "opphand".
                            case "opphandmem":
                                index = Convert.ToInt32(c.Data4);
                                if (c.Data1 != "hand" && c.Data1 != "opphand" && c.Data1 != "memory" && c.Data1 != "waitingroom" && c.Data1 != "stock" && c.Data1 != "oppsto" && c.Data1 != "opphanddec" && c.Data1 != "opphandclo" && c.Data1 != "opphandmem" && c.Data1 != "opphandwai")
                                {
                                    oppClockPbList[index].Width = 65;
                                    oppClockPbList[index].Height = 91;
                                    oppClockPbList[index].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[index].Image = bm;
                                }
                                else
                                {
                                    index = oppPlayer.ClockList.Count - 1;
                                    oppClockPbList[oppClockPbList.Count - 1].Width = 65;
                                    oppClockPbList[oppClockPbList.Count - 1].Height = 91;
                                    oppClockPbList[oppClockPbList.Count - 1].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[oppClockPbList.Count - 1].Image = MyExtensions.FindByNo(listCard, c.Data5).ToBitmap();
                                    for (int i = index - 1; i >= 0; i--)
                                    {
                                        if (oppClockPbList[i].Tag != null)
                                        {
                                            oppClockPbList[i + 1].Image = oppClockPbList[i].Image;
                                            oppClockPbList[i + 1].Tag = oppClockPbList[i].Tag;
                                            break;
                                        }
                                    }
                                }
                                break;
                            // Handled like "opphand".
                            case "opphandwai":
                                index = Convert.ToInt32(c.Data4);
                                if (c.Data1 != "hand" && c.Data1 != "opphand" && c.Data1 != "memory" && c.Data1 != "waitingroom" && c.Data1 != "stock" && c.Data1 != "oppsto" && c.Data1 != "opphanddec" && c.Data1 != "opphandclo" && c.Data1 != "opphandmem" && c.Data1 != "opphandwai")
                                {
                                    oppClockPbList[index].Width = 65;
                                    oppClockPbList[index].Height = 91;
                                    oppClockPbList[index].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[index].Image = bm;
                                }
                                else
                                {
                                    index = oppPlayer.ClockList.Count - 1;
                                    oppClockPbList[oppClockPbList.Count - 1].Width = 65;
                                    oppClockPbList[oppClockPbList.Count - 1].Height = 91;
                                    oppClockPbList[oppClockPbList.Count - 1].Tag = MyExtensions.FindByNo(listCard, c.Data5);
                                    oppClockPbList[oppClockPbList.Count - 1].Image = MyExtensions.FindByNo(listCard, c.Data5).ToBitmap();
                                    for (int i = index - 1; i >= 0; i--)
                                    {
                                        if (oppClockPbList[i].Tag != null)
                                        {
                                            oppClockPbList[i + 1].Image = oppClockPbList[i].Image;
                                            oppClockPbList[i + 1].Tag = oppClockPbList[i].Tag;
                                            break;
                                        }
                                    }
                                }
                                break;
                        }
                        // The clock and stage lists are redrawn once, after whichever branch ran,
                        // so the list views match the boxes changed above.
                        Action updateOppZones = delegate ()
                        {
                            updateOppClockList();
                            updateOppStageList();
                        };
                        this.Invoke(updateOppZones);
                    };
                    this.Invoke(toClock);
                    break;
                case CommandCode.To_Memory:
                    Action toMemory = delegate ()
                    {
                        Sound(1);
                        // Data1 is the direction and Data3 the source zone. For "ToOpponent" the
                        // card number added to MemoryList is Data6.
                        InfoMemoryZone = c.Data2;
                        card = MyExtensions.FindByNo(listCard, c.Data1);
                        switch (c.Data1)
                        {
                            case "ToOpponent":
                                oppPlayer.MemoryList.Add(c.Data6);
                                updateOppMemoryList();
                                WindowsExtensions.BeginInvoke(oppMemory, () => oppMemory.Image = getTexture(card));
                                // The opponent's memory box shows the card turned by 270 degrees
                                // and is tagged with the Card object. To_TopDeck and To_BottomDeck
                                // read that tag later.
                                WindowsExtensions.BeginInvoke(oppMemory, () => oppMemory.Image.RotateFlip(RotateFlipType.Rotate270FlipNone));
                                WindowsExtensions.BeginInvoke(oppMemory, () => oppMemory.Tag = card);
                                break;
                            case "ToPlayer":
                                // When the card is the local player's, only a resync and a
                                // re-enable happen; the local zones are redrawn elsewhere.
                                Synchronize();
                                EnableControl();
                                break;
                        }
                        switch (c.Data3)
                        {
                            case "stock":

                                break;
                            case "oppmemory":
                                // Removes the last memory card, then shows the new last card or
                                // clears the box once the list is empty. RemoveAt throws if the
                                // list is already empty.
                                oppPlayer.MemoryList.RemoveAt(oppPlayer.MemoryList.Count - 1);
                                updateOppMemoryList();
                                if (oppPlayer.MemoryList.Count > 0)
                                {
                                    WindowsExtensions.BeginInvoke(oppMemory, () => oppMemory.Image = getTexture(MyExtensions.FindByNo(listCard, oppPlayer.MemoryList[oppPlayer.MemoryList.Count - 1])));
                                    WindowsExtensions.BeginInvoke(oppMemory, () => oppMemory.Tag = MyExtensions.FindByNo(listCard, oppPlayer.MemoryList[oppPlayer.MemoryList.Count - 1]));
                                }
                                else if (oppPlayer.MemoryList.Count == 0)
                                {
                                    WindowsExtensions.BeginInvoke(oppMemory, () => oppMemory.Tag = null);
                                    WindowsExtensions.BeginInvoke(oppMemory, () => oppMemory.Image = null);
                                }

                                break;
                            case "clock":
                                break;
                            case "waitingroom":
                                break;
                            case "hand":
                                break;
                            case "opphand":
                                // For each hand-like source, card number Data5 is removed from
                                // HandList (the first match only) and the hand view is redrawn.
                                oppPlayer.HandList.Remove(c.Data5);
                                updateOppHandList();
                                break;
                            case "opphandwai":
                                oppPlayer.HandList.Remove(c.Data5);
                                updateOppHandList();
                                break;
                            case "opphandclo":
                                oppPlayer.HandList.Remove(c.Data5);
                                updateOppHandList();
                                break;
                            case "opphandmem":
                                oppPlayer.HandList.Remove(c.Data5);
                                updateOppHandList();
                                break;
                            case "opphanddec":
                                oppPlayer.HandList.Remove(c.Data5);
                                updateOppHandList();
                                break;
                            case "deck":
                                break;
                        }
                    };
                    this.Invoke(toMemory);
                    break;
                // Puts the card shown in the opponent's memory box back on their deck. Data2 names
                // the source zone and Data4 an index within it.
                case CommandCode.To_TopDeck:
                    Action toTopDeck = delegate ()
                    {
                        Sound(1);
                        InfoZone = c.Data2;
                        mode = c.Data1;
                        switch (mode)
                        {
                            case "ToOpponent":
                                // The memory box holds a Card after To_Memory and a card number after
                                // updateOppInfo.
                                oppPlayer.DeckList.Add(oppMemory.Tag is Card ? ((Card)oppMemory.Tag).CardNo : oppMemory.Tag as String);
                                oppMemory.Image = null;
                                oppMemory.Tag = null;
                                updateOppDeckList();
                                break;
                            case "ToPlayer":
                                Synchronize();
                                EnableControl();
                                break;
                        }
                        LocationSource = c.Data2;
                        switch (LocationSource)
                        {
                            case "stage":
                                break;
                            case "clock":
                                break;
                            case "opphand":
                                // Here the hand card is removed by position Data4, unlike the
                                // number-based Remove used in To_Clock and To_Memory. An index
                                // outside the list throws ArgumentOutOfRangeException.
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "opphandwai":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "opphandclo":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "opphandmem":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "opphanddec":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            // The source name here is "oppstock", which To_WaitingRoom spells
                            // "oppsto".
                            case "oppstock":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.StockList.RemoveAt(index);
                                updateOppStockList();
                                break;
                            case "delete":
                                break;
                        }

                    };
                    this.Invoke(toTopDeck);
                    break;
                // Same as To_TopDeck except that the card goes to the bottom of the deck.
                case CommandCode.To_BottomDeck:
                    Action toBottomDeck = delegate ()
                    {
                        Sound(1);
                        InfoZone = c.Data2;
                        mode = c.Data1;
                        switch (mode)
                        {
                            case "ToOpponent":
                                // Inserting at index 0 puts the card at the bottom, the end
                                // furthest from the draw end.
                                oppPlayer.DeckList.Insert(0, oppMemory.Tag is Card ? ((Card)oppMemory.Tag).CardNo : oppMemory.Tag as String);
                                oppMemory.Image = null;
                                oppMemory.Tag = null;
                                updateOppDeckList();
                                break;
                            case "ToPlayer":
                                Synchronize();
                                EnableControl();
                                break;
                        }
                        LocationSource = c.Data2;
                        switch (LocationSource)
                        {
                            case "stage":
                                break;
                            case "clock":
                                break;
                            case "opphand":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "opphandwai":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "opphandclo":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "opphandmem":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "opphanddec":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.HandList.RemoveAt(index);
                                updateOppHandList();
                                break;
                            case "oppstock":
                                index = Convert.ToInt32(c.Data4);
                                oppPlayer.StockList.RemoveAt(index);
                                updateOppStockList();
                                break;
                            case "delete":
                                break;
                        }
                    };
                    this.Invoke(toBottomDeck);
                    break;

                case CommandCode.To_Level:
                    Action toLevel = delegate ()
                    {
                        Sound(1);

                        // Clock card Data4 leaves the opponent's clock, using the search-and-shift
                        // walk described in To_WaitingRoom's clock case.
                        foreach (PictureBox pbClock in oppClockPbList)
                        {
                            if (pbClock.Visible)
                            {
                                if (Convert.ToInt32(c.Data4) + 1 == oppClockPbList.IndexOf(pbClock))
                                {
                                    // this is the last pbClock
                                    if (Convert.ToInt32(c.Data4) == 0)
                                    {
                                        oppClockPbList[0].Image = null;
                                        oppClockPbList[0].Tag = null;
                                        updateOppClockList();
                                        RefreshOppClock();
                                        break;
                                    }
                                    else
                                    {
                                        oppClockPbList[Convert.ToInt32(c.Data4)].Image = null;
                                        oppClockPbList[Convert.ToInt32(c.Data4)].Tag = null;
                                        updateOppClockList();
                                        RefreshOppClock();
                                        break;
                                    }

                                }
                                else if (Convert.ToInt32(c.Data4) == oppClockPbList.IndexOf(pbClock))
                                {
                                    for (int i = Convert.ToInt32(c.Data4); i < oppClockPbList.Count - 1; i++)
                                    {
                                        oppClockPbList[i].Image = oppClockPbList[i + 1].Image;
                                        oppClockPbList[i].Tag = oppClockPbList[i + 1].Tag;
                                    }
                                    oppClockPbList[oppClockPbList.Count - 1].Image = null;
                                    oppClockPbList[oppClockPbList.Count - 1].Tag = null;
                                    updateOppClockList();
                                    RefreshOppClock();
                                    break;
                                }
                            }
                        }

                        RefreshOppClock();

                        // Afterwards the delay clock and both clocks are redrawn, and the card
                        // named by Data1 is shown in the first level box without an image.
                        AddToDelayClock(delayClock);
                        RefreshDelayClockCard();
                        RefreshClock();
                        // The level boxes are checked in order 1, 2, 3. If all three already hold
                        // images, level is null and the card is not shown.
                        PictureBox level = oppLevel1.Image == null ? oppLevel1 : oppLevel2.Image == null ? oppLevel2 : oppLevel3.Image == null ? oppLevel3 : null;
                        if (level != null)
                            oppLevelToScreen(MyExtensions.FindByNo(listCard, (string)c.Data1), level);
                    };

                    this.Invoke(toLevel);
                    break;
                case CommandCode.Take_Damage:
                    // The card is looked up outside the UI thread. Data1 is its card number.
                    card = MyExtensions.FindByNo(listCard, (string)c.Data1);
                    moveCard = MovingOneStep;
                    action = () =>
                    {
                        // The card moves from the opponent's deck list to their damage list. A new
                        // face-down box is placed at the next damage position and kept in
                        // oppDamageZone so that Cancel_Damage can find it.
                        oppPlayer.DamageList.Add(card.CardNo);
                        oppPlayer.DeckList.Remove(card.CardNo);
                        updateOppDeckList();
                        PictureBox damageCard = new PictureBox { Width = 65, Height = 91, Location = GetOppDamageLocation(), SizeMode = PictureBoxSizeMode.StretchImage };
                        oppDamageZone.Add(damageCard);
                        Controls.Add(damageCard);
                        // BringToFront makes the new box draw above the field boxes it overlaps.
                        damageCard.BringToFront();
                        UpdateDamage();
                        oppDamageToScreen(card, damageCard);
                    };
                    this.Invoke(action);
                    break;
                case CommandCode.Trigger:
                    Action trigger = () =>
                    {
                        Sound(1);
                        card = MyExtensions.FindByNo(listCard, (string)c.Data1);
                        // The trigger card stands face up where the opponent's reveals stand.
                        PictureBox triggerCard = new PictureBox { Location = new Point(590, 151), Width = 65, Height = 91, Image = getTexture(card), Tag = card, SizeMode = PictureBoxSizeMode.StretchImage, Visible = false };
                        triggerCard.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                        // Hovering over it runs the same preview handler as hovering over a hand
                        // card.
                        triggerCard.MouseHover += SearchPicBox_MouseHover;
                        Controls.Add(triggerCard);
                        oppTriggerToStock(card, triggerCard);
                    };
                    this.Invoke(trigger);
                    break;
                case CommandCode.Use_Climax:
                    Action climax = () =>
                    {
                        Sound(1);
                        setLog(oppPlayer.Name, "uses a climax card.");
                        // Data1 is the climax card number that oppClimaxPhase plays.
                        oppClimaxPhase(MyExtensions.FindByNo(listCard, (string)c.Data1));
                    };
                    this.Invoke(climax);
                    break;
                case CommandCode.Use_Event:
                    Action events = () =>
                    {
                        Sound(1);
                        setLog(oppPlayer.Name, "uses an event card.");
                    };
                    this.Invoke(events);
                    break;
                // Only a sound and a log line are produced here. Clearing the level slot named by
                // Data4 already happened before the switch.
                case CommandCode.Play_Charater:
                    Action playChar = () =>
                    {
                        Sound(1);
                        setLog(oppPlayer.Name, "uses a character card.");
                    };
                    this.Invoke(playChar);
                    break;
                case CommandCode.Damage_To_Clock:
                    // Declared in this section but assigned and read only in the
                    // Character_Change_Zone section. The sections of a switch share one scope, so
                    // the variables are visible there.
                    bool fromRest;
                    bool toRest;
                    Action itemDamage = delegate ()
                    {
                        Sound(1);
                        // Data1 is the clock index to remove. Unlike the other walks, the clearing
                        // branch here steps back from Data1 and empties the nearest box that holds
                        // a card.
                        foreach (PictureBox pbClock in oppClockPbList)
                        {
                            if (pbClock.Visible)
                            {
                                if (Convert.ToInt32(c.Data1) + 1 == oppClockPbList.IndexOf(pbClock))
                                {
                                    // this is the last pbClock
                                    if (Convert.ToInt32(c.Data1) == 0)
                                    {
                                        oppClockPbList[0].Image = null;
                                        oppClockPbList[0].Tag = null;
                                        updateOppClockList();
                                        RefreshOppClock();
                                        break;
                                    }
                                    else
                                    {
                                        for (int i = Convert.ToInt32(c.Data1); i >= 0; i--)
                                        {
                                            if (oppClockPbList[i].Tag != null)
                                            {
                                                oppClockPbList[i].Image = null;
                                                oppClockPbList[i].Tag = null;
                                                updateOppClockList();
                                                RefreshOppClock();
                                                break;
                                            }
                                        }
                                        break;
                                    }

                                }
                                else if (Convert.ToInt32(c.Data1) == oppClockPbList.IndexOf(pbClock))
                                {
                                    for (int i = Convert.ToInt32(c.Data1); i < oppClockPbList.Count - 1; i++)
                                    {
                                        oppClockPbList[i].Image = oppClockPbList[i + 1].Image;
                                        oppClockPbList[i].Tag = oppClockPbList[i + 1].Tag;
                                    }
                                    oppClockPbList[oppClockPbList.Count - 1].Image = null;
                                    oppClockPbList[oppClockPbList.Count - 1].Tag = null;
                                    updateOppClockList();
                                    RefreshOppClock();
                                    break;
                                }
                            }
                        }

                        // The clock is redrawn whether or not a box matched.
                        RefreshOppClock();
                        Action next = null;
                        // next is declared as null first so that the lambda can refer to itself.
                        // oppAnimateDamageToPlayer receives it and can call it again to run the
                        // next step.
                        next = () => oppAnimateDamageToPlayer(next);
                        next();
                    };
                    this.Invoke(itemDamage);
                    break;
                case CommandCode.Cancel_Damage:
                    action = () =>
                    {
                        // The last damage card, if any, goes back onto the end of the deck list,
                        // which is the top. With an empty damage list, index is -1 and only the
                        // on-screen cancel can run.
                        index = oppPlayer.DamageList.Count - 1;
                        if (index >= 0)
                        {
                            card = MyExtensions.FindByNo(listCard, oppPlayer.DamageList[index]);
                            oppPlayer.DamageList.RemoveAt(index);
                            oppPlayer.DeckList.Add(card.CardNo);
                            oppDmgZone.Image = null;
                            oppDmgZone.Tag = null;
                            updateOppDeckList();
                        }
                        // oppCancelDamage runs only while damage boxes remain on screen.
                        if (oppDamageZone.Count > 0)
                            oppCancelDamage();
                    };

                    this.Invoke(action);
                    break;
                case CommandCode.Discard_All_Hand:
                    Action discardAll = () =>
                    {
                        Sound(1);
                    };
                    this.Invoke(discardAll);
                    break;
                case CommandCode.Reveal_All_Hand:
                    Action revealAll = () =>
                    {
                        Sound(1);
                    };
                    this.Invoke(revealAll);
                    // This runs after the sound, on the calling thread rather than inside Invoke.
                    oppOpenHand(c);
                    break;
                case CommandCode.Return_All_Deck:
                    Action returnAll = () =>
                    {
                        Sound(1);
                    };
                    this.Invoke(returnAll);
                    break;
                case CommandCode.Level_Up:
                    Action levelUp = () =>
                    {
                        Sound(1);
                        // oppRemoveClock gets the whole command and reads its own fields from it.
                        oppRemoveClock(c);
                    };
                    this.Invoke(levelUp);
                    break;
                case CommandCode.Character_Change_Zone:
                    card = MyExtensions.FindByNo(listCard, (string)c.Data1);
                    // Data2 is the source slot and Data3 the target slot, both counted from 1.
                    // Slot 2 to slot 4 gives f = 1 and t = 3.
                    int f = Convert.ToInt32(c.Data2);
                    int t = Convert.ToInt32(c.Data3);
                    f--;
                    t--;
                    fromRest = false;
                    toRest = false;
                    // Whether each slot is rested is read from its width before any box changes,
                    // so the animation can start and end in the right orientation.
                    if (oppStagePbList[f].Width == 91) fromRest = true;
                    if (oppStagePbList[t].Width == 91) toRest = true;
                    // The source image is copied before the slot is reset. The copy keeps the
                    // picture for oppAnimateFieldMove after the box has been cleared.
                    Bitmap fromBitmap = (Bitmap)oppStagePbList[f].Image.Clone();
                    moveCard = MovingOneStep;
                    action = delegate ()
                    {
                        Sound(1);
                        oppPlayer.StageList[f] = null;
                        oppPlayer.StageList[t] = card.CardNo;
                        // The target slot's lists and click handlers are updated in action, which
                        // runs only when the move has finished.
                        oppStagePbList[t].MouseClick += CharacterStageClick;
                        oppStagePbList[t].MouseClick += oppPlayCharacter;
                    };
                    // Both slots take their cards before the move is shown: the mover's information,
                    // which redraws a slot that holds another card, can come before the move ends.
                    this.Invoke(new Action(() =>
                    {
                        // The start point is the source slot's screen position, read before
                        // defaultStatePicbox resets that slot. A bare PictureBox carries it to
                        // moveCard.
                        PictureBox start = new PictureBox { Location = oppStagePbList[f].PointToScreen(Point.Empty) };
                        defaultStatePicbox(oppStagePbList[f]);
                        oppAnimateFieldMove(card, f, t, fromRest, toRest, fromBitmap);
                        moveCard(card, start, oppStagePbList[t], RotateFlipType.Rotate180FlipNone, action);
                    }));

                    break;
                case CommandCode.Update_Power_Character:
                    // Data1 counts slots from 1 and Data2 is the new power. Both are converted
                    // before Invoke, so a value that is not a number throws before any label
                    // changes.
                    index = Convert.ToInt32(c.Data1) - 1;
                    int power = Convert.ToInt32(c.Data2);
                    action = delegate ()
                    {
                        Sound(1);
                        oppPowerList[index].Text = power.ToString();
                    };
                    this.Invoke(action);
                    break;
                case CommandCode.Add_Card:
                    Action addCard = () =>
                    {
                        Sound(1);
                    };
                    this.Invoke(addCard);
                    break;
                case CommandCode.Reveal_Top:
                    Action revealTop = () =>
                    {
                        Sound(1);
                    };
                    this.Invoke(revealTop);
                    break;
                case CommandCode.Shuffle:
                    action = delegate ()
                    {
                        Sound(1);
                    };
                    this.Invoke(action);
                    break;
                case CommandCode.Send_Message:
                    Action message = () =>
                    {
                        // Chat uses sound 2, while every board move uses sound 1.
                        Sound(2);
                        string msg = c.Data1;
                        setLog(oppPlayer.Name, msg);
                        oppChat(c);
                    };
                    this.Invoke(message);
                    break;
                case CommandCode.End_Turn:
                    Action endTurn = () =>
                    {
                        oppPlayer.Turns = Player.Turn.End;
                        me.Turns = Player.Turn.Start;
                        setLog(oppPlayer.Name, "has just ended their turn.");
                        // UpdateField repaints the turn colours. It also ends in Synchronize, so
                        // ending the opponent's turn sends the local state to the peer.
                        UpdateField(); };
                    this.Invoke(endTurn);
                    break;
                case CommandCode.Stand_All:
                    Action standAll = delegate ()
                    {
                        setLog(oppPlayer.Name, "has just stood all of their character.");

                        // Every filled opponent slot is stood up. Rested boxes return to 65 by 91
                        // and lose the Rest_Card offset, and every filled slot gets a freshly
                        // loaded texture turned 180 degrees, which drops any earlier rotation.
                        foreach (PictureBox pb in oppStagePbList)
                        {
                            if (pb.Tag != null)
                            {
                                if (getStateCard(pb) == StateCard.Rest)
                                {
                                    pb.Width = 65;
                                    pb.Height = 91;
                                    pb.Location = new Point(pb.Location.X + 12, pb.Location.Y - 12);
                                }
                                Card tag = (Card)pb.Tag;
                                pb.Image = getTexture(tag);
                                pb.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                            }
                        }
                    };
                    this.Invoke(standAll);
                    break;
                // The view commands need no handling on this side.
                case CommandCode.View_My_Deck:
                    break;
                case CommandCode.View_My_WaitingRoom:
                    break;
                case CommandCode.View_My_Stock:
                    break;
                case CommandCode.View_My_Memory:
                    break;
                case CommandCode.View_Opp_WaitingRoom:
                    break;
                case CommandCode.View_Opp_Memory:
                    break;
            }
        }

        #endregion
        #region Commands

        #region Start Game
        /// <summary>
        /// Clears receiverRun and sets StoppedTcp so the receive side can see that it should stop,
        /// then stops receiveTcp if one was created.
        /// </summary>
        public void End_Receiver()
        {
            // End the Receiver Thread
            receiverRun = false;
            StoppedTcp = true;

            if (receiveTcp != null)
            {
                receiveTcp.Stop();
            }
        }
        #endregion

        #region Random game
        /// <summary>
        /// Runs the dice animation. A Windows Forms timer ticks every 100 ms and shows a new roll
        /// each time. After 20 ticks it stops, shows "?" and starts RandomMode at 20 ms. The Ready
        /// branch also stops startLoop if the peer answers first.
        /// </summary>
        public void StartGame()
        {
            // count lives in the closure, not in a field, so each call to StartGame starts
            // counting from zero.
            int count = 0;
            // create timer
            startLoop = new System.Windows.Forms.Timer();
            startLoop.Tick += new EventHandler(delegate
            {
                count++;

                // Random.Next excludes its upper bound, so the rolls fall between 1 and 6.
                diceResult = random.Next(1, 7);
                WindowsExtensions.BeginInvoke(lblDicePoint, () => lblDicePoint.Text = diceResult.ToString());

                // 20 ticks of 100 ms come to about 2000 ms.
                if (count >= 20)    //STOPS AFTER 2SEC ==> 2000miliseconds
                {
                    //STOP AND DISPOSE THE TIMER
                    startLoop.Enabled = false;
                    startLoop.Stop();
                    startLoop.Dispose();
                    // The label hides the final value, but diceResult keeps it. That value is what
                    // WaitingForStart sends with Roll_Dice.
                    lblDicePoint.Text = "?";
                    count = 0;
                    RandomMode.Interval = 20;
                    RandomMode.Enabled = true;
                    RandomMode.Start();

                }
            });

            startLoop.Interval = 100; //SETS TIMER TO 100MS
            startLoop.Start();
        }
        #endregion

        #region Opp wait and receive deck
        /// <summary>
        /// Polls checkDeckOpp every 300 ms on the background thread started by Received_Deck. Once
        /// the flag is true it sends diceResult once and returns. If the flag never becomes true,
        /// the loop keeps running until the process ends.
        /// </summary>
        private void WaitingForStart()
        {
            // Waiting for my opponent

            while (true)
            {
                if (checkDeckOpp == true)
                {
                    // Send the dice result

                    Sender(CommandCode.Roll_Dice, diceResult);

                    break;
                }
                else  Thread.Sleep(300);
            }
        }
        #endregion

        #region Utils
        /// <summary>
        /// Loads a card's picture. The back image is read directly from Resources, and every other
        /// image goes through Form1.BinaryToImage. Climax cards are turned 90 degrees; the type
        /// check ignores case, so "Climax" and "CLIMAX" both match.
        /// </summary>
        public static Bitmap getTexture(Card card)
        {
            Bitmap bitmap;
            if (card.CardImg == "back.png") bitmap = (Bitmap)Image.FromFile("Resources/" + card.CardImg);
            else
            {
                bitmap = (Bitmap)Form1.BinaryToImage("Resources/" + card.CardImg);
            }
            if (card.CardType.ToLower() == "climax")
            {
                bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
            }

            return bitmap;
        }

        /// <summary>
        /// Same loading as getTexture but without the climax rotation, so every card comes back in
        /// its file orientation.
        /// </summary>
        public static Bitmap getRawTexture(Card card)
        {
            Bitmap bitmap;
            if (card.CardImg == "back.png") bitmap = (Bitmap)Image.FromFile("Resources/" + card.CardImg);
            else
            {
                bitmap = (Bitmap)Form1.BinaryToImage("Resources/" + card.CardImg);
            }
            return bitmap;
        }
        #endregion

        #region Supporter
        /// <summary>
        /// Redraws the opponent's counters, the top cards of the waiting room and memory, and the
        /// level boxes from oppPlayer. It also rebuilds oppPlayer.ClockList from the clock boxes
        /// and finally rewrites the information panel.
        /// </summary>
        public void updateOppInfo()
        {
            //OppInfomation
            oppDeckNumber.Text = oppPlayer.DeckList.Count.ToString();
            oppWRNumber.Text = oppPlayer.WaitingRoomList.Count.ToString();
            oppStockNumber.Text = oppPlayer.StockList.Count.ToString();
            oppMemoryNumber.Text = oppPlayer.MemoryList.Count.ToString();

            if (oppPlayer.WaitingRoomList.Count == 0)
            {
                oppWaitingRoom.Image = null;
                oppWaitingRoom.Tag = null;
            }
            if (oppPlayer.WaitingRoomList.Count > 0)
            {
                oppWaitingRoom.Image = getTexture(MyExtensions.FindByNo(listCard, oppPlayer.WaitingRoomList.Last()));
                // The opponent's waiting-room card is turned 180 degrees to face this side. Its
                // tag is the card number string, not a Card, which is why To_TopDeck checks the
                // tag's type.
                oppWaitingRoom.Image.RotateFlip(RotateFlipType.Rotate180FlipNone);
                oppWaitingRoom.Tag = oppPlayer.WaitingRoomList.Last();
            }

            if (oppPlayer.MemoryList.Count == 0)
            {
                oppMemory.Image = null;
                oppMemory.Tag = null;
            }
            if (oppPlayer.MemoryList.Count > 0)
            {
                oppMemory.Image = getTexture(MyExtensions.FindByNo(listCard, oppPlayer.MemoryList.Last()));
                // The opponent's memory card is turned 90 degrees and tagged with the card number
                // string.
                oppMemory.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                oppMemory.Tag = oppPlayer.MemoryList.Last();
            }
            // A filled slot keeps the power its card came with (updateOppStageList) or was given
            // since (Update_Power_Character).
            foreach (PictureBox pb in oppStagePbList)
            {
                if (pb.Tag == null)
                    oppPowerList[oppStagePbList.IndexOf(pb)].Text = "";
            }
            RefreshOppClock();
            // ClockList is rebuilt from what the clock boxes show, in box order, so the boxes
            // decide the clock count printed in the panel.
            oppPlayer.ClockList.Clear();
            foreach (PictureBox pb in oppClockPbList)
            {
                if (pb.Tag != null)
                {
                    pb.BringToFront();
                    // Each filled clock box must hold a Card in its Tag; any other type makes this
                    // cast throw InvalidCastException.
                    oppPlayer.ClockList.Add(((Card)pb.Tag).CardNo);
                }
            }

            // Level 1 is never hidden, only brought to the front. Levels 2 and 3 are hidden while
            // their tags are empty.
            if (oppLevel1.Tag != null) oppLevel1.BringToFront();
            if (oppLevel2.Tag == null) oppLevel2.Visible = false;
            else oppLevel2.BringToFront();
            if (oppLevel3.Tag == null) oppLevel3.Visible = false;
            else oppLevel3.BringToFront();

            updateOppDecklogList();
        }

        /// <summary>
        /// Rewrites the opponent information panel from oppPlayer.
        /// </summary>
        private void updateOppDecklogList()
        {
            // The box is cleared and the RTF is inserted at the caret placed at the end, so the
            // panel ends up holding exactly this text.
            txtOppInfo.Clear();
            StringBuilder sb = new StringBuilder();
            sb.Append(@"{\rtf1\ansi ");
            // The address and name go through EscapeRtf so that a backslash or brace in them
            // cannot end the RTF group early. The counts are plain numbers and need no escaping.
            sb.Append(@"\b IP: \b0 " + EscapeRtf(oppPlayer.IpAddress) + @" \line ");
            sb.Append(@"\b Name: \b0 " + EscapeRtf(oppPlayer.Name) + @" \line ");
            sb.Append(@"\b Hand Card: \b0 " + oppPlayer.HandList.Count + @" \line ");
            sb.Append(@"\b Deck Card: \b0 " + oppPlayer.DeckList.Count + @" \line ");
            sb.Append(@"\b Stock Card: \b0 " + oppPlayer.StockList.Count + @" \line ");
            sb.Append(@"\b Clock Card: \b0 " + oppPlayer.ClockList.Count + @" \line ");
            sb.Append(@"\b Memory Card: \b0 " + oppPlayer.MemoryList.Count + @" \line ");
            sb.Append(@"\b Waiting Room: \b0 " + oppPlayer.WaitingRoomList.Count + @" \line ");
            // The turn state is printed by its enum name. The closing brace ends the group opened
            // at the start.
            sb.Append(@"\b Status: \b0 " + oppPlayer.Turns + " }");

            txtOppInfo.Select(txtOppInfo.TextLength, 0);
            txtOppInfo.SelectedRtf = sb.ToString();
        }

        /// <summary>
        /// Redraws both halves of the board: opponent counters when oppPlayer exists, then local
        /// counters and top cards, damage buttons, turn colours, level boxes and both clocks and
        /// stages. It ends with Synchronize, so every call also sends the local state to the peer.
        /// </summary>
        public void UpdateField()
        {
            if (oppPlayer != null)
            {
                updateOppInfo();
            }

            //MyInformation
            myDeckNumber.Text = deckList.Count.ToString();
            myWRNumber.Text = waitingRoom.Count.ToString();
            myStockNumber.Text = stockList.Count.ToString();
            myMemoryNumber.Text = memoryList.Count.ToString();

            if (waitingRoom.Count > 0)
            {
                // The local waiting room is drawn from the last Card in waitingRoom and tagged
                // with that Card.
                myWaitingRoom.Image = getTexture(waitingRoom.Last());
                myWaitingRoom.Tag = waitingRoom.Last();
            }
            else if (waitingRoom.Count == 0)
            {
                myWaitingRoom.Image = null;
                myWaitingRoom.Tag = null;
            }

            if (memoryList.Count == 0)
            {
                myMemory.Image = null;
                myMemory.Tag = null;
            }
            else if (memoryList.Count > 0)
            {
                myMemory.Image = getTexture(memoryList.Last());
                myMemory.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                myMemory.Tag = null;
            }

            // The clock and cancel-damage buttons are enabled only while the local damage zone
            // holds at least one card.
            if (damageZone.Count > 0)
            {
                btnToClock.Enabled = true;
                btnCancelDamage.Enabled = true;
            }
            else
            {
                btnToClock.Enabled = false;
                btnCancelDamage.Enabled = false;
            }

            // Both turn panels first get ActiveCaption, and whichever player is in Start gets
            // ControlLight. The local boxes then copy myTurnDisplay's colour and the opponent's
            // boxes copy OppTurnDisplay's.
            myTurnDisplay.BackColor = SystemColors.ActiveCaption;
            OppTurnDisplay.BackColor = SystemColors.ActiveCaption;

            if (me.Turns == Player.Turn.Start)
            {
                myTurnDisplay.BackColor = SystemColors.ControlLight;
            }

            if (oppPlayer.Turns == Player.Turn.Start)
            {
                OppTurnDisplay.BackColor = SystemColors.ControlLight;
            }

            foreach (PictureBox pb in stagePicboxList)
            {
                pb.BackColor = myTurnDisplay.BackColor;
            }

            foreach (PictureBox pb in clockFullList)
            {
                pb.BackColor = myTurnDisplay.BackColor;
            }

            // Same level-box rule as in updateOppInfo, applied to the local boxes.
            if (myLevel1.Tag != null) myLevel1.BringToFront();
            if (myLevel2.Tag == null) myLevel2.Visible = false;
            else myLevel2.BringToFront();
            if (myLevel3.Tag == null) myLevel3.Visible = false;
            else myLevel3.BringToFront();
            myLevel1.BackColor = myTurnDisplay.BackColor;
            myLevel2.BackColor = myTurnDisplay.BackColor;
            myLevel3.BackColor = myTurnDisplay.BackColor;
            myWaitingRoom.BackColor = myTurnDisplay.BackColor;
            myClimax.BackColor = myTurnDisplay.BackColor;
            myMemory.BackColor = myTurnDisplay.BackColor;

            foreach (PictureBox pb in oppStagePbList)
            {
                pb.BackColor = OppTurnDisplay.BackColor;
            }

            foreach (PictureBox pb in oppClockPbList)
            {
                pb.BackColor = OppTurnDisplay.BackColor;
            }

            oppLevel1.BackColor = OppTurnDisplay.BackColor;
            oppLevel2.BackColor = OppTurnDisplay.BackColor;
            oppLevel3.BackColor = OppTurnDisplay.BackColor;
            oppWaitingRoom.BackColor = OppTurnDisplay.BackColor;
            oppClimax.BackColor = OppTurnDisplay.BackColor;
            oppMemory.BackColor = OppTurnDisplay.BackColor;

            RefreshClock();
            RefreshStage();

            myHandZone.Focus();

            // Runs last, after every local count and box has been redrawn.
            Synchronize();
        }

        /// <summary>
        /// The local-side part of UpdateField. It does not redraw the opponent counters and does
        /// not call Synchronize, so it never sends anything to the peer.
        /// </summary>
        private void UpdateFieldNotSynchronize()
        {
            //MyInformation
            myDeckNumber.Text = deckList.Count.ToString();
            myWRNumber.Text = waitingRoom.Count.ToString();
            myStockNumber.Text = stockList.Count.ToString();
            myMemoryNumber.Text = memoryList.Count.ToString();

            if (waitingRoom.Count > 0)
            {
                myWaitingRoom.Image = getTexture(waitingRoom.Last());
                myWaitingRoom.Tag = waitingRoom.Last();
            }
            else if (waitingRoom.Count == 0)
            {
                myWaitingRoom.Image = null;
                myWaitingRoom.Tag = null;
            }

            if (memoryList.Count == 0)
            {
                myMemory.Image = null;
                myMemory.Tag = null;
            }
            else if (memoryList.Count > 0)
            {
                myMemory.Image = getTexture(memoryList.Last());
                myMemory.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                myMemory.Tag = null;
            }

            if (damageZone.Count > 0)
            {
                btnToClock.Enabled = true;
                btnCancelDamage.Enabled = true;
            }
            else
            {
                btnToClock.Enabled = false;
                btnCancelDamage.Enabled = false;
            }

            myTurnDisplay.BackColor = SystemColors.ActiveCaption;
            OppTurnDisplay.BackColor = SystemColors.ActiveCaption;

            if (me.Turns == Player.Turn.Start)
            {
                myTurnDisplay.BackColor = SystemColors.ControlLight;
            }

            if (oppPlayer.Turns == Player.Turn.Start)
            {
                OppTurnDisplay.BackColor = SystemColors.ControlLight;
            }

            foreach (PictureBox pb in stagePicboxList)
            {
                pb.BackColor = myTurnDisplay.BackColor;
            }

            foreach (PictureBox pb in clockFullList)
            {
                pb.BackColor = myTurnDisplay.BackColor;
            }

            if (myLevel1.Tag != null) myLevel1.BringToFront();
            if (myLevel2.Tag == null) myLevel2.Visible = false;
            else myLevel2.BringToFront();
            if (myLevel3.Tag == null) myLevel3.Visible = false;
            else myLevel3.BringToFront();
            myLevel1.BackColor = myTurnDisplay.BackColor;
            myLevel2.BackColor = myTurnDisplay.BackColor;
            myLevel3.BackColor = myTurnDisplay.BackColor;
            myWaitingRoom.BackColor = myTurnDisplay.BackColor;
            myClimax.BackColor = myTurnDisplay.BackColor;
            myMemory.BackColor = myTurnDisplay.BackColor;

            foreach (PictureBox pb in oppStagePbList)
            {
                pb.BackColor = OppTurnDisplay.BackColor;
            }

            foreach (PictureBox pb in oppClockPbList)
            {
                pb.BackColor = OppTurnDisplay.BackColor;
            }

            oppLevel1.BackColor = OppTurnDisplay.BackColor;
            oppLevel2.BackColor = OppTurnDisplay.BackColor;
            oppLevel3.BackColor = OppTurnDisplay.BackColor;
            oppWaitingRoom.BackColor = OppTurnDisplay.BackColor;
            oppClimax.BackColor = OppTurnDisplay.BackColor;
            oppMemory.BackColor = OppTurnDisplay.BackColor;

            RefreshClock();
            RefreshStage();

            myHandZone.Focus();
        }

        /// <summary>
        /// Rebuilds the local player object from the form's own lists and boxes, then sends it with
        /// SendMyInfo. The peer applies it in its My_Info branch.
        /// </summary>
        public void Synchronize()
        {
            // Clear empties the existing list objects, so any field still pointing at one of them,
            // such as WaitingRoomList after a "ToPlayer" branch, sees it emptied. Deck, memory,
            // stock and waiting room are then replaced by what getListNo returns, while hand and
            // clock are refilled in place.
            me.DeckList.Clear();
            me.HandList.Clear();
            me.MemoryList.Clear();
            me.StockList.Clear();
            me.WaitingRoomList.Clear();
            me.ClockList.Clear();

            me.DeckList = deckList.getListNo();
            me.MemoryList = memoryList.getListNo();
            me.StockList = stockList.getListNo();
            me.WaitingRoomList = waitingRoom.getListNo();
            // StageList has one entry per local stage box, with null for each empty box.
            me.StageList = stagePicboxList.Select(p => p.Tag == null ? null : ((Card)p.Tag).CardNo).ToArray();

            // Every control in myHandZone is cast to PictureBox and its Tag to Card. The hand
            // order follows the controls collection.
            foreach (Control c in myHandZone.Controls)
            {
                PictureBox pb = (PictureBox)c;
                me.HandList.Add(((Card)pb.Tag).CardNo);
            }
            // The clock is built from clockPicboxList, not clockFullList, and every box in it must
            // carry a Card tag.
            foreach (PictureBox pb in clockPicboxList)
            {

                me.ClockList.Add(((Card)pb.Tag).CardNo);
            }

            // Sent only after every list has been rebuilt, so the peer receives a complete
            // snapshot.
            SendMyInfo();
        }

        /// <summary>
        /// Appends one log line as RTF with a timestamp. Name and text are escaped, and afterwards
        /// the caret is moved to the end of the log.
        /// </summary>
        private void setLog(string name, string log)
        {
            StringBuilder sb = new StringBuilder();
            Color color = Color.Red;
            // "HH" is the 24-hour clock and "tt" adds the AM/PM designator.
            string time = DateTime.Now.ToString("HH:mm:ss tt");
            // The colour table holds the automatic colour, then red, then blue. \cf2 selects the
            // third entry, blue.
            sb.Append(@"{\rtf1\ansi\deff0 {\colortbl;\red255\green0\blue0;\red0\green0\blue255;}");
            sb.Append(@"\cf2 [" + time + "] " + EscapeRtf(name) + " " + EscapeRtf(log) + "}");

            txtLogger.Select(txtLogger.TextLength, 0);
            txtLogger.SelectedRtf = sb.ToString();
            // SelectedRtf leaves the line without a break, so a newline is appended separately to
            // keep the next entry on its own line.
            txtLogger.AppendText(Environment.NewLine);
            txtLogger.Focus();
            txtLogger.SelectionStart = txtLogger.TextLength;
        }

        internal static string EscapeRtf(string text)
        {
            if (text == null) return string.Empty;
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char ch in text)
            {
                if (ch == '\\' || ch == '{' || ch == '}')
                    sb.Append('\\').Append(ch);
                else if (ch > 127)
                    sb.Append(@"\u").Append((int)(short)ch).Append('?');
                else
                    sb.Append(ch);
            }
            return sb.ToString();
        }
        #endregion

        #region Draw Card

        /// <summary>
        /// Moves up to number cards from the end of deckList into the hand, stopping early when the
        /// deck runs out. Asking for 3 with 2 cards left draws 2, and a number of 0 or less draws
        /// none.
        /// </summary>
        private void DrawCard(int number)
        {
            try
            {
                if (deckList.Count > 0)
                    for (int i = 0; i < number && deckList.Count > 0; i++)
                    {
                        // The last element is the top of the deck.
                        Card card = deckList.Last();
                        deckList.RemoveAt(deckList.Count - 1);
                        PictureBox newCard = new PictureBox();
                        Bitmap bitmap = getTexture(card);
                        newCard.Width = 65;
                        newCard.Height = 91;
                        newCard.Location = GetLocation();
                        newCard.Image = bitmap;
                        newCard.Tag = card;
                        newCard.SizeMode = PictureBoxSizeMode.StretchImage;
                        // Each new hand card gets the click, hover and leave handlers that let it
                        // be played and previewed.
                        newCard.MouseClick += new MouseEventHandler(this.CardClick);
                        newCard.MouseHover += new EventHandler(this.SearchPicBox_MouseHover);
                        newCard.MouseLeave += new EventHandler(this.ViewCard_MouseLeave);
                        myHandZone.Controls.Add(newCard);
                        // UpdateField, and with it Synchronize, runs after every single card, so
                        // drawing three cards sends the local state three times.
                        UpdateHand();
                        UpdateField();
                    }
            }
            catch (Exception e)
            {
                // Any exception during the draw is shown in a message box. Cards already moved
                // stay in the hand.
                MessageBox.Show(e.Message);

            }
        }

        /// <summary>
        /// Animated single-card draw. The peer is told first, then an empty box is added to the
        /// hand, and the card's picture is animated from myDeck into that box and turned face up
        /// when the move ends.
        /// </summary>
        private void DrawCardNew()
        {
            Action execute = delegate ()
            {
                // Sending Draw_Card first lets the peer start its own Draw_Card animation, which
                // moves a blank card into this player's hand on its screen.
                Sender(CommandCode.Draw_Card);

                PictureBox topDeckCard = myDeck;
                // On an empty deck Last throws InvalidOperationException. Invoke passes the
                // exception back to the caller, and the catch below shows it.
                Card card = deckList.Last();
                PictureBox newCard = new PictureBox();
                Bitmap bitmap = getTexture(card);
                newCard.Width = 65;
                newCard.Height = 91;
                newCard.Location = GetLocation();
                // The placeholder starts with no image and no tag, so nothing appears in it until
                // the move has finished.
                newCard.Image = null;
                newCard.Tag = null;
                newCard.SizeMode = PictureBoxSizeMode.StretchImage;
                myHandZone.Controls.Add(newCard);
                UpdateHand();
                MoveCard moveCard = MovingOneStep;
                Action drawAction = delegate ()
                {
                    // FlipCard(newCard, bitmap) is evaluated immediately when this action runs,
                    // and its result is what gets passed to BeginInvoke.
                    WindowsExtensions.BeginInvoke(this, this.FlipCard(newCard, bitmap));
                };
                // RotateNoneFlipNone keeps the card upright throughout the move into the player's
                // own hand.
                this.Invoke(moveCard, card, topDeckCard, newCard, RotateFlipType.RotateNoneFlipNone, drawAction, new object[0]);
            };
            try
            {
                this.Invoke(execute);
            }
            catch(Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        #endregion
    }
    #endregion
}

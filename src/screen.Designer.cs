namespace WSBuilder
{
    partial class screen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtCardDetails = new System.Windows.Forms.RichTextBox();
            this.txtCardText = new System.Windows.Forms.RichTextBox();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ChangeZone = new System.Windows.Forms.ToolStripMenuItem();
            this.Rest = new System.Windows.Forms.ToolStripMenuItem();
            this.Reverse = new System.Windows.Forms.ToolStripMenuItem();
            this.WR = new System.Windows.Forms.ToolStripMenuItem();
            this.Hand = new System.Windows.Forms.ToolStripMenuItem();
            this.Stock = new System.Windows.Forms.ToolStripMenuItem();
            this.TopDeck = new System.Windows.Forms.ToolStripMenuItem();
            this.BottomDeck = new System.Windows.Forms.ToolStripMenuItem();
            this.Clock = new System.Windows.Forms.ToolStripMenuItem();
            this.Level = new System.Windows.Forms.ToolStripMenuItem();
            this.Memory = new System.Windows.Forms.ToolStripMenuItem();
            this.deck_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Draw = new System.Windows.Forms.ToolStripMenuItem();
            this.Concentrate = new System.Windows.Forms.ToolStripMenuItem();
            this.Shuffle = new System.Windows.Forms.ToolStripMenuItem();
            this.Trigger = new System.Windows.Forms.ToolStripMenuItem();
            this.View = new System.Windows.Forms.ToolStripMenuItem();
            this.revealTopToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toStockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toClockToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.WR_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewWaitingRoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.returnToDeckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.returnTopCardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clock_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clockToStageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clockToWaitingRoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clockToHandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clockToStockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clockToTopDeckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clockToBottomDeckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clockToLevelMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clockToMemoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Level_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.levelToStageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelToWaitingRoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelToHandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelToStockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelToTopDeckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelToBottomDeckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelToMemoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Climax_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.climaxToWaitingRoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.climaxToHandMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.climaxToStockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.climaxToTopDeckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.climaxToBottomDeckMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.climaxToClockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.climaxToMemoryMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Stock_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.payCostMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewStockMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.stockToWaitingRoomMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myHandZone = new System.Windows.Forms.Panel();
            this.btnDraw = new System.Windows.Forms.Button();
            this.myDeckNumber = new System.Windows.Forms.Label();
            this.myWRNumber = new System.Windows.Forms.Label();
            this.oppWRNumber = new System.Windows.Forms.Label();
            this.oppDeckNumber = new System.Windows.Forms.Label();
            this.myStockNumber = new System.Windows.Forms.Label();
            this.btnShuffle = new System.Windows.Forms.Button();
            this.btnTrigger = new System.Windows.Forms.Button();
            this.btnConcentrate = new System.Windows.Forms.Button();
            this.OppCharPower3 = new System.Windows.Forms.TextBox();
            this.OppCharPower2 = new System.Windows.Forms.TextBox();
            this.OppCharPower1 = new System.Windows.Forms.TextBox();
            this.OppCharPower5 = new System.Windows.Forms.TextBox();
            this.OppCharPower4 = new System.Windows.Forms.TextBox();
            this.oppStockNumber = new System.Windows.Forms.Label();
            this.btnReturn = new System.Windows.Forms.Button();
            this.powerChar1 = new System.Windows.Forms.NumericUpDown();
            this.powerChar2 = new System.Windows.Forms.NumericUpDown();
            this.powerChar3 = new System.Windows.Forms.NumericUpDown();
            this.powerChar4 = new System.Windows.Forms.NumericUpDown();
            this.powerChar5 = new System.Windows.Forms.NumericUpDown();
            this.btnDiscard = new System.Windows.Forms.Button();
            this.btnReveal = new System.Windows.Forms.Button();
            this.txtOppInfo = new System.Windows.Forms.RichTextBox();
            this.lblOppInfo = new System.Windows.Forms.Label();
            this.txtLogger = new System.Windows.Forms.RichTextBox();
            this.txtChat = new System.Windows.Forms.TextBox();
            this.myMemoryNumber = new System.Windows.Forms.Label();
            this.oppMemoryNumber = new System.Windows.Forms.Label();
            this.logTab = new System.Windows.Forms.TabControl();
            this.chatTabPage = new System.Windows.Forms.TabPage();
            this.txtChatLog = new System.Windows.Forms.RichTextBox();
            this.logsTabPage = new System.Windows.Forms.TabPage();
            this.btnReconnect = new System.Windows.Forms.Button();
            this.oppHand = new System.Windows.Forms.PictureBox();
            this.oppClock7 = new System.Windows.Forms.PictureBox();
            this.oppClock6 = new System.Windows.Forms.PictureBox();
            this.oppClock5 = new System.Windows.Forms.PictureBox();
            this.oppClock4 = new System.Windows.Forms.PictureBox();
            this.oppClock3 = new System.Windows.Forms.PictureBox();
            this.oppClock2 = new System.Windows.Forms.PictureBox();
            this.oppClock1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.myStock1 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.oppLevel3 = new System.Windows.Forms.PictureBox();
            this.oppLevel2 = new System.Windows.Forms.PictureBox();
            this.oppLevel1 = new System.Windows.Forms.PictureBox();
            this.oppChar4 = new System.Windows.Forms.PictureBox();
            this.oppChar5 = new System.Windows.Forms.PictureBox();
            this.oppDeck = new System.Windows.Forms.PictureBox();
            this.oppWaitingRoom = new System.Windows.Forms.PictureBox();
            this.oppClimax = new System.Windows.Forms.PictureBox();
            this.oppMemory = new System.Windows.Forms.PictureBox();
            this.oppStock1 = new System.Windows.Forms.PictureBox();
            this.myClimax = new System.Windows.Forms.PictureBox();
            this.myLevel3 = new System.Windows.Forms.PictureBox();
            this.myLevel2 = new System.Windows.Forms.PictureBox();
            this.myLevel1 = new System.Windows.Forms.PictureBox();
            this.oppChar1 = new System.Windows.Forms.PictureBox();
            this.oppChar2 = new System.Windows.Forms.PictureBox();
            this.oppChar3 = new System.Windows.Forms.PictureBox();
            this.myClock7 = new System.Windows.Forms.PictureBox();
            this.myClock6 = new System.Windows.Forms.PictureBox();
            this.myClock5 = new System.Windows.Forms.PictureBox();
            this.myClock4 = new System.Windows.Forms.PictureBox();
            this.myClock3 = new System.Windows.Forms.PictureBox();
            this.myClock2 = new System.Windows.Forms.PictureBox();
            this.myClock1 = new System.Windows.Forms.PictureBox();
            this.myMemory = new System.Windows.Forms.PictureBox();
            this.myWaitingRoom = new System.Windows.Forms.PictureBox();
            this.myDeck = new System.Windows.Forms.PictureBox();
            this.myChar5 = new System.Windows.Forms.PictureBox();
            this.myChar4 = new System.Windows.Forms.PictureBox();
            this.myChar3 = new System.Windows.Forms.PictureBox();
            this.myChar2 = new System.Windows.Forms.PictureBox();
            this.myChar1 = new System.Windows.Forms.PictureBox();
            this.PreviewCard = new System.Windows.Forms.PictureBox();
            this.myTurnDisplay = new System.Windows.Forms.PictureBox();
            this.OppTurnDisplay = new System.Windows.Forms.PictureBox();
            this.menuGroupBox = new WSBuilder.GroupBox();
            this.btnStandAll = new System.Windows.Forms.Button();
            this.btnToClock = new System.Windows.Forms.Button();
            this.btnTakeDamage = new System.Windows.Forms.Button();
            this.btnEndTurn = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.btnCancelDamage = new System.Windows.Forms.Button();
            this.btnStartReceive = new System.Windows.Forms.Button();
            this.txtMainPlayerName = new System.Windows.Forms.Label();
            this.btnRollDice = new System.Windows.Forms.Button();
            this.lblDicePoint = new System.Windows.Forms.Label();
            this.oppDmgZone = new System.Windows.Forms.PictureBox();
            this.contextMenu.SuspendLayout();
            this.deck_ContextMenu.SuspendLayout();
            this.WR_ContextMenu.SuspendLayout();
            this.clock_ContextMenu.SuspendLayout();
            this.Level_ContextMenu.SuspendLayout();
            this.Climax_ContextMenu.SuspendLayout();
            this.Stock_ContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar5)).BeginInit();
            this.logTab.SuspendLayout();
            this.chatTabPage.SuspendLayout();
            this.logsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oppHand)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myStock1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppLevel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppLevel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppLevel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppDeck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppWaitingRoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClimax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppStock1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClimax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myLevel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myLevel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myLevel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myMemory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myWaitingRoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myDeck)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTurnDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OppTurnDisplay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppDmgZone)).BeginInit();
            this.menuGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCardDetails
            // 
            this.txtCardDetails.Location = new System.Drawing.Point(12, 227);
            this.txtCardDetails.Name = "txtCardDetails";
            this.txtCardDetails.ReadOnly = true;
            this.txtCardDetails.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.txtCardDetails.Size = new System.Drawing.Size(210, 236);
            this.txtCardDetails.TabIndex = 20;
            this.txtCardDetails.Text = "";
            // 
            // txtCardText
            // 
            this.txtCardText.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtCardText.Location = new System.Drawing.Point(12, 478);
            this.txtCardText.Name = "txtCardText";
            this.txtCardText.ReadOnly = true;
            this.txtCardText.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.txtCardText.Size = new System.Drawing.Size(210, 240);
            this.txtCardText.TabIndex = 21;
            this.txtCardText.Text = "";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ChangeZone,
            this.Rest,
            this.Reverse,
            this.WR,
            this.Hand,
            this.Stock,
            this.TopDeck,
            this.BottomDeck,
            this.Clock,
            this.Level,
            this.Memory});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(168, 246);
            this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            this.contextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            this.contextMenu.MouseLeave += new System.EventHandler(this.deck_ContextMenu_MouseLeave);
            // 
            // ChangeZone
            // 
            this.ChangeZone.Name = "ChangeZone";
            this.ChangeZone.Size = new System.Drawing.Size(167, 22);
            this.ChangeZone.Text = "Change Zone";
            // 
            // Rest
            // 
            this.Rest.Name = "Rest";
            this.Rest.Size = new System.Drawing.Size(167, 22);
            this.Rest.Text = "Rest";
            // 
            // Reverse
            // 
            this.Reverse.Name = "Reverse";
            this.Reverse.Size = new System.Drawing.Size(167, 22);
            this.Reverse.Text = "Reverse";
            // 
            // WR
            // 
            this.WR.Name = "WR";
            this.WR.Size = new System.Drawing.Size(167, 22);
            this.WR.Text = "To Waiting Room";
            // 
            // Hand
            // 
            this.Hand.Name = "Hand";
            this.Hand.Size = new System.Drawing.Size(167, 22);
            this.Hand.Text = "To Hand";
            // 
            // Stock
            // 
            this.Stock.Name = "Stock";
            this.Stock.Size = new System.Drawing.Size(167, 22);
            this.Stock.Text = "To Stock";
            // 
            // TopDeck
            // 
            this.TopDeck.Name = "TopDeck";
            this.TopDeck.Size = new System.Drawing.Size(167, 22);
            this.TopDeck.Text = "To Top Deck";
            // 
            // BottomDeck
            // 
            this.BottomDeck.Name = "BottomDeck";
            this.BottomDeck.Size = new System.Drawing.Size(167, 22);
            this.BottomDeck.Text = "To Bottom Deck";
            // 
            // Clock
            // 
            this.Clock.Name = "Clock";
            this.Clock.Size = new System.Drawing.Size(167, 22);
            this.Clock.Text = "To Clock";
            // 
            // Level
            // 
            this.Level.Name = "Level";
            this.Level.Size = new System.Drawing.Size(167, 22);
            this.Level.Text = "To Level";
            // 
            // Memory
            // 
            this.Memory.Name = "Memory";
            this.Memory.Size = new System.Drawing.Size(167, 22);
            this.Memory.Text = "To Memory";
            // 
            // deck_ContextMenu
            // 
            this.deck_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Draw,
            this.Concentrate,
            this.Shuffle,
            this.Trigger,
            this.View,
            this.revealTopToolStripMenuItem,
            this.toStockToolStripMenuItem,
            this.toClockToolStripMenuItem});
            this.deck_ContextMenu.Name = "deck_ContextMenu";
            this.deck_ContextMenu.Size = new System.Drawing.Size(140, 180);
            this.deck_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.deck_ContextMenu_Opening);
            this.deck_ContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.deck_ContextMenu_ItemClicked);
            this.deck_ContextMenu.MouseLeave += new System.EventHandler(this.deck_ContextMenu_MouseLeave);
            // 
            // Draw
            // 
            this.Draw.Name = "Draw";
            this.Draw.Size = new System.Drawing.Size(139, 22);
            this.Draw.Text = "Draw Card";
            this.Draw.ToolTipText = "Draw a card";
            // 
            // Concentrate
            // 
            this.Concentrate.Name = "Concentrate";
            this.Concentrate.Size = new System.Drawing.Size(139, 22);
            this.Concentrate.Text = "Concentrate";
            // 
            // Shuffle
            // 
            this.Shuffle.Name = "Shuffle";
            this.Shuffle.Size = new System.Drawing.Size(139, 22);
            this.Shuffle.Text = "Shuffle";
            this.Shuffle.ToolTipText = "Shuffle Library";
            // 
            // Trigger
            // 
            this.Trigger.Name = "Trigger";
            this.Trigger.Size = new System.Drawing.Size(139, 22);
            this.Trigger.Text = "Trigger";
            // 
            // View
            // 
            this.View.Name = "View";
            this.View.Size = new System.Drawing.Size(139, 22);
            this.View.Text = "View Library";
            this.View.ToolTipText = "View all Library";
            // 
            // revealTopToolStripMenuItem
            // 
            this.revealTopToolStripMenuItem.Name = "revealTopToolStripMenuItem";
            this.revealTopToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.revealTopToolStripMenuItem.Text = "Reveal Top";
            // 
            // toStockToolStripMenuItem
            // 
            this.toStockToolStripMenuItem.Name = "toStockToolStripMenuItem";
            this.toStockToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.toStockToolStripMenuItem.Text = "To Stock";
            // 
            // toClockToolStripMenuItem
            // 
            this.toClockToolStripMenuItem.Name = "toClockToolStripMenuItem";
            this.toClockToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.toClockToolStripMenuItem.Text = "To Clock";
            // 
            // WR_ContextMenu
            // 
            this.WR_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewWaitingRoomMenuItem,
            this.returnToDeckMenuItem,
            this.returnTopCardToolStripMenuItem});
            this.WR_ContextMenu.Name = "WR_ContextMenu";
            this.WR_ContextMenu.Size = new System.Drawing.Size(179, 70);
            this.WR_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            this.WR_ContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            this.WR_ContextMenu.MouseLeave += new System.EventHandler(this.deck_ContextMenu_MouseLeave);
            // 
            // viewWaitingRoomMenuItem
            // 
            this.viewWaitingRoomMenuItem.Name = "viewWaitingRoomMenuItem";
            this.viewWaitingRoomMenuItem.Size = new System.Drawing.Size(178, 22);
            this.viewWaitingRoomMenuItem.Text = "View Waiting Room";
            // 
            // returnToDeckMenuItem
            // 
            this.returnToDeckMenuItem.Name = "returnToDeckMenuItem";
            this.returnToDeckMenuItem.Size = new System.Drawing.Size(178, 22);
            this.returnToDeckMenuItem.Text = "Return to Deck";
            // 
            // returnTopCardToolStripMenuItem
            // 
            this.returnTopCardToolStripMenuItem.Name = "returnTopCardToolStripMenuItem";
            this.returnTopCardToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.returnTopCardToolStripMenuItem.Text = "Return Top Card";
            // 
            // clock_ContextMenu
            // 
            this.clock_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clockToStageMenuItem,
            this.clockToWaitingRoomMenuItem,
            this.clockToHandMenuItem,
            this.clockToStockMenuItem,
            this.clockToTopDeckMenuItem,
            this.clockToBottomDeckMenuItem,
            this.clockToLevelMenuItem,
            this.clockToMemoryMenuItem});
            this.clock_ContextMenu.Name = "clock_ContextMenu";
            this.clock_ContextMenu.Size = new System.Drawing.Size(168, 180);
            this.clock_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            this.clock_ContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            this.clock_ContextMenu.MouseLeave += new System.EventHandler(this.deck_ContextMenu_MouseLeave);
            // 
            // clockToStageMenuItem
            // 
            this.clockToStageMenuItem.Name = "clockToStageMenuItem";
            this.clockToStageMenuItem.Size = new System.Drawing.Size(167, 22);
            this.clockToStageMenuItem.Text = "To Stage";
            // 
            // clockToWaitingRoomMenuItem
            // 
            this.clockToWaitingRoomMenuItem.Name = "clockToWaitingRoomMenuItem";
            this.clockToWaitingRoomMenuItem.Size = new System.Drawing.Size(167, 22);
            this.clockToWaitingRoomMenuItem.Text = "To Waiting Room";
            // 
            // clockToHandMenuItem
            // 
            this.clockToHandMenuItem.Name = "clockToHandMenuItem";
            this.clockToHandMenuItem.Size = new System.Drawing.Size(167, 22);
            this.clockToHandMenuItem.Text = "To Hand";
            // 
            // clockToStockMenuItem
            // 
            this.clockToStockMenuItem.Name = "clockToStockMenuItem";
            this.clockToStockMenuItem.Size = new System.Drawing.Size(167, 22);
            this.clockToStockMenuItem.Text = "To Stock";
            // 
            // clockToTopDeckMenuItem
            // 
            this.clockToTopDeckMenuItem.Name = "clockToTopDeckMenuItem";
            this.clockToTopDeckMenuItem.Size = new System.Drawing.Size(167, 22);
            this.clockToTopDeckMenuItem.Text = "To Top Deck";
            // 
            // clockToBottomDeckMenuItem
            // 
            this.clockToBottomDeckMenuItem.Name = "clockToBottomDeckMenuItem";
            this.clockToBottomDeckMenuItem.Size = new System.Drawing.Size(167, 22);
            this.clockToBottomDeckMenuItem.Text = "To Bottom Deck";
            // 
            // clockToLevelMenuItem
            // 
            this.clockToLevelMenuItem.Name = "clockToLevelMenuItem";
            this.clockToLevelMenuItem.Size = new System.Drawing.Size(167, 22);
            this.clockToLevelMenuItem.Text = "To Level";
            // 
            // clockToMemoryMenuItem
            // 
            this.clockToMemoryMenuItem.Name = "clockToMemoryMenuItem";
            this.clockToMemoryMenuItem.Size = new System.Drawing.Size(167, 22);
            this.clockToMemoryMenuItem.Text = "To Memory";
            // 
            // Level_ContextMenu
            // 
            this.Level_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.levelToStageMenuItem,
            this.levelToWaitingRoomMenuItem,
            this.levelToHandMenuItem,
            this.levelToStockMenuItem,
            this.levelToTopDeckMenuItem,
            this.levelToBottomDeckMenuItem,
            this.levelToMemoryMenuItem});
            this.Level_ContextMenu.Name = "Level_ContextMenu";
            this.Level_ContextMenu.Size = new System.Drawing.Size(168, 158);
            this.Level_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            this.Level_ContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            this.Level_ContextMenu.MouseLeave += new System.EventHandler(this.deck_ContextMenu_MouseLeave);
            // 
            // levelToStageMenuItem
            // 
            this.levelToStageMenuItem.Name = "levelToStageMenuItem";
            this.levelToStageMenuItem.Size = new System.Drawing.Size(167, 22);
            this.levelToStageMenuItem.Text = "To Stage";
            this.levelToStageMenuItem.Visible = false;
            // 
            // levelToWaitingRoomMenuItem
            // 
            this.levelToWaitingRoomMenuItem.Name = "levelToWaitingRoomMenuItem";
            this.levelToWaitingRoomMenuItem.Size = new System.Drawing.Size(167, 22);
            this.levelToWaitingRoomMenuItem.Text = "To Waiting Room";
            // 
            // levelToHandMenuItem
            // 
            this.levelToHandMenuItem.Name = "levelToHandMenuItem";
            this.levelToHandMenuItem.Size = new System.Drawing.Size(167, 22);
            this.levelToHandMenuItem.Text = "To Hand";
            // 
            // levelToStockMenuItem
            // 
            this.levelToStockMenuItem.Name = "levelToStockMenuItem";
            this.levelToStockMenuItem.Size = new System.Drawing.Size(167, 22);
            this.levelToStockMenuItem.Text = "To Stock";
            // 
            // levelToTopDeckMenuItem
            // 
            this.levelToTopDeckMenuItem.Name = "levelToTopDeckMenuItem";
            this.levelToTopDeckMenuItem.Size = new System.Drawing.Size(167, 22);
            this.levelToTopDeckMenuItem.Text = "To Top Deck";
            // 
            // levelToBottomDeckMenuItem
            // 
            this.levelToBottomDeckMenuItem.Name = "levelToBottomDeckMenuItem";
            this.levelToBottomDeckMenuItem.Size = new System.Drawing.Size(167, 22);
            this.levelToBottomDeckMenuItem.Text = "To Bottom Deck";
            // 
            // levelToMemoryMenuItem
            // 
            this.levelToMemoryMenuItem.Name = "levelToMemoryMenuItem";
            this.levelToMemoryMenuItem.Size = new System.Drawing.Size(167, 22);
            this.levelToMemoryMenuItem.Text = "To Memory";
            // 
            // Climax_ContextMenu
            // 
            this.Climax_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.climaxToWaitingRoomMenuItem,
            this.climaxToHandMenuItem,
            this.climaxToStockMenuItem,
            this.climaxToTopDeckMenuItem,
            this.climaxToBottomDeckMenuItem,
            this.climaxToClockMenuItem,
            this.climaxToMemoryMenuItem});
            this.Climax_ContextMenu.Name = "Climax_ContextMenu";
            this.Climax_ContextMenu.Size = new System.Drawing.Size(168, 158);
            this.Climax_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenu_Opening);
            this.Climax_ContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            this.Climax_ContextMenu.MouseLeave += new System.EventHandler(this.deck_ContextMenu_MouseLeave);
            // 
            // climaxToWaitingRoomMenuItem
            // 
            this.climaxToWaitingRoomMenuItem.Name = "climaxToWaitingRoomMenuItem";
            this.climaxToWaitingRoomMenuItem.Size = new System.Drawing.Size(167, 22);
            this.climaxToWaitingRoomMenuItem.Text = "To Waiting Room";
            // 
            // climaxToHandMenuItem
            // 
            this.climaxToHandMenuItem.Name = "climaxToHandMenuItem";
            this.climaxToHandMenuItem.Size = new System.Drawing.Size(167, 22);
            this.climaxToHandMenuItem.Text = "To Hand";
            // 
            // climaxToStockMenuItem
            // 
            this.climaxToStockMenuItem.Name = "climaxToStockMenuItem";
            this.climaxToStockMenuItem.Size = new System.Drawing.Size(167, 22);
            this.climaxToStockMenuItem.Text = "To Stock";
            // 
            // climaxToTopDeckMenuItem
            // 
            this.climaxToTopDeckMenuItem.Name = "climaxToTopDeckMenuItem";
            this.climaxToTopDeckMenuItem.Size = new System.Drawing.Size(167, 22);
            this.climaxToTopDeckMenuItem.Text = "To Top Deck";
            // 
            // climaxToBottomDeckMenuItem
            // 
            this.climaxToBottomDeckMenuItem.Name = "climaxToBottomDeckMenuItem";
            this.climaxToBottomDeckMenuItem.Size = new System.Drawing.Size(167, 22);
            this.climaxToBottomDeckMenuItem.Text = "To Bottom Deck";
            // 
            // climaxToClockMenuItem
            // 
            this.climaxToClockMenuItem.Name = "climaxToClockMenuItem";
            this.climaxToClockMenuItem.Size = new System.Drawing.Size(167, 22);
            this.climaxToClockMenuItem.Text = "To Clock";
            // 
            // climaxToMemoryMenuItem
            // 
            this.climaxToMemoryMenuItem.Name = "climaxToMemoryMenuItem";
            this.climaxToMemoryMenuItem.Size = new System.Drawing.Size(167, 22);
            this.climaxToMemoryMenuItem.Text = "To Memory";
            // 
            // Stock_ContextMenu
            // 
            this.Stock_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.payCostMenuItem,
            this.viewStockMenuItem,
            this.stockToWaitingRoomMenuItem});
            this.Stock_ContextMenu.Name = "Stock_ContextMenu";
            this.Stock_ContextMenu.Size = new System.Drawing.Size(194, 70);
            this.Stock_ContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.Stock_ContextMenu_Opening);
            this.Stock_ContextMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenu_ItemClicked);
            this.Stock_ContextMenu.MouseLeave += new System.EventHandler(this.deck_ContextMenu_MouseLeave);
            // 
            // payCostMenuItem
            // 
            this.payCostMenuItem.Name = "payCostMenuItem";
            this.payCostMenuItem.Size = new System.Drawing.Size(193, 22);
            this.payCostMenuItem.Text = "Pay Cost";
            this.payCostMenuItem.ToolTipText = "Pay one cost";
            // 
            // viewStockMenuItem
            // 
            this.viewStockMenuItem.Name = "viewStockMenuItem";
            this.viewStockMenuItem.Size = new System.Drawing.Size(193, 22);
            this.viewStockMenuItem.Text = "View Stock";
            this.viewStockMenuItem.ToolTipText = "View all stock card";
            // 
            // stockToWaitingRoomMenuItem
            // 
            this.stockToWaitingRoomMenuItem.Name = "stockToWaitingRoomMenuItem";
            this.stockToWaitingRoomMenuItem.Size = new System.Drawing.Size(193, 22);
            this.stockToWaitingRoomMenuItem.Text = "Send to Waiting Room";
            this.stockToWaitingRoomMenuItem.ToolTipText = "Send one card in stock to Waiting Room";
            // 
            // myHandZone
            // 
            this.myHandZone.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.myHandZone.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myHandZone.Location = new System.Drawing.Point(355, 604);
            this.myHandZone.Name = "myHandZone";
            this.myHandZone.Size = new System.Drawing.Size(611, 114);
            this.myHandZone.TabIndex = 92;
            // 
            // btnDraw
            // 
            this.btnDraw.Location = new System.Drawing.Point(1133, 457);
            this.btnDraw.Name = "btnDraw";
            this.btnDraw.Size = new System.Drawing.Size(77, 30);
            this.btnDraw.TabIndex = 93;
            this.btnDraw.Text = "Draw";
            this.btnDraw.UseVisualStyleBackColor = true;
            this.btnDraw.Visible = false;
            this.btnDraw.Click += new System.EventHandler(this.btnDraw_Click);
            // 
            // myDeckNumber
            // 
            this.myDeckNumber.AutoSize = true;
            this.myDeckNumber.BackColor = System.Drawing.SystemColors.Control;
            this.myDeckNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.myDeckNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.myDeckNumber.Location = new System.Drawing.Point(877, 536);
            this.myDeckNumber.Name = "myDeckNumber";
            this.myDeckNumber.Size = new System.Drawing.Size(27, 20);
            this.myDeckNumber.TabIndex = 94;
            this.myDeckNumber.Text = "00";
            // 
            // myWRNumber
            // 
            this.myWRNumber.AutoSize = true;
            this.myWRNumber.BackColor = System.Drawing.SystemColors.Control;
            this.myWRNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.myWRNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.myWRNumber.Location = new System.Drawing.Point(877, 436);
            this.myWRNumber.Name = "myWRNumber";
            this.myWRNumber.Size = new System.Drawing.Size(27, 20);
            this.myWRNumber.TabIndex = 95;
            this.myWRNumber.Text = "00";
            // 
            // oppWRNumber
            // 
            this.oppWRNumber.AutoSize = true;
            this.oppWRNumber.BackColor = System.Drawing.SystemColors.Control;
            this.oppWRNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.oppWRNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.oppWRNumber.Location = new System.Drawing.Point(348, 154);
            this.oppWRNumber.Name = "oppWRNumber";
            this.oppWRNumber.Size = new System.Drawing.Size(27, 20);
            this.oppWRNumber.TabIndex = 96;
            this.oppWRNumber.Text = "00";
            // 
            // oppDeckNumber
            // 
            this.oppDeckNumber.AutoSize = true;
            this.oppDeckNumber.BackColor = System.Drawing.SystemColors.Control;
            this.oppDeckNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.oppDeckNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.oppDeckNumber.Location = new System.Drawing.Point(348, 55);
            this.oppDeckNumber.Name = "oppDeckNumber";
            this.oppDeckNumber.Size = new System.Drawing.Size(27, 20);
            this.oppDeckNumber.TabIndex = 97;
            this.oppDeckNumber.Text = "00";
            // 
            // myStockNumber
            // 
            this.myStockNumber.AutoSize = true;
            this.myStockNumber.BackColor = System.Drawing.SystemColors.Control;
            this.myStockNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.myStockNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.myStockNumber.Location = new System.Drawing.Point(279, 411);
            this.myStockNumber.Name = "myStockNumber";
            this.myStockNumber.Size = new System.Drawing.Size(27, 20);
            this.myStockNumber.TabIndex = 105;
            this.myStockNumber.Text = "00";
            // 
            // btnShuffle
            // 
            this.btnShuffle.Location = new System.Drawing.Point(1133, 360);
            this.btnShuffle.Name = "btnShuffle";
            this.btnShuffle.Size = new System.Drawing.Size(77, 30);
            this.btnShuffle.TabIndex = 106;
            this.btnShuffle.Text = "Shuffle";
            this.btnShuffle.UseVisualStyleBackColor = true;
            this.btnShuffle.Visible = false;
            this.btnShuffle.Click += new System.EventHandler(this.btnShuffle_Click);
            // 
            // btnTrigger
            // 
            this.btnTrigger.Location = new System.Drawing.Point(1082, 385);
            this.btnTrigger.Name = "btnTrigger";
            this.btnTrigger.Size = new System.Drawing.Size(77, 30);
            this.btnTrigger.TabIndex = 107;
            this.btnTrigger.Text = "Trigger";
            this.btnTrigger.UseVisualStyleBackColor = true;
            this.btnTrigger.Visible = false;
            this.btnTrigger.Click += new System.EventHandler(this.btnTrigger_Click);
            // 
            // btnConcentrate
            // 
            this.btnConcentrate.Location = new System.Drawing.Point(1133, 396);
            this.btnConcentrate.Name = "btnConcentrate";
            this.btnConcentrate.Size = new System.Drawing.Size(77, 30);
            this.btnConcentrate.TabIndex = 108;
            this.btnConcentrate.Text = "Concentrate";
            this.btnConcentrate.UseVisualStyleBackColor = true;
            this.btnConcentrate.Visible = false;
            this.btnConcentrate.Click += new System.EventHandler(this.btnConcentrate_Click);
            // 
            // OppCharPower3
            // 
            this.OppCharPower3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OppCharPower3.Location = new System.Drawing.Point(491, 222);
            this.OppCharPower3.Name = "OppCharPower3";
            this.OppCharPower3.ReadOnly = true;
            this.OppCharPower3.Size = new System.Drawing.Size(65, 20);
            this.OppCharPower3.TabIndex = 111;
            this.OppCharPower3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // OppCharPower2
            // 
            this.OppCharPower2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OppCharPower2.Location = new System.Drawing.Point(590, 222);
            this.OppCharPower2.Name = "OppCharPower2";
            this.OppCharPower2.ReadOnly = true;
            this.OppCharPower2.Size = new System.Drawing.Size(65, 20);
            this.OppCharPower2.TabIndex = 112;
            this.OppCharPower2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // OppCharPower1
            // 
            this.OppCharPower1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OppCharPower1.Location = new System.Drawing.Point(685, 222);
            this.OppCharPower1.Name = "OppCharPower1";
            this.OppCharPower1.ReadOnly = true;
            this.OppCharPower1.Size = new System.Drawing.Size(65, 20);
            this.OppCharPower1.TabIndex = 113;
            this.OppCharPower1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // OppCharPower5
            // 
            this.OppCharPower5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OppCharPower5.Location = new System.Drawing.Point(532, 119);
            this.OppCharPower5.Name = "OppCharPower5";
            this.OppCharPower5.ReadOnly = true;
            this.OppCharPower5.Size = new System.Drawing.Size(65, 20);
            this.OppCharPower5.TabIndex = 114;
            this.OppCharPower5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // OppCharPower4
            // 
            this.OppCharPower4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OppCharPower4.Location = new System.Drawing.Point(647, 119);
            this.OppCharPower4.Name = "OppCharPower4";
            this.OppCharPower4.ReadOnly = true;
            this.OppCharPower4.Size = new System.Drawing.Size(65, 20);
            this.OppCharPower4.TabIndex = 115;
            this.OppCharPower4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // oppStockNumber
            // 
            this.oppStockNumber.AutoSize = true;
            this.oppStockNumber.BackColor = System.Drawing.SystemColors.Control;
            this.oppStockNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.oppStockNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.oppStockNumber.Location = new System.Drawing.Point(929, 180);
            this.oppStockNumber.Name = "oppStockNumber";
            this.oppStockNumber.Size = new System.Drawing.Size(27, 20);
            this.oppStockNumber.TabIndex = 116;
            this.oppStockNumber.Text = "00";
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(1133, 421);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(77, 30);
            this.btnReturn.TabIndex = 120;
            this.btnReturn.Text = "Return Deck";
            this.btnReturn.UseVisualStyleBackColor = true;
            this.btnReturn.Visible = false;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // powerChar1
            // 
            this.powerChar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.powerChar1.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.powerChar1.Location = new System.Drawing.Point(491, 370);
            this.powerChar1.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.powerChar1.Name = "powerChar1";
            this.powerChar1.Size = new System.Drawing.Size(65, 20);
            this.powerChar1.TabIndex = 121;
            this.powerChar1.Tag = "1";
            this.powerChar1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.powerChar1.ValueChanged += new System.EventHandler(this.powerChar_ValueChanged);
            this.powerChar1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.powerChar_KeyDown);
            // 
            // powerChar2
            // 
            this.powerChar2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.powerChar2.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.powerChar2.Location = new System.Drawing.Point(590, 370);
            this.powerChar2.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.powerChar2.Name = "powerChar2";
            this.powerChar2.Size = new System.Drawing.Size(65, 20);
            this.powerChar2.TabIndex = 122;
            this.powerChar2.Tag = "2";
            this.powerChar2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.powerChar2.ValueChanged += new System.EventHandler(this.powerChar_ValueChanged);
            this.powerChar2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.powerChar_KeyDown);
            // 
            // powerChar3
            // 
            this.powerChar3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.powerChar3.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.powerChar3.Location = new System.Drawing.Point(685, 370);
            this.powerChar3.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.powerChar3.Name = "powerChar3";
            this.powerChar3.Size = new System.Drawing.Size(65, 20);
            this.powerChar3.TabIndex = 123;
            this.powerChar3.Tag = "3";
            this.powerChar3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.powerChar3.ValueChanged += new System.EventHandler(this.powerChar_ValueChanged);
            this.powerChar3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.powerChar_KeyDown);
            // 
            // powerChar4
            // 
            this.powerChar4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.powerChar4.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.powerChar4.Location = new System.Drawing.Point(532, 471);
            this.powerChar4.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.powerChar4.Name = "powerChar4";
            this.powerChar4.Size = new System.Drawing.Size(65, 20);
            this.powerChar4.TabIndex = 124;
            this.powerChar4.Tag = "4";
            this.powerChar4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.powerChar4.ValueChanged += new System.EventHandler(this.powerChar_ValueChanged);
            this.powerChar4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.powerChar_KeyDown);
            // 
            // powerChar5
            // 
            this.powerChar5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.powerChar5.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.powerChar5.Location = new System.Drawing.Point(647, 471);
            this.powerChar5.Maximum = new decimal(new int[] {
            50000,
            0,
            0,
            0});
            this.powerChar5.Name = "powerChar5";
            this.powerChar5.Size = new System.Drawing.Size(65, 20);
            this.powerChar5.TabIndex = 125;
            this.powerChar5.Tag = "5";
            this.powerChar5.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.powerChar5.ValueChanged += new System.EventHandler(this.powerChar_ValueChanged);
            this.powerChar5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.powerChar_KeyDown);
            // 
            // btnDiscard
            // 
            this.btnDiscard.Location = new System.Drawing.Point(272, 649);
            this.btnDiscard.Name = "btnDiscard";
            this.btnDiscard.Size = new System.Drawing.Size(77, 30);
            this.btnDiscard.TabIndex = 126;
            this.btnDiscard.Text = "Discard";
            this.btnDiscard.UseVisualStyleBackColor = true;
            this.btnDiscard.Click += new System.EventHandler(this.btnDiscard_Click);
            // 
            // btnReveal
            // 
            this.btnReveal.Location = new System.Drawing.Point(272, 614);
            this.btnReveal.Name = "btnReveal";
            this.btnReveal.Size = new System.Drawing.Size(77, 30);
            this.btnReveal.TabIndex = 127;
            this.btnReveal.Text = "Reveal";
            this.btnReveal.UseVisualStyleBackColor = true;
            this.btnReveal.Click += new System.EventHandler(this.btnReveal_Click);
            // 
            // txtOppInfo
            // 
            this.txtOppInfo.Location = new System.Drawing.Point(1017, 55);
            this.txtOppInfo.Name = "txtOppInfo";
            this.txtOppInfo.ReadOnly = true;
            this.txtOppInfo.Size = new System.Drawing.Size(245, 145);
            this.txtOppInfo.TabIndex = 128;
            this.txtOppInfo.Text = "";
            // 
            // lblOppInfo
            // 
            this.lblOppInfo.AutoSize = true;
            this.lblOppInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblOppInfo.Location = new System.Drawing.Point(1024, 21);
            this.lblOppInfo.Name = "lblOppInfo";
            this.lblOppInfo.Size = new System.Drawing.Size(228, 20);
            this.lblOppInfo.TabIndex = 129;
            this.lblOppInfo.Text = "Your Opponent Information";
            // 
            // txtLogger
            // 
            this.txtLogger.Location = new System.Drawing.Point(0, 0);
            this.txtLogger.Name = "txtLogger";
            this.txtLogger.ReadOnly = true;
            this.txtLogger.Size = new System.Drawing.Size(237, 276);
            this.txtLogger.TabIndex = 132;
            this.txtLogger.Text = "";
            // 
            // txtChat
            // 
            this.txtChat.Location = new System.Drawing.Point(1017, 517);
            this.txtChat.Name = "txtChat";
            this.txtChat.Size = new System.Drawing.Size(245, 20);
            this.txtChat.TabIndex = 141;
            this.txtChat.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChat_KeyDown);
            // 
            // myMemoryNumber
            // 
            this.myMemoryNumber.AutoSize = true;
            this.myMemoryNumber.BackColor = System.Drawing.SystemColors.Control;
            this.myMemoryNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.myMemoryNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.myMemoryNumber.Location = new System.Drawing.Point(882, 344);
            this.myMemoryNumber.Name = "myMemoryNumber";
            this.myMemoryNumber.Size = new System.Drawing.Size(27, 20);
            this.myMemoryNumber.TabIndex = 146;
            this.myMemoryNumber.Text = "00";
            // 
            // oppMemoryNumber
            // 
            this.oppMemoryNumber.AutoSize = true;
            this.oppMemoryNumber.BackColor = System.Drawing.SystemColors.Control;
            this.oppMemoryNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.oppMemoryNumber.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.oppMemoryNumber.Location = new System.Drawing.Point(333, 242);
            this.oppMemoryNumber.Name = "oppMemoryNumber";
            this.oppMemoryNumber.Size = new System.Drawing.Size(27, 20);
            this.oppMemoryNumber.TabIndex = 147;
            this.oppMemoryNumber.Text = "00";
            // 
            // logTab
            // 
            this.logTab.Controls.Add(this.chatTabPage);
            this.logTab.Controls.Add(this.logsTabPage);
            this.logTab.Location = new System.Drawing.Point(1017, 209);
            this.logTab.Name = "logTab";
            this.logTab.SelectedIndex = 0;
            this.logTab.Size = new System.Drawing.Size(245, 302);
            this.logTab.TabIndex = 148;
            // 
            // chatTabPage
            // 
            this.chatTabPage.Controls.Add(this.txtChatLog);
            this.chatTabPage.Location = new System.Drawing.Point(4, 22);
            this.chatTabPage.Name = "chatTabPage";
            this.chatTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.chatTabPage.Size = new System.Drawing.Size(237, 276);
            this.chatTabPage.TabIndex = 0;
            this.chatTabPage.Text = "Chat";
            this.chatTabPage.UseVisualStyleBackColor = true;
            // 
            // txtChatLog
            // 
            this.txtChatLog.Location = new System.Drawing.Point(0, 0);
            this.txtChatLog.Name = "txtChatLog";
            this.txtChatLog.ReadOnly = true;
            this.txtChatLog.Size = new System.Drawing.Size(237, 276);
            this.txtChatLog.TabIndex = 133;
            this.txtChatLog.Text = "";
            // 
            // logsTabPage
            // 
            this.logsTabPage.Controls.Add(this.txtLogger);
            this.logsTabPage.Location = new System.Drawing.Point(4, 22);
            this.logsTabPage.Name = "logsTabPage";
            this.logsTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.logsTabPage.Size = new System.Drawing.Size(237, 276);
            this.logsTabPage.TabIndex = 1;
            this.logsTabPage.Text = "Logs";
            this.logsTabPage.UseVisualStyleBackColor = true;
            // 
            // btnReconnect
            // 
            this.btnReconnect.Location = new System.Drawing.Point(1017, 543);
            this.btnReconnect.Name = "btnReconnect";
            this.btnReconnect.Size = new System.Drawing.Size(75, 23);
            this.btnReconnect.TabIndex = 149;
            this.btnReconnect.Text = "Reconnect";
            this.btnReconnect.UseVisualStyleBackColor = true;
            this.btnReconnect.Click += new System.EventHandler(this.btnReconnect_Click);
            // 
            // oppHand
            // 
            this.oppHand.BackColor = System.Drawing.Color.Transparent;
            this.oppHand.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oppHand.Location = new System.Drawing.Point(578, -25);
            this.oppHand.Name = "oppHand";
            this.oppHand.Size = new System.Drawing.Size(65, 91);
            this.oppHand.TabIndex = 130;
            this.oppHand.TabStop = false;
            this.oppHand.Visible = false;
            // 
            // oppClock7
            // 
            this.oppClock7.BackColor = System.Drawing.Color.Transparent;
            this.oppClock7.Location = new System.Drawing.Point(507, 12);
            this.oppClock7.Name = "oppClock7";
            this.oppClock7.Size = new System.Drawing.Size(65, 91);
            this.oppClock7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppClock7.TabIndex = 91;
            this.oppClock7.TabStop = false;
            // 
            // oppClock6
            // 
            this.oppClock6.BackColor = System.Drawing.Color.Transparent;
            this.oppClock6.Location = new System.Drawing.Point(532, 12);
            this.oppClock6.Name = "oppClock6";
            this.oppClock6.Size = new System.Drawing.Size(65, 91);
            this.oppClock6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppClock6.TabIndex = 90;
            this.oppClock6.TabStop = false;
            // 
            // oppClock5
            // 
            this.oppClock5.BackColor = System.Drawing.Color.Transparent;
            this.oppClock5.Location = new System.Drawing.Point(557, 12);
            this.oppClock5.Name = "oppClock5";
            this.oppClock5.Size = new System.Drawing.Size(65, 91);
            this.oppClock5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppClock5.TabIndex = 89;
            this.oppClock5.TabStop = false;
            // 
            // oppClock4
            // 
            this.oppClock4.BackColor = System.Drawing.Color.Transparent;
            this.oppClock4.Location = new System.Drawing.Point(582, 12);
            this.oppClock4.Name = "oppClock4";
            this.oppClock4.Size = new System.Drawing.Size(65, 91);
            this.oppClock4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppClock4.TabIndex = 88;
            this.oppClock4.TabStop = false;
            // 
            // oppClock3
            // 
            this.oppClock3.BackColor = System.Drawing.Color.Transparent;
            this.oppClock3.Location = new System.Drawing.Point(607, 12);
            this.oppClock3.Name = "oppClock3";
            this.oppClock3.Size = new System.Drawing.Size(65, 91);
            this.oppClock3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppClock3.TabIndex = 87;
            this.oppClock3.TabStop = false;
            // 
            // oppClock2
            // 
            this.oppClock2.BackColor = System.Drawing.Color.Transparent;
            this.oppClock2.Location = new System.Drawing.Point(632, 12);
            this.oppClock2.Name = "oppClock2";
            this.oppClock2.Size = new System.Drawing.Size(65, 91);
            this.oppClock2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppClock2.TabIndex = 86;
            this.oppClock2.TabStop = false;
            // 
            // oppClock1
            // 
            this.oppClock1.BackColor = System.Drawing.Color.Transparent;
            this.oppClock1.Location = new System.Drawing.Point(657, 12);
            this.oppClock1.Name = "oppClock1";
            this.oppClock1.Size = new System.Drawing.Size(65, 91);
            this.oppClock1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppClock1.TabIndex = 85;
            this.oppClock1.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2.Location = new System.Drawing.Point(224, 112);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(65, 91);
            this.pictureBox2.TabIndex = 131;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            // 
            // myStock1
            // 
            this.myStock1.BackColor = System.Drawing.SystemColors.Control;
            this.myStock1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myStock1.ContextMenuStrip = this.Stock_ContextMenu;
            this.myStock1.Image = global::WSBuilder.Properties.Resources.back;
            this.myStock1.Location = new System.Drawing.Point(245, 340);
            this.myStock1.Name = "myStock1";
            this.myStock1.Size = new System.Drawing.Size(91, 65);
            this.myStock1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myStock1.TabIndex = 44;
            this.myStock1.TabStop = false;
            this.myStock1.Click += new System.EventHandler(this.myStock1_Click);
            this.myStock1.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(893, 88);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(91, 65);
            this.pictureBox1.TabIndex = 98;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // oppLevel3
            // 
            this.oppLevel3.BackColor = System.Drawing.Color.Transparent;
            this.oppLevel3.Location = new System.Drawing.Point(785, 109);
            this.oppLevel3.Name = "oppLevel3";
            this.oppLevel3.Size = new System.Drawing.Size(91, 65);
            this.oppLevel3.TabIndex = 84;
            this.oppLevel3.TabStop = false;
            this.oppLevel3.Visible = false;
            // 
            // oppLevel2
            // 
            this.oppLevel2.BackColor = System.Drawing.Color.Transparent;
            this.oppLevel2.Location = new System.Drawing.Point(785, 74);
            this.oppLevel2.Name = "oppLevel2";
            this.oppLevel2.Size = new System.Drawing.Size(91, 65);
            this.oppLevel2.TabIndex = 83;
            this.oppLevel2.TabStop = false;
            this.oppLevel2.Visible = false;
            // 
            // oppLevel1
            // 
            this.oppLevel1.BackColor = System.Drawing.Color.Transparent;
            this.oppLevel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oppLevel1.Location = new System.Drawing.Point(785, 38);
            this.oppLevel1.Name = "oppLevel1";
            this.oppLevel1.Size = new System.Drawing.Size(91, 65);
            this.oppLevel1.TabIndex = 82;
            this.oppLevel1.TabStop = false;
            // 
            // oppChar4
            // 
            this.oppChar4.BackColor = System.Drawing.Color.Transparent;
            this.oppChar4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.oppChar4.Location = new System.Drawing.Point(647, 109);
            this.oppChar4.Name = "oppChar4";
            this.oppChar4.Size = new System.Drawing.Size(65, 91);
            this.oppChar4.TabIndex = 81;
            this.oppChar4.TabStop = false;
            // 
            // oppChar5
            // 
            this.oppChar5.BackColor = System.Drawing.Color.Transparent;
            this.oppChar5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.oppChar5.Location = new System.Drawing.Point(532, 109);
            this.oppChar5.Name = "oppChar5";
            this.oppChar5.Size = new System.Drawing.Size(65, 91);
            this.oppChar5.TabIndex = 80;
            this.oppChar5.TabStop = false;
            // 
            // oppDeck
            // 
            this.oppDeck.BackColor = System.Drawing.SystemColors.Control;
            this.oppDeck.Image = global::WSBuilder.Properties.Resources.back;
            this.oppDeck.Location = new System.Drawing.Point(381, 21);
            this.oppDeck.Name = "oppDeck";
            this.oppDeck.Size = new System.Drawing.Size(65, 91);
            this.oppDeck.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppDeck.TabIndex = 79;
            this.oppDeck.TabStop = false;
            // 
            // oppWaitingRoom
            // 
            this.oppWaitingRoom.BackColor = System.Drawing.Color.Transparent;
            this.oppWaitingRoom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.oppWaitingRoom.Location = new System.Drawing.Point(381, 119);
            this.oppWaitingRoom.Name = "oppWaitingRoom";
            this.oppWaitingRoom.Size = new System.Drawing.Size(65, 91);
            this.oppWaitingRoom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppWaitingRoom.TabIndex = 78;
            this.oppWaitingRoom.TabStop = false;
            this.oppWaitingRoom.Click += new System.EventHandler(this.viewOppWaitingRoom_Click);
            // 
            // oppClimax
            // 
            this.oppClimax.BackColor = System.Drawing.Color.Transparent;
            this.oppClimax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.oppClimax.Location = new System.Drawing.Point(785, 222);
            this.oppClimax.Name = "oppClimax";
            this.oppClimax.Size = new System.Drawing.Size(91, 65);
            this.oppClimax.TabIndex = 77;
            this.oppClimax.TabStop = false;
            // 
            // oppMemory
            // 
            this.oppMemory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.oppMemory.Location = new System.Drawing.Point(369, 222);
            this.oppMemory.Name = "oppMemory";
            this.oppMemory.Size = new System.Drawing.Size(91, 65);
            this.oppMemory.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppMemory.TabIndex = 76;
            this.oppMemory.TabStop = false;
            this.oppMemory.Click += new System.EventHandler(this.viewOppMemoryClick);
            // 
            // oppStock1
            // 
            this.oppStock1.BackColor = System.Drawing.SystemColors.Control;
            this.oppStock1.Image = global::WSBuilder.Properties.Resources.back;
            this.oppStock1.Location = new System.Drawing.Point(893, 208);
            this.oppStock1.Name = "oppStock1";
            this.oppStock1.Size = new System.Drawing.Size(91, 65);
            this.oppStock1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppStock1.TabIndex = 75;
            this.oppStock1.TabStop = false;
            // 
            // myClimax
            // 
            this.myClimax.BackColor = System.Drawing.Color.Transparent;
            this.myClimax.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myClimax.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myClimax.ContextMenuStrip = this.Climax_ContextMenu;
            this.myClimax.Location = new System.Drawing.Point(369, 325);
            this.myClimax.Name = "myClimax";
            this.myClimax.Size = new System.Drawing.Size(91, 65);
            this.myClimax.TabIndex = 43;
            this.myClimax.TabStop = false;
            this.myClimax.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myLevel3
            // 
            this.myLevel3.BackColor = System.Drawing.Color.Transparent;
            this.myLevel3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myLevel3.ContextMenuStrip = this.Level_ContextMenu;
            this.myLevel3.Location = new System.Drawing.Point(369, 436);
            this.myLevel3.Name = "myLevel3";
            this.myLevel3.Size = new System.Drawing.Size(91, 65);
            this.myLevel3.TabIndex = 42;
            this.myLevel3.TabStop = false;
            this.myLevel3.Visible = false;
            this.myLevel3.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myLevel2
            // 
            this.myLevel2.BackColor = System.Drawing.Color.Transparent;
            this.myLevel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myLevel2.ContextMenuStrip = this.Level_ContextMenu;
            this.myLevel2.Location = new System.Drawing.Point(369, 471);
            this.myLevel2.Name = "myLevel2";
            this.myLevel2.Size = new System.Drawing.Size(91, 65);
            this.myLevel2.TabIndex = 41;
            this.myLevel2.TabStop = false;
            this.myLevel2.Visible = false;
            this.myLevel2.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myLevel1
            // 
            this.myLevel1.BackColor = System.Drawing.Color.Transparent;
            this.myLevel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myLevel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myLevel1.ContextMenuStrip = this.Level_ContextMenu;
            this.myLevel1.Location = new System.Drawing.Point(369, 507);
            this.myLevel1.Name = "myLevel1";
            this.myLevel1.Size = new System.Drawing.Size(91, 65);
            this.myLevel1.TabIndex = 40;
            this.myLevel1.TabStop = false;
            this.myLevel1.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // oppChar1
            // 
            this.oppChar1.BackColor = System.Drawing.Color.Transparent;
            this.oppChar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.oppChar1.Location = new System.Drawing.Point(685, 208);
            this.oppChar1.Name = "oppChar1";
            this.oppChar1.Size = new System.Drawing.Size(65, 91);
            this.oppChar1.TabIndex = 39;
            this.oppChar1.TabStop = false;
            // 
            // oppChar2
            // 
            this.oppChar2.BackColor = System.Drawing.Color.Transparent;
            this.oppChar2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.oppChar2.Location = new System.Drawing.Point(590, 209);
            this.oppChar2.Name = "oppChar2";
            this.oppChar2.Size = new System.Drawing.Size(65, 91);
            this.oppChar2.TabIndex = 38;
            this.oppChar2.TabStop = false;
            // 
            // oppChar3
            // 
            this.oppChar3.BackColor = System.Drawing.Color.Transparent;
            this.oppChar3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.oppChar3.Location = new System.Drawing.Point(491, 209);
            this.oppChar3.Name = "oppChar3";
            this.oppChar3.Size = new System.Drawing.Size(65, 91);
            this.oppChar3.TabIndex = 37;
            this.oppChar3.TabStop = false;
            // 
            // myClock7
            // 
            this.myClock7.BackColor = System.Drawing.Color.Transparent;
            this.myClock7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myClock7.ContextMenuStrip = this.clock_ContextMenu;
            this.myClock7.Location = new System.Drawing.Point(657, 507);
            this.myClock7.Name = "myClock7";
            this.myClock7.Size = new System.Drawing.Size(65, 91);
            this.myClock7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myClock7.TabIndex = 36;
            this.myClock7.TabStop = false;
            this.myClock7.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myClock6
            // 
            this.myClock6.BackColor = System.Drawing.Color.Transparent;
            this.myClock6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myClock6.ContextMenuStrip = this.clock_ContextMenu;
            this.myClock6.Location = new System.Drawing.Point(632, 507);
            this.myClock6.Name = "myClock6";
            this.myClock6.Size = new System.Drawing.Size(65, 91);
            this.myClock6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myClock6.TabIndex = 35;
            this.myClock6.TabStop = false;
            this.myClock6.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myClock5
            // 
            this.myClock5.BackColor = System.Drawing.Color.Transparent;
            this.myClock5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myClock5.ContextMenuStrip = this.clock_ContextMenu;
            this.myClock5.Location = new System.Drawing.Point(607, 507);
            this.myClock5.Name = "myClock5";
            this.myClock5.Size = new System.Drawing.Size(65, 91);
            this.myClock5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myClock5.TabIndex = 34;
            this.myClock5.TabStop = false;
            this.myClock5.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myClock4
            // 
            this.myClock4.BackColor = System.Drawing.Color.Transparent;
            this.myClock4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myClock4.ContextMenuStrip = this.clock_ContextMenu;
            this.myClock4.Location = new System.Drawing.Point(582, 507);
            this.myClock4.Name = "myClock4";
            this.myClock4.Size = new System.Drawing.Size(65, 91);
            this.myClock4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myClock4.TabIndex = 33;
            this.myClock4.TabStop = false;
            this.myClock4.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myClock3
            // 
            this.myClock3.BackColor = System.Drawing.Color.Transparent;
            this.myClock3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myClock3.ContextMenuStrip = this.clock_ContextMenu;
            this.myClock3.Location = new System.Drawing.Point(557, 507);
            this.myClock3.Name = "myClock3";
            this.myClock3.Size = new System.Drawing.Size(65, 91);
            this.myClock3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myClock3.TabIndex = 32;
            this.myClock3.TabStop = false;
            this.myClock3.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myClock2
            // 
            this.myClock2.BackColor = System.Drawing.Color.Transparent;
            this.myClock2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myClock2.ContextMenuStrip = this.clock_ContextMenu;
            this.myClock2.Location = new System.Drawing.Point(532, 507);
            this.myClock2.Name = "myClock2";
            this.myClock2.Size = new System.Drawing.Size(65, 91);
            this.myClock2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myClock2.TabIndex = 31;
            this.myClock2.TabStop = false;
            this.myClock2.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myClock1
            // 
            this.myClock1.BackColor = System.Drawing.Color.Transparent;
            this.myClock1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myClock1.ContextMenuStrip = this.clock_ContextMenu;
            this.myClock1.Location = new System.Drawing.Point(507, 507);
            this.myClock1.Name = "myClock1";
            this.myClock1.Size = new System.Drawing.Size(65, 91);
            this.myClock1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myClock1.TabIndex = 30;
            this.myClock1.TabStop = false;
            this.myClock1.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myMemory
            // 
            this.myMemory.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myMemory.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myMemory.Location = new System.Drawing.Point(785, 325);
            this.myMemory.Name = "myMemory";
            this.myMemory.Size = new System.Drawing.Size(91, 65);
            this.myMemory.TabIndex = 29;
            this.myMemory.TabStop = false;
            this.myMemory.Click += new System.EventHandler(this.myMemory_Click);
            this.myMemory.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myWaitingRoom
            // 
            this.myWaitingRoom.BackColor = System.Drawing.Color.Transparent;
            this.myWaitingRoom.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myWaitingRoom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myWaitingRoom.ContextMenuStrip = this.WR_ContextMenu;
            this.myWaitingRoom.Location = new System.Drawing.Point(801, 400);
            this.myWaitingRoom.Name = "myWaitingRoom";
            this.myWaitingRoom.Size = new System.Drawing.Size(65, 91);
            this.myWaitingRoom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myWaitingRoom.TabIndex = 28;
            this.myWaitingRoom.TabStop = false;
            this.myWaitingRoom.Click += new System.EventHandler(this.myWaitingRoom_Click);
            this.myWaitingRoom.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myDeck
            // 
            this.myDeck.BackColor = System.Drawing.SystemColors.Control;
            this.myDeck.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myDeck.ContextMenuStrip = this.deck_ContextMenu;
            this.myDeck.Image = global::WSBuilder.Properties.Resources.back;
            this.myDeck.Location = new System.Drawing.Point(801, 500);
            this.myDeck.Name = "myDeck";
            this.myDeck.Size = new System.Drawing.Size(65, 91);
            this.myDeck.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myDeck.TabIndex = 27;
            this.myDeck.TabStop = false;
            this.myDeck.Click += new System.EventHandler(this.myDeck_Click);
            this.myDeck.MouseClick += new System.Windows.Forms.MouseEventHandler(this.myDeck_MouseClick);
            this.myDeck.MouseLeave += new System.EventHandler(this.control_MouseLeave);
            this.myDeck.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myChar5
            // 
            this.myChar5.BackColor = System.Drawing.Color.Transparent;
            this.myChar5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myChar5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myChar5.ContextMenuStrip = this.contextMenu;
            this.myChar5.Location = new System.Drawing.Point(647, 410);
            this.myChar5.Name = "myChar5";
            this.myChar5.Size = new System.Drawing.Size(65, 91);
            this.myChar5.TabIndex = 26;
            this.myChar5.TabStop = false;
            this.myChar5.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myChar4
            // 
            this.myChar4.BackColor = System.Drawing.Color.Transparent;
            this.myChar4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myChar4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myChar4.ContextMenuStrip = this.contextMenu;
            this.myChar4.Location = new System.Drawing.Point(532, 410);
            this.myChar4.Name = "myChar4";
            this.myChar4.Size = new System.Drawing.Size(65, 91);
            this.myChar4.TabIndex = 25;
            this.myChar4.TabStop = false;
            this.myChar4.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myChar3
            // 
            this.myChar3.BackColor = System.Drawing.Color.Transparent;
            this.myChar3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myChar3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myChar3.ContextMenuStrip = this.contextMenu;
            this.myChar3.Location = new System.Drawing.Point(685, 311);
            this.myChar3.Name = "myChar3";
            this.myChar3.Size = new System.Drawing.Size(65, 91);
            this.myChar3.TabIndex = 24;
            this.myChar3.TabStop = false;
            this.myChar3.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myChar2
            // 
            this.myChar2.BackColor = System.Drawing.Color.Transparent;
            this.myChar2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myChar2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myChar2.ContextMenuStrip = this.contextMenu;
            this.myChar2.Location = new System.Drawing.Point(590, 311);
            this.myChar2.Name = "myChar2";
            this.myChar2.Size = new System.Drawing.Size(65, 91);
            this.myChar2.TabIndex = 23;
            this.myChar2.TabStop = false;
            this.myChar2.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // myChar1
            // 
            this.myChar1.BackColor = System.Drawing.Color.Transparent;
            this.myChar1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.myChar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.myChar1.ContextMenuStrip = this.contextMenu;
            this.myChar1.Location = new System.Drawing.Point(491, 311);
            this.myChar1.Name = "myChar1";
            this.myChar1.Size = new System.Drawing.Size(65, 91);
            this.myChar1.TabIndex = 22;
            this.myChar1.TabStop = false;
            this.myChar1.MouseHover += new System.EventHandler(this.SearchPicBox_MouseHover);
            // 
            // PreviewCard
            // 
            this.PreviewCard.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.PreviewCard.Location = new System.Drawing.Point(48, 21);
            this.PreviewCard.Name = "PreviewCard";
            this.PreviewCard.Size = new System.Drawing.Size(130, 182);
            this.PreviewCard.TabIndex = 19;
            this.PreviewCard.TabStop = false;
            // 
            // myTurnDisplay
            // 
            this.myTurnDisplay.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.myTurnDisplay.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.myTurnDisplay.Location = new System.Drawing.Point(238, 305);
            this.myTurnDisplay.Name = "myTurnDisplay";
            this.myTurnDisplay.Size = new System.Drawing.Size(757, 296);
            this.myTurnDisplay.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.myTurnDisplay.TabIndex = 142;
            this.myTurnDisplay.TabStop = false;
            // 
            // OppTurnDisplay
            // 
            this.OppTurnDisplay.Location = new System.Drawing.Point(238, 9);
            this.OppTurnDisplay.Name = "OppTurnDisplay";
            this.OppTurnDisplay.Size = new System.Drawing.Size(757, 296);
            this.OppTurnDisplay.TabIndex = 143;
            this.OppTurnDisplay.TabStop = false;
            // 
            // menuGroupBox
            // 
            this.menuGroupBox.Controls.Add(this.btnStandAll);
            this.menuGroupBox.Controls.Add(this.btnToClock);
            this.menuGroupBox.Controls.Add(this.btnTakeDamage);
            this.menuGroupBox.Controls.Add(this.btnEndTurn);
            this.menuGroupBox.Controls.Add(this.btnQuit);
            this.menuGroupBox.Controls.Add(this.btnCancelDamage);
            this.menuGroupBox.Location = new System.Drawing.Point(972, 591);
            this.menuGroupBox.Name = "menuGroupBox";
            this.menuGroupBox.Size = new System.Drawing.Size(255, 170);
            this.menuGroupBox.TabIndex = 145;
            this.menuGroupBox.TabStop = false;
            this.menuGroupBox.Text = "Menu";
            // 
            // btnStandAll
            // 
            this.btnStandAll.Location = new System.Drawing.Point(90, 81);
            this.btnStandAll.Name = "btnStandAll";
            this.btnStandAll.Size = new System.Drawing.Size(70, 55);
            this.btnStandAll.TabIndex = 134;
            this.btnStandAll.Text = "Stand All";
            this.btnStandAll.UseVisualStyleBackColor = true;
            this.btnStandAll.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnStandAll_MouseClick);
            // 
            // btnToClock
            // 
            this.btnToClock.Location = new System.Drawing.Point(90, 20);
            this.btnToClock.Name = "btnToClock";
            this.btnToClock.Size = new System.Drawing.Size(70, 55);
            this.btnToClock.TabIndex = 118;
            this.btnToClock.Text = "Damage To Clock";
            this.btnToClock.UseVisualStyleBackColor = true;
            this.btnToClock.Click += new System.EventHandler(this.btnToClock_Click);
            // 
            // btnTakeDamage
            // 
            this.btnTakeDamage.Location = new System.Drawing.Point(14, 20);
            this.btnTakeDamage.Name = "btnTakeDamage";
            this.btnTakeDamage.Size = new System.Drawing.Size(70, 55);
            this.btnTakeDamage.TabIndex = 109;
            this.btnTakeDamage.Text = "Take Damage";
            this.btnTakeDamage.UseVisualStyleBackColor = true;
            this.btnTakeDamage.Click += new System.EventHandler(this.btnTakeDamage_Click);
            // 
            // btnEndTurn
            // 
            this.btnEndTurn.Location = new System.Drawing.Point(14, 81);
            this.btnEndTurn.Name = "btnEndTurn";
            this.btnEndTurn.Size = new System.Drawing.Size(73, 55);
            this.btnEndTurn.TabIndex = 110;
            this.btnEndTurn.Text = "End Turn";
            this.btnEndTurn.UseVisualStyleBackColor = true;
            this.btnEndTurn.Click += new System.EventHandler(this.btnEndTurn_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(166, 81);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(70, 55);
            this.btnQuit.TabIndex = 133;
            this.btnQuit.Text = "Quit to Deck Edit";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // btnCancelDamage
            // 
            this.btnCancelDamage.Location = new System.Drawing.Point(166, 20);
            this.btnCancelDamage.Name = "btnCancelDamage";
            this.btnCancelDamage.Size = new System.Drawing.Size(70, 55);
            this.btnCancelDamage.TabIndex = 119;
            this.btnCancelDamage.Text = "Cancel Damage";
            this.btnCancelDamage.UseVisualStyleBackColor = true;
            this.btnCancelDamage.Click += new System.EventHandler(this.btnCancelDamage_Click);
            // 
            // btnStartReceive
            // 
            this.btnStartReceive.Location = new System.Drawing.Point(1098, 543);
            this.btnStartReceive.Name = "btnStartReceive";
            this.btnStartReceive.Size = new System.Drawing.Size(95, 23);
            this.btnStartReceive.TabIndex = 150;
            this.btnStartReceive.Text = "Start Receive";
            this.btnStartReceive.UseVisualStyleBackColor = true;
            this.btnStartReceive.Click += new System.EventHandler(this.btnStartReceive_Click);
            // 
            // txtMainPlayerName
            // 
            this.txtMainPlayerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtMainPlayerName.Location = new System.Drawing.Point(12, 2);
            this.txtMainPlayerName.Name = "txtMainPlayerName";
            this.txtMainPlayerName.Size = new System.Drawing.Size(220, 18);
            this.txtMainPlayerName.TabIndex = 151;
            // 
            // btnRollDice
            // 
            this.btnRollDice.Location = new System.Drawing.Point(272, 686);
            this.btnRollDice.Name = "btnRollDice";
            this.btnRollDice.Size = new System.Drawing.Size(77, 23);
            this.btnRollDice.TabIndex = 152;
            this.btnRollDice.Text = "Roll Dice";
            this.btnRollDice.UseVisualStyleBackColor = true;
            // 
            // lblDicePoint
            // 
            this.lblDicePoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDicePoint.Location = new System.Drawing.Point(240, 686);
            this.lblDicePoint.Name = "lblDicePoint";
            this.lblDicePoint.Size = new System.Drawing.Size(30, 23);
            this.lblDicePoint.TabIndex = 153;
            this.lblDicePoint.Text = "?";
            // 
            // oppDmgZone
            // 
            this.oppDmgZone.BackColor = System.Drawing.Color.Transparent;
            this.oppDmgZone.Location = new System.Drawing.Point(690, 151);
            this.oppDmgZone.Name = "oppDmgZone";
            this.oppDmgZone.Size = new System.Drawing.Size(65, 91);
            this.oppDmgZone.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.oppDmgZone.TabIndex = 154;
            this.oppDmgZone.TabStop = false;
            this.oppDmgZone.Visible = false;
            // 
            // screen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1284, 730);
            this.Controls.Add(this.txtMainPlayerName);
            this.Controls.Add(this.btnRollDice);
            this.Controls.Add(this.lblDicePoint);
            this.Controls.Add(this.oppDmgZone);
            this.Controls.Add(this.btnStartReceive);
            this.Controls.Add(this.btnReconnect);
            this.Controls.Add(this.logTab);
            this.Controls.Add(this.oppMemoryNumber);
            this.Controls.Add(this.myMemoryNumber);
            this.Controls.Add(this.menuGroupBox);
            this.Controls.Add(this.btnDiscard);
            this.Controls.Add(this.btnReveal);
            this.Controls.Add(this.txtChat);
            this.Controls.Add(this.oppHand);
            this.Controls.Add(this.oppClock7);
            this.Controls.Add(this.oppClock6);
            this.Controls.Add(this.oppClock5);
            this.Controls.Add(this.oppClock4);
            this.Controls.Add(this.oppClock3);
            this.Controls.Add(this.oppClock2);
            this.Controls.Add(this.oppClock1);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lblOppInfo);
            this.Controls.Add(this.txtOppInfo);
            this.Controls.Add(this.powerChar5);
            this.Controls.Add(this.powerChar4);
            this.Controls.Add(this.powerChar3);
            this.Controls.Add(this.powerChar2);
            this.Controls.Add(this.powerChar1);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.oppStockNumber);
            this.Controls.Add(this.OppCharPower4);
            this.Controls.Add(this.OppCharPower5);
            this.Controls.Add(this.OppCharPower1);
            this.Controls.Add(this.OppCharPower2);
            this.Controls.Add(this.OppCharPower3);
            this.Controls.Add(this.btnConcentrate);
            this.Controls.Add(this.btnTrigger);
            this.Controls.Add(this.btnShuffle);
            this.Controls.Add(this.myStockNumber);
            this.Controls.Add(this.myStock1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.oppDeckNumber);
            this.Controls.Add(this.oppWRNumber);
            this.Controls.Add(this.myWRNumber);
            this.Controls.Add(this.myDeckNumber);
            this.Controls.Add(this.btnDraw);
            this.Controls.Add(this.myHandZone);
            this.Controls.Add(this.oppLevel3);
            this.Controls.Add(this.oppLevel2);
            this.Controls.Add(this.oppLevel1);
            this.Controls.Add(this.oppChar4);
            this.Controls.Add(this.oppChar5);
            this.Controls.Add(this.oppDeck);
            this.Controls.Add(this.oppWaitingRoom);
            this.Controls.Add(this.oppClimax);
            this.Controls.Add(this.oppMemory);
            this.Controls.Add(this.oppStock1);
            this.Controls.Add(this.myClimax);
            this.Controls.Add(this.myLevel3);
            this.Controls.Add(this.myLevel2);
            this.Controls.Add(this.myLevel1);
            this.Controls.Add(this.oppChar1);
            this.Controls.Add(this.oppChar2);
            this.Controls.Add(this.oppChar3);
            this.Controls.Add(this.myClock7);
            this.Controls.Add(this.myClock6);
            this.Controls.Add(this.myClock5);
            this.Controls.Add(this.myClock4);
            this.Controls.Add(this.myClock3);
            this.Controls.Add(this.myClock2);
            this.Controls.Add(this.myClock1);
            this.Controls.Add(this.myMemory);
            this.Controls.Add(this.myWaitingRoom);
            this.Controls.Add(this.myDeck);
            this.Controls.Add(this.myChar5);
            this.Controls.Add(this.myChar4);
            this.Controls.Add(this.myChar3);
            this.Controls.Add(this.myChar2);
            this.Controls.Add(this.myChar1);
            this.Controls.Add(this.txtCardText);
            this.Controls.Add(this.txtCardDetails);
            this.Controls.Add(this.PreviewCard);
            this.Controls.Add(this.myTurnDisplay);
            this.Controls.Add(this.OppTurnDisplay);
            this.MaximizeBox = false;
            this.Name = "screen";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Weiss Schwarz Duel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.screen_FormClosing);
            this.Load += new System.EventHandler(this.screen_Load);
            this.contextMenu.ResumeLayout(false);
            this.deck_ContextMenu.ResumeLayout(false);
            this.WR_ContextMenu.ResumeLayout(false);
            this.clock_ContextMenu.ResumeLayout(false);
            this.Level_ContextMenu.ResumeLayout(false);
            this.Climax_ContextMenu.ResumeLayout(false);
            this.Stock_ContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.powerChar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.powerChar5)).EndInit();
            this.logTab.ResumeLayout(false);
            this.chatTabPage.ResumeLayout(false);
            this.logsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oppHand)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClock1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myStock1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppLevel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppLevel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppLevel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppDeck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppWaitingRoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppClimax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppStock1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClimax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myLevel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myLevel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myLevel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oppChar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myClock1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myMemory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myWaitingRoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myDeck)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myChar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTurnDisplay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OppTurnDisplay)).EndInit();
            this.menuGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oppDmgZone)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label txtMainPlayerName;
        private System.Windows.Forms.Button btnRollDice;
        private System.Windows.Forms.Label lblDicePoint;
        private System.Windows.Forms.PictureBox oppDmgZone;
    }
}

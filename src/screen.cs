/*
 * A game board window for two players that keeps this player's cards in lists by zone and
 * exchanges serialized Command objects with the opponent over TCP. Each send opens a new TcpClient
 * to the opponent's address on a fixed port, writes one command and closes the connection. A
 * background thread polls a TcpListener on the same port, reads each connection to its end,
 * rebuilds the Command and runs HandleCommand on a thread of its own. Only the constructor without
 * an opponent address starts the listener and calls StartGame; the other only builds the board.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
namespace WSBuilder
{
	public partial class screen : Form
	{
		/// <summary>
		/// Filled in the constructor from me.DeckList.getListCard(listCard) and shuffled once
		/// there.
		/// </summary>
		public List<Card> deckList = new List<Card>();
		public List<Card> handList = new List<Card>();
		public List<Card> waitingRoom = new List<Card>();
		public List<Card> memoryList = new List<Card>();
		public List<Card> stockList = new List<Card>();
		/// <summary>
		/// Index i holds myChar(i+1), in the order the constructor adds them; the opponent lists
		/// below follow the same order.
		/// </summary>
		public List<PictureBox> stagePicboxList =new List<PictureBox>();
		public List<PictureBox> oppStagePbList = new List<PictureBox>();
		public List<PictureBox> oppClockPbList = new List<PictureBox>();
		List<PictureBox> clockPicboxList = new List<PictureBox>();
		/// <summary>
		/// Holds myClock1 to myClock7 in order, so index 0 is the first clock slot.
		/// </summary>
		List<PictureBox> clockFullList = new List<PictureBox>();
		List<PictureBox> damageZone = new List<PictureBox>();
		List<PictureBox> oppDamageZone = new List<PictureBox>();
		List<TextBox> oppPowerList = new List<TextBox>();
		
	
		/// <summary>
		/// The same number is used for listening and for every outgoing connection, so both sides
		/// must run with this port free and reachable.
		/// </summary>
		const int port = 43006;
		
		private System.Windows.Forms.Timer time;
		private System.Windows.Forms.Timer time2;
		private System.Windows.Forms.Timer time3;
		
		System.Windows.Forms.Timer menuSlideTimer = new System.Windows.Forms.Timer();
		System.Windows.Forms.Timer delayTime = new System.Windows.Forms.Timer();
		public PictureBox pb;
		public PictureBox newpb;
		public PictureBox dummy;
		int padding = 5;
		int diceResult = 0;
		public int tempIndex = -1;
		public int viewIndex = -1;
		public Card tempCard = new Card();
		bool lockControl = false;
		/// <summary>
		/// The three-argument constructor sets this; the other constructor reads it as it stands
		/// when it builds oppPlayer.
		/// </summary>
		public string oppIP = "";
		Player oppPlayer = null;
		Player me = null;
		bool status = false, ready_respond = false,checkDeckOpp = false;
		double reRoll = 0;
		/// <summary>
		/// Receiver keeps looping only while this is true; InitializeReceiver sets it back to true.
		/// </summary>
		bool receiverRun = true;
		/// <summary>
		/// When set, Receiver leaves its loop at the start of the next pass; InitializeReceiver
		/// clears it.
		/// </summary>
		bool StoppedTcp = false; 
		Thread startCheck;
		NetworkStream networkStream;
		TcpClient tcpClient;
		TcpListener receiveTcp;
		Thread receiverThread;
		System.Windows.Forms.Timer startLoop;

		private PictureBox PreviewCard;
		private RichTextBox txtCardDetails;
		private RichTextBox txtCardText;
		private PictureBox myChar1;
		private PictureBox myChar2;
		private PictureBox myChar3;
		private PictureBox myChar4;
		private PictureBox myChar5;
		private PictureBox myClock1;
		private PictureBox myClock2;
		private PictureBox myClock3;
		private PictureBox myClock4;
		private PictureBox myClock5;
		private PictureBox myClock6;
		private PictureBox myClock7;
		private PictureBox oppChar2;
		private PictureBox oppChar3;
		private PictureBox oppChar1;
		private PictureBox oppStock1;
		private PictureBox oppMemory;
		private PictureBox oppClimax;
		private PictureBox oppDeck;
		private PictureBox oppWaitingRoom;
		private PictureBox oppChar4;
		private PictureBox oppChar5;
		private PictureBox oppLevel3;
		private PictureBox oppLevel2;
		private PictureBox oppLevel1;
		private PictureBox oppClock1;
		private PictureBox oppClock2;
		private PictureBox oppClock3;
		private PictureBox oppClock4;
		private PictureBox oppClock5;
		private PictureBox oppClock6;
		private PictureBox oppClock7;
		private Panel myHandZone;
		private Button btnDraw;
		private Label myDeckNumber;
		private Label myWRNumber;
		private Label oppWRNumber;
		private Label oppDeckNumber;
		private PictureBox pictureBox1;
		private Label myStockNumber;
		private Button btnShuffle;
		private Button btnTrigger;
		private Button btnConcentrate;
		private Button btnTakeDamage;
		private Button btnEndTurn;
		private TextBox OppCharPower3;
		private TextBox OppCharPower2;
		private TextBox OppCharPower1;
		private TextBox OppCharPower5;
		private TextBox OppCharPower4;
		private Label oppStockNumber;
		private Button btnToClock;
		private Button btnCancelDamage;
		private Button btnReturn;
		private NumericUpDown powerChar1;
		private NumericUpDown powerChar2;
		private NumericUpDown powerChar3;
		private NumericUpDown powerChar4;
		private NumericUpDown powerChar5;
		public PictureBox myWaitingRoom;
		private Button btnDiscard;
		private Button btnReveal;
		private RichTextBox txtOppInfo;
		private Label lblOppInfo;
		private PictureBox oppHand;
		private PictureBox pictureBox2;
		private RichTextBox txtLogger;
		private Button btnQuit;
		private ContextMenuStrip deck_ContextMenu;
		private ToolStripMenuItem Shuffle;
		private ToolStripMenuItem Draw;
		private ToolStripMenuItem View;
		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem ChangeZone;
		private ToolStripMenuItem Rest;
		private ToolStripMenuItem Reverse;
		private ToolStripMenuItem WR;
		private ToolStripMenuItem Stock;
		private ToolStripMenuItem Clock;
		private ToolStripMenuItem TopDeck;
		private ToolStripMenuItem BottomDeck;
		private ToolStripMenuItem Memory;
		private ToolStripMenuItem Level;
		private ToolStripMenuItem Hand;
		private ContextMenuStrip clock_ContextMenu;
		private ToolStripMenuItem clockToStageMenuItem;
		private ToolStripMenuItem clockToWaitingRoomMenuItem;
		private ToolStripMenuItem clockToHandMenuItem;
		private ToolStripMenuItem clockToStockMenuItem;
		private ToolStripMenuItem clockToTopDeckMenuItem;
		private ToolStripMenuItem clockToBottomDeckMenuItem;
		private ToolStripMenuItem clockToLevelMenuItem;
		private ToolStripMenuItem clockToMemoryMenuItem;
		private ContextMenuStrip Level_ContextMenu;
		private ToolStripMenuItem levelToStageMenuItem;
		private ToolStripMenuItem levelToWaitingRoomMenuItem;
		private ToolStripMenuItem levelToHandMenuItem;
		private ToolStripMenuItem levelToStockMenuItem;
		private ToolStripMenuItem levelToTopDeckMenuItem;
		private ToolStripMenuItem levelToBottomDeckMenuItem;
		private ToolStripMenuItem levelToMemoryMenuItem;
		private ContextMenuStrip Climax_ContextMenu;
		private ToolStripMenuItem climaxToWaitingRoomMenuItem;
		private ToolStripMenuItem climaxToHandMenuItem;
		private ToolStripMenuItem climaxToStockMenuItem;
		private ToolStripMenuItem climaxToTopDeckMenuItem;
		private ToolStripMenuItem climaxToBottomDeckMenuItem;
		private ToolStripMenuItem climaxToClockMenuItem;
		private ToolStripMenuItem climaxToMemoryMenuItem;
		private ContextMenuStrip WR_ContextMenu;
		private ToolStripMenuItem viewWaitingRoomMenuItem;
		private ToolStripMenuItem returnToDeckMenuItem;
		private ToolStripMenuItem Concentrate;
		private ToolStripMenuItem Trigger;
		private ContextMenuStrip Stock_ContextMenu;
		private ToolStripMenuItem payCostMenuItem;
		private ToolStripMenuItem viewStockMenuItem;
		private ToolStripMenuItem stockToWaitingRoomMenuItem;
		private TextBox txtChat;
		private ToolStripMenuItem revealTopToolStripMenuItem;
		private ToolStripMenuItem returnTopCardToolStripMenuItem;
		private PictureBox myTurnDisplay;
		private PictureBox OppTurnDisplay;
		private GroupBox menuGroupBox;
		private ToolStripMenuItem toStockToolStripMenuItem;
		public PictureBox myDeck;
		public PictureBox myMemory;
		public PictureBox myLevel1;
		public PictureBox myLevel2;
		public PictureBox myLevel3;
		public PictureBox myClimax;
		public PictureBox myStock1;
		private Label myMemoryNumber;
		private Label oppMemoryNumber;
		private Button btnStandAll;
		private ToolStripMenuItem toClockToolStripMenuItem;
		private TabControl logTab;
		private TabPage chatTabPage;
		private RichTextBox txtChatLog;
		private TabPage logsTabPage;
		private Button btnReconnect;
		private Button btnStartReceive;

		#region constructor
		/// <summary>
		/// Sets up the board, starts listening and starts the game. InitializeComponent has to run
		/// first, because every later step reads designer controls. listCard is filled before
		/// getListCard reads it. The picture boxes are gathered into ordered lists, the two stock
		/// images are turned, and the menu box is placed at y 700. The listener starts before
		/// StartGame, so the opponent's first commands can be accepted. The menu box's mouse
		/// handlers are attached only at the end.
		/// </summary>
		public screen(List<Card> _listCard, Player _me)
		{
			
			InitializeComponent();
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			me = _me;
			oppPlayer = new Player("", oppIP);
			oppPlayer.IpAddress = oppIP;
			listCard.AddRange(_listCard);
			deckList.AddRange(_me.DeckList.getListCard(listCard));

			deckList.Shuffle();
			stagePicboxList.Add(myChar1);
			stagePicboxList.Add(myChar2);
			stagePicboxList.Add(myChar3);
			stagePicboxList.Add(myChar4);
			stagePicboxList.Add(myChar5);

			oppStagePbList.Add(oppChar1);
			oppStagePbList.Add(oppChar2);
			oppStagePbList.Add(oppChar3);
			oppStagePbList.Add(oppChar4);
			oppStagePbList.Add(oppChar5);
			oppPowerList.Add(OppCharPower1);
			oppPowerList.Add(OppCharPower2);
			oppPowerList.Add(OppCharPower3);
			oppPowerList.Add(OppCharPower4);
			oppPowerList.Add(OppCharPower5);
			oppClockPbList.Add(oppClock1);
			oppClockPbList.Add(oppClock2);
			oppClockPbList.Add(oppClock3);
			oppClockPbList.Add(oppClock4);
			oppClockPbList.Add(oppClock5);
			oppClockPbList.Add(oppClock6);
			oppClockPbList.Add(oppClock7);
			clockFullList.Add(myClock1);
			clockFullList.Add(myClock2);
			clockFullList.Add(myClock3);
			clockFullList.Add(myClock4);
			clockFullList.Add(myClock5);
			clockFullList.Add(myClock6);
			clockFullList.Add(myClock7);

			time = new System.Windows.Forms.Timer();
			time2 = new System.Windows.Forms.Timer();
			time3 = new System.Windows.Forms.Timer();
			// RotateFlip changes the image objects in place; turning 90 for this side and 270 for
			// the opponent's gives the two stock piles opposite orientations.
			myStock1.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
			oppStock1.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
			menuGroupBox.Location = new Point(menuGroupBox.Location.X, 700);
			// This call throws if another listener already holds the port.
			InitializeReceiver();
			StartGame();
			
			myDeck.ContextMenuStrip.Show();
			myDeck.ContextMenuStrip.Close();
			
			menuGroupBox.MouseMove += new MouseEventHandler(menuGroupBox_MouseHover);
			menuGroupBox.MouseLeave += new EventHandler(menuGroupBox_MouseLeave);
		}
		/// <summary>
		/// Builds the same board as the other constructor and takes the opponent's address from
		/// _oppIP. It starts no listener and does not call StartGame, so neither happens unless
		/// other code does it. The two addresses are written to the console.
		/// </summary>
		public screen(List<Card> _listCard,Player _me,string _oppIP)
		{
			
			InitializeComponent();
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			me = _me;
			oppIP = _oppIP;
			oppPlayer = new Player("", _oppIP);
			Console.WriteLine("My IP: " + me.IpAddress);
			Console.WriteLine("Opp IP: " + oppIP);
			listCard.AddRange(_listCard);
			deckList.AddRange(_me.DeckList.getListCard(listCard));
			
			deckList.Shuffle();
			stagePicboxList.Add(myChar1);
			stagePicboxList.Add(myChar2);
			stagePicboxList.Add(myChar3);
			stagePicboxList.Add(myChar4);
			stagePicboxList.Add(myChar5);

			oppStagePbList.Add(oppChar1);
			oppStagePbList.Add(oppChar2);
			oppStagePbList.Add(oppChar3);
			oppStagePbList.Add(oppChar4);
			oppStagePbList.Add(oppChar5);
			oppPowerList.Add(OppCharPower1);
			oppPowerList.Add(OppCharPower2);
			oppPowerList.Add(OppCharPower3);
			oppPowerList.Add(OppCharPower4);
			oppPowerList.Add(OppCharPower5);
			oppClockPbList.Add(oppClock1);
			oppClockPbList.Add(oppClock2);
			oppClockPbList.Add(oppClock3);
			oppClockPbList.Add(oppClock4);
			oppClockPbList.Add(oppClock5);
			oppClockPbList.Add(oppClock6);
			oppClockPbList.Add(oppClock7);
			clockFullList.Add(myClock1);
			clockFullList.Add(myClock2);
			clockFullList.Add(myClock3);
			clockFullList.Add(myClock4);
			clockFullList.Add(myClock5);
			clockFullList.Add(myClock6);
			clockFullList.Add(myClock7);

			time = new System.Windows.Forms.Timer();
			time2 = new System.Windows.Forms.Timer();
			time3 = new System.Windows.Forms.Timer();
			myStock1.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
			oppStock1.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
			menuGroupBox.Location = new Point(menuGroupBox.Location.X, 700);
			
			myDeck.ContextMenuStrip.Show();
			myDeck.ContextMenuStrip.Close();
			menuGroupBox.MouseMove += new MouseEventHandler(menuGroupBox_MouseHover);
			menuGroupBox.MouseLeave += new EventHandler(menuGroupBox_MouseLeave);
		}
		
		#endregion
		#region Connection
		/// <summary>
		/// Sends this player's Player object with the My_Info code over a connection that is used
		/// for this one command only.
		/// </summary>
		private void SendMyInfo()
		{
			try
			{
				Command cmd = new Command(CommandCode.My_Info,me);
				byte[] buffer = cmd.Serialize();
				// The TcpClient constructor resolves the host and connects synchronously, so the
				// calling thread waits until the connection is made or fails.
				TcpClient tcp = new TcpClient(oppPlayer.IpAddress, port);
				NetworkStream networkStream = tcp.GetStream();
				networkStream.Write(buffer,0,buffer.Length);
				// Closing the connection is how the receiving side knows the command is complete,
				// since its read loop stops only when a read returns 0.
				tcp.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				MessageBox.Show(e.Message);
			}
		}
		/// <summary>
		/// The Sender overloads differ only in how many payload objects, from none to four, they
		/// pass to the matching Command constructor. Each one works like SendMyInfo: a new
		/// connection per command and the same error handling.
		/// </summary>
		private void Sender(CommandCode cc)
		{
			try
			{
				Command cmd = new Command(cc);
				byte[] buffer = cmd.Serialize();
				TcpClient tcp = new TcpClient(oppPlayer.IpAddress, port);
				NetworkStream networkStream = tcp.GetStream();
				networkStream.Write(buffer,0,buffer.Length);
				tcp.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				MessageBox.Show(e.Message);
			}
		}
		private void Sender(CommandCode cc, Object data1)
		{
			try
			{
				Command cmd = new Command(cc,data1);
				byte[] buffer = cmd.Serialize();
				TcpClient tcp = new TcpClient(oppPlayer.IpAddress, port);
				NetworkStream networkStream = tcp.GetStream();
				networkStream.Write(buffer,0,buffer.Length);
				tcp.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				MessageBox.Show(e.Message);
			}
		}
		private void Sender(CommandCode cc, Object data1,Object data2)
		{
			try
			{
				Command cmd = new Command(cc,data1,data2);
				byte[] buffer = cmd.Serialize();
				TcpClient tcp = new TcpClient(oppPlayer.IpAddress, port);
				NetworkStream networkStream = tcp.GetStream();
				networkStream.Write(buffer,0,buffer.Length);
				tcp.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				MessageBox.Show(e.Message);
			}
		}
		private void Sender(CommandCode cc, Object data1,Object data2,Object data3)
		{
			try
			{
				Command cmd = new Command(cc,data1,data2,data3);
				byte[] buffer = cmd.Serialize();
				TcpClient tcp = new TcpClient(oppPlayer.IpAddress, port);
				NetworkStream networkStream = tcp.GetStream();
				networkStream.Write(buffer,0,buffer.Length);
				tcp.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				MessageBox.Show(e.Message);
			}
		}
		private void Sender(CommandCode cc, Object data1,Object data2,Object data3, Object data4)
		{
			try
			{
				Command cmd = new Command(cc,data1,data2,data3,data4);
				byte[] buffer = cmd.Serialize();
				TcpClient tcp = new TcpClient(oppPlayer.IpAddress, port);
				NetworkStream networkStream = tcp.GetStream();
				networkStream.Write(buffer,0,buffer.Length);
				tcp.Close();
			}
			catch(Exception e)
			{
				Console.WriteLine(e.Message);
				MessageBox.Show(e.Message);
			}
		}
		/// <summary>
		/// Resets both stop flags and binds a listener on every local interface at the port. It
		/// then starts Receiver on a background thread, which does not keep the process alive when
		/// the window closes. Receiver calls this method again to restart after a failure.
		/// </summary>
		public void InitializeReceiver()
		{
			receiverRun = true;
			StoppedTcp = false;
			
			IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, port);
			
				
			receiveTcp = new TcpListener(endPoint);
			receiveTcp.Start();
			receiverThread = new Thread(Receiver);
			receiverThread.IsBackground = true;
			receiverThread.Start();
	   }
		
		/// <summary>
		/// Accepts one connection at a time and turns each into a Command. Each command is handled
		/// on a thread of its own, so two commands that arrive close together may be handled in
		/// either order, and HandleCommand never runs on the UI thread.
		/// </summary>
		private void Receiver()
		{
			try
			{
				// One 100 KB buffer is reused for every read; only the i bytes each read returns
				// are copied into the message, so a command longer than the buffer still arrives
				// whole.
				byte[] buffer = new byte[102400];
				// Checking Pending before accepting keeps the loop from blocking, so the stop
				// flags are checked on each pass, at most 100 ms apart.
				while(receiverRun)
				{
					if(StoppedTcp)
					{
						
						break;
					}
					else if (receiveTcp.Pending())
			  {
					System.Array.Clear(buffer, 0, buffer.Length);
					using (TcpClient receiveClient = receiveTcp.AcceptTcpClient())
					{
						NetworkStream receiverStream = receiveClient.GetStream();
						System.IO.MemoryStream message = new System.IO.MemoryStream();
						int i;
					
						// The opponent sends one command a connection and closes it; the command may
						// come in several reads.
						while ((i = receiverStream.Read(buffer, 0, buffer.Length)) != 0)
						{
							message.Write(buffer, 0, i);
						}
						// The whole byte stream of the connection is handed to Command at once;
						// bytes it cannot read lead to the SerializationException branch below.
						Command c=new Command(message.ToArray());
						
						new Thread(() =>
						   {
							   HandleCommand(c);
						   }) { IsBackground = true }.Start();
					}
			  }
					// The pause also follows a handled connection, so a waiting connection is
					// accepted up to 100 ms later.
					Thread.Sleep(100);
				}
			}catch(Exception e)
			{
				// An aborted thread just ends; receiving is not restarted.
				if (e is ThreadAbortException) {
				} else if (e is SerializationException) {
							End_Receiver();
							InitializeReceiver();
				}
				else
				{
					// A connection that fails, such as one the opponent resets, does not end
					// receiving unless End_Receiver stopped it.
					if (receiverRun)
					{
						// The restart starts a new Receiver thread; this one then shows the error
						// and ends.
						End_Receiver();
						InitializeReceiver();
					}
					// The message box is shown from the receiver thread, not the UI thread, and
					// appears even when receiving was not restarted.
					MessageBox.Show(e.Message);
					Console.WriteLine(e.Message);
				}
			}

		  
		}
		
		#endregion
	}
}

/*
 * Runs the lobby where a player either hosts a room or finds and joins one on the local network,
 * then opens the game screen. A host sends its serialized Room over UDP to port 43001 every 300
 * ms, toward the address in txtOppIP, and listens on TCP port 43002 for Can_I_Join requests, which
 * it adds to room.Pending and the list. A finder binds UDP port 43001 and keeps listRoom,
 * listRoomReceiveTime and the list rows in step, dropping rooms silent for 2 seconds. A joiner
 * sends its request to port 43002 and waits on port 43005 for OK_to_Join, which the host sends on
 * accept. Both sides then stop every thread and listener and open the screen form with the other
 * side's address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Xml;


namespace WSBuilder
{
    public partial class HostAndJoin : Form
    {


        /// <summary>
        /// The room this form hosts: created in btnHost_Click, set to null on cancel, and read by
        /// Broadcaster and ServerReceiver.
        /// </summary>
        private Room room;
        /// <summary>
        /// Reused for each short outgoing TCP connection (join request or accept), which is closed
        /// right after its single write.
        /// </summary>
        private NetworkStream networkStream;
        private TcpClient tcpClient;
        /// <summary>
        /// Runs WaitingHostRespond; it is started once, in HostAndJoin_Load.
        /// </summary>
        private Thread waitingRespond;
        /// <summary>
        /// Runs FindHost; it is started by Start_FindHost together with checkRoomThread and aborted
        /// by End_FindHost.
        /// </summary>
        private Thread receivingThread;
        private Thread checkRoomThread;
        /// <summary>
        /// UDP socket that FindHost binds to port 43001 to receive room datagrams.
        /// </summary>
        private Socket socket;
        private Thread broadcastingThread;
        /// <summary>
        /// UDP socket that Broadcaster sends room datagrams from.
        /// </summary>
        private Socket socketSend;
        /// <summary>
        /// Host-side listener on port 43002 for join requests.
        /// </summary>
        private TcpListener receiveTcp;
        private Thread waitingThread;
        /// <summary>
        /// Joiner-side listener on port 43005 for the host's answer.
        /// </summary>
        private TcpListener receiveTcp2;
        /// <summary>
        /// Because this field is named IPAddress, the rest of the class writes System.Net.IPAddress
        /// in full whenever it means the type.
        /// </summary>
        public string IPAddress = "";
        /// <summary>
        /// ServerReceiver leaves its loop when either flag says so; InitializeHost and End_Host
        /// always set the two together.
        /// </summary>
        private bool receiverRun = true;
        private bool StoppedTcp = false;

        /// <summary>
        /// These delegates are passed to Invoke: the two list delegates bind to the updateRoom
        /// overloads, and ChangeScreen binds to ChangeToGameScreen.
        /// </summary>
        delegate void SetPlayerList(Player _player);
        delegate void SetRoomList(Room _room);

        delegate void ChangeScreen(string oppIP);

        /// <summary>
        /// Keeps WaitingHostRespond looping; it turns false on accept, on error or in
        /// EndWaitingHost.
        /// </summary>
        private bool waiting = true;

        List<Card> deckList = new List<Card>();
        /// <summary>
        /// listRoom and listRoomReceiveTime are parallel to roomListView.Items while finding: entry
        /// i of each describes the same host.
        /// </summary>
        List<Room> listRoom = new List<Room>();
        List<Card> oppDeckList = new List<Card>();
        List<DateTime> listRoomReceiveTime = new List<DateTime>();

       /// <summary>
       /// The deck's entries are copied into this form's own list, so adding to or removing from
       /// the caller's list later does not change it.
       /// </summary>
       public HostAndJoin(List<Card> _deckList)
       {
            InitializeComponent();
            deckList.AddRange(_deckList);
        }

        //Find Host
        public void Start_FindHost()
        {
            // The socket is only created here; FindHost binds it on its own thread.
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            checkRoomThread = new Thread(CheckAndDeleteRoom);
            checkRoomThread.IsBackground = true;
            checkRoomThread.Start();
            receivingThread = new Thread(FindHost);
            receivingThread.IsBackground = true;
            receivingThread.Start();
        }

        //Check Room already existed
        private void Check_Room_Existed(Room room, IPEndPoint endPoint)
        {
            try
            {
                for (int i = 0; i < listRoom.Count; i++)
                {
                    if (listRoom[i].Ip == endPoint.Address.ToString())
                    {
                        room.Ip = endPoint.Address.ToString();
                        listRoom[i] = room;
                        // Index i must match in listRoom, listRoomReceiveTime and
                        // roomListView.Items; every add and remove keeps all three in step.
                        listRoomReceiveTime[i] = DateTime.Now;
                        Console.WriteLine("duplicate room");
                        Action update = () =>
                         {
                             this.roomListView.Items[i].SubItems[2].Text = room.Pending.Count.ToString();
                         };
                        this.Invoke(update);
                        return;
                    }
                }
                room.Ip = endPoint.Address.ToString();
                listRoom.Add(room);
                listRoomReceiveTime.Add(DateTime.Now);
                Console.WriteLine("new room");
                SetRoomList srl = new SetRoomList(updateRoom);
                this.Invoke(srl, new object[] { room });
                return;
            }
            catch (Exception ex)
            {
                // Aborting the finder threads raises ThreadAbortException, which is not a real
                // error and is not shown.
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    MessageBox.Show(ex.Message);
                    Console.WriteLine(ex.Message);
                }
            }
        }

        //Check Room Is Still Available
        private void CheckAndDeleteRoom()
        {
            // Polls every 100 ms. A room whose last datagram is more than 2 seconds old is removed
            // from both lists and from the list view, on the UI thread. A host that is still
            // sending refreshes its time every few hundred milliseconds, well inside that limit.
            try
            {
                while (true)
                {
                    for (int i = 0; i < listRoomReceiveTime.Count; i++)
                    {
                        if (DateTime.Now - listRoomReceiveTime[i] > new TimeSpan(0, 0, 2))
                        {
                            Action an = () =>
                            {
                                listRoomReceiveTime.RemoveAt(i);
                                listRoom.RemoveAt(i);
                                roomListView.Items[i].Remove();
                            };
                            this.Invoke(an);
                        }
                    }
                    System.Threading.Thread.Sleep(100);
                }
            }
            catch (Exception ex)
            {
                if (!(ex is System.Threading.ThreadAbortException)){
                    MessageBox.Show(ex.Message);
                    Console.WriteLine(ex.Message);
                }
            }
        }

        //Receive room message
        private void FindHost()
        {
            // The receive address is the one shown in txtIPAddress, which HostAndJoin_Load fills
            // from getLocalIP. The port is the one Broadcaster sends to.
            IPEndPoint RemoteIpEndPoint = new IPEndPoint(System.Net.IPAddress.Parse(txtIPAddress.Text), 43001);

            socket.Bind(RemoteIpEndPoint);

            socket.EnableBroadcast = true;
            while (true)
            {
                //UDP PROTOCOL - LIMIT 65528 BYTES

                byte[] _data = new byte[1024 * 100];
                // ReceiveFrom overwrites this endpoint with the sender's address, which
                // Check_Room_Existed then uses as the room's key.
                EndPoint endpoint = RemoteIpEndPoint;
                socket.ReceiveFrom(_data, ref endpoint);
                IPEndPoint client = endpoint as IPEndPoint;
                String _roomSentJson = System.Text.Encoding.UTF8.GetString(_data);
                // The binder limits which types the embedded type names may create: only types
                // from this program's assembly, primitives, strings, arrays of these and
                // System.Collections.Generic collections of them. A name outside that set throws,
                // as does text that is no room; that datagram is skipped.
                Room _roomSentObj = null;
                try
                {
                    _roomSentObj = JsonConvert.DeserializeObject<Room>(_roomSentJson, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All, TypeNameAssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple, Binder = new LocalTypeBinder() });
                }
                catch (JsonException)
                {
                }
                // Rooms are checked on the UI thread, where CheckAndDeleteRoom also removes them.
                if (_roomSentObj != null)
                    this.Invoke(new Action(() => Check_Room_Existed(_roomSentObj, client)));
                // Datagrams that arrive during the pause wait in the socket's receive buffer until
                // the next ReceiveFrom.
                System.Threading.Thread.Sleep(300);
            }
        }

        //Only allows types of this program and generic collections of them
        private sealed class LocalTypeBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// With the simple assembly format the name carries only a short assembly name, which
            /// is appended when one is given. This Type.GetType overload returns null for a name it
            /// cannot resolve, and null is rejected just like a type that is not allowed.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(String.IsNullOrEmpty(assemblyName) ? typeName : typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                    throw new JsonSerializationException("Type not allowed: " + typeName);
                return type;
            }

            /// <summary>
            /// Checks a type recursively. An array is judged by its element type. A generic type
            /// must sit in System.Collections.Generic and have every type argument allowed, so
            /// List&lt;Player&gt; passes, since Player shares Room's assembly, and
            /// Dictionary&lt;string, int&gt; passes, while a type from System.IO fails. Any other
            /// type must come from Room's assembly, be primitive or be string.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                    return type.Namespace == "System.Collections.Generic" && type.GetGenericArguments().All(IsAllowed);
                return type.Assembly == typeof(Room).Assembly || type.IsPrimitive || type == typeof(string);
            }
        }

        //End Finding Host
        public void End_FindHost()
        {
            // The null checks let this run before finding has ever started; any error while
            // stopping is only logged.
            try
            {
            if (receivingThread != null)
                receivingThread.Abort();
            if (checkRoomThread != null)
                checkRoomThread.Abort();
            if (socket != null)
                socket.Close();
            }
            catch(Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        //get Local IP
      public static string getLocalIP()
        {
             // Returns the first IPv4 address the host name resolves to. If there is none,
             // FirstOrDefault yields null and the ToString call throws.
             return Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(ip => ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToString();
        }

      //get Internet IP
        private string GetComputer_InternetIP()
        {
            // Reads the reply page of a public IP-echo service and strips its fixed HTML prefix
            // and suffix, leaving only the address text.
            var request = System.Net.WebRequest.Create("http://checkip.dyndns.org");
            var response = request.GetResponse();
            var reader = new StreamReader(response.GetResponseStream());
            string page = reader.ReadToEnd();
            return page.Replace("<html><head><title>Current IP Check</title></head><body>Current IP Address: ", string.Empty)
                        .Replace("</body></html>", string.Empty);
        }

      //Make A Copy For Data

        public static byte[] ReadFully(Stream input)
        {
            // Rewinds to position 0 first, so the stream must be seekable, and then copies it in
            // 16 KB chunks until Read returns 0. A 40 KB stream, for example, is read as 16, 16
            // and 8 KB.
            input.Position = 0;
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

      //Broadcasting Messages
        public void Start_Broadcast()
        {
            // As in Start_FindHost, only the socket is made here; the worker thread sets broadcast
            // mode and the target.
            socketSend = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

            broadcastingThread = new Thread(Broadcaster);
            broadcastingThread.IsBackground = true;
            broadcastingThread.Start();
        }
      
        private void Broadcaster()
        {
            try
            {
                socketSend.EnableBroadcast = true;

                IPEndPoint endPoint = new IPEndPoint(System.Net.IPAddress.Parse(txtOppIP.Text), 43001);

                while (true)
                {
                    // The room is serialized on the UI thread, where ServerReceiver adds pending
                    // players, so each snapshot is taken between additions. Type names are
                    // included because FindHost reads them through LocalTypeBinder.
                    String _roomSendJson = (String)this.Invoke(new Func<String>(() => JsonConvert.SerializeObject(room, Newtonsoft.Json.Formatting.Indented, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.All, TypeNameAssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple })));
                    byte[] sendData = Encoding.UTF8.GetBytes(_roomSendJson);
                    socketSend.SendTo(sendData, endPoint);
                    System.Threading.Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    Console.WriteLine(ex.Message);
                    MessageBox.Show(ex.Message, ex.ToString());
                }
            }
        }

      //Stop Broadcasting Messages
        public void End_Broadcast()
        {
            // With neither socket nor thread created, nothing happens.
            if (socketSend != null)
                socketSend.Close();
            if (broadcastingThread != null)
                broadcastingThread.Abort();
        }

      //Static client for listening respond
        public void InitializeHost()
        {
            // Both flags are reset, so hosting can start again after End_Host has stopped it. The
            // listener accepts on every local interface.
            receiverRun = true;
            StoppedTcp = false;
            IPEndPoint ep = new IPEndPoint(System.Net.IPAddress.Any, 43002);
            receiveTcp = new TcpListener(ep);
            receiveTcp.Start();

            waitingThread = new Thread(ServerReceiver);
            waitingThread.IsBackground = true;
            waitingThread.Start();
        }

      //Waiting client for joining
        private void ServerReceiver()
        {
            // Pending is polled every 300 ms instead of blocking in AcceptTcpClient, so the stop
            // flags get checked between connections. Each connection is read until the sender
            // closes it, and each chunk read is parsed as one JSON Command.
            try
            {
                Player _player = null;
                while (receiverRun)
                {
                    if (StoppedTcp)
                    {
                        break;
                    }

                    if (receiveTcp.Pending())
                    {
                        var client = receiveTcp.AcceptTcpClient();
                        Byte[] buffer = new Byte[1024 * 100];
                        _player = null;
                        var stream = client.GetStream();

                        int i;

                        while ((i = stream.Read(buffer, 0, buffer.Length)) != 0)
                        {
                            string data = System.Text.Encoding.UTF8.GetString(buffer);
                            Command command = JsonConvert.DeserializeObject<Command>(data);

                            if (command.Command_Code == CommandCode.Can_I_Join)
                            {
                                Action addPlayer = () =>
                                {
                                    // No type names are used here, so Data1 arrives as a JObject
                                    // and is converted to a Player.
                                    var playerJson = command.Data1 as Newtonsoft.Json.Linq.JObject;
                                    _player = playerJson.ToObject<Player>();
                                    // The list shows the address the joiner put in its request,
                                    // and then the player's address is replaced by the
                                    // connection's real remote address.
                                    this.txtIPAddress.Text = _player.IpAddress;
                                    _player.IpAddress = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
                                    // Requests are deduplicated by that remote address, so the
                                    // same machine asking twice adds one pending player.
                                    bool check = false;
                                    foreach (Player p in room.Pending)
                                    {
                                        if (p.IpAddress == _player.IpAddress)
                                        {
                                            check = true;
                                            break;
                                        }
                                    }
                                    if (!check)
                                    {
                                        room.Pending.Add(_player);
                                        SetPlayerList spl = new SetPlayerList(updateRoom);
                                        // This already runs on the UI thread, so the Invoke adds
                                        // the row straight away.
                                        this.Invoke(spl, new object[] { _player });
                                    }
                                };
                                this.Invoke(addPlayer);
                            }
                        }
                        client.Close();
                    }
                    System.Threading.Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    Console.WriteLine(ex.Message);
                    MessageBox.Show(ex.Message);
                }
            }
        }

      //End waiting client
        public void End_Host()
        {
            // The flags end the loop, Stop closes the listener, and Abort ends the thread even if
            // it is sleeping.
            receiverRun = false;
            StoppedTcp = true;
            if (receiveTcp != null)
            {
                receiveTcp.Stop();
            }
            if (waitingThread != null)
                waitingThread.Abort();
        }

        /// <summary>
        /// The count is taken after the player has been added, so it is at least 1 and the third
        /// column is always filled; the second player to ask, for example, shows "2".
        /// </summary>
        private void updateRoom(Player _player)
        {
            ListViewItem item = new ListViewItem(_player.Name);
            item.SubItems.Add(_player.IpAddress);
            if (room.Pending.Count > 0)
                item.SubItems.Add(room.Pending.Count.ToString());
            roomListView.Items.Add(item);
        }

        /// <summary>
        /// Adds one row with name, address and player count, in the same column order the join
        /// handlers read back.
        /// </summary>
        private void updateRoom(Room _room)
        {
            ListViewItem item = new ListViewItem(_room.Name);
            item.SubItems.Add(_room.Ip);
            item.SubItems.Add(_room.Pending.Count.ToString());
            roomListView.Items.Add(item);
        }

        /// <summary>
        /// Stops broadcasting, finding, hosting and waiting, then builds this player's card-number
        /// list from the deck. The game screen gets Form1's newData, this player's name and address
        /// and the opponent's address. Owner must be a Form1, or the cast throws.
        /// </summary>
        private void ChangeToGameScreen(string oppIP)
        {
            End_Broadcast();
            End_FindHost();
            End_Host();
            EndWaitingHost();
            List<string> cardlist = new List<string>();
            foreach (Card c in deckList)
            {
                cardlist.Add(c.CardNo);
            }
            Form1 owner = (Form1)Owner;

            Player yourInfo = new Player(txtName.Text, txtIPAddress.Text, cardlist);
            screen form = new screen(owner.newData, yourInfo, oppIP);
            form.Owner = owner;
            form.Show();

            this.Dispose();
        }

        /// <summary>
        /// Sends one Can_I_Join command to the host's port 43002 and closes the connection; the
        /// host's answer comes later, on port 43005, to WaitingHostRespond.
        /// </summary>
        private void RequestJoin(Room room)
        {
            Command joinRequest = new Command(CommandCode.Can_I_Join, new Player(txtName.Text, room.Ip));
            byte[] dataSend = joinRequest.Serialize();
            try
            {
                tcpClient = new TcpClient(room.Ip, 43002);
                networkStream = tcpClient.GetStream();
                networkStream.Write(dataSend, 0, dataSend.Length);
                tcpClient.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message, "Can not Join");
            }
        }

        //Static client waiting for host accept
        private void WaitingHostRespond()
        {
            // Any machine can connect on port 43005; each message is read into a 1 MB buffer and
            // parsed by Command's byte-array constructor.
            try
            {
                IPEndPoint ep = new IPEndPoint(System.Net.IPAddress.Any, 43005);
                receiveTcp2 = new TcpListener(ep);
                receiveTcp2.Start();
                Byte[] data = new Byte[1024 * 1024];
                while (waiting)
                {
                    

                    if (!waiting)
                    {
                        break;
                    }

                    if (receiveTcp2.Pending())
                    {
                        var client = receiveTcp2.AcceptTcpClient();
                        var stream = client.GetStream();

                        int i;
                        while ((i = stream.Read(data, 0, data.Length)) != 0)
                        {
                            Command answer = new Command(data);
                            if (answer.Command_Code == CommandCode.OK_to_Join)
                            {
                                Action accepted = () =>
                            {
                                // The opponent is the machine that sent the OK, and the address it
                                // sends in Data1 (the joiner's address as the host saw it) is
                                // shown as this player's own.
                                String oppIP = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
                                txtIPAddress.Text = (String)answer.Data1;
                                client.Close();
                                // The listener stops before switching screens so EndWaitingHost,
                                // called from ChangeToGameScreen, finds nothing still accepting.
                                receiveTcp2.Stop();
                                waiting = false;
                                ChangeScreen cc = new ChangeScreen(ChangeToGameScreen);
                                this.Invoke(cc, new object[] { oppIP });
                            };
                                this.Invoke(accepted);
                            }
                            else if (answer.Command_Code == CommandCode.Cant_Join_Room_Full)
                            {
                                // On a full room only this connection ends; the listener keeps
                                // waiting for another answer.
                                MessageBox.Show("Can't join, the room is full.", "Can not Join");
                                client.Close();
                                break;
                            }
                        }
                        client.Close();
                    }
                    System.Threading.Thread.Sleep(300);
                }
            }
            catch (Exception ex)
            {
                if (!(ex is System.Threading.ThreadAbortException))
                {
                    Console.WriteLine(ex.Message);
                    MessageBox.Show(ex.Message, "Can not Join");

                    // waitingRespond is the thread running this method, so this Abort ends the
                    // thread right here.
                    waiting = false;
                    receiveTcp2.Stop();
                    waitingRespond.Abort();
                }
            }
        }

        //End Waiting For Host to Accept
        private void EndWaitingHost()
        {
            // Stopping the listener makes a pending AcceptTcpClient or Pending call fail, and
            // Abort ends the thread if it is sleeping.
            waiting = false;
            receiveTcp2.Stop();
            if (waitingRespond != null)
                waitingRespond.Abort();
        }

        public void setName(String name)
        {
            txtName.Text = name;
        }

        /// <summary>
        /// Reads the first player-name element of setting.xml, taken relative to the working
        /// directory, and returns "" when the element or file is missing. A missing file also makes
        /// Form1 create a new settings file. With XmlResolver set to null no external resources are
        /// fetched while parsing.
        /// </summary>
        private String getPlayerName()
        {
            String name = "";
            try
            {
                XmlTextReader reader = new XmlTextReader("setting.xml");
                reader.XmlResolver = null;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(reader);
                XmlNodeList nodelist = xmldoc.GetElementsByTagName("player-name");
                if (nodelist[0] != null)
                    name = nodelist[0].InnerText;
                reader.Close();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message, ex.Source);
                if (ex is System.IO.FileNotFoundException)
                {
                    Form1.CreateSettingFile();
                }
            }
            return name;
        }

        /// <summary>
        /// Updates the first player-name element, or appends one to the root element, and saves the
        /// file. The reader is closed before saving, so the file is not held open while it is
        /// written.
        /// </summary>
        private void writeNameSetting(String name)
        {
            String path = Application.StartupPath + "\\setting.xml";
            try
            {
                XmlTextReader reader = new XmlTextReader(path);
                reader.XmlResolver = null;
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(reader);
                XmlNodeList nodelist = xmldoc.GetElementsByTagName("player-name");
                if (nodelist[0] != null)
                    nodelist[0].InnerText = name;
                else
                {
                    XmlNode node = xmldoc.DocumentElement;
                    XmlElement nameElement = xmldoc.CreateElement("player-name");
                    nameElement.InnerText = name;
                    node.AppendChild(nameElement);
                }
                reader.Close();
                xmldoc.Save(path);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message, ex.Source);
                if (ex is System.IO.FileNotFoundException)
                {
                    Form1.CreateSettingFile();
                }
            }
        }

        private void HostAndJoin_FormClosing(object sender, FormClosingEventArgs e)
        {
           // Closing the lobby ends the whole application.
           Application.Exit();
        }

        /// <summary>
        /// Hosting needs a non-blank name. The handler swaps turn HOST into CANCEL, JOIN into
        /// ACCEPT and double-click into accept; removing a new delegate works because delegates
        /// compare by target and method. The room list is cleared because it now shows pending
        /// players, and finding stops before broadcasting and listening start.
        /// </summary>
        private void btnHost_Click(object sender, EventArgs e)
        {
            if (this.txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter your name!");
            }
            else
            {
                this.btnHost.Click -= new System.EventHandler(this.btnHost_Click);
                this.btnHost.Click += new System.EventHandler(this.btnCancelClick);
                this.btnHost.Text = "CANCEL";
                this.btnJoin.Click -= new System.EventHandler(this.btnJoin_Click);
                this.btnJoin.Click += new System.EventHandler(this.btnAccept_Click);
                this.btnJoin.Text = "ACCEPT";
                this.roomListView.DoubleClick -= new System.EventHandler(this.roomListView_DoubleClick);
                this.roomListView.DoubleClick += new System.EventHandler(this.roomListView_DoubleClick_Accept);

                roomListView.Items.Clear();
                listRoom.Clear();
                listRoomReceiveTime.Clear();
                this.End_FindHost();
                this.room = new Room(txtName.Text, getLocalIP());
                this.IPAddress = txtOppIP.Text;
                Start_Broadcast();
                InitializeHost();
            }
        }

        /// <summary>
        /// Sends OK_to_Join to the selected pending player, the same way btnAccept_Click does.
        /// </summary>
        private void roomListView_DoubleClick_Accept(object sender, EventArgs e)
        {
            if (this.roomListView.SelectedItems.Count == 1)
            {

                if (roomListView.SelectedItems.Count == 1)
                {
                    String roomIp = roomListView.SelectedItems[0].SubItems[1].Text;
                    Command accepted = new Command(CommandCode.OK_to_Join, roomIp);
                    byte[] senddata = accepted.Serialize();

                    try
                    {
                        tcpClient = new TcpClient(roomIp, 43005);
                        networkStream = tcpClient.GetStream();
                        networkStream.Write(senddata, 0, senddata.Length);
                        tcpClient.Close();
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        MessageBox.Show(ex.Message, "Can not Accept");
                        return;
                    }

                    ChangeScreen cc = new ChangeScreen(ChangeToGameScreen);
                    this.Invoke(cc, new object[] { roomIp });
                }
            }
        }
        /// <summary>
        /// Reverses every swap made in btnHost_Click, stops hosting and broadcasting, drops the
        /// room and goes back to finding rooms.
        /// </summary>
        private void btnCancelClick(object sender, EventArgs e)
        {
            this.btnHost.Click += new System.EventHandler(this.btnHost_Click);
            this.btnHost.Click -= new System.EventHandler(this.btnCancelClick);
            this.btnHost.Text = "HOST";
            this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
            this.btnJoin.Click -= new System.EventHandler(this.btnAccept_Click);
            this.btnJoin.Text = "JOIN";
            this.roomListView.DoubleClick += new System.EventHandler(this.roomListView_DoubleClick);
            this.roomListView.DoubleClick -= new System.EventHandler(this.roomListView_DoubleClick_Accept);

            roomListView.Items.Clear();
            this.End_Host();
            this.End_Broadcast();
            this.room = null;
            this.Start_FindHost();
        }

        /// <summary>
        /// The selected row's second column holds the pending player's address. OK_to_Join is sent
        /// with that address to the player's port 43005, and this form then switches to the game
        /// with it as the opponent; if the connection fails, the form stays in the lobby.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            if (roomListView.SelectedItems.Count == 1)
            {
                String roomIp = roomListView.SelectedItems[0].SubItems[1].Text;
                Command accepted = new Command(CommandCode.OK_to_Join, roomIp);
                byte[] senddata = accepted.Serialize();

                try
                {
                    tcpClient = new TcpClient(roomIp, 43005);
                    networkStream = tcpClient.GetStream();
                    networkStream.Write(senddata, 0, senddata.Length);
                    tcpClient.Close();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                    MessageBox.Show(ex.Message, "Can not Accept");
                    return;
                }

                ChangeScreen cc = new ChangeScreen(ChangeToGameScreen);
                this.Invoke(cc, new object[] { roomIp });
            }
        }




        /// <summary>
        /// Joining needs a non-blank name and exactly one selected room, whose name and address are
        /// read back from its row.
        /// </summary>
        private void btnJoin_Click(object sender, EventArgs e)
        {
            if (this.txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter your name!");
            }
            else if (roomListView.SelectedItems.Count == 1)
            {
                String roomName = roomListView.SelectedItems[0].SubItems[0].Text;
                String roomIp = roomListView.SelectedItems[0].SubItems[1].Text;

                RequestJoin(new Room(roomName, roomIp));
            }
        }

        /// <summary>
        /// Stops every network activity before showing the owning Form1 again and disposing this
        /// form.
        /// </summary>
        private void btnEditDeck_Click(object sender, EventArgs e)
        {
            End_Broadcast();
            End_FindHost();
            End_Host();
            EndWaitingHost();
            Form1 owner = (Form1)Owner;
            owner.Visible = true;

            this.Dispose();
        }

        private void roomListView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
        }

      //Double Click to Join
        private void roomListView_DoubleClick(object sender, EventArgs e)
        {
            if (this.txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please enter your name!");
            }
            else if (roomListView.SelectedItems.Count == 1)
            {
                String roomName = roomListView.SelectedItems[0].SubItems[0].Text;
                String roomIp = roomListView.SelectedItems[0].SubItems[1].Text;

                RequestJoin(new Room(roomName, roomIp));
            }

        }

        /// <summary>
        /// Setting txtName.Text raises TextChanged, so the loaded name is written back to the
        /// settings file at once. Finding and the joiner's listener start together, and any
        /// start-up error is only shown.
        /// </summary>
        private void HostAndJoin_Load(object sender, EventArgs e)
        {
            txtIPAddress.Text = getLocalIP();
            txtName.Text = getPlayerName();
            try { 
            Start_FindHost();
            waitingRespond = new Thread(WaitingHostRespond);
            waitingRespond.IsBackground = true;
            waitingRespond.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
}

        private void txtOppIP_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The name is saved on every change, one keystroke at a time.
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            writeNameSetting(txtName.Text);
        }
    }
}

using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Windows.Forms;
using System.IO;

namespace Destiny
{
    class clsConnection
	{
        public clsParse Parse;
        public clsFunctions Functions;
        public clsEvents Events;
        public clsSOVEvents SOVEvents;
        public frmMain frmmain;
        public clsBotVariables BotVariables;
        public clsCommands Commands;
		
        public Socket sckBNET;
        public Socket sckBNLS;
        public Socket sckSOV;

        byte[] BNET_Buffer = new byte[512];
        byte[] BNLS_Buffer = new byte[1];
        byte[] SOV_Buffer = new byte[1];

        string sBNETBuffer = "";
        string sBNLSBuffer = "";
        string sSOVBuffer = "";

        public AsyncCallback BNET_ConnectCallback;
        public AsyncCallback BNLS_ConnectCallback;
        public AsyncCallback SOV_ConnectCallback;
        public AsyncCallback BNET_DataCallback;
        public AsyncCallback BNLS_DataCallback;
        public AsyncCallback SOV_DataCallback;

        public uint ConnectionTick = 0;
        public uint StartConnectTick = 0;

        public int QueueSentLines = 0;
        public int QueueSentSize = 0;

        bool DisplayOnly = false;

        bool Queueing = false;
        /// <summary>
        /// Pacing waits that pump messages, nested, over every profile. Under Mono, DoEvents takes
        /// the quit message that Application.Exit posts, so an exit waits for the last one to end.
        /// </summary>
        public static int Waits = 0;
        int QueueIncrease = 0;

        int AdaptiveQueueCount = 0;
        uint AdaptiveQueueTime = 0;

        public string vUsername = "";
        public string vPassword = "";
        public string vCDKey = "";
        public string vClient = "";

        public string vHomeChannel = "";
        public string vBNETServer = "";
        public string vBNLSServer = "";
        public string vSOVServer = "sov.example";
        int vBNETPort = 6112;
        int vBNLSPort = 9367;
        int vSOVPort = 2190;

        public bool Connected = false;
        public bool ConnectedOnce = false;
        public bool RegisteringEmail = false;
        public bool LastClose_Reconnect = false;
        public bool Rejoin = false;

        public ArrayList UsersBanned = new ArrayList();

        public ArrayList Queue = new ArrayList();
        public ArrayList Queue_TTL = new ArrayList();
        public ArrayList Queue_Tick = new ArrayList();

        /// <summary>
        /// Defaults for the send budget: at most 4 lines and 255 chars between delay waits, and 85
        /// chars per line.
        /// </summary>
        public int QueueMaxLines = 4;
        public int QueueMaxLineSize = 85;
        public int QueueMaxSize = 255;
        int QueueDelayPerChar = 40;

        public int AdaptiveQueueMultiplier = 1;
        
        /// <summary>
        /// Starts at uint.MaxValue to mean nothing has been received yet.
        /// </summary>
        public uint BNET_LastReceived = uint.MaxValue;
        
        public bool SelfPing = false;
        public string SelfPingUsername = "";
        public string SelfPingValue = "";
        public clsFunctions.InputType SelfPingInputType = clsFunctions.InputType.Console;
        public uint SelfPingTickCount = 0;

        public ArrayList ProfileViewers = new ArrayList();
        public ArrayList RegisterEmails = new ArrayList();

        #region " Connection "

		public clsConnection(frmMain frm)
		{
            try
            {
                frmmain = frm;
                Parse = new clsParse(this);
                Functions = new clsFunctions(this);
                Events = new clsEvents(this);
                SOVEvents = new clsSOVEvents(this);
                BotVariables = new clsBotVariables();
                Commands = new clsCommands(this);

                BNET_ConnectCallback = OnFormThread(new AsyncCallback(BNETConnected));
                BNLS_ConnectCallback = OnFormThread(new AsyncCallback(BNLSConnected));
                SOV_ConnectCallback = OnFormThread(new AsyncCallback(SOVConnected));
                BNET_DataCallback = OnFormThread(new AsyncCallback(BNETDataArrival));
                BNLS_DataCallback = OnFormThread(new AsyncCallback(BNLSDataArrival));
                SOV_DataCallback = OnFormThread(new AsyncCallback(SOVDataArrival));

                sckBNET = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sckBNLS = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                sckSOV = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                // Reverses the uint tick, for example 123456789 to "987654321", and keeps the
                // first two digits (98). This gives each instance a 0–99 extra delay term, so
                // Delay gains up to 198 ms. A tick under 10 makes the Substring throw, and the
                // catch leaves 0.
                QueueIncrease = Convert.ToInt32(Functions.ReverseString(((uint)System.Environment.TickCount).ToString().Replace("-", "")).Substring(0, 2));
            }
            catch (Exception ex) { }
		}
		
		/// <summary>
		/// Tears down all three sockets and the UI. Unless Unload is set, it re-arms timReconnect
		/// for Seconds. Does nothing if already disconnected, unless forced or registering an
		/// email.
		/// </summary>
		public void Close(bool Unload, int Seconds, bool ForceDisconnect)
		{
            // Once closed (Parse is dropped below) it stays closed: a receive callback that fails
            // because a parsed packet closed the connection must not arm a reconnect.
            if (Parse == null)
                return;

            if (!Connected && !RegisteringEmail && !ForceDisconnect)
                return;

            // Avoids restarting a reconnect that is already pending.
            if (LastClose_Reconnect && frmmain.timReconnect.Enabled)
                return;

            Connected = false;
            LastClose_Reconnect = true;

            // Arms a 60-second fallback first, so a reconnect stays scheduled even if code below
            // throws.
            frmmain.timReconnect.Interval = 60000;
            frmmain.timReconnect.Enabled = false;
            frmmain.timReconnect.Enabled = true;

            try
            {
                sckBNET.Close();
            }
            catch (Exception ex) { }

            try
            {
                sckBNLS.Close();
            }
            catch (Exception ex) { }

            try
            {
                sckSOV.Close();
            }
            catch (Exception ex) { }

            try
            {
                frmmain.lvUsers.Items.Clear();
                frmmain.lvSOVUsers.Items.Clear();
                frmmain.lblChannel.Text = "Offline";
                frmmain.lblSOVChannel.Text = "Offline";
                StartConnectTick = 0;
                frmmain.AddChat(frmMain.AddChatType.Info, "(BNET) Disconnected.", frmMain.AddChatColor.Error);
                if (frmmain.Settings.TrayPopups)
                {
                    frmmain.TrayIcon.ShowBalloonTip(5, "Forsaken Ops", "Disconnected from Battle.net", ToolTipIcon.None);
                }
                frmmain.Text = "Forsaken Ops";
                frmmain.TrayIcon.Text = "Forsaken Ops";
            }
            catch (Exception ex) { }

            try
            {
                // Helper objects and the form's reference are dropped. This instance must not be
                // reused after Close.
                Parse = null;
                Functions = null;
                Events = null;
                BotVariables = null;
                frmmain.Connection = null;
            }
            catch (Exception ex) { }

            if (Unload == false)
            {
                try
                {
                    if (Seconds == 1)
                    {
                        frmmain.AddChat(frmMain.AddChatType.CommandResponse, "(Forsaken Ops) Reconnecting in " + Seconds.ToString() + " second...", frmMain.AddChatColor.Info);
                    }
                    else
                    {
                        frmmain.AddChat(frmMain.AddChatType.CommandResponse, "(Forsaken Ops) Reconnecting in " + Seconds.ToString() + " seconds...", frmMain.AddChatColor.Info);
                    }
                    frmmain.timReconnect.Interval = Seconds * 1000;
                    frmmain.timReconnect.Enabled = false;
                    frmmain.timReconnect.Enabled = true;
                }
                catch (Exception ex) { }
            }
            else if (Unload == true)
            {
                // Full unload: no reconnect is pending.
                LastClose_Reconnect = false;
                frmmain.timReconnect.Enabled = false;
                GC.Collect();
            }
		}

        /// <summary>
        /// Socket callbacks arrive on pool threads, but the events they raise change the form's
        /// controls, which are only safe on the form's thread (under Mono, drawing from two threads
        /// corrupts the lists and can crash): each callback is run there, in order. A form that is
        /// gone takes no more callbacks.
        /// </summary>
        AsyncCallback OnFormThread(AsyncCallback Callback)
        {
            return delegate(IAsyncResult asyn)
            {
                try
                {
                    frmmain.BeginInvoke(Callback, asyn);
                }
                catch (Exception ex) { }
            };
        }

        #endregion //Connection
		
        #region " BNLS "

		/// <summary>
		/// Maps the client code to a BNLS product number. An unknown code shuts down fully with no
		/// reconnect.
		/// </summary>
		public void BNLSConnected(IAsyncResult asyn)
		{
            try
            {
                sckBNLS.EndConnect(asyn);
                Events.BNLSConnected();

                clsPacketBuffer packet = new clsPacketBuffer(this);

                switch (vClient)
                {
                    case "STAR":
                        packet.InsertDWORD(1);
                        break;
                    case "SEXP":
                        packet.InsertDWORD(2);
                        break;
                    case "W2BN":
                        packet.InsertDWORD(3);
                        break;
                    case "D2DV":
                        packet.InsertDWORD(4);
                        break;
                    case "D2XP":
                        packet.InsertDWORD(5);
                        break;
                    case "JSTR":
                        packet.InsertDWORD(6);
                        break;
                    case "WAR3":
                        packet.InsertDWORD(7);
                        break;
                    case "W3XP":
                        packet.InsertDWORD(8);
                        break;
                    default:
                        frmmain.AddChat(frmMain.AddChatType.Error, "Invalid client selected.", frmMain.AddChatColor.Error);
                        this.Close(true, 0, true);
                        return;
                }

                packet.SendPacketBNLS(16);

                packet.InsertDWORD(2);

                packet.SendPacketBNLS(13);

                try
                {
                    sckBNLS.BeginReceive(BNLS_Buffer, 0, BNLS_Buffer.Length, SocketFlags.None, BNLS_DataCallback, null);
                }
                catch (Exception ex) { }
            }
            catch (Exception ex) { }
		}
		
		public void BNLSDataArrival(IAsyncResult asyn)
		{
			int rc = 0;
			
            try
            {
                rc = sckBNLS.EndReceive(asyn);
            }
            catch (System.Net.Sockets.SocketException exc) { frmmain.AddChat(frmMain.AddChatType.Error, "(BNLS) Error [" + exc.ErrorCode.ToString() + "] " + exc.Message, frmMain.AddChatColor.Error); Close(false, 1, true); }
            catch (Exception ex) { }

			if (rc == 0) return;

            for (int I = 0; I < rc; I++)
            {
                sBNLSBuffer += Convert.ToChar(BNLS_Buffer[I]).ToString();
            }

            // BNLS framing: the length is the WORD at offset 0. Reading 1 byte per receive means
            // at most one packet is taken out per arrival.
            if (sBNLSBuffer.Length >= 3)
            {
                string szLength = sBNLSBuffer.Substring(0, 2);

                try
                {
                    int iPacketLength = Functions.IntFromWORD(szLength);

                    // A length below 3 is unusable, so the buffered data is discarded.
                    if (iPacketLength < 3)
                    {
                        sBNLSBuffer = "";
                    }
                    else if (sBNLSBuffer.Length >= iPacketLength)
                    {
                        string szPacket = sBNLSBuffer.Substring(0, iPacketLength);

                        sBNLSBuffer = sBNLSBuffer.Substring(iPacketLength, sBNLSBuffer.Length - iPacketLength);

                        Parse.ParseDataBNLS(szPacket);
                    }
                }
                catch (FormatException exc)
                {
                    sBNLSBuffer = "";
                }
            }
		
            BNLS_Buffer = new byte[1];

            try
            {
                sckBNLS.BeginReceive(BNLS_Buffer, 0, BNLS_Buffer.Length, SocketFlags.None, BNLS_DataCallback, null);
            }
            catch (Exception ex) { }
		}
		
		/// <summary>
		/// Records StartConnectTick when the attempt begins.
		/// </summary>
		public void ConnectBNLS()
		{
            Events.BNLSConnecting();

            try
            {
                sckBNLS.Close();
            }
            catch (Exception ex) { }

            sckBNLS = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            GC.Collect();
		
            StartConnectTick = (uint)System.Environment.TickCount;
		
            try
            {
                // Uses only the first resolved address. A lookup failure unloads the bot with no
                // automatic retry.
                IPHostEntry hostEntry = Dns.GetHostEntry(vBNLSServer);
                IPEndPoint ipEndPoint = new IPEndPoint(hostEntry.AddressList[0], vBNLSPort);

                sckBNLS.BeginConnect(ipEndPoint, BNLS_ConnectCallback, sckBNLS);
            }
            catch (Exception ex) { frmmain.AddChat(frmMain.AddChatType.Error, "(BNLS) Connection error - try another BNLS server", frmMain.AddChatColor.Error); Close(true, 0, true); }
		}

        #endregion //BNLS

        #region " BNET "
		
		public void ConnectBNET()
		{
            Events.BNETConnecting();

            try
            {
                sckBNET.Close();
            }
            catch (Exception ex) { }

            sckBNET = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            GC.Collect();
		
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(vBNETServer);
                IPEndPoint ipEndPoint = new IPEndPoint(hostEntry.AddressList[0], vBNETPort);

                sckBNET.BeginConnect(ipEndPoint, BNET_ConnectCallback, sckBNET);
            }
            catch (Exception ex) { frmmain.AddChat(frmMain.AddChatType.Error, "(BNET) Connection error - try another BNET server", frmMain.AddChatColor.Error); Close(true, 0, true); }
		}
		
		/// <summary>
		/// Sends a one-byte prefix raw before the first packet, then starts the login and the
		/// receive loop. Any failure reconnects after 30 seconds.
		/// </summary>
		public void BNETConnected(IAsyncResult asyn)
		{
            try
            {
                sckBNET.EndConnect(asyn);
                Events.BNETConnected();

                clsPacketBuffer packet = new clsPacketBuffer(this);
                packet.InsertByte(1);
                packet.SendPacketBNETRaw();

                Parse.Send0x50();

                ConnectionTick = (uint)System.Environment.TickCount;

                try
                {
                    sckBNET.BeginReceive(BNET_Buffer, 0, BNET_Buffer.Length, SocketFlags.None, BNET_DataCallback, null);
                }
                catch (System.Net.Sockets.SocketException exc) { frmmain.AddChat(frmMain.AddChatType.Error, "(BNET) Error [" + exc.ErrorCode.ToString() + "] " + exc.Message, frmMain.AddChatColor.Error); Close(false, 30, true); }
            }
            catch (Exception ex) { Close(false, 30, true); }
        }
		
		/// <summary>
		/// Collects bytes into a string, one char per byte, and takes out every complete packet.
		/// The length is the WORD at offset 2 and includes the header.
		/// </summary>
		public void BNETDataArrival(IAsyncResult asyn)
		{
            try
            {
                int rc = 0;
    			
                try
                {
                    rc = sckBNET.EndReceive(asyn);
                }
                catch (System.Net.Sockets.SocketException exc) { frmmain.AddChat(frmMain.AddChatType.Error, "(BNET) Error [" + exc.ErrorCode.ToString() + "] " + exc.Message, frmMain.AddChatColor.Error); }
                catch (Exception ex) { }

                // Zero bytes means the peer closed, or EndReceive threw. In both cases it
                // reconnects after 30 seconds.
                if (rc == 0) { Close(false, 30, true); return; }
			
                int I;
			
                for (I = 0; I < rc; I++)
                {
                    sBNETBuffer += Convert.ToChar(BNET_Buffer[I]).ToString();
                }
			
                int iPacketLength;

                // Needs the 4-char header before reading a length; a header-only packet is taken
                // at once.
                while (sBNETBuffer.Length >= 4)
                {
                    iPacketLength = Functions.IntFromWORD(sBNETBuffer.Substring(2, 2));

                    // A length below the header size cannot be framed, so the whole buffer is
                    // discarded to resynchronise.
                    if (iPacketLength < 4)
                    {
                        sBNETBuffer = "";
                        break;
                    }
                        
                    try
                    {
                        if (sBNETBuffer.Length >= iPacketLength)
                        {
                            string szPacket = sBNETBuffer.Substring(0, iPacketLength);

                            sBNETBuffer = sBNETBuffer.Substring(iPacketLength);

                            try
                            {
                                Parse.ParseDataBNET(szPacket);
                            }
                            catch (Exception ex) { }
                        }
                        else
                        {
                            //wait for more data
                            break;
                        }
                    }
                    catch (FormatException exc)
                    {
                        sBNETBuffer = "";
                    }
                    catch (Exception ex) { }
                }
			
                BNET_Buffer = new byte[512];

                try
                {
                    sckBNET.BeginReceive(BNET_Buffer, 0, BNET_Buffer.Length, SocketFlags.None, BNET_DataCallback, null);
                }
                catch (Exception ex) { Close(false, 30, true); }

                // Lets other code see how long the connection has been idle.
                BNET_LastReceived = (uint)System.Environment.TickCount;
            }
            catch (Exception ex) { Close(false, 30, true); }
		}

        #endregion //BNET

        #region " SOV "

        /// <summary>
        /// Always replaces the socket with a new one, because a closed Socket cannot connect again.
        /// The chat login is sent again on it.
        /// </summary>
        public void ConnectSOV()
        {
            frmmain.AddChat(frmMain.AddChatType.Info, "(SOV) Connecting...", frmMain.AddChatColor.Info);
            BotVariables.SOVChatConnected = false;

            try
            {
                sckSOV.Close();
            }
            catch (Exception ex) { }

            sckSOV = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

            GC.Collect();

            try
            {
                if (sckSOV != null && !sckSOV.Connected)
                {
                    IPHostEntry hostEntry = Dns.Resolve(vSOVServer);
                    IPEndPoint ipEndPoint = new IPEndPoint(hostEntry.AddressList[0], vSOVPort);

                    sckSOV.BeginConnect(ipEndPoint, SOV_ConnectCallback, sckSOV);
                }
            }
            catch (Exception ex) { frmmain.AddChat(frmMain.AddChatType.Error, "(SOV) Connection error", frmMain.AddChatColor.Error); Close(false, 30, true); }
        }

        /// <summary>
        /// Receiving starts before the login packet is sent, so no reply is missed.
        /// </summary>
        public void SOVConnected(IAsyncResult asyn)
        {
            clsPacketBuffer packet = new clsPacketBuffer(this);

            try
            {
                sckSOV.EndConnect(asyn);
                sckSOV.BeginReceive(SOV_Buffer, 0, SOV_Buffer.Length, SocketFlags.None, SOV_DataCallback, sckSOV);

                packet.InsertNTString(Functions.Encrypt(Functions.UsernameSuffix(vUsername, null), true));
                packet.InsertByte(1);
                packet.InsertByte(1);

                packet.SendPacketSOV(16);

                if (Connected == false)
                {
                    frmmain.AddChat(frmMain.AddChatType.Info, "(SOV) Connected.", frmMain.AddChatColor.OK);
                }
            }
            catch (System.Net.Sockets.SocketException exc)
            {
                // A connect that fails before logon retries the whole chain later, as ConnectSOV does.
                if (Connected) SOVDisconnected(); else Close(false, 30, true);
            }
            catch (Exception ex) { }
        }

        public void SOVDataArrival(IAsyncResult asyn)
        {
            // A receive on a socket since replaced (ConnectSOV, SOVDisconnected) ends when that
            // socket is closed, which is no drop of the current one.
            if (asyn.AsyncState != sckSOV) return;

            int rc = 0;

            try
            {
                rc = sckSOV.EndReceive(asyn);
            }
            catch (System.Net.Sockets.SocketException exc) { SOVDisconnected(); }
            catch (Exception ex) { }

            // Zero bytes means the peer closed. SOVDisconnected reconnects only while the main
            // connection is up.
            if (rc == 0) { SOVDisconnected(); return; }

            for (int I = 0; I < rc; I++)
            {
                sSOVBuffer += Convert.ToChar(SOV_Buffer[I]).ToString();
            }

            int iPacketLength = 0;
            // SOV framing uses the length WORD at offset 2. The length is read once before the
            // loop and not re-read for later packets in the buffer.
            if (sSOVBuffer.Length >= 4)
            {
                iPacketLength = Functions.IntFromWORD(sSOVBuffer.Substring(2, 2));
            }

            while (sSOVBuffer.Length >= 4 && sSOVBuffer.Length >= iPacketLength)
            {
                // Guards against a zero or short length that would never consume any data.
                if (iPacketLength < 4)
                {
                    sSOVBuffer = "";
                    break;
                }

                try
                {
                    string szPacket = sSOVBuffer.Substring(0, iPacketLength);

                    try
                    {
                        sSOVBuffer = sSOVBuffer.Substring(iPacketLength, sSOVBuffer.Length - iPacketLength);
                    }
                    catch (Exception ex)
                    {
                        sSOVBuffer = "";
                    }
                
                    Parse.ParseDataSOV(szPacket);
                }
                catch (Exception ex)
                {
                    sSOVBuffer = "";
                }
            }

            SOV_Buffer = new byte[1];
            try
            {
                sckSOV.BeginReceive(SOV_Buffer, 0, SOV_Buffer.Length, SocketFlags.None, SOV_DataCallback, sckSOV);
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// Closes the SOV socket and clears its UI and chat login, so the login is sent again. It
        /// reconnects on a fresh socket only while Connected is true.
        /// </summary>
        public void SOVDisconnected()
        {
            try
            {
                sckSOV.Close();
            }
            catch (Exception ex) { }
                
            try
            {
                frmmain.lvSOVUsers.Items.Clear();
                frmmain.lblSOVChannel.Text = "Offline";
                BotVariables.SOVChatConnected = false;
                
                if (Connected == true)
                {
                    sSOVBuffer = "";
                    SOV_Buffer = new byte[1];

                    IPHostEntry hostEntry = Dns.Resolve(vSOVServer);
                    IPEndPoint ipEndPoint = new IPEndPoint(hostEntry.AddressList[0], vSOVPort);

                    sckSOV = new Socket(ipEndPoint.Address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                    sckSOV.BeginConnect(ipEndPoint, SOV_ConnectCallback, sckSOV);
                }
            }
            catch (Exception ex) { }
        }

        #endregion //SOV

        #region " Queue "
        
		/// <summary>
		/// RespondVisible forces a chat reply. Talk still becomes a whisper when the
		/// WhisperResponses setting is on. Console output never goes to the server.
		/// </summary>
		public void SendText(string Username, string Data, bool RespondVisible, clsFunctions.InputType inputtype)
        {
            if (RespondVisible)
            {
                inputtype = clsFunctions.InputType.Talk; //Force respond in chat instead of whisper
            }
            
            switch (inputtype)
            {
                case clsFunctions.InputType.Console: //console
                    frmmain.AddChat(frmMain.AddChatType.CommandResponse, "(Forsaken Console) " + Data, frmMain.AddChatColor.CommandResponse); break;
                case clsFunctions.InputType.Talk: //chat
                    if (frmmain.Settings.WhisperResponses) { SendChat("/w " + Username + " " + Data); }
                    else { SendChat(Data); }
                    break;
                case clsFunctions.InputType.Whisper: //whisper
                    SendChat("/w " + Username + " " + Data);
                    break;
            }
        }
		
		/// <summary>
		/// Sends one chat line, or queues it when the line or byte budget is used up or other lines
		/// are already waiting. Over-long lines are split first and each piece comes back through
		/// here.
		/// </summary>
		public void SendChat(string Data)
		{
            if (Data.Length == 0) return;

            //Split stuff
            if (Data.Length > (QueueMaxLineSize - 15))
            {
                string Command = "";

                //Get command name
                try
                {
                    switch (Data.Split(' ')[0].ToLower())
                    {
                        case "/whisper":
                        case "/w":
                        case "/msg":
                            // Indexing [1] throws when there is no argument. The catch leaves
                            // Command empty, so the line is split as plain text.
                            Command = Data.Split(' ')[0] + " " + Data.Split(' ')[1] + " ";
                            break;
                        case "/emote":
                        case "/me":
                            Command = Data.Split(' ')[0] + " ";
                            break;
                        case "/ban":
                            Command = Data.Split(' ')[0] + " " + Data.Split(' ')[1] + " ";
                            break;
                        case "/kick":
                            Command = Data.Split(' ')[0] + " " + Data.Split(' ')[1] + " ";
                            break;
                    }
                }
                catch (Exception ex) { }

                //Temp
                ArrayList NewLines = new ArrayList();

                bool CommandRemoved = false;
                // Text room per piece, so that the prefixed piece fits in QueueMaxLineSize - 15.
                int Size = QueueMaxLineSize - 15 - Command.Length;

                //Split
                while (Data.Length>0)
                {
                    if (CommandRemoved == false)
                    {
                        // The command prefix is stripped once, before splitting. It is then put
                        // back on every piece.
                        Data = Data.Substring(Command.Length);
                        CommandRemoved = true;
                    }

                    if (Data.Length <= Size)
                    {
                        NewLines.Add(Command + Data);
                        Data = "";
                        break;
                    }

                    string TempSplit = "";

                    // Looks for a break point in the last 30 chars of the room (Size - 30 on).
                    // A ", " or " " there ends the piece, otherwise it is cut hard at Size chars.
                    // Example: plain text (Size 70) with a space at offset 10 of that tail gives a
                    // 50-char piece, and the space is dropped.
                    TempSplit = Data.Substring(Size - 30);
                    if (TempSplit.IndexOf(", ") > -1 && TempSplit.IndexOf(", ") <= 30)
                    {
                        NewLines.Add(Command + Data.Substring(0, Size - 30 + TempSplit.IndexOf(", ")));
                        Data = Data.Substring(Size - 30 + TempSplit.IndexOf(", ") + 2);
                        continue;
                    }
                    if (TempSplit.IndexOf(" ") > -1 && TempSplit.IndexOf(" ") <= 30)
                    {
                        NewLines.Add(Command + Data.Substring(0, Size - 30 + TempSplit.IndexOf(" ")));
                        Data = Data.Substring(Size - 30 + TempSplit.IndexOf(" ") + 1);
                        continue;
                    }

                    NewLines.Add(Command + Data.Substring(0, Size));
                    Data = Data.Substring(Size);
                    
                }
                
                //Queue
                for (int i = 0; i < NewLines.Count; i++)
                {
                    // Recursion. Each piece is within the limit, so it takes the normal send or
                    // queue path below.
                    SendChat((string)NewLines[i]);
                }
                return;
            }

            //CheckUserQueuing
            try
            {
                switch (Data.Split(' ')[0].ToLower())
                {
                    case "/id":
                    case "/users":
                    case "/channel":
                    case "/f":
                    case "/flag":
                    case "/stats":
                    case "/fstats":
                    case "/whoami":
                    case "/cs":
                    case "/control":
                    case "/invite":
                    case "/ladder":
                    case "/fladder":
                    case "/inv":
                    case "/customlogonpeons":
                    case "/disablecustomlogon":
                    case "/motd":
                    case "/stopautojoin":
                    case "/time":
                    case "/uptime":
                    case "/passwd":
                    case "/passOP":
                    case "/passupdate":
                    case "/datejoin":
                    case "/d":
                    case "/pass":
                    case "/requirepass":
                    case "/quota":
                    case "/s":
                    case "/safelist":
                        // These commands are dropped silently unless flag bit 2 is set.
                        if ((BotVariables.Flags & 2) != 2)
                        {
                            return;
                        }
                        break;
                    case "/clan":
                    case "/designate":
                    case "/resign":
                        if ((BotVariables.Flags & 2) != 2)
                        {
                            return;
                        }
                        break;
                    case "/f3":
                    case "/f4":
                        if ((BotVariables.Flags & 2) != 2)
                        {
                            return;
                        }
                        break;
                    case "/ban":
                    case "/kick":
                        if ((BotVariables.Flags & 2) != 2)
                        {
                            return;
                        }

                        // A ban or kick needs a target. Targets on the safelist are never sent; a
                        // leading comma is ignored for the check.
                        if (Data.IndexOf(' ') > -1)
                        {
                            string TargetUser = Data.Split(' ')[1];
                            if (TargetUser.Substring(0, 1) == ",")
                            {
                                if (Functions.CheckSafelist(TargetUser.Substring(1), false) == true)
                                {
                                    return;
                                }
                            }
                            else if (Functions.CheckSafelist(TargetUser, false) == true)
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }

                        break;
                    case "/unban":
                        if ((BotVariables.Flags & 2) != 2)
                        {
                            return;
                        }
                        break;
                    case "/squelch":
                    case "/ignore":
                        break;
                }
            }
            catch (Exception ex) { }

            //Auto AT for commands in Diablo 2
            try
            {
                // On D2DV, user-targeting commands get a "*" added before the name. On other
                // clients a leading "*" is removed. The catch covers lines with no second word.
                if (vClient == "D2DV")
                {
                    switch (Data.Split(' ')[0].ToLower())
                    {
                        case "/w":
                        case "/msg":
                        case "/whisper":
                        case "/ban":
                        case "/unban":
                        case "/kick":
                        case "/where":
                        case "/whois":
                        case "/ignore":
                        case "/unignore":
                        case "/squelch":
                        case "/unsquelch":
                        case "/designate":
                            if (Data.Split(' ')[1].Substring(0, 1) != "*")
                            {
                                Data = Data.Split(' ')[0] + " *" + Data.Substring(Data.IndexOf(' ') + 1);
                            }
                            break;
                    }
                }
                else
                {
                    if (Data.Split(' ')[1].Substring(0, 1) == "*")
                    {
                        switch (Data.Split(' ')[0].ToLower())
                        {
                            case "/w":
                            case "/msg":
                            case "/whisper":
                            case "/ban":
                            case "/unban":
                            case "/kick":
                            case "/where":
                            case "/whois":
                            case "/ignore":
                            case "/unignore":
                            case "/squelch":
                            case "/unsquelch":
                            case "/designate":
                                Data = Data.Split(' ')[0] + " " + Data.Substring(Data.IndexOf(' ') + 2);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex) { }

            clsPacketBuffer packet = new clsPacketBuffer(this);

            try
            {
                // A self floodban marks AM_LastDetected. Substring(0, 8) throws on reasons shorter
                // than 8 chars, which the catch ignores.
                if (Data.Split(' ').GetUpperBound(0) >= 2)
                {
                    if (Data.Split(' ')[0] == "/ban"&&Data.Split(' ')[2].Substring(0,8) == "Floodban")
                    {
                        //short delay for self floodbans, since they can be prevented with a rejoin message
                        Functions.AM_LastDetected = (uint)System.Environment.TickCount;
                    }
                }
            }
            catch (Exception ex) { }
            
            //Queue If Necessary
            if (QueueSentLines < QueueMaxLines && (QueueMaxSize - QueueSentSize) >= Data.Length && Queue.Count == 0)
            {
                QueueSentLines++;
                QueueSentSize += Data.Length;

                if (DisplayOnly == false)
                {
                    packet.InsertNTString(Data);
                    packet.SendPacketBNET(0x0E);
                }

                // Marks activity for ProcessAdaptiveQueue.
                this.AdaptiveQueueTime = (uint)System.Environment.TickCount;

                if ((Data == "/w " + BotVariables.DisplayUsername + " Self-Ping " + this.SelfPingValue))
                {
                    this.SelfPingTickCount = (uint)System.Environment.TickCount;
                    return;
                }
                else
                {
                    frmmain.AddChat(frmMain.AddChatType.SelfTalk, "«" + BotVariables.DisplayUsername + "»", frmMain.AddChatColor.SelfTalk, " " + Data, frmMain.AddChatColor.UserTalk);
                }
            }
            else
            {
                try
                {
                    // Floodbans go to the front of the queue with an 8-second TTL. Other bans get
                    // 15 seconds, and everything else has no TTL.
                    if (Data.Split(' ').GetUpperBound(0) >= 2 && Data.Split(' ')[0] == "/ban" && Data.Split(' ')[2].Substring(0, 8) == "Floodban")
                    {
                        Queue.Insert(0, Data);
                        this.Queue_TTL.Insert(0, 8);
                        this.Queue_Tick.Insert(0, (uint)System.Environment.TickCount);
                    }
                    else
                    {
                        Queue.Add(Data);
                        this.Queue_Tick.Add((uint)System.Environment.TickCount);

                        if (Data.Split(' ')[0] == "/ban")
                        {
                            this.Queue_TTL.Add(15);
                        }
                        else
                        {
                            this.Queue_TTL.Add(0);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Queue.Add(Data);
                    this.Queue_Tick.Add((uint)System.Environment.TickCount);

                    if (Data.Split(' ')[0] == "/ban")
                    {
                        this.Queue_TTL.Add(15);
                    }
                    else
                    {
                        this.Queue_TTL.Add(0);
                    }
                }
            }

            //If there's more than one thing queued, check to send to other bots in the SOV network
            if (Queue.Count > 1 && ((BotVariables.Flags & 2) == 2))
            {
                switch (Data.Split(' ')[0].ToLower())
                {
                    case "/kick":
                    case "/ban":
                    case "/unban":
                    case "/clan":
                    case "/c":
                        break;
                    default:
                        if (Data.Substring(0, 1) == "/")
                        {
                            //remove /, metoo
                            return;
                        }
                        break;
                }
                // Only the line length and the bot's username are sent, not the text.
                // Convert.ToByte throws above 255 chars.
                packet.InsertByte(Convert.ToByte(Data.Length));
                packet.InsertNTString(BotVariables.Username);
                packet.SendPacketSOV(96);
            }
		}

        public void ProcessQueue()
        {
            // When offline, everything queued is dropped rather than sent after a reconnect. The
            // three lists are cleared together so they keep the same length.
            if (this.Connected == false)
            {
                Queue.Clear();
                Queue_TTL.Clear();
                Queue_Tick.Clear();
            }

            // Sends only the head of the queue, and only while the line and byte budget left by
            // recent sends allows it. At most one line goes out per call.
            if (Queue.Count > 0 && QueueSentLines < QueueMaxLines && (QueueMaxSize - QueueSentSize) >= ((string)Queue[0]).Length)
            {
                QueueSentLines++;
                QueueSentSize += ((string)Queue[0]).Length;

                clsPacketBuffer packet = new clsPacketBuffer(this);

                if (DisplayOnly == false)
                {
                    packet.InsertNTString((string)Queue[0]);
                    packet.SendPacketBNET(0x0E);
                }

                this.AdaptiveQueueTime = (uint)System.Environment.TickCount;

                try
                {
                    // Tells the peer network about this line only when a backlog exists and flag
                    // bit 2 is set. Other slash commands are not reported; moderation and clan
                    // commands are.
                    if (Queue.Count > 1 && ((BotVariables.Flags & 2) == 2))
                    {
                        bool SendToSOV = true;

                        switch (((string)Queue[0]).Split(' ')[0].ToLower())
                        {
                            case "/kick":
                            case "/ban":
                            case "/unban":
                            case "/clan":
                            case "/c":
                                break;
                            default:
                                if (((string)Queue[0]).Substring(0, 1) == "/")
                                {
                                    //remove /, metoo
                                    SendToSOV = false;
                                }
                                break;
                        }

                        if (SendToSOV)
                        {
                            // The byte conversion throws above 255 chars. The catch below then
                            // skips the report, but the line has already been sent.
                            packet.InsertByte(Convert.ToByte(((string)Queue[0]).Length));
                            packet.InsertNTString(BotVariables.Username);
                            packet.SendPacketSOV(96);
                        }
                    }
                }
                catch (Exception ex) { }

                // The self-ping whisper is timed instead of echoed to the chat window.
                if ((string)Queue[0] == "/w " + BotVariables.DisplayUsername + " Self-Ping " + this.SelfPingValue)
                {
                    this.SelfPingTickCount = (uint)System.Environment.TickCount;
                }
                else
                {
                    frmmain.AddChat(frmMain.AddChatType.SelfTalk, "«" + BotVariables.DisplayUsername + "»", frmMain.AddChatColor.SelfTalk, " " + (string)Queue[0], frmMain.AddChatColor.UserTalk);
                }
                // Queue, Queue_TTL and Queue_Tick are parallel lists. Every add, insert or remove
                // must touch all three at the same index, or TTLs apply to the wrong lines.
                Queue.RemoveAt(0);
                Queue_TTL.RemoveAt(0);
                Queue_Tick.RemoveAt(0);
            }

            
			// Only one delay cycle runs at a time. While it waits, nested calls can still send the
			// head of the queue but do not start another wait.
			if (!Queueing)
			{
                // Nothing has been sent since the last wait, so no delay is needed.
                if (QueueSentSize > 0)
                {
                    Queueing = true;

                    int Lines = QueueSentLines;
                    int Chars = QueueSentSize;
                    int AbsChars = Chars;

                    // Chars could only be negative if the counters got out of step. The absolute
                    // value, with a floor of 1, keeps the per-char term positive.
                    if (AbsChars < 0) { AbsChars *= -1; }
                    if (AbsChars <= 0) { AbsChars = 1; }

                    // Delay in milliseconds for the lines and chars sent since the last wait.
                    // Example with 1 line of 50 chars, multiplier 1 and QueueIncrease 37:
                    // 1*(40*85) + 40*50*1 + 37*2 + 50*3 = 3400 + 2000 + 74 + 150 = 5624.
                    int Delay = (Lines * (QueueDelayPerChar * QueueMaxLineSize)) + (QueueDelayPerChar * AbsChars * AdaptiveQueueMultiplier) + (QueueIncrease * 2) + (Chars * 3);

                    if (frmmain.DebugMode)
                    {
                        frmmain.AddChat(frmMain.AddChatType.SelfTalk, "Queue Delay: " + Delay.ToString(), frmMain.AddChatColor.UserTalk);
                        frmmain.AddChat(frmMain.AddChatType.SelfTalk, "Queue Sync: [Queue: " + Queue.Count + "] [TTL: " + Queue_TTL.Count + "] [Tick: " + Queue_Tick.Count + "]", frmMain.AddChatColor.UserTalk);
                    }

                    uint StartTick = (uint)System.Environment.TickCount;
                    // Busy-waits on the calling thread while pumping messages, so timers and
                    // sockets keep running. Mono does not fire a timer again during its own tick,
                    // so the main tick that called this is run from here. Queueing stops a
                    // re-entrant call from starting a second wait. The uint subtraction stays
                    // correct when TickCount wraps.
                    // An exit that began during the wait ends it.
                    Waits++;
                    while (((uint)System.Environment.TickCount - StartTick) < Delay && !frmMain.Exiting)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        frmmain.timMain_Tick(null, null);
                    }
                    Waits--;
                    
                    // Subtracts only the amounts captured before the wait. Lines sent by SendChat
                    // during DoEvents stay counted and are paid for by the next wait.
                    QueueSentLines -= Lines;
                    QueueSentSize -= Chars;

                    Queueing = false;
                    if (Waits == 0 && frmMain.Exiting) System.Windows.Forms.Application.Exit();
                }
			}
		}

        /// <summary>
        /// Called periodically. It raises AdaptiveQueueCount while sends are recent or unpaid, and
        /// decays it when idle. The count then picks the multiplier used in the delay formula.
        /// </summary>
        public void ProcessAdaptiveQueue()
        {
            // Nothing has been sent yet, so there is no activity to measure.
            if (this.AdaptiveQueueTime == 0) { return; }

            // Counts as activity if something was sent within the last 5 seconds or the send
            // budget is still in use.
            if (((uint)System.Environment.TickCount - this.AdaptiveQueueTime) <= 5000 || QueueSentSize > 0)
            {
                this.AdaptiveQueueCount++;
                if (frmmain.DebugMode) { frmmain.AddChat(frmMain.AddChatType.Info, "Adaptive Queue: Recent activity", frmMain.AddChatColor.Info); }
            }
            else
            {
                if (frmmain.DebugMode) { frmmain.AddChat(frmMain.AddChatType.Info, "Adaptive Queue: No recent activity", frmMain.AddChatColor.Info); }
                if (this.AdaptiveQueueCount > 0)
                {
                    // Decays by 5%, rounded, but at least 1 per idle call. For example, 120 drops
                    // by 6 to 114, and 10 drops by 1 (0.5 rounds to 0, then the floor of 1
                    // applies).
                    int iDrop = Convert.ToInt32(Convert.ToDouble(this.AdaptiveQueueCount) * .05);
                    if (iDrop == 0 && this.AdaptiveQueueCount > 0) { iDrop = 1; }
                    this.AdaptiveQueueCount -= iDrop;
                    if (this.AdaptiveQueueCount < 0) { this.AdaptiveQueueCount = 0; }
                }
            }

            // Steps of 55 map the count to a base multiplier of 1 to 5. The user's QueueIncrease
            // setting is added to every step.
            if (this.AdaptiveQueueCount >= 220)
            {
                this.AdaptiveQueueMultiplier = 5 + frmmain.Settings.QueueIncrease;
                if (frmmain.DebugMode) { frmmain.AddChat(frmMain.AddChatType.Info, "Adaptive Queue Set to: " + this.AdaptiveQueueMultiplier, frmMain.AddChatColor.Info); }
            }
            else if (this.AdaptiveQueueCount >= 165)
            {
                this.AdaptiveQueueMultiplier = 4 + frmmain.Settings.QueueIncrease;
                if (frmmain.DebugMode) { frmmain.AddChat(frmMain.AddChatType.Info, "Adaptive Queue Set to: " + this.AdaptiveQueueMultiplier, frmMain.AddChatColor.Info); }
            }
            else if (this.AdaptiveQueueCount >= 110)
            {
                this.AdaptiveQueueMultiplier = 3 + frmmain.Settings.QueueIncrease;
                if (frmmain.DebugMode) { frmmain.AddChat(frmMain.AddChatType.Info, "Adaptive Queue Set to: " + this.AdaptiveQueueMultiplier, frmMain.AddChatColor.Info); }
            }
            else if (this.AdaptiveQueueCount >= 55)
            {
                this.AdaptiveQueueMultiplier = 2 + frmmain.Settings.QueueIncrease;
                if (frmmain.DebugMode) { frmmain.AddChat(frmMain.AddChatType.Info, "Adaptive Queue Set to: " + this.AdaptiveQueueMultiplier, frmMain.AddChatColor.Info); }
            }
            else if (this.AdaptiveQueueCount < 55)
            {
                this.AdaptiveQueueMultiplier = 1 + frmmain.Settings.QueueIncrease;
                if (frmmain.DebugMode) { frmmain.AddChat(frmMain.AddChatType.Info, "Adaptive Queue Set to: " + this.AdaptiveQueueMultiplier, frmMain.AddChatColor.Info); }
            }
        }

        /// <summary>
        /// Drops queued lines whose TTL in seconds has passed since they were queued. A TTL of 0
        /// means the line never expires.
        /// </summary>
        public void ProcessQueueTTL()
        {
            uint Tick = (uint)System.Environment.TickCount;

            //count down!
            for (int i = Queue.Count - 1; i >= 0; i--)
            {
                if ((int)Queue_TTL[i] != 0)
                {
                    // Unsigned tick difference, so it stays correct across a TickCount wrap.
                    if ((Tick - (uint)Queue_Tick[i]) >= (int)Queue_TTL[i]*1000)
                    {
                        if (frmmain.DebugMode) { frmmain.AddChat(frmMain.AddChatType.Info, "Queue TTL removed: '" + (string)Queue[i] + "'", frmMain.AddChatColor.UserTalk); }
                        Queue.RemoveAt(i);
                        Queue_TTL.RemoveAt(i);
                        Queue_Tick.RemoveAt(i);
                    }
                }
            }
        }
		
		#endregion //Queue
    }
}

/*
 * Finds printers with a UDP broadcast and lets the user rewrite one printer's network settings.
 * The constructor binds a UdpClient to local port 4040 and starts a background thread that blocks
 * on Receive. That thread parses each reply carrying the MP4200FOUND marker into a RecvDataFormat,
 * stores it in recvDataDiction under its MAC string, and marshals UpdateListView onto the UI
 * thread with BeginInvoke. Search clears the dictionary and broadcasts MP4200FIND to port 1460.
 * Selecting a row copies the cached record into the edit boxes, and Update packs those boxes into
 * an MP4200SAVE packet, broadcasts it, waits, then searches again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using IPSettingTool;

namespace IPSettingTool
{

    public partial class IPSetting : Form
    {
        /// <summary>
        /// Values last loaded from the selected printer; the validating handlers put them back when
        /// the user types an address that IsIp rejects.
        /// </summary>
        string CurIPAddr = "";
        string CurMarkAddr = "";
        string CurGateAddr = "";
        string errStr = "Format error";


        /// <summary>
        /// Shared by the receive thread, which blocks on it, and the UI thread, which sends through
        /// it.
        /// </summary>
        UdpClient client;
        /// <summary>
        /// Every packet goes to the SendAddress setting on port 1460; its default, the limited
        /// broadcast address, makes find and save requests reach the local segment.
        /// </summary>
        IPEndPoint endpoint;

        public delegate void SearchResult();
        SearchResult searchResult;


        List<RecvDataFormat> recvDataList = new List<RecvDataFormat>();
        /// <summary>
        /// Discovered printers keyed by MAC string such as 00-1A-2B-3C-4D-5E; the same string fills
        /// the first list column, which is how a selected row finds its record.
        /// </summary>
        Dictionary<string, RecvDataFormat> recvDataDiction = new Dictionary<string, RecvDataFormat>();
        object dataLock = new object();

        Thread t;

        public IPSetting()
        {
            InitializeComponent();
            this.Text = "IP Setting Tool V1.01";
            initListView();

            // Throws SocketException if port 4040 is already bound on this machine, for example by
            // a second running copy.
            client = new UdpClient(new IPEndPoint(IPAddress.Any, 4040));
            endpoint = new IPEndPoint(IPAddress.Parse(Properties.Settings.Default.SendAddress), 1460);

            searchResult += new SearchResult(UpdateListView);

            t = new Thread(new ThreadStart(RecvThread));
            // A background thread does not keep the process alive, so closing the form ends the
            // program even though this thread never leaves its loop.
            t.IsBackground = true;
            t.Start();
        }

        void initListView()
        {
            /* init list view */
            ColumnHeader mac = new ColumnHeader();
            mac.Width = 130;
            mac.Text = "Mac Address";

            ColumnHeader ip = new ColumnHeader();
            ip.Width = 120;
            ip.Text = "IP";

            printerList.GridLines = true;
            printerList.FullRowSelect = true;         //1行全体で選択することを指示します
            printerList.MultiSelect = false;         //複数行を選択できなくします
            // Details view is needed for the two columns to show; with MultiSelect off,
            // SelectedItems holds at most one row.
            printerList.View = System.Windows.Forms.View.Details;
            printerList.Columns.Add(mac);
            printerList.Columns.Add(ip);

        }

        private void RecvThread()
        {
            IPEndPoint endpoint=new IPEndPoint(IPAddress.Any,0);

            int  recvLen = 0;
            string headStr = "MP4200FOUND";
            while (true)
            {
                //recv data
                byte[] recvBuf = client.Receive(ref endpoint);
                recvLen = recvBuf.Length;
                if (recvBuf.Length >= 33)
                {
                    int headPos=0;
                    int pos = 0;
                    byte[] headBuf = Encoding.Default.GetBytes(headStr);

                    //find head
                    headPos = IndexOfBytes(recvBuf, headBuf);
                    // Requires the 6 MAC bytes and 2 length bytes after the 11-byte marker to lie
                    // inside the datagram; a marker at offset 0 needs at least 19 bytes.
                    if (headPos != -1 && headPos + headBuf.Length + 8 <= recvLen)
                    {
                        RecvDataFormat recvData=new RecvDataFormat();

                        //recv mac addr
                        recvData.macAddr = new byte[6];
                        Array.Copy(recvBuf, headPos + headBuf.Length, recvData.macAddr, 0, 6);
                        recvData.macAddrStr =
                            string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                            recvData.macAddr[0], recvData.macAddr[1], recvData.macAddr[2],
                            recvData.macAddr[3], recvData.macAddr[4], recvData.macAddr[5]);

                        //recv Data len
                        pos = headPos + headBuf.Length + 6;
                        // Length is little-endian: bytes 0x0F, 0x00 give 15, the size of the IP,
                        // mask, gateway, port and DHCP fields that follow (4+4+4+2+1).
                        recvData.dataLen =(short)(recvBuf[pos] + (recvBuf[pos + 1] << 8));
                        pos = pos + 2;
                        // The fields are parsed only when both the declared length and the 15
                        // fixed bytes fit in what remains; otherwise the reply is dropped.
                        if (recvLen - pos >= recvData.dataLen && recvLen - pos >= 15)
                        {
                            
                            //recv ip address
                            recvData.IP = new byte[4];
                            Array.Copy(recvBuf, pos, recvData.IP, 0, 4);
                            recvData.IpAddrStr = string.Format("{0:d}.{1:d}.{2:d}.{3:d}",
                                recvData.IP[0], recvData.IP[1], recvData.IP[2], recvData.IP[3]);

                            //recv Mask 
                            recvData.mark = new byte[4];
                            pos = pos + 4;
                            Array.Copy(recvBuf, pos, recvData.mark, 0, 4);

                            //recv gate
                            recvData.gate = new byte[4];
                            pos = pos + 4;
                            Array.Copy(recvBuf, pos, recvData.gate, 0, 4);

                            //recv port;
                            pos = pos + 4;
                            // Read low byte first, so bytes 0xE8, 0x03 give 1000.
                            recvData.port = (short)((recvBuf[pos]) + (recvBuf[pos + 1] << 8));
                            pos = pos + 2;
 
                            //enable dhcp
                            recvData.DHCPEnable = recvBuf[pos];

                            // Only the first reply for each MAC is kept until SearchPrinter clears
                            // the dictionary, and the list is refreshed only when a new printer
                            // appears.
                            // dataLock guards the dictionary, which the UI thread also clears and reads.
                            lock (dataLock)
                            {
                                if(recvDataDiction.Count==0)
                                {
                                    recvDataDiction.Add(recvData.macAddrStr, recvData);
                                    this.BeginInvoke(searchResult);
                                }
                                else if (!recvDataDiction.ContainsKey(recvData.macAddrStr))
                                {
                                    recvDataDiction.Add(recvData.macAddrStr, recvData);
                                    this.BeginInvoke(searchResult);
                                }
                            }
                        }
                    }


                }

            }

        }
        
        /// <summary>
        /// Returns the index of the first full match of pattern in buf, or -1; for "xxMP4200FOUND"
        /// and the marker it returns 2. The loop bound keeps buf[i + j] inside the array.
        /// </summary>
        private static int IndexOfBytes(byte[] buf, byte[] pattern)
        {
            for (int i = 0; i + pattern.Length <= buf.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && buf[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        int sendData(string msg)
        {
            byte[] sendBuf = Encoding.Default.GetBytes(msg);
            return  client.Send(sendBuf,sendBuf.Length,endpoint);
        }

        /// <summary>
        /// Sends only the first len bytes, so a caller can pass a larger scratch buffer.
        /// </summary>
        int sendData(byte[] buf,int len)
        {
            return client.Send(buf,len,endpoint);
        }

        /// <summary>
        /// Empty text is accepted; other text IsIp rejects shows an error and is replaced by the
        /// last loaded IP. e.Cancel is left unset, so focus still moves on.
        /// </summary>
        private void IPEdit_Validating(object sender, CancelEventArgs e)
        {
            if (IPEdit.Text == "")
                return;
            if (IsIp(IPEdit.Text))
                return;
            MessageBox.Show(errStr,"ERROR");
            this.IPEdit.Text = this.CurIPAddr;
        }

        public bool IsIp(string IpStr)
        {
            return Regex.IsMatch(IpStr, @"^(\d{1,2}|1\d{2}|2[0-4]\d|25[0-5])(\.(\d{1,2}|1\d{2}|2[0-4]\d|25[0-5])){3}$");
        }

        private void markEdit_Validating(object sender, CancelEventArgs e)
        {
            if (markEdit.Text == "")
                return;
             if (IsIp(markEdit.Text))
                return;
            MessageBox.Show(errStr,"ERROR");
            markEdit.Text = CurMarkAddr;
        }

        private void gateEdit_Validating(object sender, CancelEventArgs e)
        {
            if (gateEdit.Text == "")
                return;
            if (IsIp(gateEdit.Text))
                return;
             MessageBox.Show(errStr,"ERROR");
             this.gateEdit.Text = this.CurGateAddr;
        }

        private void SearchBtn_Click(object sender, EventArgs e)
        {
            SearchPrinter();
        }

        int SearchPrinter()
        {
            // Clearing before broadcasting means only printers that answer this request are
            // listed.
            lock (dataLock)
                recvDataDiction.Clear();
            printerList.Items.Clear();
            return this.sendData("MP4200FIND");
        }

        private void UpdateBtn_Click(object sender, EventArgs e)
        {
            // An empty first MAC box means no printer has been selected, so there is no target.
            if (MacTextBox1.Text == "")
                return;
            // The validating handlers accept empty boxes, but each address needs its four numbers.
            if (!IsIp(IPEdit.Text) || !IsIp(markEdit.Text) || !IsIp(gateEdit.Text))
            {
                MessageBox.Show(errStr,"ERROR");
                return;
            }

            int pos = 0;
            string headStr = "MP4200SAVE";
            // Layout: 10-byte MP4200SAVE marker, 6 MAC bytes, 2-byte length, then 4 IP, 4 mask, 4
            // gateway, 2 port and 1 DHCP byte, 33 in all; pos marks the next free slot.
            byte[] saveBuffer = new byte[256];
            byte[] headBuf= Encoding.Default.GetBytes(headStr);
            Array.Copy(headBuf, saveBuffer, headBuf.Length);
            pos += headBuf.Length; 

            // Each box holds one hex byte such as 1A, parsed back with base 16.
            saveBuffer[pos++] = Convert.ToByte(MacTextBox1.Text, 16);
            saveBuffer[pos++] = Convert.ToByte(MacTextBox2.Text, 16);
            saveBuffer[pos++] = Convert.ToByte(MacTextBox3.Text, 16);
            saveBuffer[pos++] = Convert.ToByte(MacTextBox4.Text, 16);
            saveBuffer[pos++] = Convert.ToByte(MacTextBox5.Text, 16);
            saveBuffer[pos++] = Convert.ToByte(MacTextBox6.Text, 16);

            // Length 15, low byte first, matching what the receive thread reads.
            saveBuffer[pos++] = 0x0f;
            saveBuffer[pos++] = 0;

            string[] ipStr = IPEdit.Text.Split('.');
            foreach (string a in ipStr)
            {
                saveBuffer[pos++] = Convert.ToByte(a);
            }

            string[] markStr = markEdit.Text.Split('.');
            foreach (string a in markStr)
            {
                saveBuffer[pos++] = Convert.ToByte(a);
            }

            string[] gateStr = gateEdit.Text.Split('.');
            foreach (string a in gateStr)
            {
                saveBuffer[pos++] = Convert.ToByte(a);
            }
            Int16 port = Convert.ToInt16(this.portEdit.Text);
            // Low byte first, matching what the receive thread reads: 1000 (0x03E8) is sent as 0xE8, 0x03.
            saveBuffer[pos++] = (byte)(port & 0xff);
            saveBuffer[pos++] = (byte)((port >> 8) & 0xff);


            if (this.DHCPCheckBox.CheckState == CheckState.Unchecked)
                saveBuffer[pos++] = 0;
            else
                saveBuffer[pos++] = 1;

            sendData(saveBuffer, pos);
            // Blocks the UI thread for two seconds, then re-searches so the list shows what the
            // printers report after the save.
            Thread.Sleep(2000);
            SearchPrinter();
        }

        void UpdateListView()
        {
            // Rebuilds every row from the dictionary; any exception during the rebuild is
            // swallowed, leaving only the rows added so far.
            printerList.Items.Clear();
            try
            {
                lock (dataLock)
                {
                    foreach (KeyValuePair<string, RecvDataFormat> temp in recvDataDiction)
                    {
                        ListViewItem lvItem = new ListViewItem(temp.Key);
                        lvItem.SubItems.Add(temp.Value.IpAddrStr);
                        printerList.Items.Add(lvItem);
                    }
                }
            }
            catch
            {

            }

        }

        private void printerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            string name="";

            if (printerList.SelectedItems.Count > 0)
            {
                name = printerList.SelectedItems[0].SubItems[0].Text;
                RecvDataFormat recvData;
                bool found;
                lock (dataLock)
                    found = recvDataDiction.TryGetValue(name, out recvData);
                // Skips a row whose record a newer search has already cleared.
                if (found)
                {
                    this.MacTextBox1.Text = string.Format("{0:X2}", recvData.macAddr[0]);
                    this.MacTextBox2.Text = string.Format("{0:X2}", recvData.macAddr[1]);
                    this.MacTextBox3.Text = string.Format("{0:X2}", recvData.macAddr[2]);
                    this.MacTextBox4.Text = string.Format("{0:X2}", recvData.macAddr[3]);
                    this.MacTextBox5.Text = string.Format("{0:X2}", recvData.macAddr[4]);
                    this.MacTextBox6.Text = string.Format("{0:X2}", recvData.macAddr[5]);

                    this.IPEdit.Text = recvData.IpAddrStr;
                    this.markEdit.Text = string.Format("{0:d}.{1:d}.{2:d}.{3:d}",
                        recvData.mark[0], recvData.mark[1], recvData.mark[2], recvData.mark[3]);
                    this.gateEdit.Text = string.Format("{0:d}.{1:d}.{2:d}.{3:d}",
                        recvData.gate[0], recvData.gate[1], recvData.gate[2], recvData.gate[3]);
                    this.portEdit.Text = string.Format("{0}", recvData.port);

                    // Saved after the boxes are filled so the validating handlers can revert to
                    // them.
                    this.CurGateAddr = this.gateEdit.Text;
                    this.CurIPAddr = this.IPEdit.Text;
                    this.CurMarkAddr = this.markEdit.Text;

                    // The checkbox is usable only when the printer reports DHCP on; otherwise it
                    // stays disabled and unchecked, so Update sends 0.
                    if (recvData.DHCPEnable == 0)
                    {
                        DHCPCheckBox.Enabled = false;
                        DHCPCheckBox.Checked = false;
                    }
                    else
                    {
                        DHCPCheckBox.Enabled = true;
                        DHCPCheckBox.Checked = true;
                    }
                }
            }
        }

    }
}

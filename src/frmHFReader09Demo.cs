/*
 * Drives an HF RFID reader through the ReaderA SDK from a Windows Forms window. A port is opened
 * first, which sets portIndex; then each button handler gathers its arguments from the controls,
 * calls one static SDK method and reports the return code in the status bar. The reader address,
 * port handle, last return code and last parse-mode byte live in fields shared by the handlers,
 * and readerAddr is passed by ref so a call can update it. Parse-mode settings are
 * read-modify-write: the current byte is fetched, bits are changed, and it is written back only if
 * the read succeeded. Tag UIDs found by an inventory fill two UID lists that later block reads,
 * writes and locks use in addressed mode, and two handlers find Ethernet modules by a UDP
 * broadcast and parse each reply into the shared Information fields and a list view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using ReaderA;

namespace HFReader09Demo
{
    public partial class frmHFReader09Demo : Form
    {
        // The SDK's success code.
        private const byte OK = 0x00;
        /// <summary>
        /// Reader address passed by ref to the SDK calls, so a call may replace it; it starts at
        /// 0xff.
        /// </summary>
        private byte readerAddr = 0xff;
        // The handle of the open port, -1 while none is open.
        private int portIndex = -1;
        /// <summary>
        /// Last SDK return code, compared with OK; several handlers declare a local of the same
        /// name that hides this field, so their results do not land here.
        /// </summary>
        private int fCmdRet = 0x30;
        /// <summary>
        /// Parse-mode byte last read by GetParseMode; each setter reads it afresh before changing
        /// bits.
        /// </summary>
        private byte Get_ParseMode = 0x00;
        // The user-defined tab's block size in bytes.
        private byte UserDefineBlockSize = 4;
        /// <summary>
        /// Set to true, with the two flags below, when the form is closing.
        /// </summary>
        private bool fIsAppClose = false;
        private bool fIsScanMode = false;
        private bool fIsTestMode = false;

        public frmHFReader09Demo()
        {
            InitializeComponent();
        }

        #region Application code for helpers
        /// <summary>
        /// True once OpenComPort has stored a handle in portIndex; handlers that check it stop with
        /// a message box otherwise.
        /// </summary>
        private bool GetCurrentUsePort()
        {
            return portIndex != -1;
        }

        // "0A1B2C" gives 0x0A, 0x1B, 0x2C.
        private byte[] HexStringToByteArray(string s)
        {
            // Two characters per byte, so an odd trailing character is dropped, and Convert.ToByte
            // throws FormatException on a pair that is not hex.
            byte[] buffer = new byte[s.Length / 2];
            for (int i = 0; i < buffer.Length; i++)
                buffer[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            return buffer;
        }

        // The bytes as hex pairs with a space between them.
        private string ByteArrayToHexString(byte[] data)
        {
            return BitConverter.ToString(data).Replace("-", " ");
        }

        /// <summary>
        /// Shows the command name and the return code as its ParameterErrors name in the first
        /// status-bar panel; a code with no enum member prints as its number.
        /// </summary>
        private void AddCmdLog(string cmd, int ret)
        {
            StatusBar1.Panels[0].Text = cmd + ": " + ((ParameterErrors)ret).ToString();
        }

        // A tag error also shows the error code the tag returned.
        private void AddCmdLog(string cmd, int ret, byte errorCode)
        {
            AddCmdLog(cmd, ret);
            if (ret == (int)ParameterErrors.TAG_ERROR)
                StatusBar1.Panels[0].Text += ", error code 0x" + errorCode.ToString("X2");
        }

        // Bit 0x01 is non-address mode and bit 0x08 the "Option" write type.
        private byte GetState(string writeType)
        {
            return GetState(4, writeType, true);
        }

        // Bits 4-6 hold the block size as blockSize / 4 - 1, so 4 bytes give 0x00 and 32 bytes 0x70.
        private byte GetState(byte blockSize, string writeType, bool isWrite)
        {
            // Example: 8 bytes gives (8 / 4 - 1) << 4 = 0x10; with address mode off and the second
            // write type chosen the result is 0x10 | 0x01 | 0x08 = 0x19.
            byte State = (byte)((blockSize / 4 - 1) << 4);
            if (!rbAddressMode.Checked)
                State |= 0x01;
            // The write-type bit is set only for writes and only when the selection equals the
            // second entry of cbWriteType.
            if (isWrite && writeType == cbWriteType.Items[1].ToString())
                State |= 0x08;
            return State;
        }

        // Read-modify-write of the parse-mode byte: bit 0x01 is DPPM and bit 0x10 100% modulation.
        private void SetParseMode()
        {
            // The current byte is read first so that bits other than 0x01 and 0x10 are written
            // back unchanged.
            fCmdRet = StaticClassReaderA.GetParseMode(ref readerAddr, ref Get_ParseMode, portIndex);
            // Example: a read of 0x10 with DPPM and 10% modulation checked gives 0x11 here, then
            // 0x01 after the next line.
            byte Para_B = Convert.ToByte(rbParseModeDPPM.Checked ? Get_ParseMode | 0x01 : Get_ParseMode & 0xFE);
            Para_B = Convert.ToByte(rbModulation100.Checked ? Para_B | 0x10 : Para_B & 0xEF);
            // The new byte is sent only when the read succeeded; otherwise the failing read code
            // is what gets logged.
            if (fCmdRet == OK)
            {
                fCmdRet = StaticClassReaderA.SetParseMode(ref readerAddr, ref Para_B, portIndex);
            }
            AddCmdLog("SetParseMode", fCmdRet);
        }
        #endregion
        #region Application code for Open Port and Inventory
        private void btnOpenComPort_Click(object sender, EventArgs e)
        {
            // The port list index and baud list index go to the SDK as bytes; on success the SDK
            // fills portIndex and may update readerAddr.
            fCmdRet = StaticClassReaderA.OpenComPort((byte)cbComPortList.SelectedIndex, (byte)ComboBox_baud.SelectedIndex, ref readerAddr, ref portIndex);
            AddCmdLog("Open " + cbComPortList.Text, fCmdRet);
        }

        private void btnInventory_Click(object sender, EventArgs e)
        {
            byte CardNum = 0x00;
            // Room for 16 UIDs of 8 bytes each; the SDK reports in CardNum how many it filled.
            byte[] UIDs = new byte[8 * 16];
            // Both UID lists are emptied before the call, so a failed inventory leaves them empty.
            cbUIDListforInfo.Items.Clear();
            cbUserUidList.Items.Clear();
            fCmdRet = StaticClassReaderA.Inventory(ref readerAddr, UIDs, ref CardNum, portIndex);
            for (int i = 0; i < CardNum; i++)
            {
                byte[] UID = new byte[8];
                // UID i occupies bytes i*8 to i*8+7; the third tag, for example, is copied from
                // offset 16.
                Array.Copy(UIDs, i * 8, UID, 0, 8);
                // Stored as 16 hex digits without spaces, the form HexStringToByteArray turns back
                // into the 8-byte UID.
                string strUID = ByteArrayToHexString(UID).Replace(" ", "");
                cbUIDListforInfo.Items.Add(strUID);
                cbUserUidList.Items.Add(strUID);
            }
            AddCmdLog("Inventory", fCmdRet);
        }
        #endregion

               
        #region Application code for Read Multi Block
        /// <summary>
        /// Reads a block range on the user-defined tab and, on success, shows each block in a new
        /// list window.
        /// </summary>
        private void btnUserReadMultiBlock_Click(object sender, EventArgs e)
        {
            byte Target = 0x00;
            byte ValidBlockNum = 0x00;
            // This local hides the fCmdRet field, so the result stays within this handler.
            int fCmdRet = 0x30;

            byte StartBlockNum = 0x00;
            byte NumberOfBlocks = 0x00;
            byte Blocksize = 0x00;
            byte[] UID = new byte[8];

            if (GetCurrentUsePort() == false)
            {
                MessageBox.Show("Open ComPort, Please");
                return;
            }

            // In addressed mode a UID must be selected, since it is parsed from the list below.
            if ((rbtnUserAddressMode.Checked) && ((cbUserUidList.Items.Count == 0) || (cbUserUidList.SelectedItem == null)))
            {
                MessageBox.Show("Select UID");
                return;
            }

            StartBlockNum = (byte)cbUserStartBlockNumber.SelectedIndex;
            if (cbUserEndBlockNumber.SelectedIndex < StartBlockNum)
            {
                MessageBox.Show("Block Number Error");
                return;
            }
            // The range is inclusive: start 2 and end 4 give 3 blocks.
            NumberOfBlocks = (byte)(cbUserEndBlockNumber.SelectedIndex - StartBlockNum + 1);
            Blocksize = UserDefineBlockSize;

            // Each block comes back as Blocksize + 1 bytes; 3 blocks of 4 bytes need 15 bytes.
            Byte[] Data = new Byte[(Blocksize + 1) * NumberOfBlocks];
            // 0xa0 is used in addressed mode and 0xa1, with bit 0x01 set, without it.
            Target = 0xa0;

            if (!rbtnUserAddressMode.Checked)
            {
                Target = 0xa1;
            }
            if (rbtnUserAddressMode.Checked)
                UID = HexStringToByteArray(cbUserUidList.SelectedItem.ToString());
            // Target is passed by ref so the SDK may change it; ValidBlockNum is filled by the
            // call and logged as the error code on a tag error.
            fCmdRet = StaticClassReaderA.CustomizedReadMultipleBlock(ref this.readerAddr, ref Target, UID, StartBlockNum, NumberOfBlocks, Data, ref ValidBlockNum, this.portIndex);
            if (fCmdRet == OK)
            {
                frmMultipleBlockDataList MultipleBlockDataList = new frmMultipleBlockDataList();
                // Hex without spaces, two characters per byte, so block i starts at character (i -
                // StartBlockNum) * (Blocksize + 1) * 2.
                string DataToDisplay = ByteArrayToHexString(Data).Replace(" ", "");
                int i;
                for (i = StartBlockNum; i < cbUserEndBlockNumber.SelectedIndex + 1; i++)
                {
                    // Example: blocks 2 to 4 of 4 bytes; block 3 takes 10 characters starting at
                    // (3 - 2) * 5 * 2 = 10.
                    string strData = DataToDisplay.Substring((i - StartBlockNum) * (Blocksize + 1) * 2, (Blocksize + 1) * 2);
                    MultipleBlockDataList.ListView1.Items.Add(i.ToString());
                    // Rows are added in order, so row i - StartBlockNum is the one just added; a
                    // space after the first byte sets it apart from the block data.
                    MultipleBlockDataList.ListView1.Items[i - StartBlockNum].SubItems.Add(strData.Insert(2, " "));
                }
                MultipleBlockDataList.Show();
            } 

            AddCmdLog(this.btnReadMultiBlock.Text, fCmdRet, ValidBlockNum);
        }
        #endregion
        #region Application code for Write Single Block
        /// <summary>
        /// Writes one block on the user-defined tab after checking the port, the data length and
        /// the UID, in that order.
        /// </summary>
        private void btnUserWriteSingleBlock_Click(object sender, EventArgs e)
        {
            byte Target = 0x00;
            byte ValidBlockNum = 0x00;
            int fCmdRet = 0x30;

            byte[] Address = new byte[8];
            byte WriteBlockNum = 0x00;

            if (GetCurrentUsePort() == false)
            {
                MessageBox.Show("Open ComPort, Please");
                return;
            }

            // Data must be exactly one block: UserDefineBlockSize bytes as hex, 8 characters for
            // the default 4 bytes.
            if (tbUserDataToWrite.Text.Length != UserDefineBlockSize * 2)
            {
                MessageBox.Show("Input Correct data");
                return;
            }
            if ((rbtnUserAddressMode.Checked) && ((cbUserUidList.Items.Count == 0) || (cbUserUidList.SelectedItem == null)))
            {
                MessageBox.Show("Select UID");
                return;
            }                

            Byte[] Data = HexStringToByteArray(tbUserDataToWrite.Text);

            // Address is filled only in addressed mode; otherwise the fresh array is passed
            // unchanged.
            if (rbtnUserAddressMode.Checked)
                Address = HexStringToByteArray(cbUserUidList.SelectedItem.ToString());
            WriteBlockNum = (byte)cbUserBlockNumber.SelectedIndex;
            // Write type index 0 gives 0xa0 or 0xa1 and any other gives 0xa8 or 0xa9; as in
            // GetState, bit 0x01 marks non-address mode and bit 0x08 the other write type.
            if (this.cbUserWriteType.SelectedIndex == 0)
            {
                Target = 0xa0;
                if (!rbtnUserAddressMode.Checked)
                    Target = 0xa1;
            }
            else
            {
                Target = 0xa8;
                if (!rbtnUserAddressMode.Checked)
                    Target = 0xa9;
            }

            // UserDefineBlockSize is passed along with Data; ValidBlockNum comes back for the
            // tag-error log.
            fCmdRet = StaticClassReaderA.CustomizedWriteSingleBlock(ref this.readerAddr, ref Target, Address, WriteBlockNum, Data, UserDefineBlockSize, ref ValidBlockNum, this.portIndex);
             
            AddCmdLog(this.btnWriteSingleBlock.Text, fCmdRet, ValidBlockNum);
           
        }

        #endregion
        #region Application code for user block number lists
        /// <summary>
        /// Rebuilds the three block lists with numbers from 0 to the selected maximum index, so
        /// index 7 gives the eight entries 0 to 7.
        /// </summary>
        private void cbUserMaxBlock_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            cbUserBlockNumber.Items.Clear();
            cbUserStartBlockNumber.Items.Clear();
            cbUserEndBlockNumber.Items.Clear();

            for (int i = 0; i < cbUserMaxBlockNum.SelectedIndex + 1; i++)
            {
                cbUserBlockNumber.Items.Add(i.ToString());
                cbUserStartBlockNumber.Items.Add(i.ToString());
                cbUserEndBlockNumber.Items.Add(i.ToString());
            }

            // Each list is reset to its first entry, since the old selection was cleared with the
            // items.
            cbUserBlockNumber.SelectedIndex = 0;
            cbUserStartBlockNumber.SelectedIndex = 0;
            cbUserEndBlockNumber.SelectedIndex = 0;
        }

        
        #endregion
        #region Application code for Parse Mode

        /// <summary>
        /// Each parse-mode button disables itself once clicked and enables its partner, so only the
        /// unselected option stays clickable; SetParseMode then reads the Checked states.
        /// </summary>
        private void rbParseModeWPPM_Click(object sender, EventArgs e)
        {
            this.rbParseModeDPPM.Enabled = true;
            this.rbParseModeWPPM.Enabled = false;
            SetParseMode();

        }

        private void rbParseModeDPPM_Click(object sender, EventArgs e)
        {
            this.rbParseModeDPPM.Enabled = false;
            this.rbParseModeWPPM.Enabled = true;
            SetParseMode();

        }

        /// <summary>
        /// The modulation pair works the same way and feeds bit 0x10 in SetParseMode.
        /// </summary>
        private void rbModulation100_Click(object sender, EventArgs e)
        {
            this.rbModulation10.Enabled = true;
            this.rbModulation100.Enabled = false;
            SetParseMode();
        }

        private void rbModulation10_Click(object sender, EventArgs e)
        {
            this.rbModulation100.Enabled = true;
            this.rbModulation10.Enabled = false;

            SetParseMode();
        }
        #endregion
        #region Application Code for Get System Info
        /// <summary>
        /// Picking a UID enables the other-command group; AFI, DSFID and system info are left as
        /// they are when the reader type text is HF001Lite or HF201Lite.
        /// </summary>
        private void cbUIDListforInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((tbReaderInfoType.Text != "HF001Lite")
                && (tbReaderInfoType.Text != "HF201Lite"))
            {
                gbpAFI.Enabled = true;
                gbpDSFID.Enabled = true;
                btnGetSystemInfo.Enabled = true;

            }
            gbpOtherCmd.Enabled = true;
        }
        /// <summary>
        /// Select and Stay Quiet are disabled, and the UID list is usable only while address mode
        /// is checked.
        /// </summary>
        private void rbSelectMode_Click(object sender, EventArgs e)
        {
            btnSelect.Enabled = false;
            btnStayQuiet.Enabled = false;

            if (!rbAddressMode.Checked)
                this.cbUIDListforInfo.Enabled = false;
            else
                cbUIDListforInfo.Enabled = true;

        }
        #endregion
        #region Application code for Read Multi Block
        /// <summary>
        /// Choosing a begin block enables the multi-block read, lock and write buttons.
        /// </summary>
        private void cbBeginBlock_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnReadMultiBlock.Enabled = true;
            btLockMultipleBlock.Enabled = true;
            btWriteMultipleBlock.Enabled = true;
        }

        
        #endregion
        #region  Application code for Read Single block
        /// <summary>
        /// Choosing a block enables every single-block and multi-block button on this tab.
        /// </summary>
        private void cbBlockNumToOperation_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnReadSingleBlock.Enabled = true;
            btnReadMultiBlock.Enabled = true;
            btnWriteSingleBlock.Enabled = true;
            btLockMultipleBlock.Enabled = true;
            btWriteMultipleBlock.Enabled = true;
            btnLockBlock.Enabled = true;
        }
        #endregion
        #region Application code for others 
        /// <summary>
        /// Choosing a block on the user-defined tab enables its read and write buttons.
        /// </summary>
        private void cbUserBlockNumber_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnUserReadMultiBlock.Enabled = true;
            btnUserReadSingleBlock.Enabled = true;
            btnUserWriteSingleBlock.Enabled = true;
        }

        private void frmHFReader09Demo_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.fIsAppClose = true;
            this.fIsScanMode = true;
            this.fIsTestMode = true;

        }

        
        #endregion

        /// <summary>
        /// Rebuilds the baud list for the chosen port; the selected index is what OpenComPort
        /// receives, so index 0 means 19200bps on port 0 but Auto on any other port.
        /// </summary>
        private void cbComPortList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox_baud.Items.Clear();
            if (cbComPortList.SelectedIndex == 0)//if RS232 is selected, only these baud rates can be chosen
            {
                ComboBox_baud.Items.Add("19200bps");
                ComboBox_baud.Items.Add("38400bps");
                ComboBox_baud.Items.Add("57600bps");
                ComboBox_baud.Items.Add("115200bps");
                ComboBox_baud.SelectedIndex = 0;
            }
            else
            {
                ComboBox_baud.Items.Add("Auto");
                ComboBox_baud.SelectedIndex = 0;
            }
            
        }

        private void groupBox7_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reads the parse-mode byte and, when the baud option is chosen, sets bit 0x08 and stores
        /// the baud index in bits 0x02 and 0x04; otherwise the byte is written back unchanged.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)//seting parametres word
        {
            byte Para_B = 0x00;
            int GetCmdRet = ReaderA.StaticClassReaderA.GetParseMode(ref readerAddr, ref Get_ParseMode, portIndex);
            if (radioButton1.Checked)//is setting baud rate
            {
                Get_ParseMode = Convert.ToByte(Get_ParseMode | 0x08);
                // Index 0 clears both bits, 1 sets only 0x02, 2 sets only 0x04 and 3 sets both; a
                // read of 0x01 with index 2 becomes 0x09, then 0x0D.
                switch (comboBox_baud2.SelectedIndex)
                {
                    case 0:
                        { Para_B = Convert.ToByte(Get_ParseMode & 0xF9); }
                        break;
                    case 1:
                        { Para_B = Convert.ToByte((Get_ParseMode & 0xFB) | 0x02); }
                        break;
                    case 2:
                        { Para_B = Convert.ToByte((Get_ParseMode & 0xFD) | 0x04); }
                        break;
                    case 3:
                        { Para_B = Convert.ToByte(Get_ParseMode | 0x06); }
                        break;
                }
                

            }
            else//not to change 
            {
                Para_B = Get_ParseMode;

            }
            // The byte is written only when the read succeeded.
            if (GetCmdRet == OK)
            {
                fCmdRet = StaticClassReaderA.SetParseMode(ref readerAddr, ref Para_B, portIndex);
            }
            AddCmdLog("SetParseMode", fCmdRet);
        }

        private void rbParseModeDPPM_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets bit 0x20 of the parse-mode byte; the radio states are switched before the call and
        /// switched back if the write fails, so the buttons match what the reader accepted.
        /// </summary>
        private void radioButton3_Click(object sender, EventArgs e)
        {
            byte Para_B = 0x00;
            int GetCmdRet = ReaderA.StaticClassReaderA.GetParseMode(ref readerAddr, ref Get_ParseMode, portIndex);           
            if (GetCmdRet == OK)
            {
                if (radioButton3.Checked)
                {
                    radioButton3.Enabled = false;
                    radioButton3.Checked = true;

                    radioButton4.Enabled = true;
                    radioButton4.Checked = false;
                    
                    Para_B = Convert.ToByte(Get_ParseMode | 0x20);
                    fCmdRet = StaticClassReaderA.SetParseMode(ref readerAddr, ref Para_B, portIndex);
                    if (fCmdRet != OK)
                    {
                        radioButton3.Checked = false;
                        radioButton3.Enabled = true;

                        radioButton4.Checked = true;
                        radioButton4.Enabled = false;
                    }
                }                
            }

            AddCmdLog("Enable Inventory Acceleration ", fCmdRet);           
        }

        /// <summary>
        /// Clears bit 0x20 with mask 0xDF, mirroring radioButton3_Click, including the rollback on
        /// failure.
        /// </summary>
        private void radioButton4_Click(object sender, EventArgs e)
        {
            byte Para_B = 0x00;
            int GetCmdRet = ReaderA.StaticClassReaderA.GetParseMode(ref readerAddr, ref Get_ParseMode, portIndex);            
            if (GetCmdRet == OK)
            {
                if (radioButton4.Checked)
                {
                    radioButton3.Enabled = true;
                    radioButton3.Checked = false;

                    radioButton4.Enabled = false;
                    radioButton4.Checked = true;
                    
                    Para_B = Convert.ToByte(Get_ParseMode & 0xDF);
                    fCmdRet = StaticClassReaderA.SetParseMode(ref readerAddr, ref Para_B, portIndex);
                    if (fCmdRet != OK)
                    {
                        radioButton3.Checked = true;
                        radioButton3.Enabled = false;

                        radioButton4.Checked = false;
                        radioButton4.Enabled = true;
                    }

                }        
            }

            AddCmdLog("Disabled Inventory Acceleration ", fCmdRet);            
        }

        private void radioButton3_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tpScanMode_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sends 0x01 to SyncScan; button3_Click sends 0x00 instead.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            byte EnableScan = 0x01;
            fCmdRet = ReaderA.StaticClassReaderA.SyncScan(ref readerAddr, EnableScan, portIndex);            

            AddCmdLog("Activate Scanning", fCmdRet);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            byte EnableScan = 0x00;
            fCmdRet = ReaderA.StaticClassReaderA.SyncScan(ref readerAddr, EnableScan, portIndex);

            AddCmdLog("Deactivate Scanning", fCmdRet);
        }

        private void radioButton7_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This choice disables groups 10, 14 and 15, enables groups 23, 24, 25 and 27, and checks
        /// radioButton17 and radioButton19 as defaults; radioButton7_Click reverses the enabling.
        /// </summary>
        private void radioButton8_Click(object sender, EventArgs e)
        {
            groupBox10.Enabled = false;
            groupBox14.Enabled = false;
            groupBox15.Enabled = false;
            groupBox23.Enabled = true;
            groupBox24.Enabled = true;
            groupBox25.Enabled = true;
            groupBox27.Enabled = true;
            radioButton17.Checked = true;
            radioButton19.Checked = true;
        }

        private void radioButton7_Click(object sender, EventArgs e)
        {
            groupBox10.Enabled = true;
            groupBox14.Enabled = true;
            groupBox15.Enabled = true;
            groupBox23.Enabled = false;
            groupBox24.Enabled = false;
            groupBox25.Enabled = false;
            groupBox27.Enabled = false;
        }

        /// <summary>
        /// Excluding the block disables groupBox26 and falls back to rbScanModeNoSecWord.
        /// </summary>
        private void rbScanModeExcludeSpecifyBlock_Click(object sender, EventArgs e)
        {
            groupBox26.Enabled = false;
            rbScanModeNoSecWord.Checked = true;
        }

        private void rbScanModeIncludeSpecifyBlock_Click(object sender, EventArgs e)
        {
            groupBox26.Enabled = true;

        }

        private void frmHFReader0Demo_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On success, bit 0x80 of dBm turns the alarm label red and its low seven bits are the
        /// shown value; 0x8A, for example, shows 10 in red.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)//get output power and temperature
        {
            byte dBm = 0x00;
            byte TempCentigrade = 0x00;

            fCmdRet = StaticClassReaderA.GetPwr(ref readerAddr, ref dBm, ref TempCentigrade,portIndex);            
            
            if (fCmdRet == OK)
            {
                Label_Alarm.Visible = true;
                if ((dBm & 0x80) == 0) { this.Label_Alarm.ForeColor = Color.LawnGreen; }
                else { this.Label_Alarm.ForeColor = Color.Red; }
                this.textBox2.Text = Convert.ToString(dBm & 0x7F);
                textBox3.Text = Convert.ToString(TempCentigrade);
            }
            AddCmdLog("GetPwr", fCmdRet);
        }

        private void button4_Click(object sender, EventArgs e)//settiing output power
        {
            // The list index, 0 to 39, is sent as the power index; the labels set in
            // frmHFReader09Demo_Load show index i as 0.25 * (i + 1) W.
            byte index = Convert.ToByte(comboBox1.SelectedIndex);
            fCmdRet = StaticClassReaderA.SetPwr(ref readerAddr, ref index, portIndex);            

            AddCmdLog("SetPwr", fCmdRet);
        }

        private void button5_Click(object sender, EventArgs e)
        {
            // The index, 0 to 99, is sent as the power value itself.
            byte Pwr = Convert.ToByte(comboBox2.SelectedIndex);

            fCmdRet = StaticClassReaderA.SetPwrByValue(ref readerAddr, ref Pwr,portIndex);

            AddCmdLog("SetPwrByValue", fCmdRet);
        }

        /// <summary>
        /// Bit 0x80 clear means calibrated; bit 0x01 clear means normal, and when it is set bit
        /// 0x02 picks the abnormal text, so 0x03 shows Calibrated and Abnormal(Super-threshold).
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            byte AntennaStatus=0x00;
            fCmdRet = StaticClassReaderA.CheckAntenna(ref readerAddr, ref AntennaStatus,portIndex);

            if (fCmdRet == OK)
            {
                if ((AntennaStatus & 0x80) == 0) { this.textBox4.Text = "Calibrated"; }
                else { this.textBox4.Text = "Without calibration"; }
                if ((AntennaStatus & 0x01) == 0) 
                { textBox5.Text = "Normal"; }
                else
                {
                    if ((AntennaStatus & 0x02) == 0) textBox5.Text = "Abnormal(Ultra-cap)";
                    if ((AntennaStatus & 0x02) == 0x02) textBox5.Text = "Abnormal(Super-threshold)";
                }
                
            }
            AddCmdLog("CheckAntenna", fCmdRet);
        }

        /// <summary>
        /// Checks the port, the data length, the UID and the block range in that order, then writes
        /// the whole range in one SDK call.
        /// </summary>
        private void btWriteMultipleBlock_Click(object sender, EventArgs e)
        {
            byte Target = 0x00;
            byte Err = 0x00;
            int fCmdRet = 0x30;
            byte BeginBlock = 0x00;
            byte BlockNum = 0x00;
            byte[] ID = new byte[8];
            
            if (GetCurrentUsePort() == false)
            {
                MessageBox.Show("Open ComPort, Please");
                return;
            }
            // The expected hex length is bytes per block times 2 times the block count; block size
            // index 1 (8 bytes) with blocks 0 to 2 needs 8 * 2 * 3 = 48 characters.
            if (tbDataToWrite.Text.Length != ((cbBlockSize.SelectedIndex + 1) * 4) * 2 * (cbEndBlockNum.SelectedIndex - cbBeginBlock.SelectedIndex + 1))
            {
                MessageBox.Show("Input Correct Data");
                return;
            }
            if ((rbAddressMode.Checked) && ((cbUIDListforInfo.Items.Count == 0) || (cbUIDListforInfo.SelectedItem == null)))
            {
                MessageBox.Show("Select UID");
                return;
            }

            BeginBlock = (byte)cbBeginBlock.SelectedIndex;
            if (cbEndBlockNum.SelectedIndex < BeginBlock)
            {
                MessageBox.Show("Block Number Error");
                return;
            }
            BlockNum = (byte)(cbEndBlockNum.SelectedIndex - cbBeginBlock.SelectedIndex + 1);

            Byte[] WriteData = HexStringToByteArray(tbDataToWrite.Text);
            if (rbAddressMode.Checked)
                ID = HexStringToByteArray(cbUIDListforInfo.SelectedItem.ToString());

            // The selected block size in bytes goes into bits 4-6 of Target through GetState.
            Target = GetState((byte)((cbBlockSize.SelectedIndex + 1) * 4), cbWriteType.SelectedItem.ToString(), true);
            fCmdRet = StaticClassReaderA.WriteMultipleBlock(ref this.readerAddr, ref Target, ID, BeginBlock, BlockNum, WriteData, ref Err, this.portIndex);

            // ME_ONE_BLOCK_NO_LOCK is reported with Err as the block the failure started from;
            // other codes go through AddCmdLog.
            if (fCmdRet == OK)
            {
                StatusBar1.Panels[0].Text = "WriteMultipleBlock Successed!";
            }
            else if (fCmdRet == (int)ParameterErrors.ME_ONE_BLOCK_NO_LOCK)
            {
                StatusBar1.Panels[0].Text = "WriteMultipleBlock failed from block " + Err.ToString();
            }
            else
            {
                AddCmdLog("WriteMultipleBlock", fCmdRet);
            }
        }

        /// <summary>
        /// Same checks as the multi-block write except the data length, then locks the range after
        /// a confirmation.
        /// </summary>
        private void btLockMultipleBlock_Click(object sender, EventArgs e)
        {
            byte Target = 0x00;
            byte[] ID = new byte[8];
            byte Err = 0x00;
            byte BeginBlock = 0x00;
            byte BlockNum = 0x00;
            int fCmdRet = 0x30;

            if (GetCurrentUsePort() == false)
            {
                MessageBox.Show("Open ComPort, Please");
                return;
            }


            if ((rbAddressMode.Checked) && ((cbUIDListforInfo.Items.Count == 0) || (cbUIDListforInfo.SelectedItem == null)))
            {
                MessageBox.Show("Select UID");
                return;
            }             

            BeginBlock = (byte)cbBeginBlock.SelectedIndex;
            if (cbEndBlockNum.SelectedIndex < BeginBlock)
            {
                MessageBox.Show("Block Number Error");
                return;
            }
            BlockNum = (byte)(cbEndBlockNum.SelectedIndex - cbBeginBlock.SelectedIndex + 1);
            // The prompt comes after validation and before the UID is parsed; Cancel returns
            // without touching the reader.
            if (MessageBox.Show(this, "Lock Appointed Block ?", "Lock", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                return;

            if (rbAddressMode.Checked)
                ID = HexStringToByteArray(cbUIDListforInfo.SelectedItem.ToString());
            // The one-argument GetState fixes the block-size bits at 4 bytes.
            Target = GetState(cbWriteType.SelectedItem.ToString());
            fCmdRet = StaticClassReaderA.LockMultipleBlock(ref this.readerAddr, ref Target, ID, BeginBlock, BlockNum, ref Err, this.portIndex);

            if (fCmdRet == OK)
            {
                StatusBar1.Panels[0].Text = "LockMultipleBlock Successed!";
            }
            else if (fCmdRet == (int)ParameterErrors.ME_ONE_BLOCK_NO_LOCK)
            {
                StatusBar1.Panels[0].Text = "LockMultipleBlock failed from block " + Err.ToString();
            }
            else
            {
                AddCmdLog(this.btnLockBlock.Text, fCmdRet);
            }
        }

        /// <summary>
        /// comboBox1 labels run from 0(0.25W) to 39(10W) and comboBox2 holds 0 to 99; both start at
        /// their last entry.
        /// </summary>
        private void frmHFReader09Demo_Load(object sender, EventArgs e)
        {
            for(int i = 0; i < 40; i++)
                comboBox1.Items.Add(Convert.ToString(i) + "(" + Convert.ToString(0.25 * (i + 1)) + "W)");//display the output power as index, with the value in watts in brackets
            for (int i = 0; i < 100; i++)
                comboBox2.Items.Add(Convert.ToString(i));//settting output power in value form
            comboBox1.SelectedIndex = 39;//initial as 10W
            comboBox2.SelectedIndex = 99;//initial as the highest value
 
        }

        /// <summary>
        /// Clears every shared Information field and the list, then broadcasts a one-byte probe and
        /// lists each reply as a row of number, MAC, IP and user/device name.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)//search ethernet module  
        {
            listView1.Items.Clear();
            string cs;
            Information.IP = "";
            Information.username = "";
            Information.dsname = "";
            Information.mac = "";
            Information.portnum = "";
            Information.tup = "";
            Information.rm = "";
            Information.cm = "";
            Information.ct = "";
            Information.fc = "";
            Information.dt = "";
            Information.br = "";
            Information.pr = "";
            Information.bb = "";
            Information.rc = "";
            Information.ml = "";
            Information.md = "";
            Information.di = "";
            Information.dp = "";
            Information.gi = "";
            Information.nm = "";


            ListViewItem VI;
            Socket udpsender = null;
            try
            {
                udpsender = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                // The probe is sent to UDP port 65535 at the search address from the settings
                // (the broadcast address on the modules' network). Modules reply to the sender.
                IPEndPoint iep = new IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["ModuleSearchAddress"]), 65535);
                EndPoint ep = iep;
                // Broadcast must be enabled on the socket before SendTo can reach a broadcast
                // address.
                udpsender.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                string sendstr = "X";

                Byte[] sendbytes = Encoding.ASCII.GetBytes(sendstr);
                udpsender.SendTo(sendbytes, iep);
                // Up to 255 replies are read, each with a 10 ms timeout; a timeout makes
                // ReceiveFrom throw SocketException, which the catch absorbs, and that ends the
                // search.
                for (int i = 0; i < 255; i++)
                {
                    byte[] temp = new byte[1000];
                    udpsender.ReceiveTimeout = 10;
                    // ep is passed by ref and is replaced with the replying module's endpoint,
                    // from which the IP is taken below.
                    int len = udpsender.ReceiveFrom(temp, ref ep);
                    if (len > 0)
                    {
                        // A row is added for every non-empty reply, but its columns are filled
                        // only for replies starting with A.
                        VI = listView1.Items.Add((listView1.Items.Count + 1).ToString());
                        VI.SubItems.Add("");
                        VI.SubItems.Add("");
                        VI.SubItems.Add("");
                        byte[] temp1 = new byte[len];
                        Array.Copy(temp, temp1, len);
                        string st;
                        st = System.Text.Encoding.ASCII.GetString(temp1);
                        if (st.Substring(0, 1) == "A")
                        {
                            // The MAC lies between the leading A and the first slash, and the four
                            // characters after that slash are the port number.
                            int k = st.IndexOf('/');
                            Information.mac = st.Substring(1, k - 1);
                            Information.portnum = st.Substring(k + 1, 4);
                            k = st.IndexOf('*');
                            // The name part starts eight characters after the asterisk's position
                            // and runs to the end; it splits at its first slash into username and
                            // device name.
                            int c = st.Length - k - 8;
                            string ss = st.Substring(k + 8, c);
                            Information.username = ss.Substring(0, ss.IndexOf('/'));
                            Information.dsname = ss.Substring(ss.IndexOf('/') + 1, ss.Length - ss.IndexOf('/') - 1);
                            // The endpoint prints as address:port, so the text before the colon is
                            // the IP.
                            Information.IP = ep.ToString().Substring(0, ep.ToString().IndexOf(':'));
                            // && binds tighter than ||, so the name column stays blank when both
                            // names are empty or the device name is just a slash; otherwise it
                            // shows username/dsname.
                            if (Information.username == "" && Information.dsname == "" || Information.dsname == "/")
                            {
                                cs = "";
                            }
                            else
                            {
                                cs = Information.username + "/" + Information.dsname;
                            }
                            VI.SubItems[1].Text = Information.mac;
                            VI.SubItems[2].Text = Information.IP;
                            VI.SubItems[3].Text = cs;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
            finally
            {
                // The socket is closed whether the search ends by a timeout or after 255 replies.
                if (udpsender != null)
                    udpsender.Close();
            }
            
        }

        /// <summary>
        /// Asks for an IP in locateForm, sends the same broadcast probe, and fills the first
        /// reply's row only if the reply came from that IP.
        /// </summary>
        private void button23_Click(object sender, EventArgs e) //locate module for setting IP
        {
            Information.IP = "";
            Information.username = "";
            Information.dsname = "";
            Information.mac = "";
            Information.portnum = "";
            Information.tup = "";
            Information.rm = "";
            Information.cm = "";
            Information.ct = "";
            Information.fc = "";
            Information.dt = "";
            Information.br = "";
            Information.pr = "";
            Information.bb = "";
            Information.rc = "";
            Information.ml = "";
            Information.md = "";
            Information.di = "";
            Information.dp = "";
            Information.gi = "";
            Information.nm = "";
            locateForm locateform = new locateForm();
            DialogResult result = locateform.ShowDialog();
            if (result == DialogResult.OK)
            {
                Socket udpsender = null;
                try
                {
                    string ip;
                    // The four parts from the dialog are joined with dots for comparison with the
                    // reply address.
                    ip = locateform.IP1 + "." + locateform.IP2 + "." + locateform.IP3 + "." + locateform.IP4;
                    listView1.Items.Clear();
                    string cs;
                    ListViewItem VI;
                    udpsender = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                    IPEndPoint iep = new IPEndPoint(IPAddress.Parse(System.Configuration.ConfigurationManager.AppSettings["ModuleSearchAddress"]), 65535);
                    
                    EndPoint ep = iep;
                    udpsender.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, 1);
                    string sendstr = "X";
                    Byte[] sendbytes = Encoding.ASCII.GetBytes(sendstr);
                    udpsender.SendTo(sendbytes, iep);
                    // At most three receive attempts; the loop breaks after the first non-empty
                    // reply, so at most one row is added.
                    for (int i = 0; i < 3; i++)
                    {
                        byte[] temp = new byte[1000];

                        udpsender.ReceiveTimeout = 10;
                        iep = new IPEndPoint(IPAddress.Parse(ip), 65535);
                        int len = udpsender.ReceiveFrom(temp, ref ep);

                        if (len > 0)
                        {
                            VI = listView1.Items.Add((listView1.Items.Count + 1).ToString());
                            VI.SubItems.Add("");
                            VI.SubItems.Add("");
                            VI.SubItems.Add("");
                            byte[] temp1 = new byte[len];
                            Array.Copy(temp, temp1, len);
                            string st;
                            st = System.Text.Encoding.ASCII.GetString(temp1);
                            if (st.Substring(0, 1) == "A")
                            {
                                int k = st.IndexOf('/');
                                Information.mac = st.Substring(1, k - 1);
                                Information.portnum = st.Substring(k + 1, 4);
                                k = st.IndexOf('*');
                                int c = st.Length - k - 8;
                                string ss = st.Substring(k + 8, c);
                                Information.username = ss.Substring(0, ss.IndexOf('/'));
                                Information.dsname = ss.Substring(ss.IndexOf('/') + 1, ss.Length - ss.IndexOf('/') - 1);
                                Information.IP = ep.ToString().Substring(0, ep.ToString().IndexOf(':'));
                                if (Information.username == "" && Information.dsname == "" || Information.dsname == "/")
                                {
                                    cs = "";
                                }
                                else
                                {
                                    cs = Information.username + "/" + Information.dsname;
                                }
                                // A reply from another address still leaves a row, with its
                                // columns blank.
                                if (ip == Information.IP)
                                {
                                    VI.SubItems[1].Text = Information.mac;
                                    VI.SubItems[2].Text = Information.IP;
                                    VI.SubItems[3].Text = cs;
                                }
                            }
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
                finally
                {
                    // Closed also when no module replies and the receive times out.
                    if (udpsender != null)
                        udpsender.Close();
                }
            }
            // The dialog is disposed whether or not OK was chosen.
            locateform.Dispose();
        }

       
    }

}

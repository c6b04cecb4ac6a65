using System.Windows.Forms;

namespace HFReader09Demo
{
    partial class frmHFReader09Demo
    {
        private TabControl tabControl1;
        private TabPage tpReaderParameter, tpISO15693, tpScanMode, tpUserDefine, tpEthernet;
        private ComboBox cbComPortList, ComboBox_baud, comboBox_baud2, comboBox1, comboBox2;
        private ComboBox cbUIDListforInfo, cbBlockSize, cbBeginBlock, cbEndBlockNum, cbWriteType;
        private ComboBox cbUserUidList, cbUserMaxBlockNum, cbUserBlockNumber, cbUserStartBlockNumber, cbUserEndBlockNumber, cbUserWriteType;
        private Button btnOpenComPort, button1, button2, button3, button4, button5, button6, button7, button21, button23;
        private Button btnInventory, btnGetSystemInfo, btnSelect, btnStayQuiet, btnReadSingleBlock, btnWriteSingleBlock, btnLockBlock, btnReadMultiBlock, btWriteMultipleBlock, btLockMultipleBlock;
        private Button btnUserReadSingleBlock, btnUserReadMultiBlock, btnUserWriteSingleBlock;
        private GroupBox groupBox7, groupBox10, groupBox14, groupBox15, groupBox23, groupBox24, groupBox25, groupBox26, groupBox27;
        private GroupBox gbpAFI, gbpDSFID, gbpOtherCmd;
        private RadioButton radioButton1, radioButton2, radioButton3, radioButton4, radioButton7, radioButton8, radioButton17, radioButton19;
        private RadioButton rbParseModeWPPM, rbParseModeDPPM, rbModulation10, rbModulation100, rbAddressMode, rbNonAddressMode;
        private RadioButton rbScanModeExcludeSpecifyBlock, rbScanModeIncludeSpecifyBlock, rbScanModeNoSecWord, rbtnUserAddressMode, rbtnUserNonAddressMode;
        private TextBox textBox2, textBox3, textBox4, textBox5, tbReaderInfoType, tbDataToWrite, tbUserDataToWrite;
        private Label Label_Alarm;
        private ListView listView1;
        private StatusBar StatusBar1;

        private T Add<T>(Control parent, T control, string text, int x, int y, int width, int height) where T : Control
        {
            control.Text = text;
            control.SetBounds(x, y, width, height);
            parent.Controls.Add(control);
            return control;
        }

        private ComboBox AddList(Control parent, int x, int y, int width, params object[] items)
        {
            ComboBox list = Add(parent, new ComboBox(), "", x, y, width, 21);
            list.DropDownStyle = ComboBoxStyle.DropDownList;
            list.Items.AddRange(items);
            return list;
        }

        private static object[] Numbers(int count)
        {
            object[] numbers = new object[count];
            for (int i = 0; i < count; i++)
                numbers[i] = i.ToString();
            return numbers;
        }

        private void InitializeComponent()
        {
            this.Text = "HF Reader";
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.tabControl1 = Add(this, new TabControl(), "", 0, 0, 640, 375);
            this.tpReaderParameter = Add(this.tabControl1, new TabPage(), "Reader Parameter", 0, 0, 0, 0);
            this.tpISO15693 = Add(this.tabControl1, new TabPage(), "ISO15693", 0, 0, 0, 0);
            this.tpScanMode = Add(this.tabControl1, new TabPage(), "Scan Mode", 0, 0, 0, 0);
            this.tpUserDefine = Add(this.tabControl1, new TabPage(), "User Defined Block", 0, 0, 0, 0);
            this.tpEthernet = Add(this.tabControl1, new TabPage(), "Ethernet Module", 0, 0, 0, 0);
            this.StatusBar1 = Add(this, new StatusBar(), "", 0, 378, 640, 22);
            this.StatusBar1.ShowPanels = true;
            this.StatusBar1.Panels.Add("").AutoSize = StatusBarPanelAutoSize.Spring;

            // Reader parameters
            TabPage page = this.tpReaderParameter;
            this.cbComPortList = AddList(page, 10, 12, 90, "RS232", "USB");
            this.ComboBox_baud = AddList(page, 110, 12, 100);
            this.btnOpenComPort = Add(page, new Button(), "Open", 220, 10, 80, 25);
            this.groupBox7 = Add(page, new GroupBox(), "Baud Rate", 10, 45, 300, 80);
            this.radioButton1 = Add(this.groupBox7, new RadioButton(), "Set baud rate", 10, 20, 130, 20);
            this.radioButton2 = Add(this.groupBox7, new RadioButton(), "Keep baud rate", 10, 48, 130, 20);
            this.radioButton2.Checked = true;
            this.comboBox_baud2 = AddList(this.groupBox7, 150, 20, 100, "19200bps", "38400bps", "57600bps", "115200bps");
            this.comboBox_baud2.SelectedIndex = 0;
            this.button1 = Add(this.groupBox7, new Button(), "Set", 150, 46, 100, 25);
            GroupBox group = Add(page, new GroupBox(), "Parse Mode", 320, 45, 140, 80);
            this.rbParseModeWPPM = Add(group, new RadioButton(), "WPPM", 10, 20, 100, 20);
            this.rbParseModeDPPM = Add(group, new RadioButton(), "DPPM", 10, 48, 100, 20);
            this.rbParseModeWPPM.Checked = true;
            this.rbParseModeWPPM.Enabled = false;
            group = Add(page, new GroupBox(), "Modulation", 470, 45, 140, 80);
            this.rbModulation10 = Add(group, new RadioButton(), "10%", 10, 20, 100, 20);
            this.rbModulation100 = Add(group, new RadioButton(), "100%", 10, 48, 100, 20);
            this.rbModulation100.Checked = true;
            this.rbModulation100.Enabled = false;
            group = Add(page, new GroupBox(), "Inventory Acceleration", 10, 135, 200, 80);
            this.radioButton3 = Add(group, new RadioButton(), "Enable", 10, 20, 100, 20);
            this.radioButton4 = Add(group, new RadioButton(), "Disable", 10, 48, 100, 20);
            this.radioButton4.Checked = true;
            this.radioButton4.Enabled = false;
            group = Add(page, new GroupBox(), "Output Power", 220, 135, 390, 110);
            this.comboBox1 = AddList(group, 10, 20, 100);
            this.button4 = Add(group, new Button(), "Set Power", 120, 18, 100, 25);
            this.comboBox2 = AddList(group, 10, 50, 100);
            this.button5 = Add(group, new Button(), "Set by Value", 120, 48, 100, 25);
            this.button6 = Add(group, new Button(), "Get Power", 120, 78, 100, 25);
            Add(group, new Label(), "Power", 235, 22, 80, 20);
            this.textBox2 = Add(group, new TextBox(), "", 320, 20, 60, 20);
            Add(group, new Label(), "Temperature", 235, 52, 80, 20);
            this.textBox3 = Add(group, new TextBox(), "", 320, 50, 60, 20);
            this.Label_Alarm = Add(group, new Label(), "Alarm", 235, 82, 80, 20);
            this.Label_Alarm.Visible = false;
            group = Add(page, new GroupBox(), "Antenna", 10, 255, 390, 60);
            this.button7 = Add(group, new Button(), "Check Antenna", 10, 22, 110, 25);
            this.textBox4 = Add(group, new TextBox(), "", 130, 24, 120, 20);
            this.textBox5 = Add(group, new TextBox(), "", 260, 24, 120, 20);

            // ISO15693
            page = this.tpISO15693;
            this.rbNonAddressMode = Add(page, new RadioButton(), "Non-address mode", 10, 10, 140, 20);
            this.rbAddressMode = Add(page, new RadioButton(), "Address mode", 160, 10, 120, 20);
            this.rbNonAddressMode.Checked = true;
            this.btnInventory = Add(page, new Button(), "Inventory", 300, 8, 100, 25);
            this.cbUIDListforInfo = AddList(page, 10, 40, 200);
            this.cbUIDListforInfo.Enabled = false;
            this.tbReaderInfoType = Add(page, new TextBox(), "", 220, 40, 100, 20);
            this.tbReaderInfoType.ReadOnly = true;
            this.gbpAFI = Add(page, new GroupBox(), "AFI", 10, 70, 150, 50);
            this.gbpDSFID = Add(page, new GroupBox(), "DSFID", 170, 70, 150, 50);
            this.btnGetSystemInfo = Add(page, new Button(), "Get System Info", 330, 85, 120, 25);
            this.gbpOtherCmd = Add(page, new GroupBox(), "Other Commands", 10, 125, 310, 55);
            this.btnSelect = Add(this.gbpOtherCmd, new Button(), "Select", 10, 20, 100, 25);
            this.btnStayQuiet = Add(this.gbpOtherCmd, new Button(), "Stay Quiet", 120, 20, 100, 25);
            this.gbpAFI.Enabled = this.gbpDSFID.Enabled = this.btnGetSystemInfo.Enabled = this.gbpOtherCmd.Enabled = false;
            Add(page, new Label(), "Block size, begin, end, write type, data", 10, 190, 400, 15);
            this.cbBlockSize = AddList(page, 10, 208, 60, "4", "8", "12", "16", "20", "24", "28", "32");
            this.cbBlockSize.SelectedIndex = 0;
            this.cbBeginBlock = AddList(page, 80, 208, 60, Numbers(28));
            this.cbEndBlockNum = AddList(page, 150, 208, 60, Numbers(28));
            this.cbWriteType = AddList(page, 220, 208, 80, "Normal", "Option");
            this.cbWriteType.SelectedIndex = 0;
            this.tbDataToWrite = Add(page, new TextBox(), "", 10, 238, 610, 20);
            this.btnReadSingleBlock = Add(page, new Button(), "Read Single Block", 10, 268, 130, 25);
            this.btnWriteSingleBlock = Add(page, new Button(), "Write Single Block", 150, 268, 130, 25);
            this.btnLockBlock = Add(page, new Button(), "Lock Block", 290, 268, 130, 25);
            this.btnReadMultiBlock = Add(page, new Button(), "Read Multiple Block", 10, 298, 130, 25);
            this.btWriteMultipleBlock = Add(page, new Button(), "Write Multiple Block", 150, 298, 130, 25);
            this.btLockMultipleBlock = Add(page, new Button(), "Lock Multiple Block", 290, 298, 130, 25);
            this.btnReadSingleBlock.Enabled = this.btnWriteSingleBlock.Enabled = this.btnLockBlock.Enabled = false;
            this.btnReadMultiBlock.Enabled = this.btWriteMultipleBlock.Enabled = this.btLockMultipleBlock.Enabled = false;

            // Scan mode
            page = this.tpScanMode;
            this.button2 = Add(page, new Button(), "Activate", 10, 10, 100, 25);
            this.button3 = Add(page, new Button(), "Deactivate", 120, 10, 100, 25);
            this.radioButton7 = Add(page, new RadioButton(), "Scan UID", 10, 45, 120, 20);
            this.radioButton8 = Add(page, new RadioButton(), "Scan blocks", 320, 45, 120, 20);
            this.radioButton7.Checked = true;
            this.groupBox10 = Add(page, new GroupBox(), "UID", 10, 70, 300, 50);
            this.groupBox14 = Add(page, new GroupBox(), "UID output", 10, 125, 300, 50);
            this.groupBox15 = Add(page, new GroupBox(), "UID interval", 10, 180, 300, 50);
            this.groupBox23 = Add(page, new GroupBox(), "Block output", 320, 70, 300, 50);
            this.radioButton17 = Add(this.groupBox23, new RadioButton(), "Default", 10, 20, 120, 20);
            this.groupBox24 = Add(page, new GroupBox(), "Block interval", 320, 125, 300, 50);
            this.radioButton19 = Add(this.groupBox24, new RadioButton(), "Default", 10, 20, 120, 20);
            this.groupBox25 = Add(page, new GroupBox(), "Blocks", 320, 180, 300, 50);
            this.rbScanModeExcludeSpecifyBlock = Add(this.groupBox25, new RadioButton(), "Exclude block", 10, 20, 120, 20);
            this.rbScanModeIncludeSpecifyBlock = Add(this.groupBox25, new RadioButton(), "Include block", 150, 20, 120, 20);
            this.rbScanModeExcludeSpecifyBlock.Checked = true;
            this.groupBox26 = Add(page, new GroupBox(), "Security word", 320, 235, 300, 50);
            this.rbScanModeNoSecWord = Add(this.groupBox26, new RadioButton(), "No security word", 10, 20, 150, 20);
            this.rbScanModeNoSecWord.Checked = true;
            this.groupBox27 = Add(page, new GroupBox(), "Block range", 320, 290, 300, 50);
            this.groupBox23.Enabled = this.groupBox24.Enabled = this.groupBox25.Enabled = this.groupBox26.Enabled = this.groupBox27.Enabled = false;

            // User defined block
            page = this.tpUserDefine;
            this.rbtnUserNonAddressMode = Add(page, new RadioButton(), "Non-address mode", 10, 10, 140, 20);
            this.rbtnUserAddressMode = Add(page, new RadioButton(), "Address mode", 160, 10, 120, 20);
            this.rbtnUserNonAddressMode.Checked = true;
            this.cbUserUidList = AddList(page, 10, 40, 200);
            Add(page, new Label(), "Max block, block, start, end, write type, data", 10, 70, 400, 15);
            this.cbUserMaxBlockNum = AddList(page, 10, 88, 60, Numbers(28));
            this.cbUserBlockNumber = AddList(page, 80, 88, 60);
            this.cbUserStartBlockNumber = AddList(page, 150, 88, 60);
            this.cbUserEndBlockNumber = AddList(page, 220, 88, 60);
            this.cbUserWriteType = AddList(page, 290, 88, 80, "Normal", "Option");
            this.cbUserWriteType.SelectedIndex = 0;
            this.tbUserDataToWrite = Add(page, new TextBox(), "", 10, 118, 300, 20);
            this.btnUserReadSingleBlock = Add(page, new Button(), "Read Single Block", 10, 148, 130, 25);
            this.btnUserReadMultiBlock = Add(page, new Button(), "Read Multiple Block", 150, 148, 130, 25);
            this.btnUserWriteSingleBlock = Add(page, new Button(), "Write Single Block", 290, 148, 130, 25);
            this.btnUserReadSingleBlock.Enabled = this.btnUserReadMultiBlock.Enabled = this.btnUserWriteSingleBlock.Enabled = false;

            // Ethernet module
            page = this.tpEthernet;
            this.button21 = Add(page, new Button(), "Search", 10, 10, 100, 25);
            this.button23 = Add(page, new Button(), "Locate", 120, 10, 100, 25);
            this.listView1 = Add(page, new ListView(), "", 10, 45, 610, 290);
            this.listView1.View = View.Details;
            this.listView1.Columns.Add("No.", 40);
            this.listView1.Columns.Add("MAC", 150);
            this.listView1.Columns.Add("IP", 150);
            this.listView1.Columns.Add("Name", 250);

            this.Load += new System.EventHandler(this.frmHFReader09Demo_Load);
            this.Load += new System.EventHandler(this.frmHFReader0Demo_Load);
            this.FormClosing += new FormClosingEventHandler(this.frmHFReader09Demo_FormClosing);
            this.cbComPortList.SelectedIndexChanged += new System.EventHandler(this.cbComPortList_SelectedIndexChanged);
            this.btnOpenComPort.Click += new System.EventHandler(this.btnOpenComPort_Click);
            this.groupBox7.Enter += new System.EventHandler(this.groupBox7_Enter);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.rbParseModeWPPM.Click += new System.EventHandler(this.rbParseModeWPPM_Click);
            this.rbParseModeDPPM.Click += new System.EventHandler(this.rbParseModeDPPM_Click);
            this.rbParseModeDPPM.CheckedChanged += new System.EventHandler(this.rbParseModeDPPM_CheckedChanged);
            this.rbModulation10.Click += new System.EventHandler(this.rbModulation10_Click);
            this.rbModulation100.Click += new System.EventHandler(this.rbModulation100_Click);
            this.radioButton3.Click += new System.EventHandler(this.radioButton3_Click);
            this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
            this.radioButton4.Click += new System.EventHandler(this.radioButton4_Click);
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button5.Click += new System.EventHandler(this.button5_Click);
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.rbAddressMode.Click += new System.EventHandler(this.rbSelectMode_Click);
            this.rbNonAddressMode.Click += new System.EventHandler(this.rbSelectMode_Click);
            this.btnInventory.Click += new System.EventHandler(this.btnInventory_Click);
            this.cbUIDListforInfo.SelectedIndexChanged += new System.EventHandler(this.cbUIDListforInfo_SelectedIndexChanged);
            this.cbBeginBlock.SelectedIndexChanged += new System.EventHandler(this.cbBeginBlock_SelectedIndexChanged);
            this.cbBeginBlock.SelectedIndexChanged += new System.EventHandler(this.cbBlockNumToOperation_SelectedIndexChanged);
            this.cbEndBlockNum.SelectedIndexChanged += new System.EventHandler(this.cbBeginBlock_SelectedIndexChanged);
            this.cbEndBlockNum.SelectedIndexChanged += new System.EventHandler(this.cbBlockNumToOperation_SelectedIndexChanged);
            this.btWriteMultipleBlock.Click += new System.EventHandler(this.btWriteMultipleBlock_Click);
            this.btLockMultipleBlock.Click += new System.EventHandler(this.btLockMultipleBlock_Click);
            this.tpScanMode.Click += new System.EventHandler(this.tpScanMode_Click);
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button3.Click += new System.EventHandler(this.button3_Click);
            this.radioButton7.Click += new System.EventHandler(this.radioButton7_Click);
            this.radioButton7.CheckedChanged += new System.EventHandler(this.radioButton7_CheckedChanged);
            this.radioButton8.Click += new System.EventHandler(this.radioButton8_Click);
            this.rbScanModeExcludeSpecifyBlock.Click += new System.EventHandler(this.rbScanModeExcludeSpecifyBlock_Click);
            this.rbScanModeIncludeSpecifyBlock.Click += new System.EventHandler(this.rbScanModeIncludeSpecifyBlock_Click);
            this.cbUserMaxBlockNum.SelectedIndexChanged += new System.EventHandler(this.cbUserMaxBlock_SelectedIndexChanged);
            this.cbUserBlockNumber.SelectedIndexChanged += new System.EventHandler(this.cbUserBlockNumber_SelectedIndexChanged);
            this.btnUserReadMultiBlock.Click += new System.EventHandler(this.btnUserReadMultiBlock_Click);
            this.btnUserWriteSingleBlock.Click += new System.EventHandler(this.btnUserWriteSingleBlock_Click);
            this.button21.Click += new System.EventHandler(this.button21_Click);
            this.button23.Click += new System.EventHandler(this.button23_Click);
            this.cbComPortList.SelectedIndex = 0;
        }
    }
}

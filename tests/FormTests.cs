/*
 * Each test drives the main form end to end through reflection on its private fields, setting list
 * indexes and calling PerformClick. It then reads the results from the status bar, text boxes and
 * lists. Modal dialogs are answered by a WinForms timer that ticks inside the dialog's own message
 * loop, so the blocking click can return. Blocks written on the ISO15693 tab are checked by
 * reading them back through the user-defined tab's multiple-block window. Tests run one at a time
 * because the reader's static state and Application.OpenForms are shared.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HFReader09Demo;
using ReaderA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HFReader09Demo.Tests
{
    // Drives the real main form under Xvfb, on the reader stand-in, whose state lasts for the whole
    // run: each test keeps to its own blocks.
    public class FormTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets a fresh form, but the
        /// reader's static state carries over between tests.
        /// </summary>
        private readonly frmHFReader09Demo form = new frmHFReader09Demo();

        public FormTests()
        {
            // Show raises the form's Load event; DoEvents then handles the pending window messages
            // before the test starts.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // OpenForms is copied to an array first, because disposing a form removes it from that
            // collection during the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                open.Dispose();
        }

        private T Get<T>(string name)
        {
            // A misspelt name gives a null FieldInfo, so GetValue throws; a field of another type
            // makes the cast throw.
            return (T)typeof(frmHFReader09Demo).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Tab(string page)
        {
            // PerformClick only raises Click on a control that can be selected, which needs it to
            // be visible, so a control's tab is selected before it is clicked.
            Get<TabControl>("tabControl1").SelectedTab = Get<TabPage>(page);
            Application.DoEvents();
        }

        private void Click(string button)
        {
            Control control = Get<Control>(button);
            // Button and RadioButton each declare their own PerformClick, so the control is cast
            // to the matching type; any other control type throws here.
            if (control is RadioButton)
                ((RadioButton)control).PerformClick();
            else
                ((Button)control).PerformClick();
        }

        private void Choose(string list, int index)
        {
            // Setting SelectedIndex raises SelectedIndexChanged, which runs the form's handlers
            // just as a user's choice would.
            Get<ComboBox>(list).SelectedIndex = index;
        }

        private string Status
        {
            get { return Get<StatusBar>("StatusBar1").Panels[0].Text; }
        }

        private byte ParseMode
        {
            get
            {
                // This asks ReaderA directly with the form's private port handle, so the test sees
                // the mode the reader holds rather than what the form displays.
                byte address = 0xff, mode = 0;
                StaticClassReaderA.GetParseMode(ref address, ref mode, Get<int>("portIndex"));
                return mode;
            }
        }

        // Runs the action while a timer answers the modal window it opens; gives the message box's
        // text.
        private static string Modal(Action action, Action<Form> answer)
        {
            string text = null;
            // The timer runs on the UI thread; while action() is blocked in ShowDialog, the
            // dialog's message loop still delivers Tick every 100 ms until a modal form appears.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                // The timer stops before answering, so a later tick cannot answer a second time.
                timer.Stop();
                // The message box's text is read from its private msgbox_text field. A dialog
                // without that field, such as locateForm, gives null.
                FieldInfo field = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                text = field == null ? null : (string)field.GetValue(dialog);
                answer(dialog);
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // Disposing the timer in finally stops it even when action throws or opens no
                // dialog, so it cannot answer a dialog from a later step.
                timer.Dispose();
            }
            // This is null when no modal window appeared.
            return text;
        }

        private static Action<Form> Press(string button)
        {
            // The button is found by its caption; First throws if the dialog has no such button.
            return dialog => dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        private string Message(string button)
        {
            return Modal(() => Click(button), Press("OK"));
        }

        private void OpenAndInventory()
        {
            // Inventory fills both UID lists, which the address-mode tests choose from.
            Click("btnOpenComPort");
            Tab("tpISO15693");
            Click("btnInventory");
        }

        private void WriteMultiple(int begin, int end, string data)
        {
            Tab("tpISO15693");
            Choose("cbBeginBlock", begin);
            Choose("cbEndBlockNum", end);
            Get<TextBox>("tbDataToWrite").Text = data;
            Click("btWriteMultipleBlock");
        }

        // The user-defined tab's Read Multiple Block: the data column of each row it lists.
        private string[] ReadBack(int start, int end)
        {
            Tab("tpUserDefine");
            // Choosing 27 as the maximum block fills the start and end lists with blocks 0 to 27,
            // which must exist before their indexes are set.
            Choose("cbUserMaxBlockNum", 27);
            Choose("cbUserStartBlockNumber", start);
            Choose("cbUserEndBlockNumber", end);
            Click("btnUserReadMultiBlock");
            // Single throws unless exactly one list window is open, so a read that opens none
            // fails here.
            frmMultipleBlockDataList list = Application.OpenForms.OfType<frmMultipleBlockDataList>().Single();
            // Each row reads block:lock byte and data, for example "0:00 01020304".
            string[] rows = list.ListView1.Items.Cast<ListViewItem>().Select(i => i.Text + ":" + i.SubItems[1].Text).ToArray();
            // The window is disposed so that the next ReadBack finds only its own.
            list.Dispose();
            return rows;
        }

        [Fact]
        public void StartFillsPowerLists()
        {
            ComboBox index = Get<ComboBox>("comboBox1"), value = Get<ComboBox>("comboBox2");
            // There are 40 power indexes (0 to 39) and 100 values (0 to 99), the same ranges
            // SetPwr and SetPwrByValue accept.
            Assert.Equal(40, index.Items.Count);
            Assert.Equal("39(10W)", index.Text);
            Assert.Equal(100, value.Items.Count);
            Assert.Equal("99", value.Text);
        }

        [Fact]
        public void PortListsRatesAndOpenHoldsPort()
        {
            Assert.Equal(new[] { "19200bps", "38400bps", "57600bps", "115200bps" }, Get<ComboBox>("ComboBox_baud").Items.Cast<string>());
            Choose("cbComPortList", 1);
            Assert.Equal(new[] { "Auto" }, Get<ComboBox>("ComboBox_baud").Items.Cast<string>());
            Click("button6");
            // Before Open there is no handle, so ReaderA answers COMMUNICATION_ERROR.
            Assert.Equal("GetPwr: COMMUNICATION_ERROR", Status);
            Click("btnOpenComPort");
            Assert.Equal("Open USB: SUCCESS", Status);
            Click("button6");
            Assert.Equal("GetPwr: SUCCESS", Status);
        }

        [Fact]
        public void InventoryListsTagsAndAddressModeEnablesThem()
        {
            OpenAndInventory();
            string[] uids = { "E004010012345678", "E004010087654321" };
            Assert.Equal(uids, Get<ComboBox>("cbUIDListforInfo").Items.Cast<string>());
            Assert.Equal(uids, Get<ComboBox>("cbUserUidList").Items.Cast<string>());
            Assert.False(Get<ComboBox>("cbUIDListforInfo").Enabled);
            Click("rbAddressMode");
            Assert.True(Get<ComboBox>("cbUIDListforInfo").Enabled);
            Choose("cbUIDListforInfo", 1);
            Assert.True(Get<GroupBox>("gbpAFI").Enabled && Get<GroupBox>("gbpDSFID").Enabled && Get<Button>("btnGetSystemInfo").Enabled && Get<GroupBox>("gbpOtherCmd").Enabled);
            Click("rbNonAddressMode");
            Assert.False(Get<ComboBox>("cbUIDListforInfo").Enabled);
        }

        [Fact]
        public void WriteMultipleBlocksInBothModes()
        {
            OpenAndInventory();
            // Non-address mode writes to the first tag. Block size index 0 is 4 bytes, so the 8
            // bytes split into 01020304 for block 0 and 05060708 for block 1.
            WriteMultiple(0, 1, "0102030405060708");
            Assert.Equal("WriteMultipleBlock Successed!", Status);
            Assert.Equal(new[] { "0:00 01020304", "1:00 05060708" }, ReadBack(0, 1));

            Click("rbAddressMode");
            Choose("cbUIDListforInfo", 1);
            // Index 1 is an 8-byte block, so block 2 of the second tag takes all eight bytes; the
            // read-back shows its first four.
            Choose("cbBlockSize", 1);
            WriteMultiple(2, 2, "1112131415161718");
            Assert.Equal("WriteMultipleBlock Successed!", Status);
            Click("rbtnUserAddressMode");
            Choose("cbUserUidList", 1);
            Assert.Equal(new[] { "2:00 11121314" }, ReadBack(2, 2));
        }

        [Fact]
        public void WriteMultipleBlocksStopsOnBadInput()
        {
            OpenAndInventory();
            // Here "FFFF" is 2 bytes where two 4-byte blocks need 8, the begin block is after the
            // end, and address mode has no UID chosen. The read-back shows that none of these
            // attempts wrote blocks 3 or 4.
            Assert.Equal("Input Correct Data", Modal(() => WriteMultiple(3, 4, "FFFF"), Press("OK")));
            Assert.Equal("Block Number Error", Modal(() => WriteMultiple(4, 3, ""), Press("OK")));
            Click("rbAddressMode");
            Assert.Equal("Select UID", Modal(() => WriteMultiple(3, 4, "FFFFFFFFFFFFFFFF"), Press("OK")));
            Click("rbNonAddressMode");
            Assert.Equal(new[] { "3:00 00000000", "4:00 00000000" }, ReadBack(3, 4));
        }

        [Fact]
        public void LockMultipleBlocksAfterOk()
        {
            OpenAndInventory();
            Choose("cbBeginBlock", 10);
            Choose("cbEndBlockNum", 11);
            // OK locks blocks 10 and 11; the Cancel below leaves block 12 unlocked, so the lock
            // bytes read 01, 01 and 00.
            Assert.Equal("Lock Appointed Block ?", Modal(() => Click("btLockMultipleBlock"), Press("OK")));
            Assert.Equal("LockMultipleBlock Successed!", Status);
            Choose("cbBeginBlock", 12);
            Choose("cbEndBlockNum", 12);
            Modal(() => Click("btLockMultipleBlock"), Press("Cancel"));
            Assert.Equal(new[] { "10:01 00000000", "11:01 00000000", "12:00 00000000" }, ReadBack(10, 12));

            // Four blocks, 16 bytes: ReaderA writes block 9, stops at locked block 10 and reports
            // 10 in Err, which the status names.
            WriteMultiple(9, 12, "01010101020202020303030304040404");
            Assert.Equal("WriteMultipleBlock failed from block 10", Status);
            WriteMultiple(12, 12, "05050505");
            Assert.Equal("WriteMultipleBlock Successed!", Status);

            Tab("tpUserDefine");
            Choose("cbUserMaxBlockNum", 27);
            Choose("cbUserBlockNumber", 11);
            Get<TextBox>("tbUserDataToWrite").Text = "06060606";
            Click("btnUserWriteSingleBlock");
            // A single write to locked block 11 gets TAG_ERROR with error code 0x12.
            Assert.Equal("Write Single Block: TAG_ERROR, error code 0x12", Status);
        }

        [Fact]
        public void UserTabWritesSingleAndReadsMultipleBlocks()
        {
            OpenAndInventory();
            Tab("tpUserDefine");
            // A maximum of 22 gives end-block choices 0 to 22, which is 23 items.
            Choose("cbUserMaxBlockNum", 22);
            Assert.Equal(23, Get<ComboBox>("cbUserEndBlockNumber").Items.Count);
            Assert.True(Get<Button>("btnUserWriteSingleBlock").Enabled && Get<Button>("btnUserReadMultiBlock").Enabled);
            Choose("cbUserBlockNumber", 21);
            Get<TextBox>("tbUserDataToWrite").Text = "A1B2C3D4";
            Click("btnUserWriteSingleBlock");
            Assert.Equal("Write Single Block: SUCCESS", Status);
            // Blocks 20 and 22 stay zero, so only block 21 was written.
            Assert.Equal(new[] { "20:00 00000000", "21:00 A1B2C3D4", "22:00 00000000" }, ReadBack(20, 22));
            Get<TextBox>("tbUserDataToWrite").Text = "A1B2";
            // Two bytes do not fill a 4-byte block, so the form shows a message instead of
            // writing.
            Assert.Equal("Input Correct data", Message("btnUserWriteSingleBlock"));
        }

        [Fact]
        public void UserTabAddressModeUsesItsOwnUid()
        {
            OpenAndInventory();
            Tab("tpUserDefine");
            Choose("cbUserMaxBlockNum", 27);
            Click("rbtnUserAddressMode");
            Get<TextBox>("tbUserDataToWrite").Text = "0A0B0C0D";
            Choose("cbUserBlockNumber", 5);
            // The user tab has its own UID list, so having chosen nothing there gives Select UID
            // even after the inventory.
            Assert.Equal("Select UID", Message("btnUserWriteSingleBlock"));
            Choose("cbUserUidList", 1);
            Click("btnUserWriteSingleBlock");
            Assert.Equal("Write Single Block: SUCCESS", Status);
            Assert.Equal(new[] { "5:00 0A0B0C0D" }, ReadBack(5, 5));
        }

        [Fact]
        public void ParseModeBitsChangeAndKeepTheOthers()
        {
            Click("btnOpenComPort");
            // The mode is read first because earlier tests may have changed it. DPPM sets 0x01,
            // 10% modulation clears 0x10, and WPPM and 100% undo both; from 0x10 this goes 0x11,
            // 0x01, then 0x10.
            byte mode = ParseMode;
            Click("rbParseModeDPPM");
            Assert.Equal(mode | 0x01, ParseMode);
            Click("rbModulation10");
            Assert.Equal((mode | 0x01) & 0xEF, ParseMode);
            Click("rbParseModeWPPM");
            Click("rbModulation100");
            Assert.Equal((mode & 0xFE) | 0x10, ParseMode);
            mode = ParseMode;

            // Setting the baud rate rewrites bits 0x06 and sets 0x08: 57600 gives 0x04, 38400
            // gives 0x02 and 115200 gives 0x06 in those bits.
            Click("radioButton1");
            Choose("comboBox_baud2", 2);
            Click("button1");
            Assert.Equal((mode & 0xF9) | 0x0C, ParseMode);
            Choose("comboBox_baud2", 1);
            Click("button1");
            Assert.Equal((mode & 0xF9) | 0x0A, ParseMode);
            Choose("comboBox_baud2", 3);
            Click("button1");
            Assert.Equal(mode | 0x0E, ParseMode);

            // Enabling acceleration sets bit 0x20 and disables its own button; Disable clears 0x20
            // again.
            Click("radioButton3");
            Assert.Equal(mode | 0x2E, ParseMode);
            Assert.False(Get<RadioButton>("radioButton3").Enabled);
            Click("radioButton4");
            Assert.Equal("Disabled Inventory Acceleration : SUCCESS", Status);
            Assert.Equal((mode | 0x0E) & 0xDF, ParseMode);
        }

        [Fact]
        public void ScanActivatesAndChoicesSwitchGroups()
        {
            Click("btnOpenComPort");
            Tab("tpScanMode");
            Click("button2");
            Assert.Equal("Activate Scanning: SUCCESS", Status);
            Click("button3");
            Assert.Equal("Deactivate Scanning: SUCCESS", Status);
            Click("radioButton8");
            Assert.False(Get<GroupBox>("groupBox10").Enabled);
            Assert.True(Get<GroupBox>("groupBox25").Enabled && Get<RadioButton>("radioButton17").Checked);
            Click("rbScanModeIncludeSpecifyBlock");
            Assert.True(Get<GroupBox>("groupBox26").Enabled);
            Click("rbScanModeExcludeSpecifyBlock");
            Assert.False(Get<GroupBox>("groupBox26").Enabled);
            Click("radioButton7");
            Assert.True(Get<GroupBox>("groupBox10").Enabled);
            Assert.False(Get<GroupBox>("groupBox25").Enabled);
        }

        [Fact]
        public void PowerIsSetAndReadAndAntennaChecked()
        {
            Click("btnOpenComPort");
            // Index 20 reads back as power 20, and the temperature is ReaderA's 25.
            Choose("comboBox1", 20);
            Click("button4");
            Click("button6");
            Assert.Equal("20", Get<TextBox>("textBox2").Text);
            Assert.Equal("25", Get<TextBox>("textBox3").Text);
            Choose("comboBox2", 77);
            Click("button5");
            Click("button6");
            Assert.Equal("77", Get<TextBox>("textBox2").Text);
            Click("button7");
            // Antenna status 0 is shown as Calibrated and Normal.
            Assert.Equal("Calibrated", Get<TextBox>("textBox4").Text);
            Assert.Equal("Normal", Get<TextBox>("textBox5").Text);
        }

        /// <summary>
        /// This is static because each test has a new instance; the module program loops forever on
        /// one UDP port, so it is started only once.
        /// </summary>
        private static bool modulesStarted;

        // Two modules on the stand-in, the second with no names.
        private void SearchModules(Action search)
        {
            if (!modulesStarted)
            {
                modulesStarted = true;
                // A background thread does not keep the test process alive. The second module has
                // an empty user and device.
                new Thread(() => EthernetModule.Program.Main(new[] { "127.0.0.1", "00AABBCCDDEE,1001,user,device", "001122334455,1002,," })) { IsBackground = true }.Start();
                // The 500 ms pause gives the listener time to bind before the first search is
                // sent.
                Thread.Sleep(500);
            }
            Tab("tpEthernet");
            search();
        }

        private string[] Modules
        {
            get { return Get<ListView>("listView1").Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text))).ToArray(); }
        }

        private void Locate(string button, params string[] address)
        {
            Modal(() => Click("button23"), dialog =>
            {
                // The text boxes come back in the order they were added, one per address part.
                TextBox[] parts = dialog.Controls.OfType<TextBox>().ToArray();
                for (int i = 0; i < address.Length; i++)
                    parts[i].Text = address[i];
                Press(button)(dialog);
            });
        }

        [Fact]
        public void SearchListsModules()
        {
            SearchModules(() => Click("button21"));
            // The second module's empty names give an empty Name column.
            Assert.Equal(new[] { "1|00AABBCCDDEE|127.0.0.1|user/device", "2|001122334455|127.0.0.1|" }, Modules);
        }

        [Fact]
        public void LocateFillsOnlyTheGivenAddress()
        {
            SearchModules(() => Locate("Cancel"));
            // Cancel leaves the list empty.
            Assert.Empty(Modules);
            Locate("OK", "127", "0", "0", "1");
            // Locating the modules' own address lists one row, for the first module.
            Assert.Equal(new[] { "1|00AABBCCDDEE|127.0.0.1|user/device" }, Modules);
            Locate("OK", "127", "0", "0", "2");
            Assert.Equal(new[] { "1|||" }, Modules);
        }
    }
}

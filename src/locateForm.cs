/*
 * Shows four side-by-side text boxes with OK and Cancel buttons. The caller reads the four parts
 * back through the IP properties after the dialog closes.
 */
using System.Windows.Forms;

namespace HFReader09Demo
{
    // Asks for the IPv4 address of the module to locate, one text box per part.
    public class locateForm : Form
    {
        private TextBox[] tbIP = new TextBox[4];

        /// <summary>
        /// Each property returns the box's text as typed, with no parsing or range check.
        /// </summary>
        public string IP1 { get { return tbIP[0].Text; } }
        public string IP2 { get { return tbIP[1].Text; } }
        public string IP3 { get { return tbIP[2].Text; } }
        public string IP4 { get { return tbIP[3].Text; } }

        public locateForm()
        {
            this.Text = "Locate";
            this.ClientSize = new System.Drawing.Size(230, 80);
            for (int i = 0; i < 4; i++)
            {
                tbIP[i] = new TextBox();
                // Boxes are 45 pixels wide and 52 apart, so they start at x = 10, 62, 114 and 166.
                tbIP[i].SetBounds(10 + i * 52, 10, 45, 20);
                this.Controls.Add(tbIP[i]);
            }
            Button btnOK = new Button();
            btnOK.Text = "OK";
            // With ShowDialog, clicking a button with a DialogResult closes the form and returns
            // that result.
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(40, 45, 70, 25);
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(120, 45, 70, 25);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            // Enter presses OK and Escape presses Cancel.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }
    }
}

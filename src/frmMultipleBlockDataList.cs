using System.Windows.Forms;

namespace HFReader09Demo
{
    // Lists the blocks read by the user-defined Read Multiple Block, one row per block.
    public class frmMultipleBlockDataList : Form
    {
        public ListView ListView1 = new ListView();

        public frmMultipleBlockDataList()
        {
            this.Text = "Multiple Block Data";
            this.ListView1.Dock = DockStyle.Fill;
            this.ListView1.View = View.Details;
            this.ListView1.Columns.Add("Block", 60);
            this.ListView1.Columns.Add("Data", 200);
            this.Controls.Add(this.ListView1);
        }
    }
}

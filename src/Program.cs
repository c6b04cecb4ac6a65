/*
 * Turns on visual styles, then runs the main reader form until it closes.
 */
using System;
using System.Windows.Forms;

namespace HFReader09Demo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new frmHFReader09Demo());
        }
    }
}

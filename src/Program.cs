using System;
using System.Windows.Forms;

namespace TALVAZA
{
    static class Program
    {
        /// <summary>
        /// The start: runs the MAIN form until it is closed.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MAIN());
        }
    }
}

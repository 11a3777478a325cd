using System;
using System.Windows.Forms;

namespace ASN1Import
{
    static class Program
    {
        //-----------------------------------------------------------------------
        // The wizard was shown by a host program; this start does the host's part alone.

        [STAThread]
        static void Main()
        {
            Application.Run(new Form1());
        }
    }
}

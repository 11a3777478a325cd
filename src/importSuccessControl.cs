using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ASN1Import
{
    public partial class importSuccessControl : UserControl
    {
        public void Configure(string directory)
        {
            mOutputDirTxt.Text = directory;
            // The tooltip shows the full path when the read-only box is too narrow for it.
            toolTip.SetToolTip(mOutputDirTxt, directory);
        }

        public importSuccessControl()
        {
            InitializeComponent();
        }

        private void OpenFolderForPath(string dirName)
        {
            // The path is quoted so that explorer receives a folder containing spaces as a single
            // argument. The process object is released at once; explorer runs on.
            System.Diagnostics.Process.Start("explorer.exe", "\"" + dirName + "\"")?.Dispose();
        }

        private void OpenOutputDirectory_Click(object sender, System.EventArgs e)
        {
            OpenFolderForPath(mOutputDirTxt.Text);
        }
    }
}

// Stand-in for the shared Office library (Microsoft.Office.Core): only the members the add-in
// calls, the tri-state flag and the Save As file dialog.
using System;
using System.Windows.Forms;

namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    public enum MsoFileDialogType
    {
        msoFileDialogSaveAs = 2
    }

    /// <summary>
    /// Show asks for a file name (-1 when chosen, 0 when cancelled); Execute then does the
    /// dialog's action with it.
    /// </summary>
    public class FileDialog
    {
        internal FileDialog(Action<string> execute)
        {
            mExecute = execute;
        }

        public string InitialFileName
        {
            set { mInitialFileName = value; }
        }

        public int Show()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = mInitialFileName;
            if (dialog.ShowDialog() != DialogResult.OK)
                return 0;
            mChosen = dialog.FileName;
            return -1;
        }

        public void Execute()
        {
            if (mChosen != null)
                mExecute(mChosen);
        }

        Action<string> mExecute;
        string mInitialFileName;
        string mChosen;
    }
}

// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), the host program of
// the add-in: only the members ExcelInterop calls. A workbook is a file on disk; opening makes it
// the active one and raises WorkbookActivate, closing removes it and activates the one left.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlBuiltInDialog
    {
        xlDialogSaveAs = 5
    }

    public delegate void AppEvents_SheetChangeEventHandler(object Sh, Range Target);
    public delegate void AppEvents_SheetActivateEventHandler(object Sh);
    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);

    /// <summary>
    /// A range of cells. The stand-in keeps no cells, so SheetChange and SheetActivate are never
    /// raised.
    /// </summary>
    public class Range
    {
    }

    public class Application
    {
        public Application()
        {
            mWorkbooks = new Workbooks(this);
        }

        public event AppEvents_SheetChangeEventHandler SheetChange;
        public event AppEvents_SheetActivateEventHandler SheetActivate;
        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;

        public Workbooks Workbooks
        {
            get { return mWorkbooks; }
        }

        public Workbook ActiveWorkbook
        {
            get { return mWorkbooks.Active; }
        }

        public Dialogs Dialogs
        {
            get { return new Dialogs(this); }
        }

        internal void OnWorkbookActivate(Workbook wb)
        {
            if (WorkbookActivate != null)
                WorkbookActivate(wb);
        }

        Workbooks mWorkbooks;
    }

    public class Workbooks
    {
        internal Workbooks(Application application)
        {
            mApplication = application;
        }

        public int Count
        {
            get { return mOpen.Count; }
        }

        /// <summary>
        /// Opening a file already open activates that workbook again; ReadOnly may be Missing.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
            object Password, object WriteResPassword, object IgnoreReadOnlyRecommended,
            object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            string fullName = Path.GetFullPath(Filename);
            if (!File.Exists(fullName))
                throw new COMException("'" + fullName + "' could not be found.");

            Workbook wb = mOpen.Find(w => string.Compare(w.FullName, fullName, true) == 0);
            if (wb == null)
                wb = new Workbook(this, fullName, ReadOnly is bool && (bool)ReadOnly);
            mOpen.Remove(wb);
            mOpen.Add(wb);
            mApplication.OnWorkbookActivate(wb);
            return wb;
        }

        internal Workbook Active
        {
            get { return mOpen.Count == 0 ? null : mOpen[mOpen.Count - 1]; }
        }

        internal void Remove(Workbook wb)
        {
            mOpen.Remove(wb);
            if (mOpen.Count > 0)
                mApplication.OnWorkbookActivate(Active);
        }

        Application mApplication;
        List<Workbook> mOpen = new List<Workbook>();
    }

    public class Workbook
    {
        internal Workbook(Workbooks workbooks, string fullName, bool readOnly)
        {
            mWorkbooks = workbooks;
            mFullName = fullName;
            mReadOnly = readOnly ||
                (File.GetAttributes(fullName) & FileAttributes.ReadOnly) != 0;
        }

        public string Path
        {
            get { return System.IO.Path.GetDirectoryName(mFullName); }
        }

        public string Name
        {
            get { return System.IO.Path.GetFileName(mFullName); }
        }

        internal string FullName
        {
            get { return mFullName; }
        }

        /// <summary>
        /// False while the workbook has changes not written to its file.
        /// </summary>
        public bool Saved
        {
            get { return mSaved; }
            set { mSaved = value; }
        }

        public bool ReadOnly
        {
            get { return mReadOnly; }
        }

        /// <summary>
        /// The file holds the workbook's content, so saving only clears the pending changes.
        /// </summary>
        public void Save()
        {
            mSaved = true;
        }

        internal void SaveAs(string fullName)
        {
            File.Copy(mFullName, fullName, true);
            mFullName = fullName;
            mSaved = true;
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
                Save();
            mWorkbooks.Remove(this);
        }

        Workbooks mWorkbooks;
        string mFullName;
        bool mSaved = true;
        bool mReadOnly;
    }

    public class Dialogs
    {
        internal Dialogs(Application application)
        {
            mApplication = application;
        }

        public Dialog this[XlBuiltInDialog index]
        {
            get { return new Dialog(mApplication); }
        }

        Application mApplication;
    }

    /// <summary>
    /// The Save As dialog: Show asks for a file name and saves the active workbook there; false
    /// when cancelled.
    /// </summary>
    public class Dialog
    {
        internal Dialog(Application application)
        {
            mApplication = application;
        }

        public bool Show(object Arg1, object Arg2, object Arg3, object Arg4, object Arg5,
            object Arg6, object Arg7, object Arg8, object Arg9, object Arg10, object Arg11,
            object Arg12, object Arg13, object Arg14, object Arg15, object Arg16, object Arg17,
            object Arg18, object Arg19, object Arg20, object Arg21, object Arg22, object Arg23,
            object Arg24, object Arg25, object Arg26, object Arg27, object Arg28, object Arg29,
            object Arg30)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;
            mApplication.ActiveWorkbook.SaveAs(dialog.FileName);
            return true;
        }

        Application mApplication;
    }
}

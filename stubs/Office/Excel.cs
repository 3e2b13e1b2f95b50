// Stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), the host program of
// the add-in: only the members ExcelInterop calls. A workbook is a file on disk; opening makes it
// the active one and raises WorkbookActivate, closing removes it and activates the one left.
using System.Windows.Forms;
using Microsoft.Office.Core;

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
            get { return mWorkbooks.mOpen.Active; }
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
        /// ReadOnly may be Missing.
        /// </summary>
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format,
            object Password, object WriteResPassword, object IgnoreReadOnlyRecommended,
            object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad)
        {
            bool readOnly = ReadOnly is bool && (bool)ReadOnly;
            Workbook wb = mOpen.Open(Filename, name => new Workbook(this, name, readOnly));
            mApplication.OnWorkbookActivate(wb);
            return wb;
        }

        internal void Remove(Workbook wb)
        {
            mOpen.Remove(wb);
            if (mOpen.Count > 0)
                mApplication.OnWorkbookActivate(mOpen.Active);
        }

        Application mApplication;
        internal OpenFiles<Workbook> mOpen = new OpenFiles<Workbook>();
    }

    public class Workbook : OfficeFile
    {
        internal Workbook(Workbooks workbooks, string fullName, bool readOnly)
            : base(fullName, readOnly)
        {
            mWorkbooks = workbooks;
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
            CopyTo(fullName);
            mSaved = true;
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            if (SaveChanges is bool && (bool)SaveChanges)
                Save();
            mWorkbooks.Remove(this);
        }

        Workbooks mWorkbooks;
        bool mSaved = true;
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

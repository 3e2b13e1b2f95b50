// Stand-in for PowerPoint's interop assembly (Microsoft.Office.Interop.PowerPoint), the host
// program of the add-in: only the members PowerPointInterop calls. A presentation is a file on
// disk; opening makes it the active one and raises PresentationOpen, closing removes it.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.PowerPoint
{
    public delegate void EApplication_WindowSelectionChangeEventHandler(Selection Sel);
    public delegate void EApplication_AfterNewPresentationEventHandler(Presentation Pres);
    public delegate void EApplication_PresentationOpenEventHandler(Presentation Pres);

    /// <summary>
    /// A selection in a window. The stand-in has no windows and no new presentations, so
    /// WindowSelectionChange and AfterNewPresentation are never raised.
    /// </summary>
    public class Selection
    {
    }

    public class Application
    {
        public Application()
        {
            mPresentations = new Presentations(this);
        }

        public event EApplication_WindowSelectionChangeEventHandler WindowSelectionChange;
        public event EApplication_AfterNewPresentationEventHandler AfterNewPresentation;
        public event EApplication_PresentationOpenEventHandler PresentationOpen;

        public Presentations Presentations
        {
            get { return mPresentations; }
        }

        public Presentation ActivePresentation
        {
            get { return mPresentations.mOpen.Active; }
        }

        /// <summary>
        /// Only the Save As dialog is here: its Execute saves the active presentation as the
        /// chosen file.
        /// </summary>
        public FileDialog get_FileDialog(MsoFileDialogType Type)
        {
            return new FileDialog(name => ActivePresentation.SaveAs(name));
        }

        internal void OnPresentationOpen(Presentation pres)
        {
            if (PresentationOpen != null)
                PresentationOpen(pres);
        }

        Presentations mPresentations;
    }

    public class Presentations
    {
        internal Presentations(Application application)
        {
            mApplication = application;
        }

        public int Count
        {
            get { return mOpen.Count; }
        }

        public Presentation Open(string FileName, MsoTriState ReadOnly, MsoTriState Untitled,
            MsoTriState WithWindow)
        {
            Presentation pres = mOpen.Open(FileName,
                name => new Presentation(this, name, ReadOnly == MsoTriState.msoTrue));
            mApplication.OnPresentationOpen(pres);
            return pres;
        }

        Application mApplication;
        internal OpenFiles<Presentation> mOpen = new OpenFiles<Presentation>();
    }

    public class Presentation : OfficeFile
    {
        internal Presentation(Presentations presentations, string fullName, bool readOnly)
            : base(fullName, readOnly)
        {
            mPresentations = presentations;
        }

        /// <summary>
        /// msoFalse while the presentation has changes not written to its file.
        /// </summary>
        public MsoTriState Saved
        {
            get { return mSaved; }
            set { mSaved = value; }
        }

        public MsoTriState ReadOnly
        {
            get { return mReadOnly ? MsoTriState.msoTrue : MsoTriState.msoFalse; }
        }

        /// <summary>
        /// The file holds the presentation's content, so saving only clears the pending changes.
        /// </summary>
        public void Save()
        {
            mSaved = MsoTriState.msoTrue;
        }

        internal void SaveAs(string fullName)
        {
            CopyTo(fullName);
            mSaved = MsoTriState.msoTrue;
        }

        /// <summary>
        /// Unsaved changes are dropped, as PowerPoint does when Close is called from code.
        /// </summary>
        public void Close()
        {
            mPresentations.mOpen.Remove(this);
        }

        Presentations mPresentations;
        MsoTriState mSaved = MsoTriState.msoTrue;
    }
}

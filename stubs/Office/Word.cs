// Stand-in for Word's interop assembly (Microsoft.Office.Interop.Word), the host program of the
// add-in: only the members WordInterop calls. A document is a file on disk; opening makes it the
// active one, closing removes it, and Compare2002 reports the two files it compares.
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public enum WdSaveOptions
    {
        wdDoNotSaveChanges = 0,
        wdSaveChanges = -1
    }

    public enum WdOriginalFormat
    {
        wdOriginalDocumentFormat = 1
    }

    public enum WdCompareTarget
    {
        wdCompareTargetCurrent = 1
    }

    /// <summary>
    /// Raised by Compare2002 with the compared document's file and the file it is compared with;
    /// the stand-in has no comparison window to show instead.
    /// </summary>
    public delegate void DocumentsComparedEventHandler(string baseFile, string comparedFile);

    public class Application
    {
        public Application()
        {
            mDocuments = new Documents(this);
        }

        public event DocumentsComparedEventHandler DocumentsCompared;

        public Documents Documents
        {
            get { return mDocuments; }
        }

        /// <summary>
        /// The last opened document still open, or null when none is.
        /// </summary>
        public Document ActiveDocument
        {
            get { return mDocuments.mOpen.Active; }
        }

        internal void OnCompared(string baseFile, string comparedFile)
        {
            if (DocumentsCompared != null)
                DocumentsCompared(baseFile, comparedFile);
        }

        Documents mDocuments;
    }

    public class Documents
    {
        internal Documents(Application application)
        {
            mApplication = application;
        }

        /// <summary>
        /// ReadOnly may be Missing.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            bool readOnly = ReadOnly is bool && (bool)ReadOnly;
            return mOpen.Open((string)FileName, name => new Document(this, name, readOnly));
        }

        internal Application mApplication;
        internal OpenFiles<Document> mOpen = new OpenFiles<Document>();
    }

    public class Document : OfficeFile
    {
        internal Document(Documents documents, string fullName, bool readOnly)
            : base(fullName, readOnly)
        {
            mDocuments = documents;
        }

        /// <summary>
        /// The stand-in edits no document, so none has changes not written to its file.
        /// </summary>
        public bool Saved
        {
            get { return true; }
        }

        public bool ReadOnly
        {
            get { return mReadOnly; }
        }

        /// <summary>
        /// Every document here comes from its file, which holds its content: nothing to write.
        /// </summary>
        public void Save()
        {
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            if (SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges)
                Save();
            mDocuments.mOpen.Remove(this);
        }

        public void Compare2002(string Name, ref object AuthorName, ref object CompareTarget,
            ref object DetectFormatChanges, ref object IgnoreAllComparisonWarnings,
            ref object AddToRecentFiles)
        {
            mDocuments.mApplication.OnCompared(FullName, Name);
        }

        Documents mDocuments;
    }
}

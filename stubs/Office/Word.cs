// Stand-in for Word's interop assembly (Microsoft.Office.Interop.Word), the host program of the
// add-in: only the members WordInterop calls. A document is a file on disk; opening makes it the
// active one, closing removes it, and Compare2002 reports the two files it compares.
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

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
            get { return mDocuments.Active; }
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
        /// Opening a file already open activates that document again; ReadOnly may be Missing.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            string fullName = System.IO.Path.GetFullPath((string)FileName);
            if (!File.Exists(fullName))
                throw new COMException("This file could not be found: " + fullName);

            Document doc = mOpen.Find(d => string.Compare(d.FullName, fullName, true) == 0);
            if (doc == null)
                doc = new Document(this, fullName, ReadOnly is bool && (bool)ReadOnly);
            mOpen.Remove(doc);
            mOpen.Add(doc);
            return doc;
        }

        internal Document Active
        {
            get { return mOpen.Count == 0 ? null : mOpen[mOpen.Count - 1]; }
        }

        internal void Remove(Document doc)
        {
            mOpen.Remove(doc);
        }

        internal Application mApplication;
        List<Document> mOpen = new List<Document>();
    }

    public class Document
    {
        internal Document(Documents documents, string fullName, bool readOnly)
        {
            mDocuments = documents;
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

        public string FullName
        {
            get { return mFullName; }
        }

        /// <summary>
        /// False while the document has changes not written to its file.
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
        /// Every document here comes from its file, which holds its content, so saving only
        /// clears the pending changes.
        /// </summary>
        public void Save()
        {
            mSaved = true;
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            if (SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges)
                Save();
            mDocuments.Remove(this);
        }

        public void Compare2002(string Name, ref object AuthorName, ref object CompareTarget,
            ref object DetectFormatChanges, ref object IgnoreAllComparisonWarnings,
            ref object AddToRecentFiles)
        {
            mDocuments.mApplication.OnCompared(mFullName, Name);
        }

        Documents mDocuments;
        string mFullName;
        bool mSaved = true;
        bool mReadOnly;
    }
}

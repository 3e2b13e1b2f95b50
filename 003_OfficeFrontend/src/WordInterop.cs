/*
 * Connects a Word application to an ActionController and serves as both its differences provider
 * and its open-revisions provider. Before each controller operation it publishes the active
 * document's full path as the item path, saving pending changes for add, checkin and checkout.
 * Before an update it closes the document, and afterwards it reopens the updated file. Differences
 * are shown with Word's compare feature on revision files fetched to disk.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

using Word = Microsoft.Office.Interop.Word;

using Codice.CM.Common;
using Codice.Client.Commands;

namespace OfficeFrontend
{
    public class WordInterop : IDifferencesProvider, IOpenRevisionsProvider
    {
        public WordInterop(Word.Application application)
        {
            mApplication = application;
            mController = new ActionController(this, this);

            mController.BeforeCheckin += new EventHandler(Controller_GenericBeforeAction);
            mController.BeforeCheckout += new CheckoutEventHandler(Controller_GenericBeforeAction);
            mController.BeforeAdd += new EventHandler(Controller_BeforeAdd);
            mController.BeforeRefresh += new EventHandler(Controller_BeforeRefresh);
            mController.BeforeUpdate += new EventHandler(Controller_BeforeUpdate);

            mController.AfterUpdate += 
                new AfterOperationEventHandler( Controller_GenericAfterAction );
        }

        public ActionController ActionController
        {
            get { return mController; }
        }

        private string GetDocumentFullPath(Word.Document doc)
        {
            return System.IO.Path.Combine(doc.Path, doc.Name);
        }

        #region ActionController events

        void Controller_BeforeRefresh(object sender, EventArgs e)
        {
            Word.Document doc = mApplication.ActiveDocument;
            UpdateItemName(doc);
        }

        /// <summary>
        /// A document with an empty Path has never been saved, so the user is told to save and Save
        /// then asks for a location. COM failures other than the cancel code are rethrown
        /// unchanged.
        /// </summary>
        void Controller_BeforeAdd(object sender, EventArgs e)
        {
            Word.Document doc = mApplication.ActiveDocument;
            if ( doc.Path == String.Empty )
            {
                try 
                {
                    System.Windows.Forms.MessageBox.Show(Codice.CM.Common.Localization.GetString("SAVE_FOR_ADD"));
                    doc.Save();
                }
                catch ( COMException ce )
                {
                    // This COM error code is raised when the user cancels the save dialog, so the
                    // add is cancelled.
                    if ( ce.ErrorCode == -2146824090 ) 
                    {
                        // save as was cancelled by the user
                        throw new CmException("OPERATION_CANCELED");
                    }
                    throw;
                }
            }
            // The path is read after the save so that a newly chosen location is used.
            UpdateItemName(doc);

            if (!doc.Saved)
                doc.Save();
        }

        /// <summary>
        /// Closes the active document before the update; Controller_GenericAfterAction reopens the
        /// resulting file as writable.
        /// </summary>
        void Controller_BeforeUpdate(object sender, EventArgs e)
        {
            Word.Document doc = mApplication.ActiveDocument;
            UpdateItemName(doc);
            CloseDocument(doc);
        }

        void Controller_GenericBeforeAction(object sender, EventArgs e)
        {
            Word.Document doc = mApplication.ActiveDocument;
            UpdateItemName(doc);
            if (!doc.Saved)
                doc.Save();
        }

        void Controller_GenericAfterAction(object sender, AfterOperationEventArgs e)
        {
            OpenDocument(e.FileFullName, false);
        }

        #endregion

        /// <summary>
        /// Pending changes are saved on close unless the document is read-only. In that case the
        /// user must confirm: confirming discards the changes, and declining cancels the operation
        /// with OPERATION_CANCELED.
        /// </summary>
        void CloseDocument(Word.Document doc)
        {
            object SaveChanges = doc.Saved ?
                Word.WdSaveOptions.wdDoNotSaveChanges :
                Word.WdSaveOptions.wdSaveChanges;

            if ((doc.ReadOnly) && (!doc.Saved))
            {
                if (!OfficeFrontend.ActionController.YesNoQuestion(
                    Localization.GetString("READONLY_CHANGED")))
                {
                    throw new CmException("OPERATION_CANCELED");
                }

                SaveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
            }

            object OriginalFormat = Word.WdOriginalFormat.wdOriginalDocumentFormat;
            object RouteDocument = true;
            doc.Close(ref SaveChanges, ref OriginalFormat, ref RouteDocument);
        }

        /// <summary>
        /// Closes the document and discards any changes, leaving the other Close options at their
        /// defaults.
        /// </summary>
        void CloseDocumentWithoutSave(Word.Document doc)
        {
            object SaveChanges = Word.WdSaveOptions.wdDoNotSaveChanges;
            doc.Close(ref SaveChanges, ref missing, ref missing);
        }


        /// <summary>
        /// Opens the file with the given read-only flag; every other optional COM argument is
        /// passed as Type.Missing.
        /// </summary>
        private Word.Document OpenDocument(string fileFullName, bool bOpenAsReadOnly)
        {
            object oFile = fileFullName;
            object oReadOnly = bOpenAsReadOnly;

            return mApplication.Documents.Open(
                ref oFile, ref missing, ref oReadOnly, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
        }

        public void UpdateItemName(Word.Document doc)
        {
            mController.ItemFullPath = GetDocumentFullPath(doc);
        }


        #region IDifferencesProvider Members

        /// <summary>
        /// The current document's full name is read before the fetched revision is opened, because
        /// opening makes that revision active. The revision is then compared against the current
        /// document, the differences are marked in the revision document, and the comparison is
        /// kept out of recent files.
        /// </summary>
        void IDifferencesProvider.DiffWithCurrent(string path)
        {
            string currentFullName = mApplication.ActiveDocument.FullName;
            Word.Document backupDocument = OpenDocument(path, false);

            object oFalse = false;
            object diffType = Word.WdCompareTarget.wdCompareTargetCurrent;

            backupDocument.Compare2002(currentFullName, ref missing, ref diffType,
                ref missing, ref missing, ref oFalse);
        }

        /// <summary>
        /// Opens the first revision and compares the second against it, marking the differences in
        /// the first.
        /// </summary>
        void IDifferencesProvider.DiffRevisions(string path1, string path2)
        {
            Word.Document baseDocument = OpenDocument(path1, false);

            object oFalse = false;
            object sourceType = Word.WdCompareTarget.wdCompareTargetCurrent;

            baseDocument.Compare2002(path2, ref missing, ref sourceType,
                ref missing, ref missing, ref oFalse);
        }
        #endregion

        #region IOpenRevisionsProvider Members

        void IOpenRevisionsProvider.Open(string path)
        {
            OpenDocument(path, true);
        }
        #endregion

        ActionController mController;
        Word.Application mApplication;
        /// <summary>
        /// Passed by reference wherever an optional COM argument is left out.
        /// </summary>
        object missing = System.Type.Missing;
    }
}

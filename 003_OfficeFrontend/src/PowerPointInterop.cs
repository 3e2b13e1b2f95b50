/*
 * Connects a PowerPoint application to an ActionController. Before each controller operation it
 * publishes the active presentation's full path as the item path, and for add, checkin and
 * checkout it also saves pending changes. Around an update it closes the presentation and then
 * reopens the updated file for editing. Application events for new, opened or reselected
 * presentations refresh the path as well. It implements only the open-revisions role, opening
 * fetched revisions read-only.
 */
using System;
using System.Text;
using System.IO;

using Microsoft.Office.Interop.PowerPoint;

using Codice.CM.Common;

namespace OfficeFrontend
{
    public class PowerPointInterop : IOpenRevisionsProvider
    {
        /// <summary>
        /// As WordInterop's, but without differences; the presentation events keep the item path
        /// on the active presentation.
        /// </summary>
        public PowerPointInterop(Microsoft.Office.Interop.PowerPoint.Application application)
        {
            mApplication = application;
            mController = new ActionController(this, null);

            mController.BeforeCheckin += new EventHandler(Controller_GenericBeforeAction);
            mController.BeforeCheckout += new CheckoutEventHandler(Controller_GenericBeforeAction);
            mController.BeforeAdd += new EventHandler(Controller_BeforeAdd);
            mController.BeforeRefresh += new EventHandler(Controller_BeforeRefresh);
            mController.BeforeUpdate += new EventHandler(Controller_BeforeUpdate);
            mController.AfterUpdate += new AfterOperationEventHandler(Controller_AfterUpdate);

            mApplication.WindowSelectionChange +=
                new EApplication_WindowSelectionChangeEventHandler(Application_WindowSelectionChange);
            mApplication.AfterNewPresentation +=
                new EApplication_AfterNewPresentationEventHandler(Application_AfterNewPresentation);
            mApplication.PresentationOpen +=
                new EApplication_PresentationOpenEventHandler(Application_PresentationOpen);
        }

        public ActionController ActionController
        {
            get { return mController; }
        }

        ActionController mController;
        private Microsoft.Office.Interop.PowerPoint.Application mApplication;
        private object missing;
        /// <summary>
        /// True only while ClosePresentation runs Close, so OnChange ignores application events
        /// raised during the close.
        /// </summary>
        private bool mbOnClose;

        private void Application_WindowSelectionChange(Selection Sel)
        {
            OnChange();
        }

        private void Application_AfterNewPresentation(Presentation Pres)
        {
            OnChange();
        }

        private void Application_PresentationOpen(Presentation Pres)
        {
            OnChange();
        }

        void OnChange()
        {
            // Skipped during a close and when no presentation is open, because ActivePresentation
            // has nothing to return then.
            if (!mbOnClose && 0 < mApplication.Presentations.Count)
            {
                UpdateItemName(mApplication.ActivePresentation);
            }
        }


        #region ActionController events
        private void Controller_BeforeRefresh(object sender, EventArgs e)
        {
            Presentation pre = mApplication.ActivePresentation;
            UpdateItemName(pre);
        }

        /// <summary>
        /// A presentation with an empty Path has never been saved. The user is told to save, then a
        /// Save As dialog opens in the personal documents folder under the current name. Show
        /// returning 0 aborts the add with OPERATION_CANCELED; otherwise Execute performs the save.
        /// </summary>
        private void Controller_BeforeAdd(object sender, EventArgs e)
        {
            Presentation pre = mApplication.ActivePresentation;
            if ( pre.Path == String.Empty )
            {
                System.Windows.Forms.MessageBox.Show(Codice.CM.Common.Localization.GetString("SAVE_FOR_ADD"));

                Microsoft.Office.Core.FileDialog save = mApplication.get_FileDialog(Microsoft.Office.Core.MsoFileDialogType.msoFileDialogSaveAs);
                save.InitialFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), pre.Name);
                int iChoose = save.Show();
                if ( iChoose == 0 )
                    throw new CmException("OPERATION_CANCELED");
                save.Execute();
            }

            // The path is read after any save so it reflects the chosen location, and any
            // remaining unsaved changes are written before the add.
            UpdateItemName(pre);

            if ( pre.Saved == Microsoft.Office.Core.MsoTriState.msoFalse )
                pre.Save();
        }

        private void Controller_GenericBeforeAction(object sender, EventArgs e)
        {
            Presentation pre = mApplication.ActivePresentation;
            UpdateItemName(pre);
            if ( pre.Saved == Microsoft.Office.Core.MsoTriState.msoFalse )
                pre.Save();
        }

        /// <summary>
        /// Closes the presentation before the update runs; Controller_AfterUpdate reopens the
        /// resulting file as writable.
        /// </summary>
        private void Controller_BeforeUpdate(object sender, EventArgs e)
        {
            Presentation pre = mApplication.ActivePresentation;
            UpdateItemName(pre);
            ClosePresentation(pre, false);
        }

        private void Controller_AfterUpdate(object sender, AfterOperationEventArgs e)
        {
            OpenPresentation(e.FileFullName, false);
        }

        #endregion
        private void UpdateItemName(Presentation pre)
        {
            mController.ItemFullPath = GetPresentationFullPath(pre);
        }

        private string GetPresentationFullPath(Presentation pre)
        {
            return System.IO.Path.Combine(pre.Path, pre.Name);
        }

        /// <summary>
        /// Unsaved changes are saved before closing unless the presentation is read-only. In that
        /// case the user must agree to continue or the operation is cancelled; passing bNotSave as
        /// true skips this check.
        /// </summary>
        private void ClosePresentation(Presentation pre, bool bNotSave)
        {
            if (!bNotSave &&
                pre.Saved == Microsoft.Office.Core.MsoTriState.msoFalse)
            {
                if ( pre.ReadOnly == Microsoft.Office.Core.MsoTriState.msoTrue )
                {
                    if ( !OfficeFrontend.ActionController.YesNoQuestion(
                        Localization.GetString("READONLY_CHANGED")) )
                    {
                        throw new CmException("OPERATION_CANCELED");
                    }
                }
                else
                    pre.Save();
            }

            // The flag is cleared in finally so that a failing Close does not leave OnChange
            // disabled.
            mbOnClose = true;
            try
            {
                pre.Close();
            }
            finally
            {
                mbOnClose = false;
            }
        }


        /// <summary>
        /// Opens the file as a titled presentation in a window, read-only or writable as requested.
        /// </summary>
        private void OpenPresentation(string fileFullName, bool bOpenAsReadOnly)
        {
            Microsoft.Office.Core.MsoTriState readOnly =
                (bOpenAsReadOnly)
                ? Microsoft.Office.Core.MsoTriState.msoTrue
                : Microsoft.Office.Core.MsoTriState.msoFalse;

            mApplication.Presentations.Open(
                fileFullName,
                readOnly,
                Microsoft.Office.Core.MsoTriState.msoFalse,
                Microsoft.Office.Core.MsoTriState.msoTrue);
        }

        void IOpenRevisionsProvider.Open(string path)
        {
            OpenPresentation(path, true);
        }
    }
}

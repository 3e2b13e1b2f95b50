using System;
using System.Collections;

using OfficeFrontend;

using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OfficeBackend2007
{
    /// <summary>
    /// The add-in's start: Office calls OnConnection with its Application object when it loads
    /// the add-in, and shows TaskPane as the add-in's task pane.
    /// </summary>
    public class Connect
    {
        /// <summary>
        /// The interop matching the host is created and the pane joined to its controller; the
        /// status is refreshed at once for the document already open.
        /// </summary>
        public void OnConnection(object application)
        {
            if (application is Word.Application)
                mController = new WordInterop((Word.Application)application).ActionController;
            else if (application is Excel.Application)
                mController = new ExcelInterop((Excel.Application)application).ActionController;
            else
                mController = new PowerPointInterop((PowerPoint.Application)application).ActionController;

            mTaskPane = new MainPaneControl(mController);
            mController.RefreshStatusAction();
        }

        public MainPaneControl TaskPane
        {
            get { return mTaskPane; }
        }

        /// <summary>
        /// The History command: the item's revisions in HistoryForm, whose requests go to the
        /// controller. No history (no item, or it failed) opens nothing.
        /// </summary>
        public void HistoryCommand()
        {
            IList revs = mController.HistoryAction();
            if (revs == null)
                return;

            HistoryForm form = new HistoryForm(mController.ItemFullPath, revs, mController.EnableDifferences);
            form.OpenRevision += new OpenRevisionHandler(mController.OpenRevision);
            form.DiffWithCurrent += new DiffWithCurrentHandler(mController.DiffWithCurrent);
            form.DiffRevisions += new DiffRevisionsHandler(mController.DiffRevisions);
            form.ShowDialog();
        }

        ActionController mController;
        MainPaneControl mTaskPane;
    }
}

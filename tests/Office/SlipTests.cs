/*
 * Checks that the task pane's "diff selected" button passes the first revision selected as the
 * base of the comparison. The test hosts the pane in a form and clicks its buttons to check in a
 * second revision. It then selects both history nodes and observes the comparison through Word's
 * DocumentsCompared event. Each test works in a temporary root that the constructor creates with
 * the marker folder and Dispose deletes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Codice.CM.Common;
using Codice.I3.Tree;
using OfficeBackend2007;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

namespace Tests.Office
{
    /// <summary>Slips mended in the first commit's add-in code, each driven as a user would.</summary>
    [Collection("WinForms")]
    public class SlipTests : IDisposable
    {
        readonly string mRoot = Path.Combine(Path.GetTempPath(), "sliptest" + Guid.NewGuid().ToString("N"));

        public SlipTests()
        {
            Directory.CreateDirectory(Path.Combine(mRoot, WorkspaceInfo.MARKER_DIR));
        }

        public void Dispose()
        {
            Directory.Delete(mRoot, true);
        }

        /// <summary>
        /// Single throws unless exactly one control has the name, so a missing button fails the
        /// test.
        /// </summary>
        static void Click(Control pane, string name)
        {
            ((Button)pane.Controls.Find(name, true).Single()).PerformClick();
        }

        /// <summary>
        /// The pane's "diff selected" compares the revisions in the order they were selected,
        /// as the History dialog does: the first one is the base.
        /// </summary>
        [Fact]
        public void TaskPane_DiffSelected_PassesTheFirstSelectedRevisionFirst()
        {
            string file = Path.Combine(mRoot, "report.docx");
            File.WriteAllText(file, "v1");
            Word.Application word = new Word.Application();
            object name = file, missing = Type.Missing;
            word.Documents.Open(ref name, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing);
            Connect addIn = new Connect();
            addIn.OnConnection(word);
            MainPaneControl pane = addIn.TaskPane;
            using (Form host = new Form())
            using (Dialogs dialogs = new Dialogs())
            {
                // Button.PerformClick does nothing unless the button can be selected, so the pane
                // must sit in a shown form.
                host.Controls.Add(pane);
                host.Show();
                Click(pane, "AddButton");
                // With the file rewritten to "v2", the check-in makes a second revision with the
                // comment "second".
                File.WriteAllText(file, "v2");
                dialogs.Comment = "second";
                Click(pane, "CheckinButton");
                Assert.Empty(dialogs.Shown);

                string[] compared = null;
                word.DocumentsCompared += (a, b) => compared = new[] { a, b };
                TreeListView view = (TreeListView)pane.Controls.Find("historyTreeListView", true).Single();
                // Two nodes are expected, one for each revision.
                Assert.Equal(2, view.Nodes.Count);
                view.SelectedNodes.Add(view.Nodes[0]);
                view.SelectedNodes.Add(view.Nodes[1]);
                // Adding to SelectedNodes does not raise the selection event, so the protected
                // handler is invoked by reflection for the pane to see the new selection.
                view.GetType().GetMethod("OnSelectedIndexChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { EventArgs.Empty });
                Click(pane, "diffSelectedButton");
                // Node 0 was selected first, so its "v1" copy must be passed first.
                Assert.Equal(new[] { "v1", "v2" }, compared.Select(File.ReadAllText));
            }
        }
    }
}

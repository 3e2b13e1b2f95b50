/*
 * Drives ActionController through add, checkout, checkin, update and history on a file in a
 * temporary workspace created for each test. Dialogs answers the modal dialogs the controller
 * opens on the test thread and records message texts, so each test can assert what the user would
 * have been asked. OpenedRevisions stands for the host and records the path the controller asks it
 * to open. Each test's root folder is created in the constructor and deleted in Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Codice.CM.Common;
using OfficeFrontend;
using Xunit;

namespace Tests.Office
{
    /// <summary>
    /// Answers the modal dialogs the controller opens on this thread: message boxes get Answer
    /// (their text is kept in Shown), the comments dialog gets Comment typed and Answer.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Shown = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public string Comment = "";
        /// <summary>
        /// A WinForms Timer ticks on this thread's message loop, which keeps running inside each
        /// modal dialog, so the handler can answer the dialog.
        /// </summary>
        readonly Timer mTimer = new Timer();

        public Dialogs()
        {
            mTimer.Interval = 20;
            mTimer.Tick += delegate
            {
                // The list of forms is copied first, because setting DialogResult closes a modal
                // form and changes OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                {
                    // Forms owned by other threads, and forms that are not modal, are left alone.
                    if (!f.Modal || f.InvokeRequired)
                        continue;
                    // A text box marks the comments dialog. Every other modal form is treated as a
                    // message box, and its text is recorded.
                    TextBox box = f.Controls.OfType<TextBox>().FirstOrDefault();
                    if (box != null)
                        box.Text = Comment;
                    else
                        Shown.Add(MessageText(f));
                    f.DialogResult = Answer;
                }
            };
            mTimer.Start();
        }

        static string MessageText(Form f)
        {
            // Reads the message body from a non-public field when the form has one, and otherwise
            // falls back to the window caption.
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(f) : f.Text;
        }

        public void Dispose()
        {
            // Stops answering, so dialogs opened after the using block would stay open.
            mTimer.Dispose();
        }
    }

    /// <summary>The host's side: records the revision file the add-in asks it to open.</summary>
    class OpenedRevisions : IOpenRevisionsProvider
    {
        public string Path;
        public void Open(string path) { Path = path; }
    }

    [Collection("WinForms")]
    public class ActionControllerTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per test keeps parallel or leftover runs from sharing a workspace.
        /// </summary>
        readonly string mRoot = Path.Combine(Path.GetTempPath(), "officetest" + Guid.NewGuid().ToString("N"));
        readonly string mFile;

        public ActionControllerTests()
        {
            // The marker directory makes the root a workspace, and report.docx starts with the
            // content v1.
            Directory.CreateDirectory(Path.Combine(mRoot, WorkspaceInfo.MARKER_DIR));
            Directory.CreateDirectory(Path.Combine(mRoot, "docs"));
            mFile = Path.Combine(mRoot, "docs", "report.docx");
            File.WriteAllText(mFile, "v1");
        }

        public void Dispose()
        {
            Directory.Delete(mRoot, true);
        }

        static string Text(string key)
        {
            return Localization.GetString(key);
        }

        [Fact]
        public void AddCheckoutCheckin_HistoryListsEachRevision()
        {
            // Starting one second early leaves room for timestamps coarser than DateTime.Now.
            DateTime start = DateTime.Now.AddSeconds(-1);
            OpenedRevisions opened = new OpenedRevisions();
            ActionController controller = new ActionController(opened, null);
            using (Dialogs dialogs = new Dialogs())
            {
                controller.ItemFullPath = mFile;
                Assert.Equal(Text("STATUS_PRIVATE"), controller.StatusText);

                controller.AddAction();
                Assert.Equal(Text("STATUS_CI"), controller.StatusText);

                controller.CheckoutAction();
                Assert.Equal(Text("STATUS_CO"), controller.StatusText);
                File.WriteAllText(mFile, "v2");

                dialogs.Answer = DialogResult.Cancel;
                // Cancel on the comments dialog aborts the checkin and leaves the file checked
                // out.
                controller.CheckinAction();
                Assert.Equal(Text("STATUS_CO"), controller.StatusText);

                dialogs.Answer = DialogResult.OK;
                dialogs.Comment = "second version";
                controller.CheckinAction();
                Assert.Equal(Text("STATUS_CI"), controller.StatusText);

                controller.CheckoutAction();
                // The comments dialog takes the text box branch, so no message box appeared during
                // the sequence.
                Assert.Empty(dialogs.Shown);
            }

            History[] history = controller.HistoryAction().Cast<History>().ToArray();
            // Two checkins and the open checkout give three entries. The checkout has no changeset
            // yet.
            Assert.Equal(new[] { "/main#1", "/main#2", "/main#CO" }, history.Select(h => h.ShortSpec));
            Assert.Equal(new[] { "", "second version", "" }, history.Select(h => h.Comment));
            Assert.All(history, h => Assert.Equal(Environment.UserName, h.Owner));
            Assert.All(history, h => Assert.InRange(h.Date, start, DateTime.Now));
            Assert.True(long.Parse(history[0].Changeset) < long.Parse(history[1].Changeset));
            Assert.Equal("", history[2].Changeset);

            controller.OpenRevision(history[0].FullRevisionSpec);
            // The first revision is written out and handed to the host, and its content is the
            // original v1.
            Assert.Equal("v1", File.ReadAllText(opened.Path));
        }

        [Fact]
        public void Update_AsksBeforeOverwritingLocalChanges()
        {
            ActionController controller = new ActionController(null, null);
            using (Dialogs dialogs = new Dialogs())
            {
                controller.ItemFullPath = mFile;
                controller.AddAction();
                controller.UpdateAction();
                // With no local changes, update asks nothing.
                Assert.Empty(dialogs.Shown);

                File.WriteAllText(mFile, "local");
                dialogs.Answer = DialogResult.No;
                controller.UpdateAction();
                Assert.Equal(new[] { Text("UPDATE_CHANGED") }, dialogs.Shown);
                // Answering No keeps the local edit.
                Assert.Equal("local", File.ReadAllText(mFile));

                dialogs.Answer = DialogResult.Yes;
                controller.UpdateAction();
                Assert.Equal(2, dialogs.Shown.Count);
                // Yes lets update overwrite the file with the added content v1, after a second
                // prompt.
                Assert.Equal("v1", File.ReadAllText(mFile));
            }
        }

        [Fact]
        public void Add_TellsWhyItCannotAdd()
        {
            string outside = Path.Combine(Path.GetTempPath(), "outside" + Guid.NewGuid().ToString("N") + ".docx");
            File.WriteAllText(outside, "x");
            try
            {
                using (Dialogs dialogs = new Dialogs())
                {
                    ActionController controller = new ActionController(null, null);
                    controller.ItemFullPath = outside;
                    controller.AddAction();
                    // A file outside any workspace is refused with a message naming the path, and
                    // stays private.
                    Assert.Equal(new[] { string.Format(Text("OFFICE_NOT_WK"), outside) }, dialogs.Shown);
                    Assert.Equal(Text("STATUS_PRIVATE"), controller.StatusText);

                    dialogs.Shown.Clear();
                    controller = new ActionController(null, null);
                    // The file is inside the workspace but was never written, so the controller
                    // asks for it to be saved first.
                    controller.ItemFullPath = Path.Combine(mRoot, "unsaved.docx");
                    controller.AddAction();
                    Assert.Contains(Text("SAVE_BEFORE_ADD"), dialogs.Shown.Single());
                }
            }
            finally
            {
                File.Delete(outside);
            }
        }

        [Fact]
        public void HistoryDateComparer_OrdersOldestFirstWithNullsFirst()
        {
            History older = new History("a", "/main", 1, 1, "", "", "", new DateTime(2020, 1, 1));
            History newer = new History("a", "/main", 2, 2, "", "", "", new DateTime(2020, 1, 2));
            ArrayList list = new ArrayList { newer, null, older };
            list.Sort(new HistoryDateComparer());
            // Null sorts before any history, and the rest sorts by date with the oldest first.
            Assert.Equal(new object[] { null, older, newer }, list.ToArray());
        }
    }
}

/*
 * Drives the add-in through its entry points against Word, Excel and PowerPoint application
 * objects. It checks that the task pane's controller picks up the open file, and that check-out,
 * check-in and update each save the document, with update also reopening it. Each test works in a
 * fresh temporary root that the constructor creates with the marker folder and Dispose deletes
 * with everything in it. The Word tests first check in two revisions. They then run the History
 * command while a WinForms timer finds the history form, acts on it and closes it, and they see
 * comparisons through Word's DocumentsCompared event.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Codice.CM.Common;
using Microsoft.Office.Core;
using OfficeBackend2007;
using OfficeFrontend;
using Xunit;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests.Office
{
    /// <summary>
    /// The add-in as the Office host loads it: its start class, the Excel and PowerPoint
    /// interops' handlers, Word's diffs and the History command, on the Office stand-in.
    /// </summary>
    [Collection("WinForms")]
    public class AddInTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no dashes) gives every test instance its own
        /// folder, so runs never share files.
        /// </summary>
        readonly string mRoot = Path.Combine(Path.GetTempPath(), "addintest" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Word's Open takes its arguments by ref, so the value for an omitted argument is kept in
        /// an object variable.
        /// </summary>
        static object missing = Type.Missing;

        public AddInTests()
        {
            // CreateDirectory also creates mRoot, so one call makes the root and the marker folder
            // beneath it.
            Directory.CreateDirectory(Path.Combine(mRoot, WorkspaceInfo.MARKER_DIR));
        }

        public void Dispose()
        {
            // The recursive delete also removes the marker folder and any revision copies the test
            // left under the root.
            Directory.Delete(mRoot, true);
        }

        string NewFile(string name)
        {
            string path = Path.Combine(mRoot, name);
            // Every file starts as "v1", which the Word tests later expect to read back as the
            // first revision.
            File.WriteAllText(path, "v1");
            return path;
        }

        static Word.Document OpenWord(Word.Application word, string path)
        {
            object file = path;
            // The path is boxed into a local so it can be passed by ref, followed by fifteen
            // omitted arguments.
            return word.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                ref missing, ref missing, ref missing, ref missing, ref missing);
        }

        static Excel.Workbook OpenExcel(Excel.Application excel, string path)
        {
            // Excel takes its arguments by value: the path, then fifteen Type.Missing values.
            return excel.Workbooks.Open(path, missing, missing, missing, missing, missing, missing,
                missing, missing, missing, missing, missing, missing, missing, missing);
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers all descendants, and Single throws when no control or more than
            // one control has the name, so a renamed or duplicated control fails the test.
            return (T)parent.Controls.Find(name, true).Single();
        }

        [Theory]
        [InlineData("word")]
        [InlineData("excel")]
        [InlineData("powerpoint")]
        public void Start_CreatesTheHostsInteropAndJoinsThePane(string host)
        {
            // The extension is the host name, for example "doc.excel", so each case gets its own
            // file.
            string file = NewFile("doc." + host);
            object application;
            // The assignment inside each cast keeps the application for OnConnection while the
            // same expression opens the file in it.
            if (host == "word")
                OpenWord((Word.Application)(application = new Word.Application()), file);
            else if (host == "excel")
                OpenExcel((Excel.Application)(application = new Excel.Application()), file);
            else
                ((PowerPoint.Application)(application = new PowerPoint.Application())).Presentations.Open(
                    file, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);

            Connect addIn = new Connect();
            // The add-in gets only the application object, so it must work out the host from it.
            addIn.OnConnection(application);

            ActionController controller = addIn.TaskPane.Controller;
            Assert.Equal(file, controller.ItemFullPath);
            // Differences are expected only for Word.
            Assert.Equal(host == "word", controller.EnableDifferences);
            // A file that has not been added yet shows the private status, with Add enabled and
            // Update disabled.
            Assert.Equal(Localization.GetString("STATUS_PRIVATE"), Find<Label>(addIn.TaskPane, "StatusLabel").Text);
            Assert.True(Find<Button>(addIn.TaskPane, "AddButton").Enabled);
            Assert.False(Find<Button>(addIn.TaskPane, "UpdateButton").Enabled);
        }

        /// <summary>
        /// Opening the document moves the item to it; check-out and check-in save it first; an
        /// update saves and closes it, then opens it again.
        /// </summary>
        static void AssertHandlersJoined(ActionController controller, string file,
            Func<object> active, Func<object, bool> saved, Action<object> unsave)
        {
            // The path is checked before any action runs, because the document was opened before
            // the controller was created.
            Assert.Equal(file, controller.ItemFullPath);
            // Any dialog recorded in Shown fails the final assertion. Comment supplies the
            // check-in text.
            using (Dialogs dialogs = new Dialogs())
            {
                controller.AddAction();
                object doc = active();

                // Marking the document unsaved before each action lets saved(doc) prove that the
                // action itself saved it.
                unsave(doc);
                controller.CheckoutAction();
                Assert.True(saved(doc));
                Assert.Equal(Localization.GetString("STATUS_CO"), controller.StatusText);

                unsave(doc);
                dialogs.Comment = "edited";
                controller.CheckinAction();
                Assert.True(saved(doc));
                Assert.Equal(Localization.GetString("STATUS_CI"), controller.StatusText);

                unsave(doc);
                controller.UpdateAction();
                Assert.True(saved(doc));
                // Update must leave a document active, and it must be a new object. That shows the
                // old one was closed and the file opened again.
                Assert.NotNull(active());
                Assert.NotSame(doc, active());
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void ExcelInterop_HandlersSaveCloseAndReopenTheWorkbook()
        {
            string file = NewFile("book.xlsx");
            Excel.Application excel = new Excel.Application();
            ActionController controller = new ExcelInterop(excel).ActionController;
            OpenExcel(excel, file);

            // Excel's Saved is a plain bool, so the lambdas read and clear it directly.
            AssertHandlersJoined(controller, file, () => excel.ActiveWorkbook,
                wb => ((Excel.Workbook)wb).Saved, wb => ((Excel.Workbook)wb).Saved = false);
            // A single workbook after the update shows the old one was closed rather than kept
            // next to the reopened copy.
            Assert.Equal(1, excel.Workbooks.Count);
        }

        [Fact]
        public void PowerPointInterop_HandlersSaveCloseAndReopenThePresentation()
        {
            string file = NewFile("slides.pptx");
            PowerPoint.Application powerPoint = new PowerPoint.Application();
            ActionController controller = new PowerPointInterop(powerPoint).ActionController;
            powerPoint.Presentations.Open(file, MsoTriState.msoFalse, MsoTriState.msoFalse, MsoTriState.msoTrue);

            // PowerPoint reports Saved as MsoTriState, so only msoTrue counts as saved.
            AssertHandlersJoined(controller, file, () => powerPoint.ActivePresentation,
                p => ((PowerPoint.Presentation)p).Saved == MsoTriState.msoTrue,
                p => ((PowerPoint.Presentation)p).Saved = MsoTriState.msoFalse);
            Assert.Equal(1, powerPoint.Presentations.Count);
        }

        /// <summary>A Word document with two checked-in revisions, "v1" and "v2".</summary>
        Connect WordWithTwoRevisions(Word.Application word, string file)
        {
            OpenWord(word, file);
            Connect addIn = new Connect();
            addIn.OnConnection(word);
            ActionController controller = addIn.TaskPane.Controller;
            using (Dialogs dialogs = new Dialogs())
            {
                // Add records the file's "v1" content as revision 1.
                controller.AddAction();
                controller.CheckoutAction();
                // The file is rewritten on disk between check-out and check-in, so revision 2
                // holds "v2" with the comment "second".
                File.WriteAllText(file, "v2");
                dialogs.Comment = "second";
                controller.CheckinAction();
                Assert.Empty(dialogs.Shown);
            }
            return addIn;
        }

        /// <summary>
        /// Runs the History command, doing act on HistoryForm once it shows; returns its rows.
        /// </summary>
        static string[] RunHistoryCommand(Connect addIn, Action<Form, ListView> act)
        {
            string[] listed = null;
            // A WinForms timer ticks on the UI thread through the message loop, so its ticks run
            // while HistoryCommand is showing the form.
            Timer timer = new Timer();
            timer.Interval = 20;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.OfType<HistoryForm>().FirstOrDefault();
                // It keeps polling every 20 ms until a HistoryForm exists and is visible.
                if (form == null || !form.Visible)
                    return;
                // The timer stops first so a later tick cannot act on the form a second time.
                timer.Stop();
                ListView view = Find<ListView>(form, "historyView");
                // Each row becomes its text plus the sixth column. For example, revision 2 checked
                // in with "second" gives "/main#2 second".
                listed = view.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.SubItems[5].Text).ToArray();
                act(form, view);
                // The form is closed here only if act left it open, which lets HistoryCommand
                // return.
                if (form.Visible)
                    form.Close();
            };
            timer.Start();
            addIn.HistoryCommand();
            timer.Dispose();
            // listed stays null if the form never became visible.
            return listed;
        }

        [Fact]
        public void HistoryCommand_ListsTheRevisionsAndItsDiffsAndViewReachWord()
        {
            string file = NewFile("report.docx");
            Word.Application word = new Word.Application();
            Connect addIn = WordWithTwoRevisions(word, file);
            string[] compared = null;
            // The handler records the two paths Word was asked to compare, in the order given.
            word.DocumentsCompared += (a, b) => compared = new[] { a, b };

            string[] listed = RunHistoryCommand(addIn, (form, view) =>
            {
                // Row 0 is revision 1, so diffing it against the current file should compare a
                // "v1" copy with the working file itself.
                view.Items[0].Selected = true;
                Find<Button>(form, "diffCurrentButton").PerformClick();
            });
            Assert.Equal(new[] { "/main#1 ", "/main#2 second" }, listed);
            Assert.Equal("v1", File.ReadAllText(compared[0]));
            Assert.Equal(file, compared[1]);

            // Resetting here shows that the next comparison comes from the second run.
            compared = null;
            RunHistoryCommand(addIn, (form, view) =>
            {
                view.Items[0].Selected = true;
                // Selecting both revisions should compare two copies, "v1" then "v2", neither of
                // which is the working file.
                view.Items[1].Selected = true;
                Find<Button>(form, "diffSelectedButton").PerformClick();
            });
            Assert.Equal(new[] { "v1", "v2" }, compared.Select(File.ReadAllText));
            Assert.DoesNotContain(file, compared);

            RunHistoryCommand(addIn, (form, view) =>
            {
                // Viewing row 1 should open a read-only copy of revision 2, not the working file.
                view.Items[1].Selected = true;
                Find<Button>(form, "viewButton").PerformClick();
            });
            Assert.True(word.ActiveDocument.ReadOnly);
            Assert.NotEqual(file, word.ActiveDocument.FullName);
            Assert.Equal("v2", File.ReadAllText(word.ActiveDocument.FullName));
        }
    }
}

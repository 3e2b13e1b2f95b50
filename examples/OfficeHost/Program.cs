// The Office host's part: plays Word, Excel or PowerPoint (the stand-in applications) with one
// document, loads the add-in through its start class as Office does, shows its task pane beside
// the document and offers the add-in's History command on the toolbar.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using OfficeBackend2007;

using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Microsoft.Office.Core;

namespace OfficeHost
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 2 || !File.Exists(args[1]))
            {
                Console.WriteLine("usage: OfficeHost.exe word|excel|powerpoint <document>");
                return 2;
            }

            System.Windows.Forms.Application.EnableVisualStyles();
            string path = Path.GetFullPath(args[1]);
            Func<string> activeDocument;
            object application = OpenHost(args[0].ToLowerInvariant(), path, out activeDocument);
            if (application == null)
            {
                Console.WriteLine("unknown host '{0}': word, excel or powerpoint", args[0]);
                return 2;
            }

            Connect addIn = new Connect();
            addIn.OnConnection(application);

            Form window = new Form();
            window.Text = args[0] + " - " + Path.GetFileName(path);
            window.Size = new Size(760, 560);

            Label document = new Label();
            document.Dock = DockStyle.Fill;
            document.Padding = new Padding(12);
            // The add-in opens revisions and closes and reopens the document, so the active one
            // is shown as it changes.
            Timer timer = new Timer();
            timer.Interval = 500;
            timer.Tick += delegate { document.Text = "Active document:\n" + activeDocument(); };
            timer.Start();

            ToolStrip toolbar = new ToolStrip();
            toolbar.Items.Add("History", null, delegate { addIn.HistoryCommand(); });

            addIn.TaskPane.Dock = DockStyle.Right;
            window.Controls.Add(document);
            window.Controls.Add(addIn.TaskPane);
            window.Controls.Add(toolbar);

            System.Windows.Forms.Application.Run(window);
            return 0;
        }

        static object OpenHost(string host, string path, out Func<string> activeDocument)
        {
            object missing = Type.Missing;
            switch (host)
            {
                case "word":
                    Word.Application word = new Word.Application();
                    word.DocumentsCompared += delegate(string baseFile, string comparedFile)
                    {
                        MessageBox.Show("Compare2002\n" + baseFile + "\nwith\n" + comparedFile, "Word");
                    };
                    object file = path;
                    word.Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing);
                    activeDocument = delegate
                    {
                        Word.Document doc = word.ActiveDocument;
                        return doc == null ? "(none)" : doc.FullName + (doc.ReadOnly ? " (read-only)" : "");
                    };
                    return word;
                case "excel":
                    Excel.Application excel = new Excel.Application();
                    excel.Workbooks.Open(path, missing, missing, missing, missing, missing, missing,
                        missing, missing, missing, missing, missing, missing, missing, missing);
                    activeDocument = delegate
                    {
                        Excel.Workbook wb = excel.ActiveWorkbook;
                        return wb == null ? "(none)" : Path.Combine(wb.Path, wb.Name) + (wb.ReadOnly ? " (read-only)" : "");
                    };
                    return excel;
                case "powerpoint":
                    PowerPoint.Application powerPoint = new PowerPoint.Application();
                    powerPoint.Presentations.Open(path, MsoTriState.msoFalse, MsoTriState.msoFalse,
                        MsoTriState.msoTrue);
                    activeDocument = delegate
                    {
                        if (powerPoint.Presentations.Count == 0)
                            return "(none)";
                        PowerPoint.Presentation pres = powerPoint.ActivePresentation;
                        return Path.Combine(pres.Path, pres.Name) +
                            (pres.ReadOnly == MsoTriState.msoTrue ? " (read-only)" : "");
                    };
                    return powerPoint;
            }
            activeDocument = null;
            return null;
        }
    }
}

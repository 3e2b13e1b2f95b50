/*
 * Shows the revisions of one item in a dialog and turns the user's choice into one of three
 * events: open a revision, diff it with the current document, or diff two revisions. The
 * constructor fills the list from History objects and keeps each one in its row's Tag, and the
 * button handlers read the revision spec back from the selected rows. Button enablement is
 * recomputed from the selection count on every selection change. Each handler closes the form
 * before raising its event, and does nothing when no handler is attached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
namespace OfficeFrontend { public class HistoryForm : Form {
    /// <summary>
    /// When false, both diff buttons are hidden and stay disabled whatever is selected.
    /// </summary>
    private bool mEnableDifferences;
    private string mItemName;

    private IContainer components;
    private Button viewButton;
    private Button diffCurrentButton;
    private Button closeButton;
    private Label label3;
    private ImageList imageList;
    private Label itemPath;
    private Label label1;
    private ColumnHeader columnHeader5;
    private ColumnHeader labelsColumnHeader;
    private ListView historyView;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader3;
    private ColumnHeader columnHeader4;
    private ColumnHeader columnHeader2;
    private Button diffSelectedButton;

    public event OpenRevisionHandler OpenRevision;
    public event DiffRevisionsHandler DiffRevisions;
    public event DiffWithCurrentHandler DiffWithCurrent;

    public HistoryForm(string itemName, IList revs, bool enableDifferences)
    {
        mEnableDifferences = enableDifferences;
        // Controls exist only after this call, so setting itemPath, filling the list and computing
        // enablement must follow it; mEnableDifferences is set first because SetButtonEnablement
        // reads it.
        InitializeComponent();
        mItemName = itemName;
        itemPath.Text = itemName;
        FillListView(revs);
        SetButtonEnablement();
    }

    /// <summary>
    /// revs must not be null and every element must be a History, since the foreach casts each one.
    /// The six strings fill the columns by index, so their order must match the column order added
    /// in InitializeComponent; image index 0 is the imageList entry keyed Document.png.
    /// </summary>
    private void FillListView(IList revs)
    {
        ListViewItem item;
        foreach (History history in revs)
        {
            string[] subItems = new string[6];
            subItems[0] = history.ShortSpec;
            subItems[1] = history.Changeset;
            subItems[2] = history.Owner;
            subItems[3] = history.LocalTimeStamp;
            subItems[4] = history.Markers;
            subItems[5] = history.Comment;
            item = new ListViewItem(subItems, 0);
            item.Tag = history;
            historyView.Items.Add(item);
        }
    }

    /// <summary>
    /// View and diff-with-current need exactly one selected row, and diff-selected needs exactly
    /// two; with three rows selected, for example, all three buttons are disabled.
    /// </summary>
    private void SetButtonEnablement()
    {
        diffCurrentButton.Enabled = false;
        diffSelectedButton.Enabled = false;
        viewButton.Enabled = historyView.SelectedItems.Count == 1;
        if (mEnableDifferences)
        {
            diffCurrentButton.Enabled = historyView.SelectedItems.Count == 1;
            diffSelectedButton.Enabled = historyView.SelectedItems.Count == 2;
            return;
        }
        diffCurrentButton.Visible = false;
        diffSelectedButton.Visible = false;
    }

    private void historyView_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetButtonEnablement();
    }

    private void closeButton_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void viewButton_Click(object sender, EventArgs e)
    {
        if (historyView.SelectedItems.Count != 1)
            return;
        // A short spec ending in "#CO" marks the opened document itself, so there is nothing to
        // open.
        if (historyView.SelectedItems[0].Text.EndsWith("#CO"))
        {
            MessageBox.Show("This revision is your current opened document");
            return;
        }
        if (OpenRevision != null)
        {
            Close();
            OpenRevision((historyView.SelectedItems[0].Tag as History).FullRevisionSpec);
        }
    }

    private void diffCurrentButton_Click(object sender, EventArgs e)
    {
        if (historyView.SelectedItems.Count != 1)
            return;
        if (historyView.SelectedItems[0].Text.EndsWith("#CO"))
        {
            MessageBox.Show("Files are identical");
            return;
        }
        if (DiffWithCurrent != null)
        {
            Close();
            DiffWithCurrent((historyView.SelectedItems[0].Tag as History).FullRevisionSpec);
        }
    }

    private void diffSelectedButton_Click(object sender, EventArgs e)
    {
        if (historyView.SelectedItems.Count != 2)
            return;
        if (DiffRevisions != null)
        {
            Close();
            // The two revisions are passed in the order SelectedItems lists them.
            DiffRevisions(
                (historyView.SelectedItems[0].Tag as History).FullRevisionSpec,
                (historyView.SelectedItems[1].Tag as History).FullRevisionSpec);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(HistoryForm));
        this.viewButton = new Button();
        this.diffCurrentButton = new Button();
        this.closeButton = new Button();
        this.label3 = new Label();
        this.imageList = new ImageList(this.components);
        this.itemPath = new Label();
        this.label1 = new Label();
        this.columnHeader5 = new ColumnHeader();
        this.labelsColumnHeader = new ColumnHeader();
        this.historyView = new ListView();
        this.columnHeader1 = new ColumnHeader();
        this.columnHeader3 = new ColumnHeader();
        this.columnHeader4 = new ColumnHeader();
        this.columnHeader2 = new ColumnHeader();
        this.diffSelectedButton = new Button();
        this.SuspendLayout();
        // 
        // viewButton
        // 
        resources.ApplyResources(this.viewButton, "viewButton");
        this.viewButton.Name = "viewButton";
        this.viewButton.UseVisualStyleBackColor = true;
        this.viewButton.Click += new EventHandler(this.viewButton_Click);
        // 
        // diffCurrentButton
        // 
        resources.ApplyResources(this.diffCurrentButton, "diffCurrentButton");
        this.diffCurrentButton.Name = "diffCurrentButton";
        this.diffCurrentButton.UseVisualStyleBackColor = true;
        this.diffCurrentButton.Click += new EventHandler(this.diffCurrentButton_Click);
        // 
        // closeButton
        // 
        resources.ApplyResources(this.closeButton, "closeButton");
        this.closeButton.DialogResult = DialogResult.Cancel;
        this.closeButton.Name = "closeButton";
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new EventHandler(this.closeButton_Click);
        // 
        // label3
        // 
        resources.ApplyResources(this.label3, "label3");
        this.label3.Name = "label3";
        // 
        // imageList
        // 
        this.imageList.ImageStream = (ImageListStreamer)resources.GetObject("imageList.ImageStream");
        this.imageList.TransparentColor = Color.Transparent;
        this.imageList.Images.SetKeyName(0, "Document.png");
        // 
        // itemPath
        // 
        resources.ApplyResources(this.itemPath, "itemPath");
        this.itemPath.Name = "itemPath";
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // columnHeader5
        // 
        resources.ApplyResources(this.columnHeader5, "columnHeader5");
        // 
        // labelsColumnHeader
        // 
        resources.ApplyResources(this.labelsColumnHeader, "labelsColumnHeader");
        // 
        // historyView
        // 
        resources.ApplyResources(this.historyView, "historyView");
        this.historyView.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader2,
            this.labelsColumnHeader,
            this.columnHeader5});
        this.historyView.FullRowSelect = true;
        this.historyView.HideSelection = false;
        this.historyView.Name = "historyView";
        this.historyView.SmallImageList = this.imageList;
        this.historyView.UseCompatibleStateImageBehavior = false;
        this.historyView.View = View.Details;
        this.historyView.SelectedIndexChanged += new EventHandler(this.historyView_SelectedIndexChanged);
        // 
        // columnHeader1
        // 
        resources.ApplyResources(this.columnHeader1, "columnHeader1");
        // 
        // columnHeader3
        // 
        resources.ApplyResources(this.columnHeader3, "columnHeader3");
        // 
        // columnHeader4
        // 
        resources.ApplyResources(this.columnHeader4, "columnHeader4");
        // 
        // columnHeader2
        // 
        resources.ApplyResources(this.columnHeader2, "columnHeader2");
        // 
        // diffSelectedButton
        // 
        resources.ApplyResources(this.diffSelectedButton, "diffSelectedButton");
        this.diffSelectedButton.Name = "diffSelectedButton";
        this.diffSelectedButton.UseVisualStyleBackColor = true;
        this.diffSelectedButton.Click += new EventHandler(this.diffSelectedButton_Click);
        // 
        // HistoryForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.closeButton;
        this.Controls.Add(this.viewButton);
        this.Controls.Add(this.diffCurrentButton);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.label3);
        this.Controls.Add(this.itemPath);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.historyView);
        this.Controls.Add(this.diffSelectedButton);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "HistoryForm";
        this.ResumeLayout(false);
        this.PerformLayout();
    }
} }

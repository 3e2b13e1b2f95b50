/*
 * Hosts a source-control pane made of a row of action buttons and a history list, all driven by an
 * ActionController. Each button calls the matching controller action, then re-reads the
 * controller's ActionState and StatusText to enable buttons and, when history is allowed, reloads
 * the revision list. The list holds one node per History object, drawn through two custom layouts,
 * and its diff buttons and double-click hand the selected revision specs back to the controller.
 * The controller must be set, by constructor or property, before any handler runs, since every
 * handler dereferences it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Codice.I3;
using Codice.I3.Tree;
using OfficeFrontend;
using OfficeFrontend.Properties;
namespace OfficeBackend2007 { public class MainPaneControl : UserControl { 
    /// <summary>
    /// Besides running actions, the controller raises AfterRefresh, which this control uses to
    /// update buttons and history after a refresh.
    /// </summary>
    private ActionController mController;

    private IContainer components;
    private Panel controlsPanel;
    private Button UpdateButton;
    private Label StatusLabel;
    private Label label1;
    private Button RefreshButton;
    private Button CheckinButton;
    private Button AddButton;
    private Panel historyPanel;
    private ToggleColumnHeader toggleColumnHeader1;
    private TreeListView historyTreeListView;
    private Panel diffButtonsPanel;
    private Button diffSelectedButton;
    private Button diffCurrentButton;

    public MainPaneControl() : this(null)
    {
    }

    public MainPaneControl(ActionController controller)
    {
        mController = controller;
        InitializeComponent();
        // Must run after InitializeComponent, which sets NodeLayout and FocusedNodeLayout to null;
        // this call replaces both.
        InitializeLayouts();
        if (mController != null)
            mController.AfterRefresh += new AfterOperationEventHandler(Controller_AfterRefresh);
    }

    public ActionController Controller
    {
        get { return mController; }
        set
        {
            mController = value;
            if (mController != null)
                mController.AfterRefresh += new AfterOperationEventHandler(Controller_AfterRefresh);
        }
    }

    /// <summary>
    /// Nodes carry no text of their own; the text fields are bound by name to History properties
    /// such as "ShortLocalTimeStamp" and "Owner". Unfocused rows are 20 high and show an icon, the
    /// short time and the owner, while the focused row grows to 95 to add the full time stamp,
    /// markers and a multi-line comment.
    /// </summary>
    protected void InitializeLayouts()
    {
        Font font = historyTreeListView.Font;

        CustomNodeLayout nodeLayout = new CustomNodeLayout();
        nodeLayout.Fields = new TreeNodeLayoutField[] {
            new ImageNodeLayoutField(5, 0, Resources.NormalHistoryElement, 1, "", 0, 0),
            new TextNodeLayoutField(20, 5, string.Empty, font, string.Empty, "ShortLocalTimeStamp", font),
            new TextNodeLayoutField(90, 5, string.Empty, font, string.Empty, "Owner", font)
        };
        nodeLayout.Height = 20;
        historyTreeListView.NodeLayout = nodeLayout;

        CustomNodeLayout focusedLayout = new CustomNodeLayout();
        focusedLayout.Fields = new TreeNodeLayoutField[] {
            new ImageNodeLayoutField(5, 0, Resources.SelectedHistoryElement, 1, "", 0, 0),
            new TextNodeLayoutField(20, 4, string.Empty, font, string.Empty, "LocalTimeStamp", font),
            new TextNodeLayoutField(20, 19, string.Empty, font, string.Empty, "Owner", font),
            new TextNodeLayoutField(20, 34, string.Empty, font, string.Empty, "Markers", font),
            new MultiLineTextLayoutField(20, 49, -1, 46, string.Empty, font, string.Empty, "Comment", font)
        };
        focusedLayout.Height = 95;
        historyTreeListView.FocusedNodeLayout = focusedLayout;
    }

    private void Controller_AfterRefresh(object sender, EventArgs e)
    {
        SetButtonEnablement();
        EnableHistory();
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
        mController.AddAction();
        SetButtonEnablement();
        EnableHistory();
    }

    private void CheckinButton_Click(object sender, EventArgs e)
    {
        // One button does both steps, checking out first and then checking in; it is enabled when
        // either action is.
        mController.CheckoutAction();
        mController.CheckinAction();
        SetButtonEnablement();
        EnableHistory();
    }

    private void RefreshButton_Click(object sender, EventArgs e)
    {
        // Buttons and history are not updated here; Controller_AfterRefresh does that when the
        // controller raises AfterRefresh.
        mController.RefreshStatusAction();
    }

    private void UpdateButton_Click(object sender, EventArgs e)
    {
        mController.UpdateAction();
        SetButtonEnablement();
        EnableHistory();
    }

    private void SetButtonEnablement()
    {
        AddButton.Enabled = mController.ActionState.AddActionEnabled;
        CheckinButton.Enabled = mController.ActionState.CheckinActionEnabled || mController.ActionState.CheckoutActionEnabled;
        RefreshButton.Enabled = mController.ActionState.RefreshActionEnabled;
        UpdateButton.Enabled = mController.ActionState.UpdateActionEnabled;
        StatusLabel.Text = mController.StatusText;
    }

    private void historyButton_Click(object sender, EventArgs e)
    {
        ObtainHistory();
        SetButtonEnablement();
    }

    /// <summary>
    /// Either reloads the history or hides the whole history panel, depending on
    /// HistoryActionEnabled.
    /// </summary>
    private void EnableHistory()
    {
        if (mController.ActionState.HistoryActionEnabled)
        {
            ObtainHistory();
            return;
        }
        historyPanel.Visible = false;
    }

    private void ObtainHistory()
    {
        // A null result leaves the current list and the panel's visibility untouched.
        IList hists = mController.HistoryAction();
        if (hists == null)
            return;
        AddHistory(hists);
        historyPanel.Visible = true;
        SetDiffButtonEnablement();
    }

    private void AddHistory(IList hists)
    {
        // Clearing first means each load replaces the list rather than appending to it.
        historyTreeListView.Nodes.Clear();
        if (hists == null)
            return;
        TreeListNode node;
        foreach (History history in hists)
        {
            node = new TreeListNode();
            node.Tag = history;
            historyTreeListView.Nodes.Add(node);
        }
    }

    private void diffCurrentButton_Click(object sender, EventArgs e)
    {
        if (historyTreeListView.SelectedNodes.Count != 1)
            return;
        mController.DiffWithCurrent(
            (historyTreeListView.SelectedNodes[0].Tag as History).FullRevisionSpec);
    }

    private void diffSelectedButton_Click(object sender, EventArgs e)
    {
        if (historyTreeListView.SelectedNodes.Count != 2)
            return;
        // The two specs go in the order SelectedNodes lists them.
        mController.DiffRevisions(
            (historyTreeListView.SelectedNodes[0].Tag as History).FullRevisionSpec,
            (historyTreeListView.SelectedNodes[1].Tag as History).FullRevisionSpec);
    }

    /// <summary>
    /// One selected node enables diff-with-current and two enable diff-selected; MultiSelect is on
    /// so that two can be picked. When the controller disallows differences, the whole diff button
    /// panel is hidden.
    /// </summary>
    private void SetDiffButtonEnablement()
    {
        diffCurrentButton.Enabled = false;
        diffSelectedButton.Enabled = false;
        if (mController.EnableDifferences)
        {
            diffCurrentButton.Enabled = historyTreeListView.SelectedNodes.Count == 1;
            diffSelectedButton.Enabled = historyTreeListView.SelectedNodes.Count == 2;
            return;
        }
        diffButtonsPanel.Visible = false;
    }

    private void historyTreeListView_SelectedIndexChanged(object sender, EventArgs e)
    {
        SetDiffButtonEnablement();
    }

    private void historyTreeListView_DoubleClick(object sender, EventArgs e)
    {
        // Double-click opens a revision only when exactly one node is selected.
        if (historyTreeListView.SelectedNodes.Count != 1)
            return;
        mController.OpenRevision(
            (historyTreeListView.SelectedNodes[0].Tag as History).FullRevisionSpec);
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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MainPaneControl));
        this.controlsPanel = new Panel();
        this.UpdateButton = new Button();
        this.StatusLabel = new Label();
        this.label1 = new Label();
        this.RefreshButton = new Button();
        this.CheckinButton = new Button();
        this.AddButton = new Button();
        this.historyPanel = new Panel();
        this.historyTreeListView = new TreeListView();
        this.toggleColumnHeader1 = new ToggleColumnHeader();
        this.diffButtonsPanel = new Panel();
        this.diffSelectedButton = new Button();
        this.diffCurrentButton = new Button();
        this.controlsPanel.SuspendLayout();
        this.historyPanel.SuspendLayout();
        this.diffButtonsPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // controlsPanel
        // 
        this.controlsPanel.Controls.Add(this.UpdateButton);
        this.controlsPanel.Controls.Add(this.StatusLabel);
        this.controlsPanel.Controls.Add(this.label1);
        this.controlsPanel.Controls.Add(this.RefreshButton);
        this.controlsPanel.Controls.Add(this.CheckinButton);
        this.controlsPanel.Controls.Add(this.AddButton);
        resources.ApplyResources(this.controlsPanel, "controlsPanel");
        this.controlsPanel.Name = "controlsPanel";
        // 
        // UpdateButton
        // 
        resources.ApplyResources(this.UpdateButton, "UpdateButton");
        this.UpdateButton.Image = Resources.Harddisk_Refresh;
        this.UpdateButton.Name = "UpdateButton";
        this.UpdateButton.UseVisualStyleBackColor = true;
        this.UpdateButton.Click += new EventHandler(this.UpdateButton_Click);
        // 
        // StatusLabel
        // 
        resources.ApplyResources(this.StatusLabel, "StatusLabel");
        this.StatusLabel.Name = "StatusLabel";
        // 
        // label1
        // 
        resources.ApplyResources(this.label1, "label1");
        this.label1.Name = "label1";
        // 
        // RefreshButton
        // 
        resources.ApplyResources(this.RefreshButton, "RefreshButton");
        this.RefreshButton.Image = Resources.Refresh;
        this.RefreshButton.Name = "RefreshButton";
        this.RefreshButton.UseVisualStyleBackColor = true;
        this.RefreshButton.Click += new EventHandler(this.RefreshButton_Click);
        // 
        // CheckinButton
        // 
        resources.ApplyResources(this.CheckinButton, "CheckinButton");
        this.CheckinButton.Image = Resources.Export;
        this.CheckinButton.Name = "CheckinButton";
        this.CheckinButton.UseVisualStyleBackColor = true;
        this.CheckinButton.Click += new EventHandler(this.CheckinButton_Click);
        // 
        // AddButton
        // 
        resources.ApplyResources(this.AddButton, "AddButton");
        this.AddButton.Image = Resources.Add;
        this.AddButton.Name = "AddButton";
        this.AddButton.UseVisualStyleBackColor = true;
        this.AddButton.Click += new EventHandler(this.AddButton_Click);
        // 
        // historyPanel
        // 
        this.historyPanel.BackColor = SystemColors.Control;
        this.historyPanel.Controls.Add(this.historyTreeListView);
        this.historyPanel.Controls.Add(this.diffButtonsPanel);
        resources.ApplyResources(this.historyPanel, "historyPanel");
        this.historyPanel.Name = "historyPanel";
        // 
        // historyTreeListView
        // 
        this.historyTreeListView.BackColor = SystemColors.Window;
        resources.ApplyResources(this.historyTreeListView, "historyTreeListView");
        this.historyTreeListView.BorderStyle = BorderStyle.FixedSingle;
        this.historyTreeListView.Columns.AddRange(new ToggleColumnHeader[] {
            this.toggleColumnHeader1});
        this.historyTreeListView.ColumnSortColor = Color.Gainsboro;
        this.historyTreeListView.ColumnTrackColor = Color.WhiteSmoke;
        this.historyTreeListView.CurrentNodeIndex = 0;
        this.historyTreeListView.DataBinded = true;
        this.historyTreeListView.EdgeBuffer = 0;
        this.historyTreeListView.FocusedNodeLayout = null;
        this.historyTreeListView.ForceNodeSelected = false;
        this.historyTreeListView.GridLineColor = Color.WhiteSmoke;
        this.historyTreeListView.HeaderMenu = null;
        this.historyTreeListView.HeaderStyle = ColumnHeaderStyle.None;
        this.historyTreeListView.HideSelection = false;
        this.historyTreeListView.ImageIndexBindedPropertyName = null;
        this.historyTreeListView.ItemHeight = 21;
        this.historyTreeListView.LabelEdit = false;
        this.historyTreeListView.MultiSelect = true;
        this.historyTreeListView.Name = "historyTreeListView";
        this.historyTreeListView.NodeImageBindedPropertyName = null;
        this.historyTreeListView.NodeLayout = null;
        this.historyTreeListView.NodeSorter = null;
        this.historyTreeListView.RenderMode = TreeRenderMode.Custom;
        this.historyTreeListView.RowSelectColor = SystemColors.Highlight;
        this.historyTreeListView.RowTrackColor = Color.WhiteSmoke;
        this.historyTreeListView.SelectionColor = SystemColors.Highlight;
        this.historyTreeListView.ShowPlusMinus = false;
        this.historyTreeListView.SmallImageList = null;
        this.historyTreeListView.SortOrder = SortOrder.None;
        this.historyTreeListView.StateImageList = null;
        this.historyTreeListView.SelectedIndexChanged += new EventHandler(this.historyTreeListView_SelectedIndexChanged);
        this.historyTreeListView.DoubleClick += new EventHandler(this.historyTreeListView_DoubleClick);
        // 
        // toggleColumnHeader1
        // 
        this.toggleColumnHeader1.DataPropertyName = null;
        this.toggleColumnHeader1.Hovered = false;
        this.toggleColumnHeader1.Image = null;
        this.toggleColumnHeader1.Index = 0;
        this.toggleColumnHeader1.Pressed = false;
        this.toggleColumnHeader1.ScaleStyle = ColumnScaleStyle.Spring;
        this.toggleColumnHeader1.Selected = false;
        this.toggleColumnHeader1.Text = null;
        resources.ApplyResources(this.toggleColumnHeader1, "toggleColumnHeader1");
        this.toggleColumnHeader1.Visible = true;
        // 
        // diffButtonsPanel
        // 
        this.diffButtonsPanel.Controls.Add(this.diffSelectedButton);
        this.diffButtonsPanel.Controls.Add(this.diffCurrentButton);
        resources.ApplyResources(this.diffButtonsPanel, "diffButtonsPanel");
        this.diffButtonsPanel.Name = "diffButtonsPanel";
        // 
        // diffSelectedButton
        // 
        resources.ApplyResources(this.diffSelectedButton, "diffSelectedButton");
        this.diffSelectedButton.Image = Resources.Compare;
        this.diffSelectedButton.Name = "diffSelectedButton";
        this.diffSelectedButton.UseVisualStyleBackColor = true;
        this.diffSelectedButton.Click += new EventHandler(this.diffSelectedButton_Click);
        // 
        // diffCurrentButton
        // 
        resources.ApplyResources(this.diffCurrentButton, "diffCurrentButton");
        this.diffCurrentButton.Image = Resources.DiffWithCurrent;
        this.diffCurrentButton.Name = "diffCurrentButton";
        this.diffCurrentButton.UseVisualStyleBackColor = true;
        this.diffCurrentButton.Click += new EventHandler(this.diffCurrentButton_Click);
        // 
        // MainPaneControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.historyPanel);
        this.Controls.Add(this.controlsPanel);
        this.Name = "MainPaneControl";
        this.controlsPanel.ResumeLayout(false);
        this.controlsPanel.PerformLayout();
        this.historyPanel.ResumeLayout(false);
        this.diffButtonsPanel.ResumeLayout(false);
        this.ResumeLayout(false);
    }
} }

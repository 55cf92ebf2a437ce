namespace MapLog
{
    partial class Navigation
    {
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Navigation));
            this.treeObjects = new System.Windows.Forms.TreeView();
            this.imgTree = new System.Windows.Forms.ImageList(this.components);
            this.txtValue = new System.Windows.Forms.TextBox();
            this.txtDisplayPos = new System.Windows.Forms.TextBox();
            this.timRefresh = new System.Windows.Forms.Timer(this.components);
            this.splitInterface = new System.Windows.Forms.SplitContainer();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnPromote = new System.Windows.Forms.ToolStripButton();
            this.btnMove = new System.Windows.Forms.ToolStripButton();
            this.btnClone = new System.Windows.Forms.ToolStripButton();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.nameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.typeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDeleteWaypoints = new System.Windows.Forms.ToolStripButton();
            this.btnTools = new System.Windows.Forms.ToolStripSplitButton();
            this.appendNewEntriesToToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectedNodeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attemptTrilaterationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideLowerPaneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.linkJumpGatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newSystemNotificationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.txtSearch = new System.Windows.Forms.ToolStripTextBox();
            this.chkLoadNav = new System.Windows.Forms.CheckBox();
            this.chkUpdateNav = new System.Windows.Forms.CheckBox();
            this.chkLoadLog = new System.Windows.Forms.CheckBox();
            this.splitInterface.Panel1.SuspendLayout();
            this.splitInterface.Panel2.SuspendLayout();
            this.splitInterface.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeObjects
            // 
            this.treeObjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeObjects.HideSelection = false;
            this.treeObjects.ImageIndex = 0;
            this.treeObjects.ImageList = this.imgTree;
            this.treeObjects.LabelEdit = true;
            this.treeObjects.Location = new System.Drawing.Point(4, 31);
            this.treeObjects.Margin = new System.Windows.Forms.Padding(0);
            this.treeObjects.Name = "treeObjects";
            this.treeObjects.SelectedImageIndex = 0;
            this.treeObjects.ShowNodeToolTips = true;
            this.treeObjects.Size = new System.Drawing.Size(309, 210);
            this.treeObjects.TabIndex = 0;
            this.treeObjects.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeObjects_AfterCollapse);
            this.treeObjects.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeObjects_AfterLabelEdit);
            this.treeObjects.DoubleClick += new System.EventHandler(this.treeObjects_DoubleClick);
            this.treeObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeObjects_AfterSelect);
            this.treeObjects.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeObjects_AfterExpand);
            // 
            // imgTree
            // 
            this.imgTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTree.ImageStream")));
            this.imgTree.TransparentColor = System.Drawing.Color.Red;
            this.imgTree.Images.SetKeyName(0, "Planet");
            this.imgTree.Images.SetKeyName(1, "Environment");
            this.imgTree.Images.SetKeyName(2, "PolyClosed");
            this.imgTree.Images.SetKeyName(3, "PolyOpen");
            this.imgTree.Images.SetKeyName(4, "Station");
            this.imgTree.Images.SetKeyName(5, "Deselected");
            this.imgTree.Images.SetKeyName(6, "Selected");
            this.imgTree.Images.SetKeyName(7, "Jump");
            this.imgTree.Images.SetKeyName(8, "NavLog");
            this.imgTree.Images.SetKeyName(9, "City");
            this.imgTree.Images.SetKeyName(10, "Waypoints");
            this.imgTree.Images.SetKeyName(11, "Asteroid Cave");
            this.imgTree.Images.SetKeyName(12, "Asteroids");
            this.imgTree.Images.SetKeyName(13, "Moon");
            this.imgTree.Images.SetKeyName(14, "Folder");
            this.imgTree.Images.SetKeyName(15, "System");
            this.imgTree.Images.SetKeyName(16, "Container");
            this.imgTree.Images.SetKeyName(17, "Jumpgate");
            this.imgTree.Images.SetKeyName(18, "Wormhole");
            this.imgTree.Images.SetKeyName(19, "Black Hole");
            // 
            // txtValue
            // 
            this.txtValue.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtValue.Location = new System.Drawing.Point(4, -1);
            this.txtValue.Multiline = true;
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(309, 65);
            this.txtValue.TabIndex = 1;
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
            // 
            // txtDisplayPos
            // 
            this.txtDisplayPos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDisplayPos.Location = new System.Drawing.Point(4, 70);
            this.txtDisplayPos.Name = "txtDisplayPos";
            this.txtDisplayPos.Size = new System.Drawing.Size(309, 20);
            this.txtDisplayPos.TabIndex = 3;
            // 
            // timRefresh
            // 
            this.timRefresh.Enabled = true;
            this.timRefresh.Tick += new System.EventHandler(this.timRefresh_Tick);
            // 
            // splitInterface
            // 
            this.splitInterface.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitInterface.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitInterface.Location = new System.Drawing.Point(0, 0);
            this.splitInterface.Name = "splitInterface";
            this.splitInterface.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitInterface.Panel1
            // 
            this.splitInterface.Panel1.AutoScrollMargin = new System.Drawing.Size(0, 4);
            this.splitInterface.Panel1.Controls.Add(this.cboType);
            this.splitInterface.Panel1.Controls.Add(this.treeObjects);
            this.splitInterface.Panel1.Controls.Add(this.toolStrip1);
            this.splitInterface.Panel1.Padding = new System.Windows.Forms.Padding(4, 4, 4, 0);
            // 
            // splitInterface.Panel2
            // 
            this.splitInterface.Panel2.Controls.Add(this.txtValue);
            this.splitInterface.Panel2.Controls.Add(this.txtDisplayPos);
            this.splitInterface.Panel2.Controls.Add(this.chkLoadNav);
            this.splitInterface.Panel2.Controls.Add(this.chkUpdateNav);
            this.splitInterface.Panel2.Controls.Add(this.chkLoadLog);
            this.splitInterface.Panel2.Padding = new System.Windows.Forms.Padding(4, 0, 4, 4);
            this.splitInterface.Size = new System.Drawing.Size(317, 387);
            this.splitInterface.SplitterDistance = 263;
            this.splitInterface.TabIndex = 9;
            // 
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            "Asteroid Cave",
            "Asteroids",
            "Black Hole",
            "Carrier",
            "City",
            "Comment",
            "Container",
            "Environment",
            "Group",
            "Jump",
            "Jump Gate",
            "Moon",
            "Nebula",
            "Planet",
            "Station",
            "System",
            "Worm Hole"});
            this.cboType.Location = new System.Drawing.Point(4, 242);
            this.cboType.Margin = new System.Windows.Forms.Padding(0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(309, 21);
            this.cboType.TabIndex = 2;
            this.cboType.TextChanged += new System.EventHandler(this.cboType_TextChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnDelete,
            this.btnPromote,
            this.btnMove,
            this.btnClone,
            this.btnRefresh,
            this.toolStripSplitButton2,
            this.btnDeleteWaypoints,
            this.btnTools,
            this.txtSearch});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(4, 4);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(309, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.White;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "Delete selected entry";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnPromote
            // 
            this.btnPromote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPromote.Image = ((System.Drawing.Image)(resources.GetObject("btnPromote.Image")));
            this.btnPromote.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnPromote.Name = "btnPromote";
            this.btnPromote.Size = new System.Drawing.Size(23, 22);
            this.btnPromote.Text = "Promote selected entry to top level";
            this.btnPromote.Click += new System.EventHandler(this.btnPromote_Click);
            // 
            // btnMove
            // 
            this.btnMove.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnMove.Image = ((System.Drawing.Image)(resources.GetObject("btnMove.Image")));
            this.btnMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMove.Name = "btnMove";
            this.btnMove.Size = new System.Drawing.Size(41, 22);
            this.btnMove.Text = "Move";
            this.btnMove.ToolTipText = "Move selected entry";
            this.btnMove.Click += new System.EventHandler(this.btnMove_Click);
            // 
            // btnClone
            // 
            this.btnClone.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnClone.Image = ((System.Drawing.Image)(resources.GetObject("btnClone.Image")));
            this.btnClone.ImageTransparentColor = System.Drawing.Color.White;
            this.btnClone.Name = "btnClone";
            this.btnClone.Size = new System.Drawing.Size(23, 22);
            this.btnClone.Text = "Clone entry as child";
            this.btnClone.Click += new System.EventHandler(this.btnClone_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 22);
            this.btnRefresh.Text = "Refresh List";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // toolStripSplitButton2
            // 
            this.toolStripSplitButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nameToolStripMenuItem,
            this.typeToolStripMenuItem,
            this.rangeToolStripMenuItem});
            this.toolStripSplitButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripSplitButton2.Image")));
            this.toolStripSplitButton2.ImageTransparentColor = System.Drawing.Color.White;
            this.toolStripSplitButton2.Name = "toolStripSplitButton2";
            this.toolStripSplitButton2.Size = new System.Drawing.Size(32, 22);
            this.toolStripSplitButton2.Text = "Sort entries by...";
            // 
            // nameToolStripMenuItem
            // 
            this.nameToolStripMenuItem.Name = "nameToolStripMenuItem";
            this.nameToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.nameToolStripMenuItem.Text = "Name";
            this.nameToolStripMenuItem.Click += new System.EventHandler(this.nameToolStripMenuItem_Click);
            // 
            // typeToolStripMenuItem
            // 
            this.typeToolStripMenuItem.Name = "typeToolStripMenuItem";
            this.typeToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.typeToolStripMenuItem.Text = "Type";
            this.typeToolStripMenuItem.Click += new System.EventHandler(this.typeToolStripMenuItem_Click);
            // 
            // rangeToolStripMenuItem
            // 
            this.rangeToolStripMenuItem.Name = "rangeToolStripMenuItem";
            this.rangeToolStripMenuItem.Size = new System.Drawing.Size(107, 22);
            this.rangeToolStripMenuItem.Text = "Range";
            this.rangeToolStripMenuItem.Click += new System.EventHandler(this.rangeToolStripMenuItem_Click);
            // 
            // btnDeleteWaypoints
            // 
            this.btnDeleteWaypoints.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDeleteWaypoints.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteWaypoints.Image")));
            this.btnDeleteWaypoints.ImageTransparentColor = System.Drawing.Color.White;
            this.btnDeleteWaypoints.Name = "btnDeleteWaypoints";
            this.btnDeleteWaypoints.Size = new System.Drawing.Size(23, 22);
            this.btnDeleteWaypoints.Text = "Delete Waypoints";
            this.btnDeleteWaypoints.Click += new System.EventHandler(this.btnDeleteWaypoints_Click);
            // 
            // btnTools
            // 
            this.btnTools.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.appendNewEntriesToToolStripMenuItem,
            this.attemptTrilaterationToolStripMenuItem,
            this.hideLowerPaneToolStripMenuItem,
            this.linkJumpGatesToolStripMenuItem,
            this.newSystemNotificationToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.btnTools.Image = ((System.Drawing.Image)(resources.GetObject("btnTools.Image")));
            this.btnTools.ImageTransparentColor = System.Drawing.Color.Red;
            this.btnTools.Name = "btnTools";
            this.btnTools.Size = new System.Drawing.Size(32, 22);
            this.btnTools.Text = "Tools";
            this.btnTools.ToolTipText = "Tools and Options";
            // 
            // appendNewEntriesToToolStripMenuItem
            // 
            this.appendNewEntriesToToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topLevelToolStripMenuItem,
            this.selectedNodeToolStripMenuItem});
            this.appendNewEntriesToToolStripMenuItem.Name = "appendNewEntriesToToolStripMenuItem";
            this.appendNewEntriesToToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.appendNewEntriesToToolStripMenuItem.Text = "Append New Entries to...";
            // 
            // topLevelToolStripMenuItem
            // 
            this.topLevelToolStripMenuItem.Checked = true;
            this.topLevelToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.topLevelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("topLevelToolStripMenuItem.Image")));
            this.topLevelToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Red;
            this.topLevelToolStripMenuItem.Name = "topLevelToolStripMenuItem";
            this.topLevelToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.topLevelToolStripMenuItem.Text = "Top Level";
            this.topLevelToolStripMenuItem.Click += new System.EventHandler(this.topLevelToolStripMenuItem_Click);
            // 
            // selectedNodeToolStripMenuItem
            // 
            this.selectedNodeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("selectedNodeToolStripMenuItem.Image")));
            this.selectedNodeToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Red;
            this.selectedNodeToolStripMenuItem.Name = "selectedNodeToolStripMenuItem";
            this.selectedNodeToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.selectedNodeToolStripMenuItem.Text = "Selected Node";
            this.selectedNodeToolStripMenuItem.Click += new System.EventHandler(this.selectedNodeToolStripMenuItem_Click);
            // 
            // attemptTrilaterationToolStripMenuItem
            // 
            this.attemptTrilaterationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("attemptTrilaterationToolStripMenuItem.Image")));
            this.attemptTrilaterationToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Red;
            this.attemptTrilaterationToolStripMenuItem.Name = "attemptTrilaterationToolStripMenuItem";
            this.attemptTrilaterationToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.attemptTrilaterationToolStripMenuItem.Text = "Attempt Trilateration";
            this.attemptTrilaterationToolStripMenuItem.Click += new System.EventHandler(this.attemptTrilaterationToolStripMenuItem_Click);
            // 
            // hideLowerPaneToolStripMenuItem
            // 
            this.hideLowerPaneToolStripMenuItem.CheckOnClick = true;
            this.hideLowerPaneToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("hideLowerPaneToolStripMenuItem.Image")));
            this.hideLowerPaneToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Red;
            this.hideLowerPaneToolStripMenuItem.Name = "hideLowerPaneToolStripMenuItem";
            this.hideLowerPaneToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.hideLowerPaneToolStripMenuItem.Text = "Hide Lower Pane";
            this.hideLowerPaneToolStripMenuItem.ToolTipText = "Toggle the lower pane on and off";
            this.hideLowerPaneToolStripMenuItem.Click += new System.EventHandler(this.hideLowerPaneToolStripMenuItem_Click);
            // 
            // linkJumpGatesToolStripMenuItem
            // 
            this.linkJumpGatesToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("linkJumpGatesToolStripMenuItem.Image")));
            this.linkJumpGatesToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Red;
            this.linkJumpGatesToolStripMenuItem.Name = "linkJumpGatesToolStripMenuItem";
            this.linkJumpGatesToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.linkJumpGatesToolStripMenuItem.Text = "Link Jump Gates";
            this.linkJumpGatesToolStripMenuItem.ToolTipText = "Attempts to link jump gates between known systems";
            this.linkJumpGatesToolStripMenuItem.Click += new System.EventHandler(this.linkJumpGatesToolStripMenuItem_Click);
            // 
            // newSystemNotificationToolStripMenuItem
            // 
            this.newSystemNotificationToolStripMenuItem.CheckOnClick = true;
            this.newSystemNotificationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newSystemNotificationToolStripMenuItem.Image")));
            this.newSystemNotificationToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.newSystemNotificationToolStripMenuItem.Name = "newSystemNotificationToolStripMenuItem";
            this.newSystemNotificationToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.newSystemNotificationToolStripMenuItem.Text = "New System Notification";
            this.newSystemNotificationToolStripMenuItem.ToolTipText = "Application ";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("optionsToolStripMenuItem.Image")));
            this.optionsToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.White;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.txtSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(75, 25);
            this.txtSearch.DoubleClick += new System.EventHandler(this.txtSearch_DoubleClick);
            this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
            // 
            // chkLoadNav
            // 
            this.chkLoadNav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkLoadNav.AutoSize = true;
            this.chkLoadNav.Enabled = false;
            this.chkLoadNav.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
            this.chkLoadNav.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.chkLoadNav.ImageKey = "Folder";
            this.chkLoadNav.Location = new System.Drawing.Point(7, 96);
            this.chkLoadNav.Name = "chkLoadNav";
            this.chkLoadNav.Size = new System.Drawing.Size(78, 17);
            this.chkLoadNav.TabIndex = 9;
            this.chkLoadNav.Text = "Import Nav";
            this.chkLoadNav.UseVisualStyleBackColor = true;
            // 
            // chkUpdateNav
            // 
            this.chkUpdateNav.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkUpdateNav.AutoSize = true;
            this.chkUpdateNav.Enabled = false;
            this.chkUpdateNav.Location = new System.Drawing.Point(91, 96);
            this.chkUpdateNav.Name = "chkUpdateNav";
            this.chkUpdateNav.Size = new System.Drawing.Size(84, 17);
            this.chkUpdateNav.TabIndex = 11;
            this.chkUpdateNav.Text = "Update Nav";
            this.chkUpdateNav.UseVisualStyleBackColor = true;
            // 
            // chkLoadLog
            // 
            this.chkLoadLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkLoadLog.AutoSize = true;
            this.chkLoadLog.Enabled = false;
            this.chkLoadLog.Location = new System.Drawing.Point(181, 96);
            this.chkLoadLog.Name = "chkLoadLog";
            this.chkLoadLog.Size = new System.Drawing.Size(44, 17);
            this.chkLoadLog.TabIndex = 12;
            this.chkLoadLog.Text = "Log";
            this.chkLoadLog.UseVisualStyleBackColor = true;
            // 
            // Navigation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 387);
            this.Controls.Add(this.splitInterface);
            this.Name = "Navigation";
            this.Text = "Navigation";
            this.Activated += new System.EventHandler(this.Navigation_Activated);
            this.splitInterface.Panel1.ResumeLayout(false);
            this.splitInterface.Panel1.PerformLayout();
            this.splitInterface.Panel2.ResumeLayout(false);
            this.splitInterface.Panel2.PerformLayout();
            this.splitInterface.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imgTree;
        private System.Windows.Forms.TreeView treeObjects;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.TextBox txtDisplayPos;
        private System.Windows.Forms.Timer timRefresh;
        private System.Windows.Forms.SplitContainer splitInterface;
        private System.Windows.Forms.CheckBox chkLoadNav;
        private System.Windows.Forms.CheckBox chkUpdateNav;
        private System.Windows.Forms.CheckBox chkLoadLog;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnPromote;
        private System.Windows.Forms.ToolStripButton btnMove;
        private System.Windows.Forms.ToolStripButton btnClone;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitButton2;
        private System.Windows.Forms.ToolStripMenuItem nameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem typeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnDeleteWaypoints;
        private System.Windows.Forms.ToolStripSplitButton btnTools;
        private System.Windows.Forms.ToolStripMenuItem appendNewEntriesToToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem topLevelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectedNodeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem attemptTrilaterationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideLowerPaneToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem linkJumpGatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newSystemNotificationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripTextBox txtSearch;
        private System.Windows.Forms.ComboBox cboType;
    }
}

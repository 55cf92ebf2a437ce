using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;

namespace MapLog
{
    public unsafe partial class Navigation : Form
    {
        #region Member variables

        unsafe NavEntry* navMove = null;
        unsafe NavEntry* navSelected = null;
        unsafe NavEntry* navClosest = null;
        unsafe NavData* currentUniverse = null;
        unsafe NavData* currentLog = null;
        unsafe LogEntry* logImport = null;
        unsafe Route* routeCalc = null;
        Settings frmSettings = null;

        DateTime logDate = DateTime.MinValue;
        DateTime navDate = DateTime.MinValue;

        #endregion

        #region Tree Display Functions

        /// <summary>
        /// Refreshes the form used to display the tree
        /// </summary>
        public unsafe void RefreshForm()
        {
            //Indicate move mode if we have a valid move node
            if (navMove != null)
            {
                btnMove.BackColor = Color.SteelBlue;
            }
            else
            {
                // Move mode off borrows the Delete button's colour, which restores the default
                // button look.
                btnMove.BackColor = btnDelete.BackColor;
            }

            //Display nav values if a node is selected
            if (navSelected != null)
            {
                cboType.Text = new string(navSelected->Type);
                txtValue.Text = new string(navSelected->Value);
                txtDisplayPos.Text = Module1.GetNavEntryPosText(navSelected);
            }
            else
            {
                cboType.Text = "";
                txtValue.Text = "";
                txtDisplayPos.Text = "";
            }

            //Calculate the background colour for the closest point
            if (navClosest != null && logImport != null)
            {
                // The step sets the starting blue value and also holds back how far red can fall,
                // so the colour never reaches pure red or pure blue.
                uint step = 100;
                uint posi;
                uint green;

                //Set the closest matching text
                txtSearch.ToolTipText = new string(navClosest->Value);

                //Get a distance between the nav point and the log entry
                double distance = Module1.NavEntryDistance(logImport->Entry, navClosest);
                // Distances above 6E6 are treated as 6E6, so anything that far or farther gets the
                // same end colour.
                if (distance > 6E6)
                    distance = 6E6;

                //Figure out the percentage to set the value of the colour to, also the delay of hitting red.
                distance = distance / 6E6;
                // Clamped distance is scaled into 0..155 (255 - step), so red never falls below
                // 100 and blue never rises above 255. For example, 3E6 gives 0.5 * 155 = 77.5,
                // floored to 77.
                distance = Math.Floor((255 - step) * (distance));

                //Build a new colour using the distance percentage.
                //Red will start at a full value and decrease in value as the distance increases.
                //Blue will start at the step value and increase with value as the distance increases.
                //Green takes the lesser of the two.
                posi = Convert.ToUInt32(distance);

                // Green is the smaller of red (255 - posi) and blue (step + posi). With posi 77
                // that gives red 178, blue 177 and green 177. The two are equal near posi 77.5, so
                // green peaks at the midpoint.
                green = ((255 - posi) > (step + posi)) ? (step + posi) : (255 - posi);
                // The colour is packed by hand as ARGB with alpha forced to 0xFF, so the search
                // box is always opaque. Each channel stays within 0..255 because posi is capped at
                // 155.
                //Set the background colour of the matching textbox
                txtSearch.BackColor = Color.FromArgb((int)((0xFFu << 24) | ((255 - posi) << 16) | (green << 8) | (step + posi)));
            }
            else
            {
                txtSearch.ToolTipText = "";
                txtSearch.BackColor = Color.FromArgb(192, 255, 192);
            }

            // Each backslash in the path is doubled before the existence check. When the file is
            // missing, the checkboxes are both disabled and unchecked, so no load or update runs
            // against a missing file.
            if (File.Exists(frmSettings.strMapLogFile.Replace(@"\", @"\\")))
            {
                chkLoadNav.Enabled = true;
                chkUpdateNav.Enabled = true;
            }
            else
            {
                chkLoadNav.Enabled = false;
                chkLoadNav.Checked = false;
                chkUpdateNav.Enabled = false;
                chkUpdateNav.Checked = false;
            }

            // The same rule applies to the game log: without the file, Log import is switched off
            // and cleared.
            if (File.Exists(frmSettings.strGameLogFile.Replace(@"\", @"\\")))
            {
                chkLoadLog.Enabled = true;
            }
            else
            {
                chkLoadLog.Enabled = false;
                chkLoadLog.Checked = false;
            }
        }

        #endregion

        #region System Functions
        #region Initialization/Destruction
        /// <summary>
        /// Creates the window: the universe (read from navdata.txt when there is one), the flight
        /// log, the settings and the route planner, then shows the tree.
        /// </summary>
        public unsafe Navigation()
        {
            InitializeComponent();
            // Mono sizes the hosted search box by its preferred width, which is 0 while it is
            // empty, so it is held at its designed width.
            txtSearch.TextBox.MinimumSize = new Size(75, 0);
            // Mono does not pass the hosted box's double-click on to the tool strip item.
            txtSearch.TextBox.DoubleClick += txtSearch_DoubleClick;
            currentUniverse = Module1.CreateNavData();
            currentLog = Module1.CreateNavData();
            Module1.ReadNavFile(currentUniverse, "navdata.txt");
            frmSettings = new Settings(currentUniverse);
            routeCalc = Module1.CreateRoute();
            timRefresh.Interval = frmSettings.intInterval;
            DisplayTree(currentUniverse);
        }

        /// <summary>
        /// This function is called on exit of the program.  It will release all the allocated memory
        /// and call the parent disposal function.
        /// </summary>
        /// <param name="disposing"></param>
        protected override unsafe void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if (frmSettings != null)
                    {
                        frmSettings.Dispose();
                    }
                    // Both data sets are saved before the native memory is released below, because
                    // SaveNavData reads from these pointers. The universe is always saved, and the
                    // log only when it has entries.
                    Module1.SaveNavData(currentUniverse, "navdata.txt", true);

                    if (Module1.GetNavEntryCount(currentLog) > 0)
                    {
                        Module1.SaveNavData(currentLog, "logdata.txt", false);
                    }

                    if (logImport != null)
                    {
                        // Every native block is freed only when its pointer is non-null. The
                        // pointers are not reset afterwards, so Dispose must not run its disposing
                        // branch twice.
                        Module1.DeleteLogEntry(logImport, 1);
                    }
                    if (currentUniverse != null)
                    {
                        Module1.DeleteNavData(currentUniverse, 1);
                    }
                    if (currentLog != null)
                    {
                        Module1.DeleteNavData(currentLog, 1);
                    }
                    if (routeCalc != null)
                    {
                        Module1.DeleteRoute(routeCalc, 1);
                    }
                }
            }
            finally
            {
                // base.Dispose runs even if a save or delete throws, so the form's own resources
                // are still released.
                base.Dispose(disposing);
            }
        }
        #endregion
        #endregion
        #region Control Events

        /// <summary>
        /// This function estimates the target's place from the last three flight log readings
        /// and adds the estimates to the tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void attemptTrilaterationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a solution nothing is added, and the reason is in the debug log.
            if (Module1.Trilaterate(currentLog, currentUniverse) > 0)
            {
                UpdateMapLog();
                DisplayTree(currentUniverse);
            }
        }

        /// <summary>
        /// This function adds a copy of the selected entry as its child.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void btnClone_Click(object sender, EventArgs e)
        {
            if (navSelected != null)
            {
                Module1.SetNavParent(Module1.AddNavEntry(currentUniverse, Module1.CopyNavEntry(navSelected)), navSelected);
                DisplayTree(currentUniverse);
            }
        }

        /// <summary>
        /// This function is called when the delete entry button is clicked.  It will
        /// delete the currently selected entry in the tree.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void btnDelete_Click(object sender, EventArgs e)
        {
            if (navSelected != null)
            {
                // The pointer is cleared right after removal so no later handler reads an entry
                // that is no longer in the list.
                Module1.RemoveNavEntry(currentUniverse, navSelected);
                navSelected = null;
                DisplayTree(currentUniverse);
            }
        }

        /// <summary>
        /// This function will delete all of the waypoints recorded in the map log.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void btnDeleteWaypoints_Click(object sender, EventArgs e)
        {
            if (currentUniverse != null)
            {
                Module1.RemoveWaypoints(currentUniverse);

                //Save the data if we can
                UpdateMapLog();
                DisplayTree(currentUniverse);
            }
        }

        /// <summary>
        /// Hide or show the bottom half of the tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHideLowerPanel_Click(object sender, EventArgs e)
        {
            // The toolbar button flips the collapsed state directly and does not update the menu
            // item's tick.
            splitInterface.Panel2Collapsed = !splitInterface.Panel2Collapsed;
        }

        /// <summary>
        /// Sets the move flag
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void btnMove_Click(object sender, EventArgs e)
        {
            if (navSelected != null)
            {
                // Clicking Move on the node already marked cancels move mode. Clicking it with
                // nothing selected also clears it.
                if (navSelected != navMove)
                {
                    navMove = navSelected;
                }
                else
                {
                    navMove = null;
                }
            }
            else
            {
                navMove = null;
            }
            RefreshForm();
        }

        /// <summary>
        ///  Promotes the currently selected node to the top level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void btnPromote_Click(object sender, EventArgs e)
        {
            if (navSelected != null)
            {
                // Passing a null parent puts the entry at the top level.
                Module1.SetNavParent(navSelected, null);
                DisplayTree(currentUniverse);
            }
        }

        /// <summary>
        /// Refreshes the tree view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void btnRefresh_Click(object sender, EventArgs e)
        {
            DisplayTree(currentUniverse);
        }

        /// <summary>
        /// This function is called when the type string is changed.  It will update
        /// the nav entry with the correct string type.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void cboType_TextChanged(object sender, EventArgs e)
        {
            if (navSelected != null && ((ComboBox)sender).Text != new string(navSelected->Type))
            {
                // The ANSI copy is made in CoTaskMem and its pointer is passed straight to
                // SetNavEntryType. The IntPtr is not freed here.
                IntPtr text = Marshal.StringToCoTaskMemAnsi(((ComboBox)sender).Text);
                Module1.SetNavEntryType(navSelected, (sbyte*)text.ToPointer());
                navSelected->ModifiedTicks = DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// Builds the node of an entry: its Name is the entry's index, its text the entry's name,
        /// its image the one for its type, and its tooltip the entry's position.
        /// </summary>
        /// <param name="nav"></param>
        private unsafe TreeNode BuildNode(NavEntry* nav)
        {
            TreeNode node = new TreeNode(new string(nav->Name));
            node.Name = Convert.ToString(Module1.GetNavEntryIndex(currentUniverse, nav));
            node.ToolTipText = Module1.GetNavEntryPosText(nav);
            // A type is matched to an image key without spaces or case, so "Jump Gate" takes
            // "Jumpgate"; a type with no image of its own takes the folder.
            node.ImageKey = "Folder";
            foreach (string key in imgTree.Images.Keys)
            {
                if (string.Compare(key.Replace(" ", ""), new string(nav->Type).Replace(" ", ""), true) == 0)
                {
                    node.ImageKey = key;
                }
            }
            node.SelectedImageKey = node.ImageKey;
            return node;
        }

        /// <summary>
        /// This function shows the whole universe: the top level entries with their children
        /// under them, expanded as they were left.
        /// </summary>
        /// <param name="navData"></param>
        private unsafe void DisplayTree(NavData* navData)
        {
            int i;
            TreeNode newNode = null;

            // Mono collapses a selected node as it is removed and selects another, which the
            // handlers would record, so the selection is cleared first.
            treeObjects.SelectedNode = null;
            treeObjects.Nodes.Clear();
            for (i = 0; i < Module1.GetNavEntryCount(navData); i++)
            {
                NavEntry* nav = Module1.GetNavEntryAt(navData, i);
                if (nav->Parent == null)
                {
                    newNode = BuildNode(nav);
                    treeObjects.Nodes.Add(newNode);
                    DisplayTree(navData, newNode);
                    ExpandTree(newNode);
                }
            }
        }

        /// <summary>
        /// This function shows, as a flat list, the entries whose name contains the search text.
        /// </summary>
        /// <param name="navData"></param>
        /// <param name="searchText"></param>
        private unsafe void DisplayTree(NavData* navData, string searchText)
        {
            int i;

            treeObjects.SelectedNode = null;
            treeObjects.Nodes.Clear();
            for (i = 0; i < Module1.GetNavEntryCount(navData); i++)
            {
                NavEntry* nav = Module1.GetNavEntryAt(navData, i);
                if (new string(nav->Name).Contains(searchText))
                {
                    treeObjects.Nodes.Add(BuildNode(nav));
                }
            }
        }

        /// <summary>
        /// This function recuseivly adds nodes to the tree displaying the coordinate system
        /// </summary>
        /// <param name="navData"></param>
        /// <param name="currentNode"></param>
        private unsafe void DisplayTree(NavData* navData, TreeNode currentNode)
        {
            int i;
            TreeNode newNode = null;

            for (i = 0; i < Module1.GetNavEntryCount(navData); i++)
            {
                NavEntry* nav = Module1.GetNavEntryAt(navData, i);
                // The parent lookup does not depend on i, so it gives the same result on every
                // pass of the loop.
                NavEntry* navParent = Module1.GetNavEntryAt(navData, Convert.ToInt32(currentNode.Name));

                // An entry belongs under this node only when its parent is the entry at the node's
                // index. The node Name must therefore hold a valid index into navData, or
                // Convert.ToInt32 throws.
                if (nav->Parent == navParent)
                {
                    newNode = BuildNode(nav);
                    currentNode.Nodes.Add(newNode);
                    // The recursion goes one level deeper for each child found. Its depth follows
                    // the nesting of the data, and a cycle in the parent links would never end.
                    DisplayTree(navData, newNode);
                }
            }
        }

        /// <summary>
        /// Recursivly expands the nodes of the tree that should be expanded
        /// </summary>
        /// <param name="currentNode"></param>
        private unsafe void ExpandTree(TreeNode currentNode)
        {
            int i;

            for(i = 0; i < currentNode.Nodes.Count; i++)
            {
                ExpandTree(currentNode.Nodes[i]);
            }

            // Children are expanded or collapsed before their parent. Each node's state is read
            // from bExpand on the entry whose index is stored in the node Name.
            if (Module1.GetNavEntryAt(currentUniverse, Convert.ToInt32(currentNode.Name))->bExpand != 0)
                currentNode.Expand();
            else
                currentNode.Collapse();
        }

        /// <summary>
        /// Toggle whether the lower frame is shown.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void hideLowerPaneToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With CheckOnClick the Checked state has already flipped when this runs, so the pane
            // follows the menu tick.
            splitInterface.Panel2Collapsed = hideLowerPaneToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Links all jump gates that can be
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void linkJumpGatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentUniverse != null)
            {
                Module1.LinkJumpGates(currentUniverse);
                DisplayTree(currentUniverse);
            }
        }

        /// <summary>
        /// Sort the entrys by name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void nameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sort field is given as a number: 8 for name here and 4 for type in the type
            // sort. The field must be set before SortNavData is called.
            Module1.SetSortField(currentUniverse, 8);
            Module1.SortNavData(currentUniverse);
            DisplayTree(currentUniverse);
        }

        /// <summary>
        /// Sort the entries by their distance from the pilot, nearest first
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void rangeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The pilot's place is the last reading of the game output file.
            if (logImport != null)
            {
                Module1.SortNavEntries(currentUniverse, logImport->Entry);
                DisplayTree(currentUniverse);
            }
        }

        /// <summary>
        /// This function saves the dMap map out to file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The nav data is saved to navdata.txt on every Save, even when the map input file
            // does not exist and no map is rendered.
            Module1.SaveNavData(currentUniverse, "navdata.txt", true);

            float mapWidth = Module1.AreaWidth;
            float mapHeight = Module1.AreaHeight;
            // The map origin is set at minus half the width and height, which centres the
            // coordinates on zero. The 0.1 values are passed as the first two arguments.
            MapGraphics mapFile = new MapGraphics(0.1f, 0.1f, (-mapWidth/2), (-mapHeight / 2), mapWidth, mapHeight);

            // The settings fonts and colours are copied onto the renderer just before drawing, so
            // changes made in Options apply on the next Save.
            if (File.Exists(frmSettings.strDMapInFile.Replace(@"\", @"\\")))
            {
                mapFile.fntMapText = frmSettings.fntMapText;
                mapFile.colMapText = frmSettings.colMapText;
                mapFile.colLine = frmSettings.colLine;
                mapFile.colSystem = frmSettings.colSystem;
                mapFile.RenderMap(currentUniverse, frmSettings.strDMapInFile.Replace(@"\", @"\\"), frmSettings.strDMapOutFile.Replace(@"\", @"\\"));
            }
            mapFile.Dispose();
        }

        /// <summary>
        /// Appends entries at the selected node
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void selectedNodeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Top Level and Selected Node act as a pair of radio choices, so exactly one stays
            // checked.
            topLevelToolStripMenuItem.Checked = false;
            selectedNodeToolStripMenuItem.Checked = true;
        }

        /// <summary>
        /// This function is called by the refresh timer.  It reads the game output file and the
        /// map log file when they have changed, and finds the entry closest to the pilot.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void timRefresh_Tick(object sender, EventArgs e)
        {
            string gameLogFile = frmSettings.strGameLogFile.Replace(@"\", @"\\");
            string mapLogFile = frmSettings.strMapLogFile.Replace(@"\", @"\\");
            bool newSystem;

            timRefresh.Interval = frmSettings.intInterval;
            if (File.Exists(gameLogFile) && File.GetLastWriteTime(gameLogFile) != logDate)
            {
                logDate = File.GetLastWriteTime(gameLogFile);
                if (logImport == null)
                {
                    logImport = Module1.CreateLogEntry();
                }
                if (Module1.ReadLogFile(logImport, gameLogFile))
                {
                    if (chkLoadLog.Checked)
                    {
                        Module1.AddNavEntry(currentLog, Module1.CopyNavEntry(logImport->Entry));
                    }
                    if (frmSettings.strURL != "")
                    {
                        Module1.UploadLogEntry(logImport, frmSettings.strURL, frmSettings.intPort, frmSettings.strSaveDataFormat);
                    }
                    // A system that no entry names is new: the title says so, and with the
                    // notification ticked the window stays in front until a known system.
                    newSystem = Module1.FindNavEntry(currentUniverse, logImport->Entry, 8) == null;
                    Text = newSystem ? "Navigation - New System: " + new string(logImport->Name) : "Navigation";
                    TopMost = newSystem && newSystemNotificationToolStripMenuItem.Checked;
                }
            }
            if (chkLoadNav.Checked && File.Exists(mapLogFile) && File.GetLastWriteTime(mapLogFile) != navDate)
            {
                navDate = File.GetLastWriteTime(mapLogFile);
                Module1.ReadMapLogFile(currentUniverse, mapLogFile, selectedNodeToolStripMenuItem.Checked ? navSelected : null);
                UpdateMapLog();
                DisplayTree(currentUniverse);
            }
            if (logImport != null)
            {
                navClosest = Module1.FindClosestNavEntry(currentUniverse, logImport->Entry, txtSearch.Text);
            }
            RefreshForm();
        }

        /// <summary>
        /// Appends new entries at the top level
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void topLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            topLevelToolStripMenuItem.Checked = true;
            selectedNodeToolStripMenuItem.Checked = false;
        }

        /// <summary>
        /// This function marks a node as collasped
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void treeObjects_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Collapsing records bExpand = 0 on the entry, so the next ExpandTree rebuild keeps
            // the node collapsed. AfterExpand does the opposite.
            Module1.GetNavEntryAt(currentUniverse, Convert.ToInt32(e.Node.Name))->bExpand = 0;
        }

        /// <summary>
        /// This function marks a node as expanded.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void treeObjects_AfterExpand(object sender, TreeViewEventArgs e)
        {
            Module1.GetNavEntryAt(currentUniverse, Convert.ToInt32(e.Node.Name))->bExpand = 1;
        }

        /// <summary>
        /// This function renames the entry of an edited node.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void treeObjects_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // A cancelled edit has no label and keeps the name.
            if (e.Label != null)
            {
                NavEntry* nav = Module1.GetNavEntryAt(currentUniverse, Convert.ToInt32(e.Node.Name));
                IntPtr text = Marshal.StringToCoTaskMemAnsi(e.Label);
                Module1.SetNavEntryName(nav, (sbyte*)text.ToPointer());
                Marshal.FreeCoTaskMem(text);
                nav->ModifiedTicks = DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// This function is called when a node is selected.  It shows its entry, or puts the
        /// entry waiting to be moved under it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void treeObjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            navSelected = Module1.GetNavEntryAt(currentUniverse, Convert.ToInt32(e.Node.Name));
            if (navMove != null)
            {
                // SetNavParent refuses a parent that would make a loop.
                Module1.SetNavParent(navMove, navSelected);
                navMove = null;
                DisplayTree(currentUniverse);
            }
            RefreshForm();
        }

        /// <summary>
        /// This function plans a route from the pilot to the selected entry and replaces the
        /// waypoints with it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void treeObjects_DoubleClick(object sender, EventArgs e)
        {
            if (navSelected != null && logImport != null)
            {
                Module1.RemoveWaypoints(currentUniverse);
                Module1.PlanRoute(routeCalc, currentUniverse, logImport->Entry, navSelected);
                UpdateMapLog();
                DisplayTree(currentUniverse);
            }
        }

        /// <summary>
        /// This function is called when the log file textbox is modified.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtLogFile_TextChanged(object sender, EventArgs e)
        {
            if (File.Exists(((TextBox)sender).Text.Replace(@"\", @"\\")))
            {
                chkLoadLog.Enabled = true;
            }
            else
            {
                chkLoadLog.Checked = false;
                chkLoadLog.Enabled = false;
            }
        }

        /// <summary>
        /// This function is called when the map file textbox is modified.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNavFile_TextChanged(object sender, EventArgs e)
        {
            if (File.Exists(((TextBox)sender).Text.Replace(@"\", @"\\")))
            {
                chkLoadNav.Enabled = true;
                chkUpdateNav.Enabled = true;
            }
            else
            {
                chkLoadNav.Checked = false;
                chkUpdateNav.Checked = false;
                chkLoadNav.Enabled = false;
                chkUpdateNav.Enabled = false;
            }
        }

        /// <summary>
        /// This function permanently moves the matching node to the top level.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void txtSearch_DoubleClick(object sender, EventArgs e)
        {
            if (navClosest != null)
            {
                // Passing a null parent puts the entry at the top level, and the tree is rebuilt.
                Module1.SetNavParent(navClosest, null);
                DisplayTree(currentUniverse);
                RefreshForm();
            }
        }

        /// <summary>
        /// This function is called when the text of the search box changes.  It will
        /// repopulate the tree with a new search term.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void txtSearch_TextChanged(object sender, EventArgs e)
        {
            string textString = ((ToolStripTextBox)sender).TextBox.Text;

            // Empty search text shows the full tree. Any other text uses the filtered overload.
            if (string.IsNullOrEmpty(textString))
            {
                DisplayTree(currentUniverse);
            }
            else
            {
                DisplayTree(currentUniverse, textString);
            }
        }

        /// <summary>
        /// This function is called whenever the text in the txtValue text box is changed.  It will update
        /// the selected Nav entry value.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void txtValue_TextChanged(object sender, EventArgs e)
        {
            if (navSelected != null && ((TextBox)sender).Text != new string(navSelected->Value))
            {
                // As with the type box, the ANSI copy of the text is passed as a raw pointer and
                // the IntPtr is not freed here.
                IntPtr text = Marshal.StringToCoTaskMemAnsi(((TextBox)sender).Text);
                Module1.SetNavEntryValue(navSelected, (sbyte*)text.ToPointer());
                navSelected->ModifiedTicks = DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// Sort the navigation entries by type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private unsafe void typeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Module1.SetSortField(currentUniverse, 4);
            Module1.SortNavData(currentUniverse);
            DisplayTree(currentUniverse);
        }

        /// <summary>
        /// Writes the waypoints to the map log file when "Update Nav" is ticked, and keeps its new
        /// write time so that the timer does not import it again.
        /// </summary>
        private unsafe void UpdateMapLog()
        {
            string mapLogFile = frmSettings.strMapLogFile.Replace(@"\", @"\\");

            if (File.Exists(mapLogFile) && chkUpdateNav.Checked)
            {
                Module1.SaveMapLogFile(currentUniverse, mapLogFile);
                navDate = File.GetLastWriteTime(mapLogFile);
            }
        }

        /// <summary>
        /// This function is called when the form is activated.  It calls the function to refresh the
        /// values on the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Navigation_Activated(object sender, EventArgs e)
        {
            // Activation refreshes the checkbox states, picking up file paths that may have
            // changed in the settings window.
            RefreshForm();
        }

        /// <summary>
        /// Brings up the settings dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmSettings.Show();
        }
        #endregion
    }
}

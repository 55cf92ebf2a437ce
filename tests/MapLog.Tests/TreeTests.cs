/*
 * Tests the entry tree in the main window. It covers loading navdata.txt into nodes and writing it
 * back on Dispose, keeping expansion across refreshes, and showing and editing the selected entry.
 * It also covers the clone, move, promote, delete, sort, search and hide-pane commands. Each test
 * builds a ProgramRun, selects nodes and calls handlers by name, then checks nodes by text and
 * entries by name or array order.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>The entry tree: load, show, save, select and edit, organise, sort, search.</summary>
public unsafe class TreeTests
{
    [Fact]
    public void LoadShowsTheTreeAndExitSavesEveryField()
    {
        // Fields are id, parent id, created ticks, modified ticks, expanded, position, sector,
        // type, name and value. Position and sector may be empty, and the value escapes newline,
        // tab and backslash as \n, \t and \\.
        string data = "7\t-1\t11\t22\t1\t0,0,0\t1,2,3\tSystem\tAlpha\tline\\nnext\\ttab\\\\slash\n"
            + "9\t7\t33\t44\t0\t\t\tJump Gate\tTo Beta\t\n"
            + "12\t9\t55\t66\t0\t-1.5,0,2\t\tCarrier\tBig\tx\n";
        ProgramRun run = new ProgramRun(data);
        Assert.Equal(new[] { "Alpha" }, run.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        TreeNode gate = run.Node("To Beta");
        Assert.Equal("Alpha", gate.Parent.Text);
        Assert.Equal("Big", gate.Nodes[0].Text);
        // The type picks the node image: System keeps its name, Jump Gate becomes Jumpgate and
        // Carrier shows as Folder.
        Assert.Equal(new[] { "System", "Jumpgate", "Folder" }, new[] { run.Node("Alpha"), gate, gate.Nodes[0] }.Select(n => n.ImageKey));
        // A node's Name is the entry's index in the universe array, and To Beta is entry 1.
        Assert.Equal("1", gate.Name);
        // Only Alpha has its expanded flag set.
        Assert.True(run.Node("Alpha").IsExpanded);
        Assert.False(gate.IsExpanded);
        // Escapes are decoded on load and encoded again on save, so the whole file comes back
        // unchanged, ids and ticks included.
        Assert.Equal("line\nnext\ttab\\slash", new string(run.Entry("Alpha")->Value));
        run.Dispose();
        Assert.Equal(data, File.ReadAllText("navdata.txt"));
        Assert.True(File.Exists("map log.cfg"));
    }

    [Fact]
    public void ExpandedNodesStayExpandedAfterARefreshEvenWhenSelected()
    {
        ProgramRun run = new ProgramRun();
        run.Form.Show();
        run.Tree.SelectedNode = run.Node("Alpha");
        // Refresh rebuilds the tree: Alpha's expanded flag brings its node back expanded, and the
        // selection stays on Alpha.
        run.Click("btnRefresh_Click");
        Assert.True(run.Node("Alpha").IsExpanded);
        Assert.Equal("Alpha", new string(((NavEntry*)run.Pointer("navSelected"))->Name));
        // The collapse handler clears the flag, so the next refresh leaves Alpha collapsed.
        run.Call("treeObjects_AfterCollapse", run.Tree, new TreeViewEventArgs(run.Node("Alpha")));
        run.Click("btnRefresh_Click");
        Assert.False(run.Node("Alpha").IsExpanded);
        run.Dispose();
    }

    [Fact]
    public void SelectingShowsTheEntryAndEditsChangeIt()
    {
        ProgramRun run = new ProgramRun();
        run.Select("Alpha Dock");
        Assert.Equal("Station", run.Control<ComboBox>("cboType").Text);
        Assert.Equal("Repairs", run.Control<TextBox>("txtValue").Text);
        // The position box shows the sector, two spaces, then the position.
        Assert.Equal("Sector 0,0,0  Position -2000,0,0", run.Control<TextBox>("txtDisplayPos").Text);
        Assert.Equal(0L, run.Entry("Alpha Dock")->ModifiedTicks);

        run.Control<ComboBox>("cboType").Text = "Carrier";
        run.Control<TextBox>("txtValue").Text = "Closed";
        // The label edit stores the new name together with the type and value boxes and sets
        // ModifiedTicks.
        run.Call("treeObjects_AfterLabelEdit", run.Tree, new NodeLabelEditEventArgs(run.Node("Alpha Dock"), "Dock Two"));
        NavEntry* dock = run.Entry("Dock Two");
        Assert.Equal("Carrier", new string(dock->Type));
        Assert.Equal("Closed", new string(dock->Value));
        Assert.NotEqual(0L, dock->ModifiedTicks);

        // A cancelled label edit keeps the name.
        run.Call("treeObjects_AfterLabelEdit", run.Tree, new NodeLabelEditEventArgs(run.Node("Alpha Dock"), null));
        Assert.Equal("Dock Two", new string(dock->Name));
        run.Dispose();
    }

    [Fact]
    public void DeletePromoteMoveAndCloneReorganiseTheTree()
    {
        ProgramRun run = new ProgramRun();
        run.Select("Alpha");
        // The clone is added under the original as its last child, and the original keeps its
        // value.
        run.Click("btnClone_Click");
        Assert.Equal(new[] { "Alpha Prime", "Alpha Dock", "Alpha" }, run.Node("Alpha").Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal("Home", new string(run.Entry("Alpha")->Value));

        // Move: the moving entry goes under the next one selected, unless that makes a loop.
        run.Select("Beta");
        // Move marks Beta, and the next selection, Alpha Prime, becomes its parent.
        run.Click("btnMove_Click");
        run.Select("Alpha Prime");
        Assert.Equal("Alpha Prime", run.Node("Beta").Parent.Text);
        run.Select("Alpha");
        // Alpha now holds Alpha Prime, which holds Beta. Moving Alpha under Beta would make a
        // loop, so Alpha stays at the top.
        run.Click("btnMove_Click");
        run.Select("Beta");
        Assert.Null(run.Node("Alpha").Parent);

        run.Select("Alpha Dock");
        // Promote lifts Alpha Dock to the top level.
        run.Click("btnPromote_Click");
        Assert.Null(run.Node("Alpha Dock").Parent);

        // Delete keeps the children: they move up to the deleted entry's parent.
        run.Select("Alpha Prime");
        run.Click("btnDelete_Click");
        Assert.Null(run.Node("Alpha Prime"));
        Assert.Equal("Alpha", run.Node("Beta").Parent.Text);
        // Four entries remain: the five after the clone, less Alpha Prime.
        Assert.Equal(4, Module1.GetNavEntryCount(run.Data("currentUniverse")));
        run.Dispose();
    }

    [Fact]
    public void SortByNameAndByTypeKeepsTheOrderOfEqualKeys()
    {
        string data = "1\t-1\t0\t0\t0\t\t\tStation\tdelta\t\n2\t-1\t0\t0\t0\t\t\tPlanet\tBravo\t\n"
            + "3\t-1\t0\t0\t0\t\t\tStation\tAlpha\t\n4\t-1\t0\t0\t0\t\t\tPlanet\tcharlie\t\n";
        ProgramRun run = new ProgramRun(data);
        // Name order ignores case, so charlie falls between Bravo and delta.
        run.Click("nameToolStripMenuItem_Click");
        Assert.Equal(new[] { "Alpha", "Bravo", "charlie", "delta" }, run.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        run.Click("typeToolStripMenuItem_Click");
        // Planet sorts before Station, and within each type the previous name order is kept. The
        // sort is stable and reorders the array itself.
        Assert.Equal(new[] { "Bravo", "charlie", "Alpha", "delta" }, run.Names());
        // Node names follow the new array index: Alpha is now third, at index 2.
        Assert.Equal("2", run.Node("Alpha").Name);
        run.Dispose();
    }

    [Fact]
    public void SearchShowsOnlyMatchingEntriesAndAnEmptyBoxTheWholeTree()
    {
        ProgramRun run = new ProgramRun();
        ToolStripTextBox search = run.Control<ToolStripTextBox>("txtSearch");
        search.Text = "Dock";
        run.Call("txtSearch_TextChanged", search, EventArgs.Empty);
        // A match is shown at the top level on its own, without its parent Alpha.
        Assert.Equal(new[] { "Alpha Dock" }, run.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
        search.Text = "";
        run.Call("txtSearch_TextChanged", search, EventArgs.Empty);
        // Clearing the box rebuilds the full tree, with Alpha and Beta at the top and Alpha's two
        // children under it.
        Assert.Equal(2, run.Tree.Nodes.Count);
        Assert.Equal(2, run.Node("Alpha").Nodes.Count);
        run.Dispose();
    }

    [Fact]
    public void HideLowerPaneFollowsTheMenuTick()
    {
        ProgramRun run = new ProgramRun();
        // The handler is called directly and goes by the menu's tick, so the tick is set first.
        run.Control<ToolStripMenuItem>("hideLowerPaneToolStripMenuItem").Checked = true;
        run.Click("hideLowerPaneToolStripMenuItem_Click");
        Assert.True(run.Control<SplitContainer>("splitInterface").Panel2Collapsed);
        run.Dispose();
    }
}

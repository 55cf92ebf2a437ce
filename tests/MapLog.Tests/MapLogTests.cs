/*
 * Tests the map log exchange and the tools built on pilot readings: points imported from a
 * semicolon-separated map log, jump gate linking, routes written back as waypoints, and
 * trilateration from three target ranges. Each test starts a ProgramRun, feeds map.txt and
 * game.txt through timer ticks and calls menu handlers by name. It then checks the universe
 * entries, the tree nodes and the files.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>The map log file, routes, waypoints, jump gate links and trilateration.</summary>
public unsafe class MapLogTests
{
    /// <summary>
    /// Two systems, each with a jump gate named after the other, plus a planet in Beta and a gate,
    /// Nowhere, that names no system. Fields are id, parent id, created, modified, expanded,
    /// position, sector, type, name and value.
    /// </summary>
    const string Gates = "1\t-1\t0\t0\t1\t0,0,0\t0,0,0\tSystem\tAlpha\t\n"
        + "2\t1\t0\t0\t0\t100,0,0\t0,0,0\tJump Gate\tBeta\t\n"
        + "3\t-1\t0\t0\t1\t0,0,0\t10,0,5\tSystem\tBeta\t\n"
        + "4\t3\t0\t0\t0\t300,0,0\t10,0,5\tJump Gate\tAlpha\t\n"
        + "5\t3\t0\t0\t0\t1000,0,0\t10,0,5\tPlanet\tBeta Prime\t\n"
        + "6\t3\t0\t0\t0\t0,0,0\t10,0,5\tJump Gate\tNowhere\t\n";
    const string Config = "Game Output File=game.txt\nMap Log File=map.txt\n";

    [Fact]
    public void ImportAddsNewPointsOnceUnderTheChosenPlace()
    {
        ProgramRun run = new ProgramRun(ProgramRun.Universe, Config);
        // Map log lines are name;sector;position, and the name keeps its own semicolon. The Alpha
        // Prime line lies 10 from the existing Alpha Prime at 1000,0,500.
        ProgramRun.Write("map.txt", "Outpost; A;1,0,0;5,5,5\nAlpha Prime;0,0,0;1000,0,510\n", 1);
        run.Check("chkLoadNav");
        run.Click("timRefresh_Tick");
        run.Click("timRefresh_Tick");
        // The point is imported with type NavLog and sits at the top level while no place is
        // chosen.
        Assert.Equal("NavLog", new string(run.Entry("Outpost; A")->Type));
        Assert.Null(run.Node("Outpost; A").Parent);

        run.Select("Beta");
        // Choosing Beta makes it the parent of the points imported next.
        run.Click("selectedNodeToolStripMenuItem_Click");
        ProgramRun.Write("map.txt", "Outpost; A;1,0,0;5,5,5\nRelay;10,0,5;0,0,0\n", 2);
        run.Click("timRefresh_Tick");
        // Six entries: the universe's four plus Outpost; A and Relay. The Alpha Prime line, the
        // second tick and the repeated Outpost line add nothing.
        Assert.Equal(6, run.Names().Length);
        Assert.Equal("Beta", run.Node("Relay").Parent.Text);
        run.Dispose();
    }

    [Fact]
    public void LinkedGatesShortenTheRouteAndItsWaypointsGoToTheMapLog()
    {
        ProgramRun run = new ProgramRun(Gates, Config);
        File.WriteAllText("map.txt", "");
        ProgramRun.Write("game.txt", "System=Alpha\nSector=0,0,0\nPosition=0,0,0\n", 1);
        run.Click("timRefresh_Tick");
        run.Check("chkUpdateNav");
        // Linking twice still leaves each gate that names a known system with one child for that
        // system, two links in all; Nowhere gets none.
        run.Click("linkJumpGatesToolStripMenuItem_Click");
        run.Click("linkJumpGatesToolStripMenuItem_Click");
        Assert.Equal(new[] { "Beta" }, run.Node("Alpha").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        Assert.Equal(8, run.Names().Length);

        run.Select("Beta Prime");
        run.Click("treeObjects_DoubleClick");
        // The route leaves from Alpha's gate at 100,0,0, jumps to the Alpha gate in Beta at
        // 300,0,0, then goes on to Beta Prime. Each waypoint is written as name;sector;position.
        Assert.Equal(new[] { "Waypoint 1;0,0,0;100,0,0", "Waypoint 2;10,0,5;300,0,0", "Waypoint 3;10,0,5;1000,0,0" }, File.ReadAllLines("map.txt"));

        // A new route replaces the waypoints; Delete Waypoints removes them all.
        run.Select("Alpha");
        run.Click("treeObjects_DoubleClick");
        // A target in the pilot's own system needs no gate, so the new route is a single waypoint
        // at Alpha's position.
        Assert.Equal(new[] { "Waypoint 1;0,0,0;0,0,0" }, File.ReadAllLines("map.txt"));
        run.Click("btnDeleteWaypoints_Click");
        Assert.Empty(File.ReadAllLines("map.txt"));
        // Waypoints live only in the map log: the universe still holds eight entries.
        Assert.Equal(8, run.Names().Length);
        run.Dispose();
    }

    [Fact]
    public void TrilaterationAddsTheTwoPlacesWhereTheRangesMeet()
    {
        ProgramRun run = new ProgramRun(ProgramRun.Universe, Config);
        run.Check("chkLoadLog");
        string[] readings = { "0,0,0", "1000,0,0", "0,1000,0" };
        for (int i = 0; i < 3; i++)
        {
            string[] p = readings[i].Split(',');
            // Each range is the exact distance from the reading to a target at 300,400,500. For
            // the first reading that is the square root of 500000, about 707.1.
            double range = Math.Sqrt(Math.Pow(300 - double.Parse(p[0]), 2) + Math.Pow(400 - double.Parse(p[1]), 2) + 500 * 500);
            // Round-trip formatting keeps every digit of the range, so the solution lands on
            // 300,400 to six places.
            ProgramRun.Write("game.txt", "Sector=0,0,0\nPosition=" + readings[i] + "\nTarget Range=" + range.ToString("R", System.Globalization.CultureInfo.InvariantCulture) + "\n", i + 1);
            run.Click("timRefresh_Tick");
        }
        run.Click("attemptTrilaterationToolStripMenuItem_Click");
        Pos* first = run.Entry("Target estimate 1")->Nav;
        Pos* second = run.Entry("Target estimate 2")->Nav;
        Assert.Equal(new[] { 300d, 400d, 300d, 400d }, new[] { first->X, first->Y, second->X, second->Y }.Select(v => Math.Round(v, 6)));
        // All three readings lie in the plane Z = 0, so the target mirrored to Z = -500 fits the
        // ranges as well. The Z values are sorted because the order of the two estimates is not
        // checked.
        Assert.Equal(new[] { -500d, 500d }, new[] { first->Z, second->Z }.Select(v => Math.Round(v, 6)).OrderBy(v => v));
        Assert.NotNull(run.Node("Target estimate 2"));
        run.Dispose();
    }

    [Fact]
    public void TrilaterationWithoutASolutionAddsNothing()
    {
        ProgramRun run = new ProgramRun(ProgramRun.Universe, Config);
        run.Check("chkLoadLog");
        for (int i = 1; i <= 3; i++)
        {
            // Readings 1000 apart with ranges of 10 can never meet. Each attempt after a tick
            // writes one debug line, the third one reports no solution, and none of them adds an
            // entry.
            ProgramRun.Write("game.txt", "Position=" + (i * 1000) + ",0,0\nTarget Range=10\n", i);
            run.Click("timRefresh_Tick");
            run.Click("attemptTrilaterationToolStripMenuItem_Click");
        }
        Assert.Equal(4, run.Names().Length);
        Assert.Equal(3, File.ReadAllLines("debug.txt").Length);
        Assert.Contains("no solution", File.ReadAllLines("debug.txt")[2]);
        run.Dispose();
    }
}

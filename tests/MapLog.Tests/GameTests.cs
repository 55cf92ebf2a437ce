/*
 * Drives the main window through its refresh-timer handler against a game output file of key=value
 * lines, where each ProgramRun.Write call gives the file a new write time and so a new reading.
 * Each test builds a fresh run on the shared four-entry universe and ticks once or more. It then
 * checks the pilot reading in logImport, the nearest-entry hints on the search box and title,
 * debug.txt, the HTTP upload or the timer interval. Disposing the run is what writes logdata.txt
 * for the first test to read.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

/// <summary>Following the game through its output file on the refresh timer.</summary>
public unsafe class GameTests
{
    /// <summary>
    /// Every test here but the last points the program at game.txt in the run's own folder.
    /// </summary>
    const string Config = "Game Output File=game.txt\n";

    [Fact]
    public void EachReadingMovesThePilotFindsTheNearestEntryAndIsLogged()
    {
        ProgramRun run = new ProgramRun(ProgramRun.Universe, Config);
        // Alpha Dock, at -2000,0,0 in sector 0,0,0, is 100 from this position, against 1900 for
        // Alpha and about 2943 for Alpha Prime. That makes it the nearest entry, so its Value,
        // Repairs, becomes the search box tooltip.
        ProgramRun.Write("game.txt", "System=Alpha\nSystem ID=4\nSector=0,0,0\nPosition=-1900,0,0\n", 1);
        run.Check("chkLoadLog");
        run.Control<ToolStripMenuItem>("newSystemNotificationToolStripMenuItem").Checked = true;
        run.Click("timRefresh_Tick");
        Assert.Equal("Alpha", new string(run.Log->Name));
        Assert.Equal(4, run.Log->iSolarSystemID);
        Assert.Equal(-1900d, run.Log->Entry->Nav->X);
        ToolStripTextBox search = run.Control<ToolStripTextBox>("txtSearch");
        Assert.Equal("Repairs", search.ToolTipText);
        Assert.Equal(System.Drawing.Color.FromArgb(255, 255, 100, 100), search.BackColor);
        // Alpha is a known system, so no new-system notice appears even with the notification menu
        // ticked.
        Assert.Equal("Navigation", run.Form.Text);
        Assert.False(run.Form.TopMost);

        // The same write time is no new reading; a new one in an unknown system is.
        run.Click("timRefresh_Tick");
        // Gamma matches no entry, so the title names it and the window goes topmost. From sector
        // 20,0,0, Beta's sector 10,0,5 is about 11.2 away against 20 for sector 0,0,0, so Beta is
        // nearest.
        ProgramRun.Write("game.txt", "System=Gamma\nSector=20,0,0\nPosition=0,0,0\n", 2);
        run.Click("timRefresh_Tick");
        Assert.Equal("Navigation - New System: Gamma", run.Form.Text);
        Assert.True(run.Form.TopMost);
        Assert.Equal("Beta", new string(((NavEntry*)run.Pointer("navClosest"))->Name));
        Assert.NotEqual(System.Drawing.Color.FromArgb(255, 255, 100, 100), search.BackColor);
        // Two readings are logged, not three: the tick on an unchanged write time added none.
        Assert.Equal(2, Module1.GetNavEntryCount(run.Data("currentLog")));
        run.Dispose();
        // Each logdata line uses the navdata field order, ending with position, sector, type
        // NavLog, the system name and an empty value.
        string[] log = File.ReadAllLines("logdata.txt");
        Assert.Equal(2, log.Length);
        Assert.EndsWith("\t-1900,0,0\t0,0,0\tNavLog\tAlpha\t", log[0]);
    }

    [Fact]
    public void AnUnreadableGameFileGoesToTheDebugLogAndKeepsTheLastReading()
    {
        ProgramRun run = new ProgramRun(ProgramRun.Universe, Config);
        ProgramRun.Write("game.txt", "System=Alpha\nPosition=5,0,0\n", 1);
        run.Click("timRefresh_Tick");
        // Position=five cannot be parsed, so the whole reading is dropped and the system stays
        // Alpha along with the position.
        ProgramRun.Write("game.txt", "System=Beta\nPosition=five,0,0\n", 2);
        run.Click("timRefresh_Tick");
        Assert.Equal("Alpha", new string(run.Log->Name));
        Assert.Equal(5d, run.Log->Entry->Nav->X);
        Assert.Contains("Could not read the game output file 'game.txt'", File.ReadAllText("debug.txt"));
        run.Dispose();
    }

    [Fact]
    public void DoubleClickOnTheSearchBoxMovesTheNearestEntryToTheTopLevel()
    {
        ProgramRun run = new ProgramRun(ProgramRun.Universe, Config);
        // Alpha Prime, at 1000,0,500, is 100 from this position and so is the nearest entry; the
        // double-click lifts it out from under Alpha.
        ProgramRun.Write("game.txt", "Sector=0,0,0\nPosition=1000,0,400\n", 1);
        run.Click("timRefresh_Tick");
        run.Click("txtSearch_DoubleClick");
        Assert.Null(run.Node("Alpha Prime").Parent);
        run.Dispose();
    }

    [Fact]
    public void SortByRangePutsTheNearestFirst()
    {
        ProgramRun run = new ProgramRun(ProgramRun.Universe, Config);
        // Beta's sector 10,0,5 is one unit from the pilot's 10,0,4, so Beta sorts first. The three
        // entries of sector 0,0,0 follow, the one with the largest X first.
        ProgramRun.Write("game.txt", "Sector=10,0,4\nPosition=0,0,0\n", 1);
        run.Click("timRefresh_Tick");
        run.Click("rangeToolStripMenuItem_Click");
        Assert.Equal(new[] { "Beta", "Alpha Prime", "Alpha", "Alpha Dock" }, run.Names());
        run.Dispose();
    }

    [Fact]
    public void EachReadingIsUploadedInTheSavedataFormatAndAFailureIsLogged()
    {
        // Port 0 lets the system pick a free port, which is read and then released for the
        // HttpListener to take.
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        HttpListener listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/upload/");
        listener.Start();
        // The task completes on the first request and yields its method and body; closing the
        // response lets the program's upload call finish.
        Task<string> received = listener.GetContextAsync().ContinueWith(t =>
        {
            string body = new StreamReader(t.Result.Request.InputStream).ReadToEnd();
            t.Result.Response.Close();
            return t.Result.Request.HttpMethod + " " + body;
        });
        // The URL carries no scheme and the port is given separately. Each line of the Save Data
        // Format section has its {Field} placeholders filled from the reading.
        ProgramRun run = new ProgramRun(ProgramRun.Universe, Config + "URL=127.0.0.1/upload/\nPort=" + port + "\n[Save Data Format]\npilot={System}/{System ID}\nat={Sector};{Position};{Target Range}\n[/Save Data Format]\n");
        ProgramRun.Write("game.txt", "System=Alpha\nSystem ID=3\nSector=1,2,3\nPosition=4,5,6\nTarget Range=70\n", 1);
        run.Click("timRefresh_Tick");
        // The two format lines arrive joined by CRLF, and Sector and Position are sent as x,y,z.
        Assert.Equal("POST pilot=Alpha/3\r\nat=1,2,3;4,5,6;70", received.Result);
        listener.Stop();

        // With the listener stopped the upload fails, yet the reading is still taken and the
        // failure goes to debug.txt.
        ProgramRun.Write("game.txt", "System=Beta\n", 2);
        run.Click("timRefresh_Tick");
        Assert.Contains("Upload to '127.0.0.1/upload/' failed", File.ReadAllText("debug.txt"));
        Assert.Equal("Beta", new string(run.Log->Name));
        run.Dispose();
    }

    [Fact]
    public void TheTimerFollowsTheUpdateInterval()
    {
        // The config value is the timer's interval in milliseconds. The tick reapplies
        // intInterval, so a changed setting takes effect at the next tick.
        ProgramRun run = new ProgramRun(ProgramRun.Universe, "Output Interval=2500\n");
        Assert.Equal(2500, run.Control<Timer>("timRefresh").Interval);
        run.Settings.intInterval = 1000;
        run.Click("timRefresh_Tick");
        Assert.Equal(1000, run.Control<Timer>("timRefresh").Interval);
        run.Dispose();
    }
}

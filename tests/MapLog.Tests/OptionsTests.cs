/*
 * Tests saving with a dynamic map and the Options window, a MapLog.Settings reached through the
 * main window's frmSettings field. The save test draws a white input image before the run starts,
 * then checks marked pixels of the output file and of the preview. The other tests either set
 * private text boxes by reflection and press OK or Cancel, or start without a config and check
 * that Options opens with paths from navsettings.txt.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>Save with the dynamic map, and the Options window.</summary>
public unsafe class OptionsTests
{
    /// <summary>
    /// Alpha sits in sector 0,0,0 and Beta in sector 3000,0,3000, joined by a Jump entry under
    /// Alpha that names Beta.
    /// </summary>
    const string Map = "1\t-1\t0\t0\t0\t0,0,0\t0,0,0\tSystem\tAlpha\t\n"
        + "2\t-1\t0\t0\t0\t0,0,0\t3000,0,3000\tSystem\tBeta\t\n"
        + "3\t1\t0\t0\t0\t0,0,0\t3000,0,3000\tJump\tBeta\t\n";

    static T Control<T>(MapLog.Settings settings, string name)
    {
        // Settings keeps its controls in private instance fields, so they are read by name through
        // reflection.
        return (T)typeof(MapLog.Settings).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(settings);
    }

    [Fact]
    public void SaveDrawsSystemsNamesAndJumpsOnTheMapAsThePreviewDoes()
    {
        // Colours are written as ARGB integers. The before action runs inside the run's new
        // folder, so in.png exists before the form is built.
        ProgramRun run = new ProgramRun(Map, "Dynamic Map Input File=in.png\nDynamic Map Output File=out.png\nSystem Color=" + Color.Red.ToArgb() + "\nLine Color=" + Color.Blue.ToArgb() + "\nMap Font Color=" + Color.Lime.ToArgb() + "\n", () =>
        {
            using (Bitmap input = new Bitmap(200, 200))
            {
                using (Graphics graphics = Graphics.FromImage(input)) graphics.Clear(Color.White);
                input.Save("in.png");
            }
        });
        run.Click("saveToolStripMenuItem_Click");
        Assert.True(File.Exists("navdata.txt"));
        using (Bitmap output = new Bitmap("out.png"))
        {
            // Beta, larger in sector X and Z, is drawn right of and above Alpha, and the jump line
            // between them has the line colour at 120,80.
            Assert.Equal(Color.Red.ToArgb(), output.GetPixel(100, 102).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), output.GetPixel(139, 63).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), output.GetPixel(120, 80).ToArgb());
            bool text = false;
            // Name text is searched for in a box just right of Alpha's dot, and any mostly green
            // pixel there counts.
            for (int x = 104; x < 130; x++) for (int y = 96; y < 112; y++) text |= output.GetPixel(x, y).G > 200 && output.GetPixel(x, y).R < 100;
            Assert.True(text);
        }
        // The preview is expected to draw the same map into imgMap.
        run.Settings.DrawMap(false);
        Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Control<PictureBox>(run.Settings, "imgMap").Image).GetPixel(139, 63).ToArgb());
        // A map input file that is gone, as at a start after it was moved, leaves the preview.
        File.Delete("in.png");
        // Drawing again with the input file gone must not throw.
        run.Settings.DrawMap(false);
        run.Dispose();
    }

    [Fact]
    public void OkStoresTheValuesWithDefaultsForBadNumbersAndCancelKeepsThem()
    {
        ProgramRun run = new ProgramRun(ProgramRun.Universe, "Port=8080\nURL=old\n");
        MapLog.Settings settings = run.Settings;
        // The interval is entered in seconds and stored in milliseconds, so 2.5 becomes 2500.
        Control<TextBox>(settings, "txtGameLogUpdate").Text = "2.5";
        Control<TextBox>(settings, "txtURL").Text = "example/up";
        settings.btnOK_Click(null, EventArgs.Empty);
        Assert.Equal(2500, settings.intInterval);
        Assert.Equal("example/up", settings.strURL);

        // Unparsable values fall back to 5000 ms and port 80, and each writes a line to debug.txt,
        // interval first.
        Control<TextBox>(settings, "txtGameLogUpdate").Text = "soon";
        Control<TextBox>(settings, "txtPort").Text = "eighty";
        settings.btnOK_Click(null, EventArgs.Empty);
        Assert.Equal(5000, settings.intInterval);
        Assert.Equal(80, settings.intPort);
        string[] debug = File.ReadAllLines("debug.txt");
        Assert.Contains("Invalid interval 'soon' specified, defaulted to 5000", debug[0]);
        Assert.Contains("Invalid port 'eighty' specified, defaulted to 80", debug[1]);

        Control<TextBox>(settings, "txtURL").Text = "other";
        // Cancel drops the edited URL text and keeps the value from the last OK.
        settings.btnCancel_Click(null, EventArgs.Empty);
        Assert.Equal("example/up", settings.strURL);
        run.Dispose();
        // Disposing the run writes the config with the stored URL.
        Assert.Contains("URL=example/up", File.ReadAllLines("map log.cfg"));
    }

    [Fact]
    public void WithoutAConfigOptionsOpensWithThePathsFromNavsettings()
    {
        // No map log.cfg exists here, so the form has only navsettings.txt, whose first line is
        // the map log file and second the game output file.
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "maplog-" + Guid.NewGuid())).FullName;
        File.WriteAllText("navsettings.txt", "map.txt\ngame.txt\n");
        MapLog.Navigation form = new MapLog.Navigation();
        MapLog.Settings settings = (MapLog.Settings)typeof(MapLog.Navigation).GetField("frmSettings", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        Assert.True(settings.Visible);
        Assert.Equal("map.txt", settings.strMapLogFile);
        Assert.Equal("game.txt", Control<TextBox>(settings, "txtGameLogFile").Text);
        form.Dispose();
        Assert.Contains("Game Output File=game.txt", File.ReadAllLines("map log.cfg"));
    }
}

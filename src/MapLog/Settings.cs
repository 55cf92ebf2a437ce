    /*
     * Holds the program's settings in public fields and provides the three-tab form that edits
     * them. The constructor sets defaults, builds the controls, and then calls LoadSettings, which
     * needs the controls to exist. LoadSettings reads "map log.cfg", or the first two lines of
     * "navsettings.txt" if that file is missing, and copies the values into the controls. The
     * handlers change only the controls and redraw the preview with DrawMap(true); btnOK_Click
     * copies the controls back into the fields. Disposing the form writes the fields to "map
     * log.cfg" through SaveSettings.
     */
    using System;
using System.Drawing;
using System.Windows.Forms;
    using System.IO;
    namespace MapLog {
	    public class Settings : Form {
                /// <summary>
                /// Update interval in milliseconds; the form shows and edits it in seconds.
                /// </summary>
                public int intInterval;
                public int intPort;
                /// <summary>
                /// Stored exactly as passed to the constructor and handed to MapGraphics.RenderMap
                /// on every redraw.
                /// </summary>
                public unsafe NavData* navUniverse;
                public string strGameLogFile;
                public string strMapLogFile;
                public string strDMapInFile;
                public string strDMapOutFile;
                public string strURL;
                /// <summary>
                /// Multi-line text; on load its lines are joined with "\r\n", and it is saved
                /// between the [Save Data Format] and [/Save Data Format] marker lines.
                /// </summary>
                public string strSaveDataFormat;
                /// <summary>
                /// Committed map font, used by DrawMap(false) and SaveSettings.
                /// </summary>
                public Font fntMapText;
                /// <summary>
                /// Pending map font shown in the font dialog and the preview; btnOK_Click copies it
                /// into fntMapText.
                /// </summary>
                public Font fntTempMapText;
                /// <summary>
                /// The three committed colours are saved as signed ARGB integers, so White is
                /// stored as -1.
                /// </summary>
                public Color colMapText;
                public Color colLine;
                public Color colSystem;

            /// <summary>
            /// Defaults are set before LoadSettings, so any key missing from the config file keeps
            /// its default. If any step throws, the form is disposed through the base class
            /// directly and the exception is rethrown. Because that call skips this class's Dispose
            /// override, ReleaseManaged and SaveSettings do not run.
            /// </summary>
            public unsafe Settings(NavData* inUniverse)
            {
                try
                {
                    this.navUniverse = inUniverse;
                    this.strDMapInFile = "";
                    this.strDMapOutFile = "";
                    this.strGameLogFile = "";
                    this.strMapLogFile = "";
                    this.intInterval = 5000;
                    this.fntMapText = new Font(FontFamily.GenericSansSerif, 10.0f);
                    this.fntTempMapText = new Font(FontFamily.GenericSansSerif, 10.0f);
                    this.colMapText = Color.Navy;
                    this.colLine = Color.Silver;
                    this.colSystem = Color.White;
                    this.strURL = "";
                    this.intPort = 80;
                    this.strSaveDataFormat = "";
                    this.InitializeComponent();
                    this.LoadSettings();
                    this.DrawMap(false);
                }
                catch
                {
                    base.Dispose(true);
                    throw;
                }
            }

            /// <summary>
            /// Runs only on the disposing path and writes the committed fields to disk each time,
            /// even if nothing changed.
            /// </summary>
            private void ReleaseManaged()
            {
                SaveSettings();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            /// <summary>
            /// Hides the form without copying anything into the fields. The controls keep any
            /// edits, and the next OK commits them.
            /// </summary>
            public void btnCancel_Click(System.Object sender, System.EventArgs e)
            {
                this.Hide();
            }

            /// <summary>
            /// The dialog opens at the current path only when the text box names an existing file.
            /// FilterIndex is 1-based, so 1 selects the text-file filter.
            /// </summary>
            public void btnGameLogFile_Click(System.Object sender, System.EventArgs e)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                // The working folder, where the program keeps its files, stays as it was.
                dialog.RestoreDirectory = true;
                if (File.Exists(this.txtGameLogFile.Text))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(this.txtGameLogFile.Text);
                    dialog.FileName = Path.GetFileName(this.txtGameLogFile.Text);
                }
                dialog.Filter = "Text files (*.txt)|*.txt|Starwraith files (*.sw)|*.sw|All files (*.*)|*.*";
                dialog.FilterIndex = 1;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtGameLogFile.Text = dialog.FileName;
                }
            }

            /// <summary>
            /// The button's BackColor holds the pending line colour. The preview is redrawn even
            /// when the dialog is cancelled, which repaints the same colours.
            /// </summary>
            public void btnLineColour_Click(System.Object sender, System.EventArgs e)
            {
                ColorDialog dialog = new ColorDialog();
                dialog.Color = this.btnLineColour.BackColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.btnLineColour.BackColor = dialog.Color;
                }
                this.DrawMap(true);
            }

            /// <summary>
            /// The font button shows the chosen face and style at a fixed 10 points, whatever size
            /// was picked. The size itself is kept in fntTempMapText.
            /// </summary>
            public void btnMapFont_Click(System.Object sender, System.EventArgs e)
            {
                FontDialog dialog = new FontDialog();
                dialog.Font = this.fntTempMapText;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.fntTempMapText = dialog.Font;
                    this.btnMapFont.Font = new Font(this.fntTempMapText.Name, 10.0f, this.fntTempMapText.Style);
                }
                this.DrawMap(true);
            }

            /// <summary>
            /// Same pattern as the line colour: the button's BackColor holds the pending text
            /// colour until OK.
            /// </summary>
            public void btnMapFontColour_Click(System.Object sender, System.EventArgs e)
            {
                ColorDialog dialog = new ColorDialog();
                dialog.Color = this.btnMapFontColour.BackColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.btnMapFontColour.BackColor = dialog.Color;
                }
                this.DrawMap(true);
            }

            /// <summary>
            /// Unlike the colour buttons, this redraws only when a file was chosen. No FilterIndex
            /// is set, so the dialog opens on the first filter, PNG.
            /// </summary>
            public void btnMapInputFile_Click(System.Object sender, System.EventArgs e)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.RestoreDirectory = true;
                if (File.Exists(this.txtMapInputFile.Text))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(this.txtMapInputFile.Text);
                    dialog.FileName = Path.GetFileName(this.txtMapInputFile.Text);
                }
                dialog.Filter = "Portable Network Graphics (*.png)|*.png|JPEG (*.jpg)|*.jpg|All files (*.*)|*.*";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtMapInputFile.Text = dialog.FileName;
                    this.DrawMap(true);
                }
            }

            /// <summary>
            /// FilterIndex 2 opens the dialog on the "*.sw" filter rather than on text files.
            /// </summary>
            public void btnMapLogFile_Click(System.Object sender, System.EventArgs e)
            {
                OpenFileDialog dialog = new OpenFileDialog();
                dialog.RestoreDirectory = true;
                if (File.Exists(this.txtMapLogFile.Text))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(this.txtMapLogFile.Text);
                    dialog.FileName = Path.GetFileName(this.txtMapLogFile.Text);
                }
                dialog.Filter = "Text files (*.txt)|*.txt|Starwraith files (*.sw)|*.sw|All files (*.*)|*.*";
                dialog.FilterIndex = 2;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtMapLogFile.Text = dialog.FileName;
                }
            }

            /// <summary>
            /// Only records the chosen path; nothing is written to the file here.
            /// </summary>
            public void btnMapOutputFile_Click(System.Object sender, System.EventArgs e)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.RestoreDirectory = true;
                if (File.Exists(this.txtMapOutputFile.Text))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(this.txtMapOutputFile.Text);
                    dialog.FileName = Path.GetFileName(this.txtMapOutputFile.Text);
                }
                dialog.Filter = "Portable Network Graphics (*.png)|*.png|JPEG (*.jpg)|*.jpg|All files (*.*)|*.*";
                dialog.FilterIndex = 1;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.txtMapOutputFile.Text = dialog.FileName;
                }
            }

            /// <summary>
            /// Commits every control value into the public fields and hides the form. Text that
            /// fails to convert falls back to a default and is logged.
            /// </summary>
            public void btnOK_Click(System.Object sender, System.EventArgs e)
            {
                this.strDMapInFile = this.txtMapInputFile.Text;
                this.strDMapOutFile = this.txtMapOutputFile.Text;
                this.strGameLogFile = this.txtGameLogFile.Text;
                this.strMapLogFile = this.txtMapLogFile.Text;
                try
                {
                    // The text is read as seconds and scaled to milliseconds, then truncated by
                    // the cast. For example, "2.5" gives 2500, and "0.0015" gives 1.5, which
                    // becomes 1.
                    this.intInterval = (int)(Convert.ToDouble(this.txtGameLogUpdate.Text) * 1000.0);
                }
                catch (Exception ex)
                {
                    this.intInterval = 5000;
                    Module1.DebugFile("Invalid interval '" + this.txtGameLogUpdate.Text + "' specified, defaulted to 5000 (" + ex.Message + ")");
                }
                try
                {
                    this.intPort = Convert.ToInt32(this.txtPort.Text);
                }
                catch (Exception ex)
                {
                    this.intPort = 80;
                    Module1.DebugFile("Invalid port '" + this.txtPort.Text + "' specified, defaulted to 80 (" + ex.Message + ")");
                }
                // Both fields now reference the same Font instance.
                this.fntMapText = this.fntTempMapText;
                this.colMapText = this.btnMapFontColour.BackColor;
                this.colLine = this.btnLineColour.BackColor;
                this.colSystem = this.btnSystemColour.BackColor;
                this.strURL = this.txtURL.Text;
                this.strSaveDataFormat = this.txtSavedataFormat.Text;
                this.Hide();
            }

            public void btnSystemColour_Click(System.Object sender, System.EventArgs e)
            {
                ColorDialog dialog = new ColorDialog();
                dialog.Color = this.btnSystemColour.BackColor;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    this.btnSystemColour.BackColor = dialog.Color;
                }
                this.DrawMap(true);
            }

            /// <summary>
            /// With fromForm true, the pending control values are drawn, so the preview shows
            /// unsaved edits. With false, the committed fields are drawn, as in the constructor.
            /// The area size comes from Module1, and the offsets are minus half of that size.
            /// </summary>
            public unsafe void DrawMap(bool fromForm)
            {
                string inputFile = null;

                float width = Module1.AreaWidth;
                float height = Module1.AreaHeight;

                // Disposed at the end of this method, after RenderMap has produced the new image.
                MapGraphics graphics = new MapGraphics(0.1f, 0.1f, -width / 2.0f, -height / 2.0f, width, height);
                if (fromForm)
                {
                    graphics.fntMapText = this.fntTempMapText;
                    graphics.colMapText = this.btnMapFontColour.BackColor;
                    graphics.colLine = this.btnLineColour.BackColor;
                    graphics.colSystem = this.btnSystemColour.BackColor;
                    inputFile = this.txtMapInputFile.Text;
                }
                else
                {
                    graphics.fntMapText = this.fntMapText;
                    graphics.colMapText = this.colMapText;
                    graphics.colLine = this.colLine;
                    graphics.colSystem = this.colSystem;
                    inputFile = this.strDMapInFile;
                }
                // With no map input file, or one that is not there any more, nothing is rendered
                // and the previous preview image stays.
                if (File.Exists(inputFile.Replace("\\", "\\\\")))
                {
                    // Each backslash in the path is doubled before it is passed on, so
                    // "C:\maps\a.png" becomes "C:\\maps\\a.png". The previous preview is
                    // released once the new one is shown.
                    Image previous = this.imgMap.Image;
                    this.imgMap.Image = graphics.RenderMap(this.navUniverse, inputFile.Replace("\\", "\\\\"));
                    if (previous != null)
                    {
                        previous.Dispose();
                    }
                }
                graphics.Dispose();
            }

            /// <summary>
            /// Each line is split at its first '=' into a key and a value, so a value may itself
            /// contain '='. For example, "URL=a=b" sets strURL to "a=b". Headers such as
            /// "[Settings]" and any unknown keys match nothing and are ignored.
            /// </summary>
            public void LoadSettings()
            {
                string[] parts = null;
                FontStyle fontStyle = FontStyle.Regular;
                string line;
                StreamReader reader = null;
                StreamReader navReader = null;
                string fontFace = null;
                float fontSize = -1.0f;

                // A relative name, so the file is looked up in the current working directory.
                if (File.Exists("map log.cfg"))
                {
                    char[] separator = new char[] { '=' };
                    {
                        fontFace = "";
                        fontSize = -1.0f;
                        fontStyle = FontStyle.Regular;
                        // The file is closed after the loop, also when a value fails to convert.
                        using (reader = File.OpenText("map log.cfg"))
                        while (!reader.EndOfStream)
                        {
                            line = reader.ReadLine();
                            parts = line.Split(separator, 2);
                            if (parts[0] == "Game Output File" && parts.Length >= 2)
                            {
                                this.strGameLogFile = parts[1];
                            }
                            if (parts[0] == "Map Log File" && parts.Length >= 2)
                            {
                                this.strMapLogFile = parts[1];
                            }
                            if (parts[0] == "Dynamic Map Input File" && parts.Length >= 2)
                            {
                                this.strDMapInFile = parts[1];
                            }
                            if (parts[0] == "Dynamic Map Output File" && parts.Length >= 2)
                            {
                                this.strDMapOutFile = parts[1];
                            }
                            if (parts[0] == "Output Interval" && parts.Length >= 2)
                            {
                                // Read back as the raw millisecond count that SaveSettings wrote,
                                // for example "2500".
                                this.intInterval = Convert.ToInt32(parts[1]);
                            }
                            if (parts[0] == "URL" && parts.Length >= 2)
                            {
                                this.strURL = parts[1];
                            }
                            if (parts[0] == "Port" && parts.Length >= 2)
                            {
                                this.intPort = Convert.ToInt32(parts[1]);
                            }
                            if (parts[0] == "Map Font Face" && parts.Length >= 2)
                            {
                                fontFace = parts[1];
                            }
                            // The font flag keys below need no value; the key alone sets the flag.
                            // The size and style are only collected here, and the Font is built
                            // after the loop.
                            if (parts[0] == "Map Font Size")
                            {
                                fontSize = Convert.ToSingle(parts[1]);
                            }
                            if (parts[0] == "Map Font Underline")
                            {
                                fontStyle |= FontStyle.Underline;
                            }
                            if (parts[0] == "Map Font Italic")
                            {
                                fontStyle |= FontStyle.Italic;
                            }
                            if (parts[0] == "Map Font Bold")
                            {
                                fontStyle |= FontStyle.Bold;
                            }
                            if (parts[0] == "Map Font Strikeout")
                            {
                                fontStyle |= FontStyle.Strikeout;
                            }
                            if (parts[0] == "Map Font Color" && parts.Length >= 2)
                            {
                                // Parses the signed integer written by Color.ToArgb; for example,
                                // -1 gives opaque white.
                                this.colMapText = Color.FromArgb(Convert.ToInt32(parts[1]));
                            }
                            if (parts[0] == "Line Color" && parts.Length >= 2)
                            {
                                this.colLine = Color.FromArgb(Convert.ToInt32(parts[1]));
                            }
                            if (parts[0] == "System Color" && parts.Length >= 2)
                            {
                                this.colSystem = Color.FromArgb(Convert.ToInt32(parts[1]));
                            }
                            // The lines after the header, up to the closing marker, are read here.
                            // For example, the saved lines "A", "B", "[/Save Data Format]" give
                            // "A\r\nB". An empty format, saved as an empty line followed by the
                            // marker, gives "". If the first line read is the last line of the
                            // file, the block is skipped.
                            if (parts[0] == "[Save Data Format]")
                            {
                                line = reader.ReadLine();
                                if (!reader.EndOfStream)
                                {
                                    this.strSaveDataFormat = "";
                                    if (line != "[/Save Data Format]")
                                    {
                                        this.strSaveDataFormat = line;
                                    }
                                    while (line != "[/Save Data Format]" && !reader.EndOfStream)
                                    {
                                        line = reader.ReadLine();
                                        if (line != "[/Save Data Format]")
                                        {
                                            this.strSaveDataFormat = this.strSaveDataFormat + "\r\n" + line;
                                        }
                                    }
                                }
                            }
                        }
                        try
                        {
                            // The font is replaced only when both a face and a size were read;
                            // otherwise the default 10-point sans-serif font stays. A face the
                            // system rejects is logged, and the previous font is kept.
                            if (fontFace != "" && fontSize > -1.0)
                            {
                                this.fntMapText = new Font(fontFace, fontSize, fontStyle);
                            }
                        }
                        catch (Exception ex)
                        {
                            Module1.DebugFile(ex.Message);
                        }
                    }
                }
                else
                {
                    // Without a config file, the form is shown at once, during construction.
                    // navsettings.txt supplies the map log path on its first line and the game log
                    // path on its second.
                    base.Show();
                    try
                    {
                        using (navReader = File.OpenText("navsettings.txt"))
                        {
                            if (!navReader.EndOfStream)
                            {
                                this.strMapLogFile = navReader.ReadLine();
                            }
                            if (!navReader.EndOfStream)
                            {
                                this.strGameLogFile = navReader.ReadLine();
                            }
                            navReader.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        Module1.DebugFile(ex.Message);
                    }
                }
                // Copies the committed values into the controls, so pending and committed values
                // match after loading. The interval is shown in seconds, so 5000 appears as "5".
                this.txtGameLogFile.Text = this.strGameLogFile;
                this.txtMapLogFile.Text = this.strMapLogFile;
                this.txtGameLogUpdate.Text = Convert.ToString(this.intInterval / 1000.0);
                this.txtMapInputFile.Text = this.strDMapInFile;
                this.txtMapOutputFile.Text = this.strDMapOutFile;
                this.txtURL.Text = this.strURL;
                this.txtPort.Text = System.Convert.ToString(this.intPort);
                this.txtSavedataFormat.Text = this.strSaveDataFormat;
                this.fntTempMapText = this.fntMapText;
                this.btnMapFontColour.BackColor = this.colMapText;
                this.btnLineColour.BackColor = this.colLine;
                this.btnSystemColour.BackColor = this.colSystem;
            }

            /// <summary>
            /// Overwrites "map log.cfg" in the key=value layout that LoadSettings reads. Section
            /// headers are written but ignored on load, and font flags are written only when set. A
            /// multi-line format is written as is, so its lines stay between the two markers.
            /// </summary>
            public void SaveSettings()
            {
                StreamWriter writer = File.CreateText("map log.cfg");

                writer.WriteLine("[Settings]");
                writer.WriteLine("Output Interval=" + this.intInterval);
                writer.WriteLine("URL=" + this.strURL);
                writer.WriteLine("Port=" + this.intPort);
                writer.WriteLine("Game Output File=" + this.strGameLogFile);
                writer.WriteLine("Map Log File=" + this.strMapLogFile);
                writer.WriteLine("[Dynamic Map Configuration]");
                writer.WriteLine("Dynamic Map Input File=" + this.strDMapInFile);
                writer.WriteLine("Dynamic Map Output File=" + this.strDMapOutFile);
                writer.WriteLine("Map Font Face=" + this.fntMapText.Name);
                writer.WriteLine("Map Font Size=" + System.Convert.ToString(this.fntMapText.Size));
                if (this.fntMapText.Underline)
                {
                    writer.WriteLine("Map Font Underline");
                }
                if (this.fntMapText.Italic)
                {
                    writer.WriteLine("Map Font Italic");
                }
                if (this.fntMapText.Bold)
                {
                    writer.WriteLine("Map Font Bold");
                }
                if (this.fntMapText.Strikeout)
                {
                    writer.WriteLine("Map Font Strikeout");
                }
                writer.WriteLine("Map Font Color=" + this.colMapText.ToArgb());
                writer.WriteLine("Line Color=" + this.colLine.ToArgb());
                writer.WriteLine("System Color=" + this.colSystem.ToArgb());
                writer.WriteLine("[Save Data Format]");
                writer.WriteLine(this.strSaveDataFormat);
                writer.WriteLine("[/Save Data Format]");
                writer.Close();
            }

            /// <summary>
            /// Builds the General, Connection and Dynamic Map tabs and wires each button to its
            /// handler. With no control box, the form is left through OK, or through Cancel, which
            /// also answers Escape as the form's CancelButton.
            /// </summary>
            private void InitializeComponent()
            {
                this.btnCancel = new Button();
                this.btnOK = new Button();
                this.tabMap = new TabPage();
                this.imgMap = new PictureBox();
                this.btnSystemColour = new Button();
                this.btnLineColour = new Button();
                this.btnMapFontColour = new Button();
                this.btnMapFont = new Button();
                this.btnMapOutputFile = new Button();
                this.txtMapOutputFile = new TextBox();
                this.lblMapOutputFile = new Label();
                this.btnMapInputFile = new Button();
                this.txtMapInputFile = new TextBox();
                this.lblMapInputFile = new Label();
                this.tabConnection = new TabPage();
                this.btnGetProcessing = new Button();
                this.txtSavedataFormat = new TextBox();
                this.txtPort = new TextBox();
                this.txtURL = new TextBox();
                this.lblProcessing = new Label();
                this.lblPortComment = new Label();
                this.lblConnectionDescription = new Label();
                this.lblPort = new Label();
                this.lblURL = new Label();
                this.tabcSettings = new TabControl();
                this.tabGeneral = new TabPage();
                this.btnMapLogFile = new Button();
                this.btnGameLogFile = new Button();
                this.lblMapLogFile = new Label();
                this.txtMapLogFile = new TextBox();
                this.txtGameLogFile = new TextBox();
                this.txtGameLogUpdate = new TextBox();
                this.lblGameLogFile = new Label();
                this.lblGameLogUpdate = new Label();
                this.lblGeneralDescription = new Label();
                this.tabMap.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)this.imgMap).BeginInit();
                this.tabConnection.SuspendLayout();
                this.tabcSettings.SuspendLayout();
                this.tabGeneral.SuspendLayout();
                this.SuspendLayout();
                //Button objects....
                btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                btnCancel.DialogResult = DialogResult.Cancel;
                btnCancel.Location = new Point(229, 337);
                btnCancel.Name = "btnCancel";
                btnCancel.Size = new Size(72, 25);
                btnCancel.TabIndex = 1;
                btnCancel.Text = "Cancel";
                btnCancel.UseVisualStyleBackColor = true;
                btnCancel.Click += new EventHandler(btnCancel_Click);
                btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                btnOK.Location = new Point(307, 337);
                btnOK.Name = "btnOK";
                btnOK.Size = new Size(59, 25);
                btnOK.TabIndex = 2;
                btnOK.Text = "OK";
                btnOK.UseVisualStyleBackColor = true;
                btnOK.Click += new EventHandler(btnOK_Click);
                
                //TabPage objects...
                tabMap.Controls.Add(this.imgMap);
                tabMap.Controls.Add(this.btnSystemColour);
                tabMap.Controls.Add(this.btnLineColour);
                tabMap.Controls.Add(this.btnMapFontColour);
                tabMap.Controls.Add(this.btnMapFont);
                tabMap.Controls.Add(this.btnMapOutputFile);
                tabMap.Controls.Add(this.txtMapOutputFile);
                tabMap.Controls.Add(this.lblMapOutputFile);
                tabMap.Controls.Add(this.btnMapInputFile);
                tabMap.Controls.Add(this.txtMapInputFile);
                tabMap.Controls.Add(this.lblMapInputFile);
                this.tabMap.Location = new System.Drawing.Point(4, 22);
                this.tabMap.Name = "tabMap";
                tabMap.Padding = new System.Windows.Forms.Padding(3);
                this.tabMap.Size = new System.Drawing.Size(353, 304);
                this.tabMap.TabIndex = 2;
                this.tabMap.Text = "Dynamic Map";
                this.tabMap.UseVisualStyleBackColor = true;

                //Image stuff
                this.imgMap.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.imgMap.Location = new System.Drawing.Point(177, 82);
                this.imgMap.Name = "imgMap";
                this.imgMap.Size = new System.Drawing.Size(166, 216);
                this.imgMap.SizeMode = PictureBoxSizeMode.Zoom;
                this.imgMap.TabIndex = 22;
                this.imgMap.TabStop = false;

                //button stuff
                this.btnSystemColour.BackColor = Color.White;
                this.btnSystemColour.Location = new System.Drawing.Point(140, 152);
                this.btnSystemColour.Name = "btnSystemColour";
                this.btnSystemColour.Size = new System.Drawing.Size(31, 29);
                this.btnSystemColour.TabIndex = 21;
                this.btnSystemColour.UseVisualStyleBackColor = false;
                btnSystemColour.Click += new EventHandler(btnSystemColour_Click);
                
                this.btnLineColour.BackColor = Color.White;
                this.btnLineColour.Location = new System.Drawing.Point(140, 117);
                this.btnLineColour.Name = "btnLineColour";
                this.btnLineColour.Size = new System.Drawing.Size(31, 29);
                this.btnLineColour.TabIndex = 20;
                this.btnLineColour.UseVisualStyleBackColor = false;
                btnLineColour.Click += new EventHandler(btnLineColour_Click);

                this.btnMapFontColour.BackColor = Color.White;
                this.btnMapFontColour.Location = new System.Drawing.Point(140, 82);
                this.btnMapFontColour.Name = "btnMapFontColour";
                this.btnMapFontColour.Size = new System.Drawing.Size(31, 29);
                this.btnMapFontColour.TabIndex = 19;
                this.btnMapFontColour.UseVisualStyleBackColor = false;
                btnMapFontColour.Click += new EventHandler(btnMapFontColour_Click);
                this.btnMapFont.Location = new System.Drawing.Point(10, 82);
                this.btnMapFont.Name = "btnMapFont";
                this.btnMapFont.Size = new System.Drawing.Size(124, 29);
                this.btnMapFont.TabIndex = 18;
                btnMapFont.Text = "Map Font";
                this.btnMapFont.UseVisualStyleBackColor = true;
                btnMapFont.Click += new EventHandler(btnMapFont_Click);
                this.btnMapOutputFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.btnMapOutputFile.Location = new System.Drawing.Point(319, 56);
                this.btnMapOutputFile.Name = "btnMapOutputFile";
                this.btnMapOutputFile.Size = new System.Drawing.Size(24, 20);
                this.btnMapOutputFile.TabIndex = 17;
                this.btnMapOutputFile.Text = "...";
                this.btnMapOutputFile.UseVisualStyleBackColor = true;
                btnMapOutputFile.Click += new EventHandler(btnMapOutputFile_Click);
                this.txtMapOutputFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.txtMapOutputFile.Location = new System.Drawing.Point(106, 56);
                this.txtMapOutputFile.Name = "txtMapOutputFile";
                this.txtMapOutputFile.Size = new System.Drawing.Size(207, 20);
                this.txtMapOutputFile.TabIndex = 15;
                this.lblMapOutputFile.AutoSize = true;
                this.lblMapOutputFile.Location = new System.Drawing.Point(7, 59);
                this.lblMapOutputFile.Name = "lblMapOutputFile";
                this.lblMapOutputFile.Size = new System.Drawing.Size(82, 13);
                this.lblMapOutputFile.TabIndex = 16;
                this.lblMapOutputFile.Text = "Map Output File";
                this.btnMapInputFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.btnMapInputFile.Location = new System.Drawing.Point(319, 30);
                this.btnMapInputFile.Name = "btnMapInputFile";
                this.btnMapInputFile.Size = new System.Drawing.Size(24, 20);
                this.btnMapInputFile.TabIndex = 14;
                this.btnMapInputFile.Text = "...";
                this.btnMapInputFile.UseVisualStyleBackColor = true;
                btnMapInputFile.Click += new EventHandler(btnMapInputFile_Click);
                this.txtMapInputFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.txtMapInputFile.Location = new Point(106, 30);
                this.txtMapInputFile.Name = "txtMapInputFile";
                this.txtMapInputFile.Size = new Size(207, 20);
                this.txtMapInputFile.TabIndex = 12;
                this.lblMapInputFile.AutoSize = true;
                this.lblMapInputFile.Location = new Point(7, 33);
                this.lblMapInputFile.Name = "lblMapInputFile";
                this.lblMapInputFile.Size = new Size(74, 13);
                this.lblMapInputFile.TabIndex = 13;
                this.lblMapInputFile.Text = "Map Input File";
                this.tabConnection.Controls.Add(this.btnGetProcessing);
                this.tabConnection.Controls.Add(this.txtSavedataFormat);
                this.tabConnection.Controls.Add(this.txtPort);
                this.tabConnection.Controls.Add(this.txtURL);
                this.tabConnection.Controls.Add(this.lblProcessing);
                this.tabConnection.Controls.Add(this.lblPortComment);
                this.tabConnection.Controls.Add(this.lblConnectionDescription);
                this.tabConnection.Controls.Add(this.lblPort);
                this.tabConnection.Controls.Add(this.lblURL);
                this.tabConnection.Location = new Point(4, 22);
                this.tabConnection.Name = "tabConnection";
                tabConnection.Padding = new System.Windows.Forms.Padding(3);
                this.tabConnection.Size = new Size(353, 304);
                this.tabConnection.TabIndex = 1;
                this.tabConnection.Text = "Connection";
                this.tabConnection.UseVisualStyleBackColor = true;
                this.btnGetProcessing.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.btnGetProcessing.Enabled = false;
                this.btnGetProcessing.Location = new Point(243, 103);
                this.btnGetProcessing.Name = "btnGetProcessing";
                this.btnGetProcessing.Size = new Size(102, 23);
                this.btnGetProcessing.TabIndex = 8;
                this.btnGetProcessing.Text = "Get from Server";
                this.btnGetProcessing.UseVisualStyleBackColor = true;
                this.txtSavedataFormat.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.txtSavedataFormat.Location = new Point(6, 129);
                this.txtSavedataFormat.Multiline = true;
                this.txtSavedataFormat.Name = "txtSavedataFormat";
                this.txtSavedataFormat.Size = new Size(339, 167);
                this.txtSavedataFormat.TabIndex = 7;
                this.txtSavedataFormat.AcceptsReturn = true;
                this.txtPort.Location = new Point(44, 81);
                this.txtPort.Name = "txtPort";
                this.txtPort.Size = new Size(50, 20);
                this.txtPort.TabIndex = 1;
                this.txtURL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.txtURL.Location = new Point(44, 55);
                this.txtURL.Name = "txtURL";
                this.txtURL.Size = new Size(301, 20);
                this.txtURL.TabIndex = 0;
                this.lblProcessing.AutoSize = true;
                this.lblProcessing.Location = new Point(3, 113);
                this.lblProcessing.Name = "lblProcessing";
                this.lblProcessing.Size = new Size(120, 13);
                this.lblProcessing.TabIndex = 6;
                this.lblProcessing.Text = "Savedata upload format";
                this.lblPortComment.AutoSize = true;
                this.lblPortComment.Location = new Point(100, 84);
                this.lblPortComment.Name = "lblPortComment";
                this.lblPortComment.Size = new Size(137, 13);
                this.lblPortComment.TabIndex = 5;
                this.lblPortComment.Text = "Generally, this should be 80";
                this.lblConnectionDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.lblConnectionDescription.Location = new Point(6, 3);
                this.lblConnectionDescription.Name = "lblConnectionDescription";
                this.lblConnectionDescription.Size = new Size(339, 45);
                this.lblConnectionDescription.TabIndex = 4;
                this.lblConnectionDescription.Text = "This section is used to configure a HTTP connection with a web server. Discoveries can be uploaded along with player information.";
                this.lblPort.AutoSize = true;
                this.lblPort.Location = new Point(6, 84);
                this.lblPort.Name = "lblPort";
                this.lblPort.Size = new Size(26, 13);
                this.lblPort.TabIndex = 3;
                this.lblPort.Text = "Port";
                this.lblURL.AutoSize = true;
                this.lblURL.Location = new Point(6, 58);
                this.lblURL.Name = "lblURL";
                this.lblURL.Size = new Size(38, 13);
                this.lblURL.TabIndex = 2;
                this.lblURL.Text = "http://";
                this.tabcSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.tabcSettings.Controls.Add(this.tabGeneral);
                this.tabcSettings.Controls.Add(this.tabConnection);
                this.tabcSettings.Controls.Add(this.tabMap);
                this.tabcSettings.Location = new Point(5, 5);
                this.tabcSettings.Name = "tabcSettings";
                this.tabcSettings.SelectedIndex = 0;
                this.tabcSettings.Size = new Size(361, 330);
                this.tabcSettings.TabIndex = 0;
                this.tabGeneral.Controls.Add(this.btnMapLogFile);
                this.tabGeneral.Controls.Add(this.btnGameLogFile);
                this.tabGeneral.Controls.Add(this.lblMapLogFile);
                this.tabGeneral.Controls.Add(this.txtMapLogFile);
                this.tabGeneral.Controls.Add(this.txtGameLogFile);
                this.tabGeneral.Controls.Add(this.txtGameLogUpdate);
                this.tabGeneral.Controls.Add(this.lblGameLogFile);
                this.tabGeneral.Controls.Add(this.lblGameLogUpdate);
                this.tabGeneral.Controls.Add(this.lblGeneralDescription);
                this.tabGeneral.Location = new Point(4, 22);
                this.tabGeneral.Name = "tabGeneral";
                tabGeneral.Padding = new System.Windows.Forms.Padding(3);
                this.tabGeneral.Size = new Size(353, 304);
                this.tabGeneral.TabIndex = 0;
                this.tabGeneral.Text = "General";
                this.tabGeneral.UseVisualStyleBackColor = true;
                this.btnMapLogFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.btnMapLogFile.Location = new Point(323, 91);
                this.btnMapLogFile.Name = "btnMapLogFile";
                this.btnMapLogFile.Size = new Size(24, 20);
                this.btnMapLogFile.TabIndex = 13;
                this.btnMapLogFile.Text = "...";
                this.btnMapLogFile.UseVisualStyleBackColor = true;
                btnMapLogFile.Click += new EventHandler(btnMapLogFile_Click);
                this.btnGameLogFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                this.btnGameLogFile.Location = new Point(323, 39);
                this.btnGameLogFile.Name = "btnGameLogFile";
                this.btnGameLogFile.Size = new Size(24, 20);
                this.btnGameLogFile.TabIndex = 11;
                this.btnGameLogFile.Text = "...";
                this.btnGameLogFile.UseVisualStyleBackColor = true;
                btnGameLogFile.Click += new EventHandler(btnGameLogFile_Click);
                this.lblMapLogFile.AutoSize = true;
                this.lblMapLogFile.Location = new Point(11, 94);
                this.lblMapLogFile.Name = "lblMapLogFile";
                this.lblMapLogFile.Size = new Size(68, 13);
                this.lblMapLogFile.TabIndex = 10;
                this.lblMapLogFile.Text = "Map Log File";
                this.txtMapLogFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.txtMapLogFile.Location = new Point(110, 91);
                this.txtMapLogFile.Name = "txtMapLogFile";
                this.txtMapLogFile.Size = new Size(207, 20);
                this.txtMapLogFile.TabIndex = 9;
                this.txtGameLogFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.txtGameLogFile.Location = new Point(110, 39);
                this.txtGameLogFile.Name = "txtGameLogFile";
                this.txtGameLogFile.Size = new Size(207, 20);
                this.txtGameLogFile.TabIndex = 7;
                this.txtGameLogUpdate.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.txtGameLogUpdate.Location = new Point(110, 65);
                this.txtGameLogUpdate.Name = "txtGameLogUpdate";
                this.txtGameLogUpdate.Size = new Size(207, 20);
                this.txtGameLogUpdate.TabIndex = 0;
                this.lblGameLogFile.AutoSize = true;
                this.lblGameLogFile.Location = new Point(11, 42);
                this.lblGameLogFile.Name = "lblGameLogFile";
                this.lblGameLogFile.Size = new Size(89, 13);
                this.lblGameLogFile.TabIndex = 8;
                this.lblGameLogFile.Text = "Game Output File";
                this.lblGameLogUpdate.AutoSize = true;
                this.lblGameLogUpdate.Location = new Point(11, 68);
                this.lblGameLogUpdate.Name = "lblGameLogUpdate";
                this.lblGameLogUpdate.Size = new Size(93, 13);
                this.lblGameLogUpdate.TabIndex = 6;
                this.lblGameLogUpdate.Text = "Update (Seconds)";
                this.lblGeneralDescription.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                this.lblGeneralDescription.Location = new Point(3, 3);
                this.lblGeneralDescription.Name = "lblGeneralDescription";
                this.lblGeneralDescription.Size = new Size(347, 19);
                this.lblGeneralDescription.TabIndex = 5;
                this.lblGeneralDescription.Text = "Specify files and main settings";  

                this.AutoScaleDimensions = new SizeF(6.0f, 13.0f);
                this.AutoScaleMode = AutoScaleMode.Font;
                this.CancelButton = this.btnCancel;
                this.ClientSize = new Size(372, 368);
                this.ControlBox = false;
                this.Controls.Add(this.btnOK);
                this.Controls.Add(this.btnCancel);
                this.Controls.Add(this.tabcSettings);
                this.Name = "Settings";
                this.StartPosition = FormStartPosition.CenterParent;
                this.Text = "Settings";
                this.TopMost = true;
                this.tabMap.ResumeLayout(false);
                this.tabMap.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)this.imgMap).EndInit();
                this.tabConnection.ResumeLayout(false);
                this.tabConnection.PerformLayout();
                this.tabcSettings.ResumeLayout(false);
                this.tabGeneral.ResumeLayout(false);
                this.tabGeneral.PerformLayout();
                this.ResumeLayout(false);
            }

            /// <summary>
            /// On the disposing path, the settings are saved first, and the base dispose runs in
            /// finally so the controls are still released if the save throws. The finalizer path,
            /// with disposing false, saves nothing.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    try
                    {
                        this.ReleaseManaged();
                    }
                    finally
                    {
                        base.Dispose(true);
                    }
                }
                else
                {
                    base.Dispose(false);
                }
            }
            /// <summary>
            /// Created in InitializeComponent. The BackColor of the three colour buttons doubles as
            /// the pending colour values.
            /// </summary>
            private PictureBox imgMap;
            private Button btnLineColour;
            private Button btnSystemColour;
            private Button btnCancel;
            private Button btnOK;
            private Button btnMapFont;
            private Button btnMapFontColour;
            private TabPage tabMap;
            private TabPage tabConnection;
            private Button btnGetProcessing;
            private TextBox txtSavedataFormat;
            private TextBox txtPort;
            private TextBox txtURL;
            private Label lblProcessing;
            private Label lblPortComment;
            private Label lblConnectionDescription;
            private Label lblPort;
            private Label lblURL;
            private TabControl tabcSettings;
            private TabPage tabGeneral;
            private Label lblMapLogFile;
            private TextBox txtMapLogFile;
            private TextBox txtGameLogFile;
            private TextBox txtGameLogUpdate;
            private Label lblGameLogFile;
            private Label lblGameLogUpdate;
            private Label lblGeneralDescription;
            private Button btnMapLogFile;
            private Button btnGameLogFile;
            private Button btnMapOutputFile;
            private TextBox txtMapOutputFile;
            private Label lblMapOutputFile;
            private Button btnMapInputFile;
            private TextBox txtMapInputFile;
            private Label lblMapInputFile;
            /// <summary>
            /// Disposed in ReleaseManaged only when it is non-null.
            /// </summary>
            private System.ComponentModel.Container components;
            }

}

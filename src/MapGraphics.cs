using System;
using System.Drawing;

internal partial class MapGraphics : IDisposable
{
    private float xBorder;

    private float yBorder;

    private float xStart;

    private float yStart;

    private float xScale;

    private float yScale;

    public Font fntMapText = null;

    private Font fntDefault = null;

    public Color colMapText = Color.Navy;

    public Color colLine = Color.Silver;

    public Color colSystem = Color.White;

    public MapGraphics(float inXBorder, float inYBorder, float inXStart, float inYStart, float inXScale, float inYScale)
    {
        this.xBorder = inXBorder;
        this.yBorder = inYBorder;
        this.xStart = inXStart;
        this.yStart = inYStart;
        this.xScale = inXScale;
        this.yScale = inYScale;
        // Callers may put their own font in fntMapText, so Dispose releases this one, made here.
        this.fntDefault = new Font(FontFamily.GenericSansSerif, 10f);
        this.fntMapText = this.fntDefault;
    }

    /// <summary>
    /// Saves to whatever format Image.Save picks for destFile; this overload throws on a null
    /// image, so the inner RenderMap must return one. The image is disposed once saved.
    /// </summary>
    public unsafe void RenderMap(NavData* inNav, string sourceFile, string destFile)
    {
        Image image = this.RenderMap(inNav, sourceFile);
        image.Save(destFile);
        image.Dispose();
    }

    /// <summary>
    /// Draws the universe over a copy of the image in sourceFile: each Jump as a line in colLine
    /// from its gate, each System as a mark in colSystem with its name in fntMapText and
    /// colMapText. The map is seen from above (X across, Z up), in sectors, from xStart and
    /// yStart over xScale and yScale, inside borders that are fractions of the image.
    /// </summary>
    public unsafe Image RenderMap(NavData* inNav, string sourceFile)
    {
        Image image = null;
        using (Image source = Image.FromFile(sourceFile))
        {
            image = new Bitmap(source);
        }
        using (Graphics graphics = Graphics.FromImage(image))
        using (Pen line = new Pen(this.colLine))
        using (Brush system = new SolidBrush(this.colSystem))
        using (Brush text = new SolidBrush(this.colMapText))
        {
            for (int i = 0; i < Module1.GetNavEntryCount(inNav); i++)
            {
                NavEntry* nav = Module1.GetNavEntryAt(inNav, i);
                PointF point = this.MapPoint(nav, image.Size);
                if (new string(nav->Type) == "Jump" && nav->Parent != null)
                {
                    graphics.DrawLine(line, this.MapPoint(nav->Parent, image.Size), point);
                }
                if (new string(nav->Type) == "System")
                {
                    graphics.FillEllipse(system, point.X - 3f, point.Y - 3f, 6f, 6f);
                    graphics.DrawString(new string(nav->Name), this.fntMapText, text, point.X + 4f, point.Y - 4f);
                }
            }
        }
        return image;
    }

    private unsafe PointF MapPoint(NavEntry* inNav, Size size)
    {
        Pos place;
        Module1.GetNavEntryAbsolute(inNav, &place);
        float x = ((float)(place.X / Module1.LargeLimit) - this.xStart) / this.xScale;
        float y = ((float)(place.Z / Module1.LargeLimit) - this.yStart) / this.yScale;
        return new PointF(size.Width * (this.xBorder + x * (1f - 2f * this.xBorder)), size.Height * (1f - this.yBorder - y * (1f - 2f * this.yBorder)));
    }

    private void ReleaseManaged()
    {
        this.fntDefault.Dispose();
    }

    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.ReleaseManaged();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        // Stops a finalizer from running twice.
        GC.SuppressFinalize(this);
    }
}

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
        // Created on every instance but not released by Dispose, which only reaches the empty
        // ReleaseManaged.
        this.fntMapText = new Font(FontFamily.GenericSansSerif, 10f);
    }

    /// <summary>
    /// Saves to whatever format Image.Save picks for destFile; this overload throws on a null
    /// image, so the inner RenderMap must return one. The image is not disposed here.
    /// </summary>
    public unsafe void RenderMap(NavData* inNav, string sourceFile, string destFile)
    {
        Image image = null;
        image = this.RenderMap(inNav, sourceFile);
        image.Save(destFile);
    }

    private void ReleaseManaged()
    {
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

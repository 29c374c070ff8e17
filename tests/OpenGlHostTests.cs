using System;
using System.Windows.Forms;
using Graphics3D.OpenGL;
using Support;
using Xunit;

/// <summary>
/// A plain form (no GraphicsControl) with a RenderContext2 on it, current on this thread through
/// the Win32 stand-in, and the GL delegates loaded. RenderContext2's constructor loads them only
/// when a hidden flag says so (it is 0 here), so LoadEntryPoints() is called here.
/// </summary>
sealed class GlWindow : IDisposable
{
    public readonly Form Form = new Form { Width = 64, Height = 64 };
    public readonly RenderContext2 Context;

    public GlWindow()
    {
        Form.Show();
        Application.DoEvents();
        Context = new RenderContext2(Form);
        GlFunctionDelegates.LoadEntryPoints();
    }

    public void Dispose()
    {
        Context.Dispose();
        Form.Dispose();
    }
}

public class OpenGlHostTests
{
    // Job: the OpenGL host. A colour cleared with GlApi reads back from the back buffer (before
    // any swap).
    [Fact]
    public void ContextOnFormClearsAndReadsBack()
    {
        using (var gl = new GlWindow())
        {
            Assert.True(gl.Context.GlContext != 0);
            GlApi.ClearColor(1f, 0.5f, 0f, 1f);
            GlApi.Clear(GlApi.GL_COLOR_BUFFER_BIT);
            GlApi.Finish();
            var pixel = new byte[4];
            GlApi.ReadPixels(1, 1, 1, 1, 0x1908 /* GL_RGBA */, 0x1401 /* GL_UNSIGNED_BYTE */, pixel);
            Assert.Equal(0, GlApi.GetError());
            Assert.Equal(new byte[] { 255, 128, 0, 255 }, pixel);
        }
    }
}

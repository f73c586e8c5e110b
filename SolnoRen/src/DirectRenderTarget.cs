/*
 * Presents a native 3D context in WPF by making a D3DImage the source of the given ImageBrush. The
 * constructor creates the D3DImage, subscribes to changes in its front-buffer availability and
 * sets it on the brush. IsReady then reports whether that image exists and its front buffer can be
 * used, and Dispose detaches any back buffer from it.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using cscontext3d;

/// <summary>
/// Render target wrapper
/// </summary>
internal class DirectRenderTarget
{
    internal DirectRenderTarget(ManagedContext context3d, ImageBrush image)
    {
        this.Context3D = context3d;
        this.Image = image;
        
        // Create new 3d target if necessary
        if (!HasTarget)
        {
            // D3dimage is still null when this runs, so HasTarget is false and a new D3DImage is
            // created on every construction.
            this.D3dimage = new D3DImage();
            D3dimage.IsFrontBufferAvailableChanged += new
                DependencyPropertyChangedEventHandler(OnIsFrontBufferAvailableChanged);

            // Set D3D image
            image.ImageSource = this.D3dimage;
        }
    }

    /// <summary>
    /// D3D image target
    /// </summary>
    private D3DImage D3dimage
    {
        get;
        set;
    }

    private ManagedContext Context3D
    {
        get;
        set;
    }

    private ImageBrush Image
    {
        get;
        set;
    }

    internal bool HasTarget
    {
        get
        {
            return this.D3dimage != null;
        }
    }

    internal bool IsReady
    {
        get
        {
            return this.D3dimage != null && this.D3dimage.IsFrontBufferAvailable;
        }
    }

    internal void UpdateTargetSize(int actualPixelWidth, int actualPixelHeight, double actualHeight)
    {
    }

    internal void SwapBuffer()
    {
    }

    internal void Dispose()
    {
        if (this.D3dimage != null)
        {
            // D3DImage only accepts SetBackBuffer between Lock and Unlock; passing IntPtr.Zero
            // leaves the image with no surface.
            D3dimage.Lock();
            D3dimage.SetBackBuffer(D3DResourceType.IDirect3DSurface9, IntPtr.Zero);
            D3dimage.Unlock();
        }
    }

    /// <summary>
    /// Force re-render when target becomes available
    /// </summary>
    private void OnIsFrontBufferAvailableChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Only the change to available calls SwapBuffer; becoming unavailable does nothing here.
        if (this.D3dimage.IsFrontBufferAvailable == true)
        {
            this.SwapBuffer();
        }
    }
}

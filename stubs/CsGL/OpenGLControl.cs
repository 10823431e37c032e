// Replaces CsGL's OpenGLControl (CsGL is served by no registry): a control that owns a GLX context
// drawing into a child X window of its own, on the X display that Mono's Windows Forms driver holds.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CsGL.OpenGL
{
    public class OpenGLControl : Control
    {
        IntPtr display, window, context;
        // The program draws with glDraw from its own loop; each tick shows the last frame drawn.
        Timer swap = new Timer();

        public OpenGLControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque, true);
            swap.Interval = 1;
            swap.Tick += delegate { if (context != IntPtr.Zero) glXSwapBuffers(display, window); };
        }

        /// <summary>Runs once the context is current, before the first OnSizeChanged with it.</summary>
        protected virtual void InitGLContext()
        {
        }

        public virtual void glDraw()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            display = (IntPtr)Type.GetType("System.Windows.Forms.XplatUIX11, System.Windows.Forms")
                .GetField("DisplayHandle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            int screen = XDefaultScreen(display);
            // GLX_RGBA, GLX_DOUBLEBUFFER, GLX_DEPTH_SIZE 16
            IntPtr visualInfo = glXChooseVisual(display, screen, new int[] { 4, 5, 12, 16, 0 });
            IntPtr visual = Marshal.ReadIntPtr(visualInfo);
            int depth = Marshal.ReadInt32(visualInfo, 2 * IntPtr.Size + 4);
            // XSetWindowAttributes as 14 longs (LP64): border_pixel is 3, colormap is 12.
            IntPtr[] attributes = new IntPtr[14];
            attributes[12] = XCreateColormap(display, XRootWindow(display, screen), visual, 0);
            // InputOutput, CWBorderPixel | CWColormap
            window = XCreateWindow(display, Handle, 0, 0, (uint)Math.Max(Width, 1), (uint)Math.Max(Height, 1), 0,
                depth, 1, visual, (IntPtr)((1 << 3) | (1 << 13)), attributes);
            XMapWindow(display, window);
            context = glXCreateContext(display, visualInfo, IntPtr.Zero, true);
            glXMakeCurrent(display, window, context);
            InitGLContext();
            OnSizeChanged(EventArgs.Empty);
            swap.Start();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (context != IntPtr.Zero)
            {
                XResizeWindow(display, window, (uint)Math.Max(Width, 1), (uint)Math.Max(Height, 1));
                glViewport(0, 0, Width, Height);
            }
        }

        protected override void Dispose(bool disposing)
        {
            swap.Dispose();
            if (context != IntPtr.Zero)
            {
                glXMakeCurrent(display, IntPtr.Zero, IntPtr.Zero);
                glXDestroyContext(display, context);
                XDestroyWindow(display, window);
                context = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }

        [DllImport("libX11.so.6")] static extern int XDefaultScreen(IntPtr display);
        [DllImport("libX11.so.6")] static extern IntPtr XRootWindow(IntPtr display, int screen);
        [DllImport("libX11.so.6")] static extern IntPtr XCreateColormap(IntPtr display, IntPtr window, IntPtr visual, int alloc);
        [DllImport("libX11.so.6")] static extern IntPtr XCreateWindow(IntPtr display, IntPtr parent, int x, int y, uint width, uint height,
            uint borderWidth, int depth, uint windowClass, IntPtr visual, IntPtr valueMask, IntPtr[] attributes);
        [DllImport("libX11.so.6")] static extern int XMapWindow(IntPtr display, IntPtr window);
        [DllImport("libX11.so.6")] static extern int XResizeWindow(IntPtr display, IntPtr window, uint width, uint height);
        [DllImport("libX11.so.6")] static extern int XDestroyWindow(IntPtr display, IntPtr window);
        [DllImport("libGL.so.1")] static extern IntPtr glXChooseVisual(IntPtr display, int screen, int[] attributes);
        [DllImport("libGL.so.1")] static extern IntPtr glXCreateContext(IntPtr display, IntPtr visualInfo, IntPtr shareList, bool direct);
        [DllImport("libGL.so.1")] static extern bool glXMakeCurrent(IntPtr display, IntPtr drawable, IntPtr context);
        [DllImport("libGL.so.1")] static extern void glXDestroyContext(IntPtr display, IntPtr context);
        [DllImport("libGL.so.1")] static extern void glXSwapBuffers(IntPtr display, IntPtr drawable);
        [DllImport("libGL.so.1")] static extern void glViewport(int x, int y, int width, int height);
    }
}

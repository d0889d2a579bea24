// Stand-in for the Xbox 360's graphics device, which any hardware thread may draw with. MonoGame
// draws only on its UI thread with its GL context current there, so this hands the context and
// MonoGame's UI-thread id to the thread about to draw, and back. GPU resources are still created
// on the main thread.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace Microsoft.Xna.Framework.Graphics
{
    public static class SharedGraphicsDevice
    {
        const string SDL = "libSDL2-2.0.so.0";

        [DllImport(SDL, EntryPoint = "SDL_GL_MakeCurrent")]
        static extern int MakeCurrent(IntPtr window, IntPtr context);

        [DllImport(SDL, EntryPoint = "SDL_GL_GetCurrentContext")]
        static extern IntPtr GetCurrentContext();

        static readonly FieldInfo _mainThreadId = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading")
            .GetField("_mainThreadId", BindingFlags.NonPublic | BindingFlags.Static);

        static IntPtr _context = IntPtr.Zero;

        /// <summary>
        /// Makes the device's GL context current on the calling thread and makes that thread
        /// MonoGame's UI thread.
        /// </summary>
        public static void Take(GraphicsDevice device)
        {
            if (_context == IntPtr.Zero)
                _context = GetCurrentContext();
            MakeCurrent(device.PresentationParameters.DeviceWindowHandle, _context);
            _mainThreadId.SetValue(null, Thread.CurrentThread.ManagedThreadId);
        }

        /// <summary>
        /// Gives the GL context up on the calling thread, so another thread can take it.
        /// </summary>
        public static void Give(GraphicsDevice device)
        {
            IntPtr current = GetCurrentContext();
            if (current != IntPtr.Zero)
                _context = current;
            MakeCurrent(device.PresentationParameters.DeviceWindowHandle, IntPtr.Zero);
        }
    }
}

/*
 * Runs the rendering side of the double buffer on its own thread, pinned to the render hardware
 * thread. Each frame it takes a render buffer and game time from the shared DoubleBuffer, times
 * LoadAllObjects followed by Render, then submits the frame. A subclass must override
 * LoadAllObjects and Render, whose base versions throw; LoadContent also throws but nothing here
 * calls it. Abort needs StartOnNewThread to have run first, since it interrupts the stored thread.
 */
using System;
using RalneVik.MulticoreThreading.Enums;
using RalneVik.ThreadingData.Buffers;
using System.Threading;
using System.Diagnostics;
using Microsoft.Xna.Framework;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.MulticoreThreading.Managers
{
    public class RenderingThreadManager
    {
        GameTime _gameTime;
        protected DoubleBuffer _doubleBuffer;
        protected RenderBuffer _renderBuffer;
        private Thread _runningThread;
        /// <summary>
        /// Holds only the LoadAllObjects plus Render time of the latest frame; unlike the gameplay
        /// manager, outside code can read it but not replace it.
        /// </summary>
        private volatile Stopwatch _frameWatch;

        public Stopwatch pFrameWatch
        {
            get { return _frameWatch; }
        }

        public RenderingThreadManager(DoubleBuffer doubleBuffer)
        {
            _doubleBuffer = doubleBuffer;
            _frameWatch = new Stopwatch();
            _frameWatch.Reset();
        }

        public void StartOnNewThread()
        {
            ThreadStart threadStart = new ThreadStart(Run);
            _runningThread = new Thread(threadStart);
            _runningThread.Name = "RENDERING";
            _runningThread.Start();
        }

        private void Run()
        {
            Thread currentThread = Thread.CurrentThread;
            currentThread.SetProcessorAffinity((int)HW_THREADING_AFFINITIES.RENDER_HW_THREAD);
            // Loops until Abort interrupts it; there is no exit flag.
            try
            {
                while (true)
                {
                    DoFrame();
                }
            }
            catch (ThreadInterruptedException)
            {
                // Abort interrupts the thread while it waits in the buffer, which ends the loop.
            }
        }

        private void DoFrame()
        {
            // Fills _renderBuffer and _gameTime, which LoadAllObjects and Render read through
            // these fields.
            _doubleBuffer.StartRenderFrame(out _renderBuffer, out _gameTime);
            // Reset before Start, so each reading covers one frame.
            _frameWatch.Reset();
            _frameWatch.Start();

            // LoadAllObjects runs before Render, so whatever it sets up from the buffer is in
            // place when Render draws.
            LoadAllObjects();
            Render(_gameTime);

            _frameWatch.Stop();
            _doubleBuffer.SubmitRenderFrame();
        }

        public void Reset()
        {
            // Only drops the held buffer; the next DoFrame refills it from StartRenderFrame.
            _renderBuffer = null;
        }

        public void Abort()
        {
            Reset();

            // Interrupt takes effect at the thread's next blocking wait, raising the exception Run
            // catches.
            _runningThread.Interrupt();
        }

        protected virtual void LoadContent()
        {
            throw new NotImplementedException("This function is a pure virtual function - extend RenderingThreadManager::LoadContent() to load the Presentation/ScreenManager objects!");
        }

        /// <summary>
        /// LoadAllObjects and Render must be overridden; their base exceptions are not caught by
        /// Run and end the thread.
        /// </summary>
        protected virtual void Render(GameTime gameTime)
        {
            throw new NotImplementedException("This function is a pure virtual function - extend RenderingThreadManager::Render() to render the Presentation/ScreenManager objects!");
        }

        protected virtual void LoadAllObjects()
        {
            throw new NotImplementedException("This function is a pure virtual function - extend RenderingThreadManager::LoadAllObjects() to load the Presentation/ScreenManager objects!");
        }
    }
}

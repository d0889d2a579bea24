/*
 * Runs the gameplay side of the double buffer on its own thread, pinned to the gameplay hardware
 * thread. Each frame it takes a render buffer and game time from the shared DoubleBuffer, times
 * Update and SaveAllObjects, then submits the frame back. A subclass must override Update and
 * SaveAllObjects, whose base versions throw. Abort needs StartOnNewThread to have run first, since
 * it interrupts the stored thread.
 */
using System;
using RalneVik.MulticoreThreading.Enums;
using RalneVik.ThreadingData.Buffers;
using System.Threading;
using Microsoft.Xna.Framework;
using RalneVik.ThreadingData.Buffers.Data;
using System.Diagnostics;

namespace RalneVik.MulticoreThreading.Managers
{
    public class GameplayThreadManager
    {
        GameTime _gameTime;
        protected DoubleBuffer _doubleBuffer;
        protected RenderBuffer _renderBuffer;
        private Thread _runningThread;
        /// <summary>
        /// Holds only the Update plus SaveAllObjects time of the latest frame, because Reset and
        /// Start run after the buffer hands the frame over.
        /// </summary>
        private volatile Stopwatch _frameWatch;

        /// <summary>
        /// The setter replaces the instance that the next DoFrame resets and starts.
        /// </summary>
        public Stopwatch pFrameWatch
        {
            get { return _frameWatch; }
            set { _frameWatch = value; }
        }

        public GameplayThreadManager(DoubleBuffer doubleBuffer)
        {
            _doubleBuffer = doubleBuffer;
            _frameWatch = new Stopwatch();
            _frameWatch.Reset();
        }

        public void StartOnNewThread()
        {
            ThreadStart threadStart = new ThreadStart(Run);
            _runningThread = new Thread(threadStart);
            _runningThread.Name = "GAMEPLAY";
            _runningThread.Start();
        }

        private void Run()
        {
            Thread currentThread = Thread.CurrentThread;
            currentThread.SetProcessorAffinity((int)HW_THREADING_AFFINITIES.GAMEPLAY_HW_THREAD);
            try
            {
                // There is no exit flag; the loop ends only through the exception caught below.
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
            // Fills _renderBuffer and _gameTime; Update and SaveAllObjects read them through these
            // fields.
            _doubleBuffer.StartGameplayFrame(out _renderBuffer, out _gameTime);
            // Reset before Start, so the reading covers this frame alone instead of adding up
            // across frames.
            _frameWatch.Reset();
            _frameWatch.Start();

            Update(_gameTime);
            SaveAllObjects();

            _frameWatch.Stop();
            _doubleBuffer.SubmitGameplayFrame();
        }

        public void Reset()
        {
            // Only drops the held buffer; the next DoFrame refills it from StartGameplayFrame.
            _renderBuffer = null;
        }

        public void Abort()
        {
            Reset();

            // Interrupt takes effect when the thread next blocks or is already blocked, raising
            // the exception that Run catches.
            _runningThread.Interrupt();
        }

        /// <summary>
        /// Update and SaveAllObjects must be overridden; their base exceptions are not caught by
        /// Run and end the thread.
        /// </summary>
        protected virtual void Update(GameTime gameTime)
        {
            throw new NotImplementedException("This function is a pure virtual function - extend GameplayThreadManager::Update() to perform Presentation/ScreenManager updates!");
        }

        protected virtual void SaveAllObjects()
        {
            throw new NotImplementedException("This function is a pure virtual function - extend GameplayThreadManager::SaveAllObjects() to save the Presentation/ScreenManager objects!");
        }
    }
}

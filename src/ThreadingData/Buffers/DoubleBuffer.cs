/*
 * Paces a gameplay thread, a render thread and an asset-streaming thread around two RenderBuffers,
 * driven from a controlling caller. Each frame, the controller calls GlobalStartDoubleBuffering to
 * store the GameTime, swap buffer ownership and release both worker threads. It then calls
 * GlobalSynchronize, which blocks until both threads have called their Submit method. Between
 * those calls, gameplay writes one buffer while render reads the other, so they never share a
 * buffer within a frame. The streaming thread is released separately through GlobalStartLoading.
 */
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework;
using RalneVik.ThreadingData.Buffers.Data;


namespace RalneVik.ThreadingData.Buffers
{
    /// <summary>
    /// <para> A double buffer data structure for the Gameplay thread to push render data to and the
    /// Render thread to pop it out of. </para>
    /// </summary>
    public class DoubleBuffer
    {
        RenderBuffer[] _renderBuffers;
        /// <summary>
        /// After Reset and after every swap, one of these indices is 0 and the other is 1, so the
        /// two threads never hold the same buffer.
        /// </summary>
        volatile int _currentGameplayBufferIndex;
        volatile int _currentRenderBufferIndex;

        /// <summary>
        /// Written by GlobalStartDoubleBuffering before the start events are set, and read by both
        /// threads once their waits return.
        /// </summary>
        volatile GameTime _gameTime;

        /// <summary>
        /// Each Set on an auto-reset event releases one waiting thread and then returns to
        /// unsignalled. If no thread is waiting, the signal persists until the next WaitOne.
        /// </summary>
        AutoResetEvent _renderFrameStart;
        AutoResetEvent _renderFrameEnd;
        AutoResetEvent _gameplayFrameStart;
        AutoResetEvent _gameplayFrameEnd;

        AutoResetEvent _assetStreamFrameStart;
        AutoResetEvent _assetStreamFrameEnd;

        public DoubleBuffer( )
        {
            _renderBuffers = new RenderBuffer[2];
            _renderBuffers[0] = new RenderBuffer( );
            _renderBuffers[1] = new RenderBuffer( );

            _renderFrameStart = new AutoResetEvent( false );
            _renderFrameEnd = new AutoResetEvent( false );
            _gameplayFrameStart = new AutoResetEvent( false );
            _gameplayFrameEnd = new AutoResetEvent( false );

            _assetStreamFrameStart = new AutoResetEvent( false );
            _assetStreamFrameEnd = new AutoResetEvent( false );

            Reset( );
        }

        /// <summary>
        /// The lists are stored by reference. Passing one list for both buffers would make them
        /// share it, and a later Clear empties the caller's lists too.
        /// </summary>
        public void AddRenderDataToRenderBuffers( List<RenderData> renderData1, List<RenderData> renderData2 )
        {
            _renderBuffers[0].Add( renderData1 );
            _renderBuffers[1].Add( renderData2 );
        }

        /// <summary>
        /// Called from the constructor and on demand. It empties both buffers, including their
        /// inner lists, and restores the starting buffer ownership.
        /// </summary>
        public void Reset( )
        {
            _renderBuffers[0].Clear( );
            _renderBuffers[1].Clear( );

            // With gameplay on 0 and render on 1, the first swap gives render buffer 0 and
            // gameplay buffer 1.
            _currentGameplayBufferIndex = 0;
            _currentRenderBufferIndex = 1;

            // The asset-stream events are not reset here.
            _renderFrameStart.Reset( );
            _renderFrameEnd.Reset( );
            _gameplayFrameStart.Reset( );
            _gameplayFrameEnd.Reset( );
        }

        /// <summary>
        /// After Close, any Set or WaitOne on these events throws, so call this only once no thread
        /// still uses this object.
        /// </summary>
        public void CleanUp( )
        {
            _renderFrameStart.Close( );
            _renderFrameEnd.Close( );
            _gameplayFrameStart.Close( );
            _gameplayFrameEnd.Close( );
            _assetStreamFrameStart.Close( );
            _assetStreamFrameEnd.Close( );
        }

        // =============== START GAMEPLAY THREAD FUNCTIONS ====================
        public void StartGameplayFrame( out RenderBuffer gameplayBuffer, out GameTime gameTime )
        {
            // Blocks until GlobalStartDoubleBuffering releases this thread, so the index read
            // below is the one set by the latest swap.
            _gameplayFrameStart.WaitOne( );

            gameplayBuffer = _renderBuffers[_currentGameplayBufferIndex];
            gameTime = _gameTime;
        }

        public void SubmitGameplayFrame( )
        {
            _gameplayFrameEnd.Set( );
            Thread.MemoryBarrier( );
        }

        // =============== END GAMEPLAY THREAD FUNCTIONS ====================


        // =============== START RENDER THREAD FUNCTIONS ====================
        public void StartRenderFrame( out RenderBuffer renderBuffer, out GameTime gameTime )
        {
            Thread.MemoryBarrier( );
            _renderFrameStart.WaitOne( );

            // This is the buffer the gameplay thread filled last frame, because the swap moved the
            // old gameplay index into the render index.
            renderBuffer = _renderBuffers[_currentRenderBufferIndex];
            gameTime = _gameTime;
        }

        public void SubmitRenderFrame( )
        {
            _renderFrameEnd.Set( );
        }
        // =============== END RENDER THREAD FUNCTIONS ====================


        // =============== START STREAMING THREAD FUNCTIONS ====================
        public void StartAssetStreamFrame( )
        {
            // Each GlobalStartLoading signal lets exactly one streaming frame begin.
            _assetStreamFrameStart.WaitOne( );
        }

        public void SubmitAssetStreamFrame( )
        {
            _assetStreamFrameEnd.Set( );
            Thread.MemoryBarrier( );
        }
        // =============== END STREAMING THREAD FUNCTIONS ====================




        private void SwapRenderBuffers( )
        {
            // Example: with gameplay on 1 and render on 0, render becomes 1 (the buffer just
            // filled) and gameplay becomes (1 + 1) % 2 = 0.
            _currentRenderBufferIndex = _currentGameplayBufferIndex;
            _currentGameplayBufferIndex = ( _currentGameplayBufferIndex + 1 ) % 2;
        }

        /// <summary>
        /// Swap the render buffers and signal the render and gameplay threads to start a new frame.
        /// </summary>
        public void GlobalStartDoubleBuffering( GameTime gameTime )
        {
            // Stored before the events are set, so each thread reads this frame's value once its
            // wait returns.
            _gameTime = gameTime;

            SwapRenderBuffers( );

            _renderFrameStart.Set( );
            _gameplayFrameStart.Set( );
        }

        public void GlobalStartLoading( )
        {
            _assetStreamFrameStart.Set( );
        }

        public void GlobalSynchronize( )
        {
            // The wait order is harmless, since a Set made before its wait stays signalled.
            // GlobalStartDoubleBuffering must not run again until this returns, or the swap could
            // happen while a thread still uses its buffer.
            _renderFrameEnd.WaitOne( );
            _gameplayFrameEnd.WaitOne( );
        }

        
    }                                               
}

/*
 * Runs the rendering side of the double buffer. Each frame it takes the shared graphics device,
 * clears it to black, sets fixed depth, blend, rasterizer and sampler states, has the screens draw
 * with the buffered presentation data, and then gives the device back. LoadAllObjects hands the
 * buffer's render data to the screens.
 */
using RalneVik.MulticoreThreading.Managers;
using RalneVik.ThreadingData.Enums;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using RalneVik.ThreadingData.Buffers;
using RalneVik.Rendering.Managers;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.Kernal.Managers
{
    public class RenderManager : RenderingThreadManager
    {
        protected ScreenManager _screenManager;
        protected GraphicsDeviceManager _graphicsDeviceManager;

        public RenderManager(GraphicsDeviceManager graphicsDeviceManager, ScreenManager screenManager, DoubleBuffer doubleBuffer)
            : base(doubleBuffer)
        {
            _graphicsDeviceManager = graphicsDeviceManager;
            _screenManager = screenManager;
        }

        protected override void Render(GameTime gameTime)
        {
            // The render thread takes the device from the main thread for this frame.
            SharedGraphicsDevice.Take(_graphicsDeviceManager.GraphicsDevice);
            try
            {
                _graphicsDeviceManager.GraphicsDevice.Clear(Color.Black);
                GraphicsDevice device = _graphicsDeviceManager.GraphicsDevice;
                // These states are set every frame before any screen draws, so each frame starts
                // from the default depth test, opaque blending, counter-clockwise culling and
                // linear wrapped sampling in slot 0.
                device.DepthStencilState = DepthStencilState.Default;
                device.BlendState = BlendState.Opaque;
                device.RasterizerState = RasterizerState.CullCounterClockwise;
                device.SamplerStates[0] = SamplerState.LinearWrap;

                _screenManager.Render(gameTime, _renderBuffer.pPresentationData);
            }
            finally
            {
                // In finally so the device is given back even when a screen's Render throws.
                SharedGraphicsDevice.Give(_graphicsDeviceManager.GraphicsDevice);
            }
        }

        protected override void LoadAllObjects()
        {
            _screenManager.LoadAllObjects(_renderBuffer.pRenderData);
        }
    }
}

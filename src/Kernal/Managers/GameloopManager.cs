/*
 * Runs the gameplay side of the double buffer: each update step advances the camera and then the
 * screens, and on save has the screens write into the render buffer and stores the active camera's
 * view and projection matrices beside that data.
 */
using Microsoft.Xna.Framework;
using RalneVik.ExtendedFramework.Components.Gameplay.Skeleton.SkinningData;
using RalneVik.Kernal.Components.FSM;
using RalneVik.MulticoreThreading.Managers;
using RalneVik.Presentation.Managers;
using RalneVik.ThreadingData.Buffers;
using RalneVik.ThreadingData.Buffers.Data;
using RalneVik.ThreadingData.Enums;

namespace RalneVik.Kernal.Managers
{
    public class GameloopManager : GameplayThreadManager
    {
        protected ScreenManager _screenManager;
        protected CameraManager _cameraManager;

        public GameloopManager(ScreenManager screenManager, CameraManager cameraManager, DoubleBuffer doubleBuffer)
            : base(doubleBuffer)
        {
            _cameraManager = cameraManager;
            _screenManager = screenManager;
        }
        protected override void Update(GameTime gameTime)
        {
            _cameraManager.Update(gameTime);
            _screenManager.Update(gameTime);
        }
        protected override void SaveAllObjects()
        {
            _screenManager.SaveAllObjects(_renderBuffer.pRenderData);
            // The matrices are read from the static active camera at save time, after this step's
            // camera update, so they are saved together with that step's screen data.
            _renderBuffer.pPresentationData.cameraViewMatrix = CameraManager.pActiveCamera.pView;
            _renderBuffer.pPresentationData.cameraProjectionMatrix = CameraManager.pActiveCamera.pProjection;
        }
    }
}

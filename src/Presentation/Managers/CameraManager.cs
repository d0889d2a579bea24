using System.Collections.Generic;
using Microsoft.Xna.Framework;
using RalneVik.Presentation.Cameras;
using RalneVik.Presentation.Enums;

namespace RalneVik.Presentation.Managers
{
    /// <summary>
    /// Holds cameras in static fields, so every instance of this manager shares one set of cameras
    /// and one active camera.
    /// </summary>
    public class CameraManager
    {
        /// <summary>Cameras</summary>
        private static Dictionary<CameraNumber, Camera> _cameras = new Dictionary<CameraNumber, Camera>();

        /// <summary>Active Camera</summary>
        private static Camera _activeCamera = null;

        /// <summary>Get the Active Camera</summary>
        public static Camera pActiveCamera
        {
            get { return _activeCamera; }
        }

        /// <summary>Constructor</summary>
        public CameraManager() { }

        /// <summary>Initialize the Camera Manager</summary>
        public void Initialize()
        {
            // The default camera must be registered before it can be made active; the next line
            // reads _activeCamera and would fail on null otherwise.
            AddCamera(new Camera(), CameraNumber._default);
            SetActiveCamera(CameraNumber._default);
            // Configured after activation, so the default camera starts as a motion capture
            // virtual camera at (-1500, 250, 0) looking along +X.
            _activeCamera.SetCameraAsMocapVCam();
            // Uses the cameras' current near and far planes, so it has to run after the type setup
            // above has changed them.
            SetAllCamerasProjectionMatrix(1.7f);
        }

        /// <summary>Update the Camera Manager</summary>
        /// <param name="gameTime">Game Time</param>
        public void Update(GameTime gameTime)
        {
            // Update must not run before Initialize, because _activeCamera stays null until a
            // camera is activated.
            _activeCamera.Update();
        }

        /// <summary>Add a New Camera</summary>
        /// <param name="newCamera">New Camera</param>
        /// <param name="cameraNumber">Camera Number</param>
        public static void AddCamera(Camera newCamera, CameraNumber cameraNumber)
        {
            // A duplicate number is ignored silently, and the camera already stored under that
            // number is kept.
            if (_cameras.ContainsKey(cameraNumber) == false) { _cameras.Add(cameraNumber, newCamera); }
        }

        /// <summary>Set all of the Cameras Projection Matrix</summary>
        /// <param name="aspectRatio">Aspect Ratio</param>
        public static void SetAllCamerasProjectionMatrix(float aspectRatio)
        {
            foreach (Camera camera in _cameras.Values)
            {
                // Only cameras added so far get a projection; a camera added later keeps its
                // identity projection until this runs again.
                camera.pProjection = Matrix.CreatePerspectiveFieldOfView(camera.pFieldOfView, aspectRatio, camera.pNearPlane, camera.pFarPlane);
            }
        }

        /// <summary>Set the Active Camera</summary>
        /// <param name="cameraNumber">Camera Number</param>
        public static void SetActiveCamera(CameraNumber cameraNumber)
        {
            // An unknown number leaves the current active camera unchanged.
            if (_cameras.ContainsKey(cameraNumber)) { _activeCamera = _cameras[cameraNumber]; }
        }
    }
}

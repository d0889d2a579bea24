using System;
using Microsoft.Xna.Framework;

namespace RalneVik.Presentation.Cameras
{
    /// <summary>
    /// Holds one camera's settings and rebuilds its view matrix in Update according to pCameraType;
    /// the projection is set from outside.
    /// </summary>
    public class Camera
    {
        #region Private Fields
        /// <summary>Field of View</summary>
        private float _fieldOfView = MathHelper.ToRadians(45.0f);

        /// <summary>Near Plane Distance</summary>
        private float _nearPlane = 0.01f;

        /// <summary>Far Plane Distance</summary>
        private float _farPlane = 35000.0f;

        /// <summary>Position Vector</summary>
        private Vector3 _positionVector = Vector3.Zero;

        /// <summary>Target Vector</summary>
        private Vector3 _targetVector = Vector3.Zero;

        /// <summary>Camera Type</summary>
        private CameraEnumType _cameraType;

        /// <summary>Avatar Position</summary>
        private Vector3 _avatarPosition = Vector3.Zero;

        /// <summary>Camera Properties</summary>
        private float _yaw = 0.0f, _pitch = 0.0f, _roll = 0.0f;

        /// <summary>World</summary>
        private Matrix _world = Matrix.Identity;

        /// <summary>View</summary>
        private Matrix _view = Matrix.Identity;

        /// <summary>Projection</summary>
        private Matrix _projection = Matrix.Identity;
        #endregion

        #region Public Properties
        /// <summary>Field of View</summary>
        public float pFieldOfView
        {
            get { return _fieldOfView;  }
            set { _fieldOfView = value; }
        }

        /// <summary>Near Plane</summary>
        public float pNearPlane
        {
            get { return _nearPlane; }
            set { _nearPlane = value; }
        }

        /// <summary>Far Plane</summary>
        public float pFarPlane
        {
            get { return _farPlane; }
            set { _farPlane = value; }
        }

        /// <summary>Viewable Field of View</summary>
        public float pViewableFieldOfView
        {
            // Divides the field of view by 1.125, so the default 45 degrees gives 40 degrees in
            // radians.
            get { return pFieldOfView / 1.125f; }
        }

        /// <summary>Camera Type</summary>
        public CameraEnumType pCameraType
        {
            get { return _cameraType; }
            set { _cameraType = value; }
        }

        /// <summary>Camera Position</summary>
        public Vector3 pPositionVector
        {
            get { return _positionVector; }
        }

        /// <summary>Camera Target</summary>
        public Vector3 pTargetVector
        {
            get { return _targetVector; }
        }

        /// <summary>Avatar Position</summary>
        public Vector3 pAvatarPosition
        {
            get { return _avatarPosition; }
            set { _avatarPosition = value; }
        }

        /// <summary>Camera Properties</summary>
        public float pYaw
        {
            get { return _yaw; }
            set { _yaw = value; }
        }

        public float pPitch
        {
            get { return _pitch; }
            set { _pitch = value; }
        }

        /// <summary>World</summary>
        public Matrix pWorld
        {
            get { return _world; }
            set { _world = value; }
        }

        /// <summary>View</summary>
        public Matrix pView
        {
            get { return _view; }
            set { _view = value; }
        }

        /// <summary>Projection</summary>
        public Matrix pProjection
        {
            get { return _projection; }
            set { _projection = value; }
        }
        #endregion

        #region Constructor
        /// <summary>Constructor</summary>
        public Camera() { }
        #endregion

        #region Camera Initialization Methods
        /// <summary>Set the Camera as First Person</summary>
        public void SetCameraAsFirstPerson()
        {
            pCameraType = CameraEnumType.FirstPerson;

            // The near plane is raised from 0.01 to 1 in this mode, which keeps more depth
            // precision over the 25000 unit range.
            pNearPlane = 1.0f;
            pFarPlane = 25000.0f;

            SetPosition(new Vector3(0, 500, 2000));

            _yaw = 0;
            _pitch = 0;

            // In first person and mocap modes the target is a direction relative to the position,
            // not a point in the world; here it faces -Z.
            SetLookVector(new Vector3(0, 0, -2000));
        }

        /// <summary>Set the Camera as a MoCap Virtual Camera</summary>
        public void SetCameraAsMocapVCam()
        {
            pCameraType = CameraEnumType.Mocap;

            pNearPlane = 1.0f;
            pFarPlane = 25000.0f;

            SetPosition(new Vector3(-1500, 250, 0));

            _yaw = 0;
            _pitch = 0;
            _roll = 0;

            // A unit direction is enough here because UpdateMocapVirtualCamera adds it to the
            // position.
            SetLookVector(new Vector3(1, 0, 0));
        }

        /// <summary>Set the Camera as Third Person</summary>
        public void SetCameraAsThirdPerson()
        {
            pCameraType = CameraEnumType.ThirdPerson;

            pNearPlane = 0.01f;
            pFarPlane = 1000.0f;

            // In third person mode both the position and the target are absolute points in avatar
            // space, with the avatar at the origin.
            SetPosition(new Vector3(-0.7f, 1.7f, -2.0f));
            SetLookVector(new Vector3(-0.7f, 0.85f, 2.0f));

            pAvatarPosition = Vector3.Zero;
            pYaw = 0;
            pPitch = 0;
        }
        #endregion

        #region Camera Properity Methods
        /// <summary>Set the Camera Position</summary>
        /// <param name="newPosition">New Camera Position</param>
        public void SetPosition(Vector3 newPosition)
        {
            _positionVector = newPosition;
        }

        /// <summary>Set the Camera Target</summary>
        /// <param name="newLookVector">Camera Target</param>
        public void SetLookVector(Vector3 newLookVector)
        {
            _targetVector = newLookVector;
        }
        #endregion

        #region Camera Action Methods
        /// <summary>Translate the Camera</summary>
        /// <param name="translate">Translation</param>
        public void Translate(Vector3 translate)
        {
            // Only yaw is applied, so movement stays level no matter the pitch, and position,
            // target and avatar move together.
            Matrix yawMatrix = Matrix.CreateRotationY(_yaw);
            Vector3 vector = Vector3.Transform(translate, yawMatrix);

            // Move the Camera
            _positionVector.Z += vector.Z;
            _positionVector.X += vector.X;
            _positionVector.Y += vector.Y;

            // Move the Target
            _targetVector.Z += vector.Z;
            _targetVector.X += vector.X;
            _targetVector.Y += vector.Y;

            // Move the Avatar
            _avatarPosition.Z += vector.Z;
            _avatarPosition.X += vector.X;
            _avatarPosition.Y += vector.Y;
        }

        /// <summary>Rotate Over Y Axis</summary>
        /// <param name="angle">Angle in Degrees</param>
        public void RotateY(float angle)
        {
            angle = MathHelper.ToRadians(angle);
            _yaw += angle;
            // Resets to zero rather than wrapping around, so a step of 10 degrees from 355 gives
            // 0, not 5.
            if (_yaw >= MathHelper.ToRadians(360))
            {
                _yaw = MathHelper.ToRadians(0);
            }
            else if (_yaw <= MathHelper.ToRadians(-360))
            {
                _yaw = MathHelper.ToRadians(0);
            }
        }

        /// <summary>Rotate Over X Axis</summary>
        /// <param name="angle">Angle in Degrees</param>
        public void RotateX(float angle)
        {
            angle = MathHelper.ToRadians(angle);
            _pitch += angle;
            // Pitch is clamped to plus or minus 75 degrees, which keeps the look direction away
            // from the Up vector passed to CreateLookAt.
            if (_pitch >= MathHelper.ToRadians(75))
            {
                _pitch = MathHelper.ToRadians(75);
            }
            else if (_pitch <= MathHelper.ToRadians(-75))
            {
                _pitch = MathHelper.ToRadians(-75);
            }
        }
        #endregion

        #region Camera Update Methods
        /// <summary>Fixed Camera</summary>
        private void UpdateFixed()
        {
            // Both vectors are used as absolute points, so the target must not equal the position.
            _view = Matrix.CreateLookAt(_positionVector, _targetVector, Vector3.Up);
        }

        /// <summary>First Person</summary>
        private void UpdateFirstPerson()
        {
            Vector3 cameraPosition = _positionVector;
            Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(_yaw, _pitch, 0);

            // Rotates the stored relative direction, so _targetVector must not be zero or
            // CreateLookAt gets the same point twice.
            Vector3 vector = Vector3.Transform(_targetVector, rotationMatrix);
            Vector3 cameraTarget = cameraPosition + vector;
            _view = Matrix.CreateLookAt(cameraPosition, cameraTarget, Vector3.Up);
        }

        /// <summary>Translate the Camera</summary>
        /// <param name="translate">Translation</param>
        public void TranslateCamera(Vector3 translate)
        {
            // Unlike Translate, this applies pitch as well, so moving forward follows the view up
            // or down and the target is left alone.
            Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(_yaw, _pitch, 0);
            Vector3 vector = Vector3.Transform(translate, rotationMatrix);

            // Move the Camera
            _positionVector.Z += vector.Z;
            _positionVector.X += vector.X;
            _positionVector.Y += vector.Y;
        }

        /// <summary>Update the Camera Data with Mocap Data</summary>
        /// <param name="pos">Position</param>
        /// <param name="rot">Rotation</param>
        public void UpdateMocapData(Vector3 pos, Vector3 rot)
        {
            // Rotation is in degrees: X is pitch, Y is yaw and Z is roll.
            SetPosition(pos);
            _pitch = MathHelper.ToRadians(rot.X);
            _yaw = MathHelper.ToRadians(rot.Y);
            _roll = MathHelper.ToRadians(rot.Z);
        }

        /// <summary>Third Person</summary>
        private void UpdateThirdPerson()
        {
            // Avatar Position based on Camera
            Vector3 avatarPosition = _avatarPosition;
            
            // No movement for the avatar (based off camera)
            Vector3 cameraPosition = _positionVector;
            // Copies are rotated about the avatar each frame, so the stored position and target
            // never accumulate the rotation.
            Vector3 cameraTarget = _targetVector;

            // Create a Matrix using only yaw and pitch
            Matrix transform = Matrix.CreateFromYawPitchRoll(_yaw, _pitch, 0.0f);

            // Rotate the position of the camera around the object
            Vector3 vector = Vector3.Transform(cameraPosition - avatarPosition, transform);
            cameraPosition = vector + avatarPosition;

            vector = Vector3.Transform(cameraTarget - avatarPosition, transform);
            cameraTarget = vector + avatarPosition;

            _view = Matrix.CreateLookAt(cameraPosition, cameraTarget, Vector3.Up);
        }

        /// <summary>Camera with Mocap Translation and Rotation</summary>
        private void UpdateMocapVirtualCamera()
        {
            Vector3 cameraPosition = _positionVector;
            // Roll enters the look direction only; the up vector stays Vector3.Up, so roll does
            // not tilt the image.
            Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(_yaw, _pitch, _roll);
            Vector3 vector = Vector3.Transform(_targetVector, rotationMatrix);
            Vector3 cameraTarget = cameraPosition + vector;
            _view = Matrix.CreateLookAt(cameraPosition, cameraTarget, Vector3.Up);
        }

        /// <summary>Update the Camera</summary>
        public void Update()
        {
            // Each frame the view is rebuilt from the fields alone, so changes made between frames
            // take effect on the next Update.
            if (pCameraType == CameraEnumType.Fixed)                // Fixed Camera
            {
                UpdateFixed();
            }
            else if (pCameraType == CameraEnumType.FirstPerson)     // First Person Camera
            {
                UpdateFirstPerson();
            }
            else if (pCameraType == CameraEnumType.ThirdPerson)     // Third Person Camera
            {
                UpdateThirdPerson();
            }
            else if (pCameraType == CameraEnumType.Mocap)           // Virtual Camera w/ Mocap
            {
                UpdateMocapVirtualCamera();
            }
        }
        #endregion

        #region Enumerations
        /// <summary>Camera Type Enumeration</summary>
        public enum CameraEnumType
        {
            /// <summary>Fixed Position and Target</summary>
            Fixed,

            /// <summary>First Person View</summary>
            FirstPerson,

            /// <summary>Third Person Horizontal View</summary>
            ThirdPerson,

            /// <summary>Rotate and Translate</summary>
            Mocap,
        }
        #endregion
    }
}

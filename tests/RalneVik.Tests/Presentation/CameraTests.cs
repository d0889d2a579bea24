/*
 * Checks the view matrices Camera builds in its free, first-person, third-person and mocap modes,
 * and how yaw and pitch are kept in range. It also checks how CameraManager sets up and switches
 * its active camera.
 */
using Microsoft.Xna.Framework;
using RalneVik.Presentation.Cameras;
using RalneVik.Presentation.Enums;
using RalneVik.Presentation.Managers;
using Xunit;

namespace RalneVik.Tests.Presentation
{
    public class CameraTests
    {
        static void AssertNear(Matrix expected, Matrix actual)
        {
            // Compares all 16 elements to three decimal places, since the views come from
            // trigonometry on floats.
            for (int i = 0; i < 16; i++)
                Assert.Equal(expected[i], actual[i], 3);
        }

        [Fact]
        public void EachCameraTypeBuildsItsView()
        {
            Camera camera = new Camera();
            camera.SetPosition(new Vector3(0, 0, 10));
            camera.SetLookVector(new Vector3(0, 0, 0));
            camera.Update();
            AssertNear(Matrix.CreateLookAt(new Vector3(0, 0, 10), Vector3.Zero, Vector3.Up), camera.pView);

            // First person: the look vector is a direction, turned by yaw.
            camera.SetCameraAsFirstPerson();
            // Per the expected view, first person puts the eye at (0, 500, 2000), and a 90-degree
            // yaw points it 2000 units along -X.
            camera.RotateY(90);
            camera.Update();
            AssertNear(Matrix.CreateLookAt(new Vector3(0, 500, 2000), new Vector3(-2000, 500, 2000), Vector3.Up), camera.pView);

            // Third person: position and target turn about the avatar.
            camera.SetCameraAsThirdPerson();
            camera.RotateY(180);
            camera.Update();
            AssertNear(Matrix.CreateLookAt(new Vector3(0.7f, 1.7f, 2.0f), new Vector3(0.7f, 0.85f, -2.0f), Vector3.Up), camera.pView);
        }

        [Fact]
        public void MocapDataSetsPositionAndRotationInDegrees()
        {
            Camera camera = new Camera();
            camera.SetCameraAsMocapVCam();
            camera.UpdateMocapData(new Vector3(10, 20, 30), new Vector3(0, 90, 0));
            camera.Update();
            // A yaw of pi/2 about Y turns UnitX into (0, 0, -1), so the target is (10, 20, 29).
            Vector3 look = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(MathHelper.PiOver2, 0, 0));
            AssertNear(Matrix.CreateLookAt(new Vector3(10, 20, 30), new Vector3(10, 20, 30) + look, Vector3.Up), camera.pView);
        }

        [Fact]
        public void YawResetsPastAFullTurnAndPitchStopsAt75Degrees()
        {
            Camera camera = new Camera();
            camera.RotateY(355);
            // 355 plus 10 is 365, which resets yaw to 0 rather than wrapping to 5; -365 does the
            // same in the other direction.
            camera.RotateY(10);
            Assert.Equal(0f, camera.pYaw);
            camera.RotateY(-365);
            Assert.Equal(0f, camera.pYaw);

            camera.RotateX(80);
            Assert.Equal(MathHelper.ToRadians(75), camera.pPitch);
            // Pitch is clamped and stored in radians: 75 minus 200 is -125 degrees, which is held
            // at -75.
            camera.RotateX(-200);
            Assert.Equal(MathHelper.ToRadians(-75), camera.pPitch);
        }

        [Fact]
        public void ManagerActivatesTheDefaultMocapCameraWithItsProjection()
        {
            CameraManager manager = new CameraManager();
            manager.Initialize();
            Camera active = CameraManager.pActiveCamera;
            Assert.Equal(Camera.CameraEnumType.Mocap, active.pCameraType);
            Assert.Equal(new Vector3(-1500, 250, 0), active.pPositionVector);
            // A 45-degree field of view, aspect 1.7, near plane 1 and far plane 25000.
            AssertNear(Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(45), 1.7f, 1, 25000), active.pProjection);

            // A duplicate number keeps the first camera; an unknown number changes nothing.
            CameraManager.AddCamera(new Camera(), CameraNumber._default);
            CameraManager.SetActiveCamera(CameraNumber._10);
            CameraManager.SetActiveCamera(CameraNumber._default);
            Assert.Same(active, CameraManager.pActiveCamera);

            manager.Update(new GameTime());
            // With no rotation set, the mocap camera looks one unit along +X from its position.
            AssertNear(Matrix.CreateLookAt(new Vector3(-1500, 250, 0), new Vector3(-1499, 250, 0), Vector3.Up), active.pView);
        }
    }
}

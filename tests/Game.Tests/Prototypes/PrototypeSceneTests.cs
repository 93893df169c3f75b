using System.Collections.Generic;
using System.Linq;
using Atomic.Entities;
using AtomicCommon;
using MiniJam;
using TMPro;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static Game.Tests.SceneHost;

namespace Game.Tests.Prototypes
{
    /// <summary>The prototype scenes of the start, driven by input as a player would.</summary>
    public class PrototypeSceneTests
    {
        /// <summary>Holds the keys together for n frames, then runs the frame that sees the release.</summary>
        static void Hold(int frames, params KeyCode[] keys)
        {
            foreach (KeyCode key in keys)
                EngineHost.Input.SetKey(key, true);
            EngineHost.Run(frames);
            foreach (KeyCode key in keys)
                EngineHost.Input.SetKey(key, false);
            EngineHost.Step();
        }

        static T Find<T>(string name = null) where T : Component =>
            Object.FindObjectsByType<T>(FindObjectsSortMode.None).First(c => name == null || c.name == name);

        static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f) =>
            Assert.True((expected - actual).magnitude < tolerance, $"expected {expected}, got {actual}");

        [Fact]
        public void MiniJamWalksLooksAndInteractsOnlyWithWhatIsInFront()
        {
            Load("MiniJam");
            var logs = new List<string>();
            Application.LogCallback log = (message, _, _) => logs.Add(message);
            Application.logMessageReceived += log;
            try
            {
                Transform player = Find<MiniJamPlayerBehaviour>().transform;
                Hold(25, KeyCode.W);
                Assert.InRange(player.position.z, 1.5f, 2.5f);
                // The cursor is locked, so the ray goes through the screen centre: at the lever ahead.
                Assert.Equal("Lever", Find<TextMeshProUGUI>().text);
                Hold(1, KeyCode.Mouse0);
                Assert.Equal(new[] { "Lever pulled", "Interact from Player" }, logs);

                EngineHost.Input.SetMousePosition(new Vector3(300f, 0f, 0f));
                EngineHost.Run(2);
                Assert.Equal(90f, player.rotation.eulerAngles.y, 1);
                Assert.Equal("", Find<TextMeshProUGUI>().text);
                Hold(1, KeyCode.Mouse0);
                Assert.Equal(2, logs.Count);
            }
            finally
            {
                Application.logMessageReceived -= log;
            }
        }

        [Fact]
        public void RigidBodySprintsOrWalksTurningToItsWayWithTheCameraFollowing()
        {
            Load("RigidBody");
            Transform body = Find<AtCoRigidBodyLocomotion>().transform;
            // Sprint doubles the base speed of 3: 6 units in a second.
            Hold(50, KeyCode.W, KeyCode.LeftShift);
            Near(new Vector3(0f, 0.5f, 6f), body.position);
            // Walk halves it and wins over sprint; the body turns to face its way.
            Hold(50, KeyCode.D, KeyCode.LeftControl, KeyCode.LeftShift);
            Near(new Vector3(1.5f, 0.5f, 6f), body.position);
            Assert.Equal(90f, body.rotation.eulerAngles.y, 1);
            Near(body.position + new Vector3(0f, 7f, -4f), Camera.main.transform.position);
        }

        [Fact]
        public void VehicleDrivesAlongItsFacingBackAtHalfSpeedWithMirroredSteering()
        {
            Load("Vehicle");
            Transform tank = Find<AtCoTransformVehicleInputControllerSceneInstaller>().transform;
            Transform radar = Find<AtCoRotator>().transform;
            float yaw = radar.localEulerAngles.y;
            Hold(50, KeyCode.W);
            Near(new Vector3(0f, 0f, 3.5f), tank.position);
            // The radar spins 90 degrees a second, over the 51 frames of the hold.
            Assert.Equal(yaw + 91.8f, radar.localEulerAngles.y, 1);
            Hold(50, KeyCode.S);
            Near(new Vector3(0f, 0f, 1.75f), tank.position);
            // Back with D turns the other way (left), at 15 degrees a second.
            Hold(100, KeyCode.S, KeyCode.D);
            Assert.Equal(330f, tank.rotation.eulerAngles.y, 1);
            Vector3 start = tank.position;
            Hold(50, KeyCode.W);
            Near(new Vector3(-1.75f, 0f, 3.03f), tank.position - start);
        }

        [Fact]
        public void TurretBulletsDamageTheTargetAndLeaveImpactsAsDoTheSentrysAutoFiredRays()
        {
            Load("Turret");
            SceneEntity target = Find<SceneEntity>("Target");
            EngineHost.Run(5);
            Hold(1, KeyCode.Mouse0);
            EngineHost.Run(60);
            Assert.Equal(90, target.GetHealth().Value);
            // The bullet's mark on the target's face, low as the camera starts 5 degrees down; the sentry has not fired
            // yet (2 s period).
            Near(new Vector3(0f, 1.18f, 9.49f), Find<AtCoLifeTimer>().transform.position, 0.1f);
            EngineHost.Run(40);
            Assert.Contains(Object.FindObjectsByType<AtCoLifeTimer>(FindObjectsSortMode.None),
                impact => (impact.transform.position - new Vector3(-3f, 1f, 1.01f)).magnitude < 0.01f);

            // The gamepad trigger fires while pressed, not on release.
            var trigger = EngineHost.FindAction("RightTriggerPressAction");
            EngineHost.SetAction(trigger, true);
            EngineHost.Step();
            EngineHost.SetAction(trigger, false);
            EngineHost.Run(60);
            Assert.Equal(80, target.GetHealth().Value);
        }

        [Fact]
        public void TurretCameraZoomsWithTheWheelOrbitsWithTheMouseAndComesInFrontOfTheWall()
        {
            Load("Turret");
            var camera = Find<AtCoCameraContextInstaller>();
            float Distance() => Vector3.Dot(camera.GetCameraFollowPosition().Value - camera.transform.position, camera.transform.forward);
            Assert.Equal(6f, Distance(), 2);
            // One notch up zooms in by 0.5 (the wheel is inverted, times 5), eased.
            EngineHost.Input.SetMouseScrollDelta(new Vector2(0f, 1f));
            EngineHost.Run(60);
            Assert.Equal(5.5f, Distance(), 2);

            // A quarter turn right puts the wall between the camera and the turret: the camera comes to its face.
            EngineHost.Input.SetMousePosition(new Vector3(692f, 0f, 0f));
            EngineHost.Step();
            Near(Quaternion.Euler(5f, 90f, 0f) * Vector3.forward, camera.transform.forward);
            Assert.Equal(2.76f, Distance(), 2);
            // The turret turns to the point the camera looks at.
            EngineHost.Run(30);
            Assert.Equal(90f, Find<Transform>("Head").rotation.eulerAngles.y, 0);
        }
    }
}

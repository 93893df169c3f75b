using System.Linq;
using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using MiniJam;
using SolbetorCommon;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    /// <summary>The prototype scenes: each holds one self-contained controller and what it needs.</summary>
    public static partial class Scenes
    {
        /// <summary>Layer of the objects the first-person ray selects.</summary>
        const int InteractibleLayer = 8;

        /// <summary>Layer of the units that bullets damage.</summary>
        const int UnitLayer = 9;

        /// <summary>Unity's "Ignore Raycast" layer (bullets, so the turret camera does not aim at them).</summary>
        const int IgnoreRaycastLayer = 2;

        /// <summary>First person: WASD walks, the mouse looks, a click on the lever in front interacts.</summary>
        public static void MiniJam()
        {
            GameObject canvas = Obj("Canvas");
            Add<Canvas>(canvas);
            Image cross = Add<Image>(Obj("Crosshair", canvas.transform));
            TextMeshProUGUI label = Add<TextMeshProUGUI>(Obj("Selected", canvas.transform));

            GameObject player = Obj("Player", null, new Vector3(0f, 1f, 0f));
            CharacterController controller = Add<CharacterController>(player);
            GameObject head = Obj("Camera", player.transform, new Vector3(0f, 0.6f, 0f));
            Camera camera = Add<Camera>(head);
            Add<MiniJamPlayerBehaviour>(player, "_camera", head.transform, "_controller", controller);
            Add<MiniJamInteract>(player, "_camera", camera, "layerMask", (LayerMask)(1 << InteractibleLayer),
                "crossImage", cross, "selectedText", label);

            GameObject lever = Obj("Lever", null, new Vector3(0f, 1.6f, 5f));
            lever.layer = InteractibleLayer;
            Add<BoxCollider>(lever);
            Add<MiniJamInteractible>(lever).interactHandler.AddListener(() => Debug.Log("Lever pulled"));
        }

        /// <summary>
        /// Rigidbody mover: WASD moves and turns the body (LeftShift faster, LeftControl slower), the camera follows;
        /// the camera carries the frame rate overlay.
        /// </summary>
        public static void RigidBody()
        {
            InputContext();
            GameObject camera = Obj("Main Camera");
            camera.tag = "MainCamera";
            Add<Camera>(camera);
            FramerateCounter(camera);

            GameObject body = Obj("Body", null, new Vector3(0f, 0.5f, 0f));
            Add<BoxCollider>(body);
            Add<AtCoRigidBodyController>(body);
        }

        /// <summary>Tank drive: W/S along the facing (back at half speed), A/D turn; its radar spins.</summary>
        public static void Vehicle()
        {
            GameContext(InputContext());
            GameObject tank = Obj("Tank");
            Add<SceneEntity>(tank);
            AddTransform(tank);
            Add<AtCoTransformMoveSceneInstaller>(tank);
            Add<AtCoTransformRotateSceneInstaller>(tank);
            Add<AtCoTransformVehicleInputControllerSceneInstaller>(tank);
            Add<AtCoRotator>(Obj("Radar", tank.transform, new Vector3(0f, 1f, 0f)), "rotationSpeed", 90f);
        }

        /// <summary>
        /// Turret (the player's character): it turns to where its orbit camera looks and fires bullets on the left mouse
        /// button at a target unit; a sentry fires rays on auto-fire at a wall, which also stands in the camera's way
        /// when it turns.
        /// </summary>
        public static void Turret()
        {
            GameObject player = Obj("PlayerContext");
            AtCoPlayerContext playerContext = Add<AtCoPlayerContext>(player);
            Add<AtCoPlayerContextInstaller>(player);
            Add<AtCoPlayerContextRunner>(player);
            GameContext(InputContext(), playerContext);
            var metal = new PhysicsMaterial { name = "Metal" };
            GameObject impact = EngineHost.NewPrefab("Impact");
            Add<AtCoLifeTimer>(impact);
            GameObject shell = EngineHost.NewPrefab("Shell");
            shell.layer = IgnoreRaycastLayer;
            Add<SphereCollider>(shell).radius = 0.2f;
            GameObject bullet = EngineHost.NewPrefab("Bullet");
            SceneEntity bulletEntity = Add<SceneEntity>(bullet);
            AddTransform(bullet);
            GameObject visual = Obj("Visual", bullet.transform);
            Add<SceneEntityProxy>(visual, "_source", bulletEntity);
            Add<AtCoBulletInstaller>(bullet, "bulletVisualContainer", visual.transform, "bulletEntitySo",
                Asset<AtCoBulletEntitySo>("bulletPrefab", shell, "takeDamageLayerMask", (LayerMask)(1 << UnitLayer)));

            GameObject target = Obj("Target", null, new Vector3(0f, 2f, 10f));
            target.layer = UnitLayer;
            target.transform.localScale = new Vector3(2f, 4f, 1f);
            Add<BoxCollider>(target).sharedMaterial = metal;
            Add<SceneEntity>(target);
            Add<AtCoTagUnitSceneInstaller>(target);
            AddTransform(target);
            Add<AtCoHealthSceneInstaller>(target);

            GameObject wall = Obj("Wall", null, new Vector3(-3f, 2.5f, 0f));
            wall.transform.localScale = new Vector3(0.5f, 5f, 2f);
            Add<BoxCollider>(wall).sharedMaterial = metal;

            GameObject turret = Obj("Turret");
            Transform head = Obj("Head", turret.transform, new Vector3(0f, 1f, 0f)).transform;
            Add<SceneEntity>(turret);
            AddTransform(turret);
            AddShooter(turret, head, bullet, impact, metal, AtCoFireTypeEnum.ProjectileLine, false);
            Add<AtCoCharacterRequestSceneInstaller>(turret, "playerContextCharacterRequested", new ReactiveVariable<bool>(true));
            Fill(Field(Add<AtCoTurretInputControllerSceneInstaller>(turret), "turretInputControllerInstaller"),
                "_turretArray", new[] { Add<AtCoTurret>(turret, "_head", head) }, "_cameraFollowPoint", turret.transform,
                "_cameraRayCastLayerMask", (LayerMask)Physics.DefaultRaycastLayers);

            GameObject sentry = Obj("Sentry", null, new Vector3(-3f, 1f, 6f));
            sentry.transform.rotation = Quaternion.Euler(0f, 180f, 0f);
            Add<SceneEntity>(sentry);
            AddTransform(sentry);
            AddShooter(sentry, sentry.transform, bullet, impact, metal, AtCoFireTypeEnum.RayCast, true);
        }

        /// <summary>The input context: keyboard and mouse maps, and the gamepad actions.</summary>
        static AtCoInputContext InputContext()
        {
            GameObject go = Obj("InputContext");
            AtCoInputContext input = Add<AtCoInputContext>(go);
            object old = Field(Add<AtCoInputContextInstaller>(go), "oldInputSystemInstaller");
            Fill(Field(old, "inputMouseInstaller"), "mouseInputMap", Asset<AtCoMouseInputMap>());
            Fill(Field(old, "inputKeyboardInstaller"), "leftKeyboardDirectionMap", Asset<AtCoLeftKeyboardDirectionMap>(),
                "rightKeyboardDirectionMap", Asset<AtCoRightKeyboardDirectionMap>(), "keyboardMap", Asset<AtCoKeyboardMap>());
            Add<AtCoInputContextRunner>(go);
            return input;
        }

        /// <summary>
        /// The game context with its system installer (which instantiates the camera context), the world, and the
        /// player context when given.
        /// </summary>
        static void GameContext(AtCoInputContext input, AtCoPlayerContext player = null)
        {
            Add<YuCoWorld>(Obj("World"));
            GameObject system = Obj("SystemContainer");
            GameObject camera = EngineHost.NewPrefab("CameraContext");
            Add<Camera>(camera);
            AtCoCameraContext cameraContext = Add<AtCoCameraContext>(camera);
            Fill(Field(Add<AtCoCameraContextInstaller>(camera), "cameraRotation"), "defaultVerticalAngle", 5f);
            Add<AtCoCameraContextRunner>(camera);
            GameObject canvas = EngineHost.NewPrefab("Canvas");

            GameObject go = Obj("GameContext");
            Add<AtCoGameContext>(go);
            Add<AtCoGameContextSystemInstaller>(go, "systemContainer", system.transform, "canvasPrefab", Add<Canvas>(canvas),
                "cameraContextPrefab", cameraContext, "inputContext", input, "playerContext", player);
            Add<AtCoGameContextRunner>(go);
        }

        /// <summary>The framerate counter on go, its rates shown as whole numbers up to 300.</summary>
        static void FramerateCounter(GameObject go)
        {
            Add<AtCoDebugFramerate>(go, "framerateStrings", Enumerable.Range(0, 301).Select(i => i.ToString()).ToArray());
        }

        /// <summary>The entity's Transform, GameObject and TransformCenter: its own transform.</summary>
        static void AddTransform(GameObject go)
        {
            var installer = Add<AtCoTransformSceneInstaller>(go);
            Fill(Field(installer, "_transformGameObjectInstaller"), "transform", go.transform);
            Fill(Field(installer, "_transformCenterInstaller"), "transformCenter", go.transform);
        }

        /// <summary>Impacts (on metal) and fire from a muzzle 1 ahead of the aim transform; auto-fire every 2 s when set.</summary>
        static void AddShooter(GameObject go, Transform aim, GameObject bullet, GameObject impact, PhysicsMaterial metal,
            AtCoFireTypeEnum type, bool auto)
        {
            Transform muzzle = Obj("Muzzle", aim, Vector3.forward).transform;
            Fill(Field(Field(Add<AtCoImpactSceneInstaller>(go), "impactInstaller"), "fields"),
                "impactPoolContainer", Obj("Impacts", go.transform).transform, "impactPoolInitSize", 10,
                "impactPrefab", impact.transform, "impactLayerMask", (LayerMask)Physics.DefaultRaycastLayers,
                "impactPhysicMaterials", new[] { metal });
            var fire = (AtCoFireFields)Field(Field(Add<AtCoFireSceneInstaller>(go), "fireInstaller"), "fields");
            Fill(fire.bulletFields, "bulletPoolInitSize", 10, "bulletPoolContainer", Obj("Bullets", go.transform).transform,
                "bulletPrefab", bullet.GetComponent<SceneEntity>());
            Fill(fire, "fireCountDown", new YuCoCountDown(2f), "fireDamage", 10,
                "firePointNozzleArray", new[] { Add<AtCoFirePointNozzle>(go, "_firePointNozzleArray", new[] { muzzle }) });
            fire.fireType.Value = type;
            fire.fireAuto.Value = auto;
        }
    }
}

using Atomic.Elements;
using Atomic.Entities;
using AtomicCommon;
using Game;
using SolbetorCommon;
using UnityEngine;
using UnityEngine.UI;

namespace Play
{
    public static partial class Scenes
    {
        /// <summary>
        /// The level's props: effect pickups and the debug interactible (west, E in reach), a slowing zone (east),
        /// health, shield and ammo pickups (south), a key spawner (north) before the locked door, a button with
        /// its gate and the finish; the cheats under the HUD; off-screen arrows for the keys, door and finish.
        /// </summary>
        static partial void AddProps(LevelParts level)
        {
            GameSoundSo sound = LevelSound();

            // The player reaches interactibles within 2.5 units; arrows go on the game context's canvas.
            Fill(Field(level.Player.GetComponent<GameBaseCoreCharacter>(), "interactInstaller"),
                "_radius", 2.5f, "_layerMask", (LayerMask)1);
            GameObject arrow = EngineHost.NewPrefab("Arrow");
            Add<AtCoPointerIconDispatcher>(arrow);
            Add<AtCoGameContextPointerInstaller>(level.GameContext, "pointerIconDispatcherPrefab", arrow.GetComponent<AtCoPointerIconDispatcher>());

            // Effects: E on a pickup applies a fresh stun or speed effect to the player.
            var stun = Asset<AtCoEffectStunSo>("<Name>k__BackingField", "Stun", "<Duration>k__BackingField", PropConst(1f),
                "<EffectPrefab>k__BackingField", EngineHost.NewPrefab("StunStars"), "<EffectOffset>k__BackingField", new Vector3(0f, 2f, 0f));
            var speed = Asset<AtCoEffectMoveMultiplierSo>("<Name>k__BackingField", "Speed", "<Duration>k__BackingField", PropConst(2f),
                "<Multiplier>k__BackingField", PropConst(2f));
            Add<AtCoEffectPickUpSceneInstaller>(PropInteractible("SpeedPickup", new Vector3(-5f, 0f, 0f)), "pickUpInstaller",
                Fill(new AtCoEffectPickUpInstaller(), "_effect", speed));
            Add<AtCoEffectPickUpSceneInstaller>(PropInteractible("StunPickup", new Vector3(-5f, 0f, 3f)), "pickUpInstaller",
                Fill(new AtCoEffectPickUpInstaller(), "_effect", stun));
            GameObject debug = PropInteractible("DebugInteractible", new Vector3(-5f, 0f, -3f));
            Add<AtCoInteractibleTagDebugSceneInstaller>(debug, "triggerDispatcher", debug.GetComponent<YuCoTriggerDispatcher>());

            // The zone halves the move speed of whoever is inside.
            GameObject zone = PropEntity("SlowZone", new Vector3(6f, 0f, 0f), new Vector3(4f, 2f, 4f));
            Add<AtCoEffectAreaSceneInstaller>(zone, "areaInstaller", Fill(new AtCoEffectAreaInstaller(),
                "_trigger", zone.GetComponent<YuCoTriggerDispatcher>(), "_effect", Asset<AtCoMoveMultiplierAspectSo>("_multiplier", PropConst(0.5f))));

            // Pickups: walking into one applies it; the cheats pick up every one tagged Pickupable.
            PropPickup(PropEntity("HealthPickup", new Vector3(0f, 0f, -5f)), GamePickupableEnum.Health, 50, sound);
            PropPickup(PropEntity("ShieldPickup", new Vector3(0f, 0f, -7f)), GamePickupableEnum.Shield, 50, sound);
            PropPickup(PropEntity("AmmoPickup", new Vector3(0f, 0f, -9f)), GamePickupableEnum.Bullet, 5, sound);
            GameObject key = PropPickup(PropEntity("KeyPickup", Vector3.zero, Vector3.one, true), GamePickupableEnum.LevelKey, 1, sound);
            Add<AtCoEntityPointerInstaller>(key);
            Transform points = Obj("KeyPoints").transform;
            Add<GamePickupableSpawner>(Obj("KeySpawner"), "_spawnCountMin", 2, "_spawnCountMax", 4, "_prefab", key, "_points", new[]
            {
                Obj("Point", points, new Vector3(-4f, 0f, 6f)).transform, Obj("Point", points, new Vector3(0f, 0f, 6f)).transform,
                Obj("Point", points, new Vector3(4f, 0f, 6f)).transform
            });

            // Level: the door takes two keys, the button opens the gate, the finish wins.
            GameObject door = PropTrigger(PropEntity("Door", new Vector3(0f, 0f, 10f)), GameTriggerableEnum.LevelKey, 2, sound);
            Add<AtCoEntityPointerInstaller>(door);
            GameObject gate = Add<SceneEntity>(Obj("Gate", null, new Vector3(4f, 0f, 12f))).gameObject;
            PropTrigger(PropEntity("Button", new Vector3(4f, 0f, 10f)), GameTriggerableEnum.Button, 1, sound)
                .GetComponent<GameTriggerableInstaller>().onTriggered.AddListener(() => gate.SetActive(false));
            Add<AtCoEntityPointerInstaller>(PropTrigger(PropEntity("Finish", new Vector3(0f, 0f, 14f)), GameTriggerableEnum.LevelFinished, 1, sound));

            // Cheats: buttons on the HUD.
            var cheats = Add<GameCheatsImpl>(Obj("Cheats", level.Ui));
            Add<Button>(Obj("God", cheats.transform)).onClick.AddListener(() => cheats.OnGod(true));
            Add<Button>(Obj("Complete", cheats.transform)).onClick.AddListener(cheats.OnComplete);
            Add<Button>(Obj("Fail", cheats.transform)).onClick.AddListener(cheats.OnFail);
            Add<Button>(Obj("PickUpAll", cheats.transform)).onClick.AddListener(cheats.OnPickup);
        }

        /// <summary>An entity (or prefab) with a trigger box and its dispatcher.</summary>
        static GameObject PropEntity(string name, Vector3 position, Vector3 size = default, bool prefab = false)
        {
            GameObject go = prefab ? EngineHost.NewPrefab(name) : Obj(name, null, position);
            Add<SceneEntity>(go);
            var box = Add<BoxCollider>(go);
            box.isTrigger = true;
            box.size = size == default ? Vector3.one : size;
            Add<YuCoTriggerDispatcher>(go);
            return go;
        }

        /// <summary>An interactible entity: the interact search reads its transform.</summary>
        static GameObject PropInteractible(string name, Vector3 position)
        {
            GameObject go = PropEntity(name, position);
            Add<AtCoTransformSceneInstaller>(go,
                "_transformGameObjectInstaller", Fill(new AtCoTransformGameObjectInstaller(), "transform", go.transform),
                "_transformCenterInstaller", Fill(new AtCoTransformCenterInstaller(), "transformCenter", go.transform));
            return go;
        }

        static GameObject PropPickup(GameObject go, GamePickupableEnum kind, int volume, GameSoundSo sound)
        {
            go.tag = "Pickupable";
            Add<GamePickupableInstaller>(go, "_triggerDispatcher", go.GetComponent<YuCoTriggerDispatcher>(), "_pickupableEnum", kind,
                "_pickupableVolume", volume, "_gameSoundSo", sound);
            return go;
        }

        static GameObject PropTrigger(GameObject go, GameTriggerableEnum kind, int count, GameSoundSo sound)
        {
            Add<GameTriggerableInstaller>(go, "_triggerDispatcher", go.GetComponent<YuCoTriggerDispatcher>(), "_triggerableEnum", kind,
                "_triggerableCount", count, "_gameSoundSo", sound);
            return go;
        }

        static Const<T> PropConst<T>(T value) => Fill(new Const<T>(), "_value", value);
    }
}

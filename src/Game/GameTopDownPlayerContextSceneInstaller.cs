/*
 * Installs player-context controllers from the scene. Without a character entry in the context it
 * logs an error and adds nothing; otherwise it adds a camera-follow controller given the two
 * serialized offsets, then an input controller.
 */
using Atomic.Contexts;
using Atomic.Elements;
using AtomicCommon;
using UnityEngine;

namespace Game
{
    public class GameTopDownPlayerContextSceneInstaller : SceneContextInstaller<IAtCoPlayerContext>
    {
        [SerializeField] private ReactiveVariable<Vector3> _cameraFollowOffset = new Vector3(0.0f, 8.0f, -4.0f);
        [SerializeField] private ReactiveVariable<Vector3> _cameraLookOffset = new Vector3(0.0f, 2.0f, 0.0f);

        protected override void Install(IAtCoPlayerContext context)
        {
            if (!context.HasCharacter())
            {
                Debug.LogError("Character api key not installed in player context!");
                return;
            }

            context.AddController(new GameCameraFollowController(context, _cameraFollowOffset, _cameraLookOffset));
            context.AddController(new GameInputController(context));
        }
    }
}

/*
 * Turns input-context signals into requests on the player's current character. The constructor
 * subscribes to the character request event to cache the announced entity; Init then takes the
 * input context from the singleton game context and wires the button events. Each update, movement
 * is read from the keyboard direction or the gamepad left stick depending on the active device and
 * sent as a move request, while the three mouse buttons invoke weapon actions by weapon name.
 */
using Atomic.Contexts;
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;
using AtomicCommon;

namespace Game
{
    /// <summary>
    /// Routes input to the current character only while the game state is GamePlaying.
    /// </summary>
    public class GameInputController : IContextInit<IAtCoPlayerContext>, IContextUpdate<IAtCoPlayerContext>
    {
        #region ==================== Variables ====================

        private IEvent<Atomic.Entities.IEntity> _characterEvent;
        private IAtCoGameContext _gameContext;
        private IAtCoInputContext _inputContext;
        private Atomic.Entities.IEntity _characterEntity;

        #endregion

        #region ==================== Methods ====================

        // ======= Public ======= //

        public GameInputController(IAtCoPlayerContext context)
        {
            // Subscribing in the constructor, before Init, means a character announced early is
            // still cached.
            _characterEvent = context.GetCharacterRequestEvent();
            _characterEvent.Subscribe(character => _characterEntity = character);
        }

        public void Init(IAtCoPlayerContext context)
        {
            _gameContext = SingletonSceneContext<AtCoGameContext>.Instance;
            _inputContext = _gameContext.GetInputContext();

            // Subscriptions are never removed.
            _inputContext.GetInputKeyboardInteractEvent().Subscribe(OnInputInteract);
            _inputContext.GetInputMousePrimaryButtonDownEvent().Subscribe(OnInputFire);
            _inputContext.GetInputMouseMiddleButtonDownEvent().Subscribe(OnInputBomb);
            _inputContext.GetInputMouseSecondaryButtonDownEvent().Subscribe(OnInputShoot);
        }

        public void OnUpdate(IAtCoPlayerContext context, float deltaTime)
        {
            // OnUpdate relies on Init having set _gameContext and _inputContext; a missing
            // character simply skips the frame.
            if (_characterEntity == null)
            {
                return;
            }

            if (_gameContext.GetGameState().Value != AtCoGameState.GamePlaying)
            {
                return;
            }

            // Input (x, y) maps to world (x, 0, y), so a stick pushed fully up, (0, 1), becomes a
            // request along +Z, (0, 0, 1).
            Vector2 input = _inputContext.GetInputActiveDevice().Value == AtCoInputContextDeviceEnum.KeyboardMouse
                ? _inputContext.GetInputKeyboardLeftDirection().Value
                : _inputContext.GetInputGamePadLeftStickDirection().Value;
            _characterEntity.GetMoveRequest().Invoke(new Vector3(input.x, 0, input.y));
        }

        private void OnInputInteract()
        {
            if (_characterEntity == null)
            {
                return;
            }

            // Interact skips the GamePlaying state check that the attack handlers use.
            AtCoInteractUseCase.Interact(ref _characterEntity);
        }

        private void OnInputFire()
        {
            // The weapon handlers check state before touching the character and null-check it with
            // ?. at the call.
            if (_gameContext.GetGameState().Value != AtCoGameState.GamePlaying)
            {
                return;
            }

            // The weapon is selected by the enum's name string, e.g. Melee for the primary mouse
            // button.
            _characterEntity?.GetWeaponsAction().Invoke(GameWeaponEnum.Melee.ToString());
        }

        private void OnInputBomb()
        {
            if (_gameContext.GetGameState().Value != AtCoGameState.GamePlaying)
            {
                return;
            }

            _characterEntity?.GetWeaponsAction().Invoke(GameWeaponEnum.Bomb.ToString());
        }

        private void OnInputShoot()
        {
            if (_gameContext.GetGameState().Value != AtCoGameState.GamePlaying)
            {
                return;
            }

            _characterEntity?.GetWeaponsAction().Invoke(GameWeaponEnum.Shoot.ToString());
        }

        #endregion
    }
}

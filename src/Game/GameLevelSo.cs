/*
 * Level asset that counts collected keys and shows them as collected / maximum on a label. Install
 * must run first: it stores the label, registers the max-keys reactive value in the game context
 * so other code can change it, and refreshes the label whenever that maximum changes. CustomUpdate
 * is an empty per-frame hook for subclasses.
 */
using TMPro;
using UnityEngine;
using AtomicCommon;
using Atomic.Elements;
using YusamCommon;

namespace Game
{
    [CreateAssetMenu(fileName = "GameLevelSo", menuName = "Game/New GameLevelSo")]
    public class GameLevelSo : YuCoScriptableObject
    {
        #region ==================== Variables ====================

        public int levelNumber;
        [Multiline(3)] public string levelDesc;

        private readonly ReactiveVariable<int> _levelMaxKeys = new ReactiveVariable<int>(0);
        /// <summary>
        /// _levelKeys is the spendable balance, while _screenLevelKeys only grows with pickups and
        /// feeds the label.
        /// </summary>
        private int _levelKeys;
        private int _screenLevelKeys;
        private TextMeshProUGUI _keysText;

        #endregion

        #region ==================== Methods ====================

        public virtual void Install(IAtCoGameContext context, TextMeshProUGUI keysText)
        {
            _keysText = keysText;
            AtCoGameContextAPI.AddGameLevelMaxKeys(context, _levelMaxKeys);
            _levelMaxKeys.Subscribe(value => { _keysText.text = $"{_screenLevelKeys} / {_levelMaxKeys.Value}"; });
            _keysText.text = $"{_screenLevelKeys} / {_levelMaxKeys.Value}";
        }

        public virtual void CustomUpdate(float deltaTime)
        {
        }

        public void AddLevelKey(int levelKey)
        {
            _levelKeys += levelKey;
            _screenLevelKeys += levelKey;
            _keysText.text = $"{_screenLevelKeys} / {_levelMaxKeys.Value}";
        }

        public bool TryOpenLevelKey(int triggerableCount)
        {
            // Spending is all-or-nothing: with 3 keys, a cost of 2 leaves 1 and returns true,
            // while a cost of 5 returns false and keeps 3.
            if (_levelKeys >= triggerableCount)
            {
                _levelKeys -= triggerableCount;
                if (_levelKeys <= 0)
                {
                    _levelKeys = 0;
                }

                return true;
            }

            return false;
        }

        #endregion
    }
}

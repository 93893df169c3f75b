/*
 * Picks the level asset whose number matches the current scene id, installs a copy of it with the
 * keys label, and registers itself as the context's game level. It then hooks the context
 * lifecycle: each update forwards to the copy, init shows the version and starts that level's
 * music, and dispose stops the music source.
 */
using Atomic.Contexts;
using TMPro;
using UnityEngine;
using AtomicCommon;
using YusamCommon;

namespace Game
{
    public class GameContextLevelInstaller : SceneContextInstaller<IAtCoGameContext>
    {
        #region ==================== Variables ====================

        [SerializeField] private GameLevelSo[] _levelSos;
        [SerializeField] private TextMeshProUGUI _levelText;
        [SerializeField] private TextMeshProUGUI _keysText;
        [SerializeField] private TextMeshProUGUI _versionText;
        [SerializeField] private GameSoundSo _gameSoundSo;

        private int _currentLevelId;
        private GameLevelSo _levelSo;
        private AudioSource _audioSource;

        #endregion

        #region ==================== Methods ====================

        public GameLevelSo GetLevel()
        {
            return _levelSo;
        }

        protected override void Install(IAtCoGameContext context)
        {
            context.AddGameLevel(this);

            _gameSoundSo = GameSoundSo.CreateInit(_gameSoundSo);
            _currentLevelId = YuCoSceneHelper.GetCurrentSceneId();

            foreach (GameLevelSo level in _levelSos)
            {
                // If several assets share the number, each is instantiated and installed, and the
                // last one stays in _levelSo.
                if (level.levelNumber == _currentLevelId)
                {
                    // The label is one-based: scene id 0 with three assets shows 1 / 3.
                    _levelText.text = $"{_currentLevelId + 1} / {_levelSos.Length}";
                    _levelSo = Instantiate(level);
                    _levelSo.Install(context, _keysText);
                }
            }

            context.WhenUpdate(dt =>
            {
                // Stays null when no asset matches the scene id, so updates are skipped.
                if (_levelSo != null)
                {
                    _levelSo.CustomUpdate(Time.deltaTime);
                }
            });

            context.WhenInit(() =>
            {
                _versionText.text = YuCoUtils.GetVersion();
                _audioSource = _gameSoundSo.PlayMusicLevel(_currentLevelId);
            });

            context.WhenDispose(() =>
            {
                if (_audioSource)
                {
                    _audioSource.Stop();
                }
            });
        }

        #endregion
    }
}

/*
 * Sets up the main menu when its entity initializes: copies the credits and sound assets, starts
 * the menu music from the audio pool, shows the version text and builds one button per credit
 * entry that opens that entry's URL. On dispose the rented music source goes back to the pool if
 * it still exists.
 */
using Atomic.Entities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using YusamCommon;

namespace Game
{
    public class GameMainMenuEntitySceneInstaller : SceneEntityInstaller
    {
        #region ==================== Variables ====================

        [SerializeField] private TextMeshProUGUI _versionText;
        [SerializeField] private Transform _creditGridParent;
        [SerializeField] private GameObject _creditButtonPrefab;
        [SerializeField] private YuCoCreditsSo _creditsSo;
        [SerializeField] private GameSoundSo _gameSoundSo;
        private AudioSource _audioSource;

        #endregion

        #region ==================== Methods ====================

        // ======= Public ======= //

        public override void Install(IEntity entity)
        {
            entity.WhenInit(() =>
            {
                _creditsSo = Instantiate(_creditsSo);
                _gameSoundSo = GameSoundSo.CreateInit(_gameSoundSo);
                _audioSource = YuCoGameAudioUseCase.PoolMusicRent(_gameSoundSo.mainMenu, true);
                
                _versionText.text = YuCoUtils.GetVersion();
                
                for (int i = 0; i < _creditsSo.creditInfos.Length; i++)
                {
                    // A per-iteration copy, so each button's listener keeps its own index instead
                    // of the loop variable's final value.
                    int index = i;
                    
                    Button button = Instantiate(_creditButtonPrefab, _creditGridParent).GetComponent<Button>();
                    // The button label shows the credit's name and role on two lines.
                    button.GetComponentInChildren<TextMeshProUGUI>().text = _creditsSo.creditInfos[i].name + "\n" + _creditsSo.creditInfos[i].role;
                    button.onClick.AddListener(() => { OnButtonClicked(index); });
                }
            });

            entity.WhenDispose(() =>
            {
                if (_audioSource)
                {
                    // Returns only what init rented; if init never ran, _audioSource is null and
                    // nothing is returned.
                    YuCoGameAudioUseCase.PoolMusicReturn(_audioSource, true);
                }
            });
        }

        // ======= Private ======= //

        private void OnButtonClicked(int index)
        {
            YuCoApplicationHelper.OpenURL(_creditsSo.creditInfos[index].url);
        }

        #endregion
    }
}

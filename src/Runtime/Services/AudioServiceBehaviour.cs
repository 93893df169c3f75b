using UnityEngine;
using UnityEngine.Audio;

namespace Runtime.Services
{
	/// <summary>
	/// Audio service kept across scenes: writes the group volumes to the mixer's exposed
	/// parameters, converted from linear 0..1 to decibels.
	/// </summary>
	public class AudioServiceBehaviour : MonoBehaviour, IAudioService
	{
		[SerializeField]
		private AudioMixer _mixer;

		/// <summary>
		/// Exposed parameter names of the mixer groups.
		/// </summary>
		private const string MasterParameter = "MasterVolume";
		private const string MusicParameter = "MusicVolume";
		private const string SfxParameter = "EffectVolume";

		private void Awake()
		{
			DontDestroyOnLoad(gameObject);
		}

		public void ForceSetMasterGroupVolume(float volume)
		{
			SetVolume(MasterParameter, volume);
		}

		public void ForceSetMusicGroupVolume(float volume)
		{
			SetVolume(MusicParameter, volume);
		}

		public void ForceSetSFXGroupVolume(float volume)
		{
			SetVolume(SfxParameter, volume);
		}

		/// <summary>
		/// 1 gives 0 dB, 0.5 about -6 dB; 0 and below give the mixer floor, -80 dB.
		/// </summary>
		private void SetVolume(string parameter, float volume)
		{
			_mixer.SetFloat(parameter, Mathf.Log10(Mathf.Max(volume, 0.0001f)) * 20f);
		}
	}
}

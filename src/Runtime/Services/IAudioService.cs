namespace Runtime.Services
{
	/// <summary>
	/// Sets the mixer group volumes at once from linear values in 0..1.
	/// </summary>
	public interface IAudioService
	{
		void ForceSetMasterGroupVolume(float volume);

		void ForceSetMusicGroupVolume(float volume);

		void ForceSetSFXGroupVolume(float volume);
	}
}

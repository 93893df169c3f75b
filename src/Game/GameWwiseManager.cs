/*
 * Persistent singleton that receives sound requests and logs them when isDebugging is set; a
 * LeftFoot or RightFoot event from the Witch source also logs a footstep line.
 */
using UnityEngine;
using SolbetorCommon;

namespace Game
{
	public class GameWwiseManager : YuCoSingletonDontDestroyOnLoad<GameWwiseManager>
	{
		public void PlaySfxByAnimEvent(GameSoundEnum source, string animEvent)
		{
			if (isDebugging) Debug.Log($"Wwise PlaySfx {source} -> {animEvent}");

			if (source == GameSoundEnum.Witch)
				if (
					GameAnimEventEnum.LeftFoot.ToString().Equals(animEvent) ||
					GameAnimEventEnum.RightFoot.ToString().Equals(animEvent)
				)
				{
					Debug.Log("Wwise Play Sound Foot");
				}
		}

		public void OnDamageActionMethod(GameSoundEnum source)
		{
			if (isDebugging) Debug.Log($"Wwise OnDamageMethod {source}");
		}
	}
}

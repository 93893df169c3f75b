/*
 * Designer-tunable melee weapon settings: hit particle and sound, countdown between attacks, and
 * damage per hit.
 */
using UnityEngine;

namespace Game
{
	[CreateAssetMenu(fileName = "GameWeaponMeleeSo", menuName = "Game/Weapon/New GameWeaponMeleeSo")]
	public class GameWeaponMeleeSo : ScriptableObject
	{
		public ParticleSystem hitVisualEffect;
		public AudioClip      hitAudioEffect;
		public float          countDown = 0.8f;
		public int            damage    = 1;
	}
}

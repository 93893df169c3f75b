/*
 * Designer-tunable bomb weapon settings: install particle and sound, the bomb prefab, countdown,
 * pool size and ammo capacity.
 */
using Atomic.Entities;
using UnityEngine;

namespace Game
{
	[CreateAssetMenu(fileName = "GameWeaponBombSo", menuName = "Game/Weapon/New GameWeaponBombSo")]
	public class GameWeaponBombSo : ScriptableObject
	{
		public ParticleSystem installVisualEffect;
		public AudioClip      installAudioEffect;
		public SceneEntity    bombPrefab;
		public float          countDown = 0.8f;
		public int            poolSize         = 10;
		public int            capacityAmmo     = 10;
	}
}

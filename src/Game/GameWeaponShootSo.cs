/*
 * Designer-tunable shooting weapon settings: nozzle particle and sound, the pooled bullet prefab,
 * countdown, per-bullet damage, life and speed, pool size and magazine capacity.
 */
using Atomic.Entities;
using UnityEngine;

namespace Game
{
	[CreateAssetMenu(fileName = "GameWeaponShootSo", menuName = "Game/Weapon/New GameWeaponShootSo")]
	public class GameWeaponShootSo : ScriptableObject
	{
		public ParticleSystem nozzleVisualEffect;
		public AudioClip      nozzleAudioEffect;
		public SceneEntity    bulletEntityPrefab;
		public float          countDown = 0.8f;
		public int            damage    = 1;
		public float          life      = 3f;
		public float          speed     = 5.0f;
		public int            poolSize         = 10;
		public int            capacityAmmo     = 10;
	}
}

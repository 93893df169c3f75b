/*
 * Asset holding a list of named projectile effect sets, each bundling charge, start, flight and
 * hit particles with matching sounds and motion settings.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;
using System;
namespace MasterStylizedProjectile
{
[CreateAssetMenu(menuName = "MasterStylizedProjectile/BulletDatas")]
public class BulletDatas : ScriptableObject { 
    public List<EffectsGroup> Effects = new System.Collections.Generic.List<EffectsGroup>();
}

[System.Serializable]
public class EffectsGroup
{
    public string EffectName;
    public ParticleSystem ChargeParticles;
    public float ChargeParticleTime;
    public AudioClip ChargeClip;
    public ParticleSystem StartParticles;
    public ParticleSystem  BulletParticles;
    public ParticleSystem HitParticles;
    public AudioClip startClip;
    public AudioClip bulletClip;
    public AudioClip hitClip;
    public bool isTargeting;
    public float RotSpeed;
    /// <summary>
    /// The initialiser gives every newly created group a speed of 20 until it is edited in the
    /// inspector.
    /// </summary>
    public float Speed = 20f;

}

}

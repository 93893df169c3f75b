/*
 * Sets up a bomb scene entity. It installs a private copy of the bomb config, scales two radius
 * markers to match the damage radii, and forwards the bomb's progress events to a progress bar.
 */
using AtomicCommon;
using Atomic.Entities;
using UnityEngine;

namespace Game
{
    public class GameBombSceneInstaller : SceneEntityInstaller
    {
        [SerializeField] private GameBombEntitySo configSo;
        [SerializeField] private AtCoProgressBarUi progressBarUi;
        [SerializeField] private Transform radiusUiMin, radiusUiMax;
        private IEntity _entity;

        public override void Install(IEntity entity)
        {
            _entity = entity;
            // Cloning gives this bomb its own countdown and progress event instead of sharing them
            // through the asset.
            configSo = Instantiate(configSo);
            configSo.Install(entity);
            // Scale is twice the radius, so a radius of 2 gives a scale of 4 on every axis.
            radiusUiMin.localScale = new Vector3(configSo.damageRadiusMin * 2f, configSo.damageRadiusMin * 2f,
                configSo.damageRadiusMin * 2f);
            radiusUiMax.localScale = new Vector3(configSo.damageRadiusMax * 2f, configSo.damageRadiusMax * 2f,
                configSo.damageRadiusMax * 2f);
            AtCoEntityAPI.GetProgressUiEvent(entity).Subscribe(value => { progressBarUi.GetProgressValue().Value = value; });
        }

        private void OnDrawGizmosSelected()
        {
            // Guards the editor gizmo call when no config is assigned.
            if (!configSo)
                return;
            configSo.OnGizmosDraw(transform, _entity);
        }

        private void DebugExplosionTrigger()
        {
            configSo.ExplosionTrigger(_entity);
        }
    }
}

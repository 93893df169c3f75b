using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    /// <summary>
    /// Inspector wrapper around the rotate installer.
    /// </summary>
    public class AtCoTransformRotateSceneInstaller
        :
            SceneEntityInstaller
    {
        [SerializeField]
        private AtCoTransformRotateInstaller rotateInstaller;

        public override void Install(IEntity entity)
        {
            rotateInstaller.Install(entity);
        }
    }
}

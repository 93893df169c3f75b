/*
 * Debug scene installer that runs an AtCoRotateStepAngle on its own Transform every fixed update
 * and draws two red rays from its position.
 */
using Atomic.Elements;
using Atomic.Entities;
using UnityEngine;

namespace AtomicCommon
{
    public class AtCoTransformRotateDebugSceneInstaller
        :
            SceneEntityInstaller
    {
        private Vector3 beginDir;
        private Vector3 endDir;

        private ReactiveVariable<bool> _clockwise = new ReactiveVariable<bool>(true);
        private ReactiveVariable<bool> _rotating = new ReactiveVariable<bool>(false);
        private ReactiveVariable<float> _maxAngle = new ReactiveVariable<float>(0f);
        private ReactiveVariable<float> _currentAngle = new ReactiveVariable<float>(0f);
        private AtCoRotateStepAngle rotateStep = new AtCoRotateStepAngle();

        public override void Install(IEntity entity)
        {
            entity.WhenFixedUpdate(dt =>
            {
                Debug.DrawRay(transform.position, beginDir, Color.red, 0);
                Debug.DrawRay(transform.position, endDir, Color.red, 0);
                
                // Tick must come before TransformStep, because TransformStep applies the angle
                // that this Tick computed.
                rotateStep.Tick(dt);
                rotateStep.TransformStep(transform);
            });
        }

        /// <summary>
        /// With the default, this turns 45 degrees at 100 degrees per second, which is about 0.45
        /// seconds of fixed updates.
        /// </summary>
        private void RotateTest(float angle = 45)
        {
            rotateStep.Reset(angle, 100);
        }
    }
}

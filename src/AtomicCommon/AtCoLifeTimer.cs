/*
 * Returns its own transform to an optional pool once a countdown expires. The countdown is ticked
 * on fixed steps, so expiry follows physics time. It is reset on enable, on disable and on each
 * expiry.
 */
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    public class AtCoLifeTimer : MonoBehaviour
    {
        public YuCoCountDown lifeTimer;
        public IYuCoTransformPool transformPool;

        private void OnEnable()
        {
            lifeTimer.Reset();
        }

        private void FixedUpdate()
        {
            lifeTimer.Tick(Time.fixedDeltaTime);
            if (lifeTimer.IsExpired())
            {
                lifeTimer.Reset();
                // With no pool assigned, expiry only resets the timer and the object stays active.
                transformPool?.Return(transform);
            }
        }

        private void OnDisable()
        {
            lifeTimer.Reset();
        }
    }
}

/*
 * Measures stride distance and speed from animation bone events, for debugging. Each event from
 * the required dispatcher advances a counter. At event stepBeginNo the component records a time
 * and the ground point under the bone. At stepEndNo it records them again. One event later it
 * computes distance, time and speed into serialized fields and logs distance and time. The counter
 * is never reset, so the measurement happens once per component lifetime.
 */
using UnityEngine;
using YusamCommon;

namespace AtomicCommon
{
    [RequireComponent(typeof(YuCoAnimatorDelegateDispatcherExt))]
    public class AtCoDebugStepCounter : MonoBehaviour
    {
        [SerializeField] private int stepBeginNo = 1;
        [SerializeField] private int stepEndNo = 21;
        [SerializeField] private int stepCounter = 0;
        [SerializeField] private float calculateDistanceTime = 0f;
        [SerializeField] private float calculateDistance = 0f;
        [SerializeField] private float calculateSpeed = 0f;
        private YuCoAnimatorDelegateDispatcherExt _animatorDelegateDispatcher;
        private float _stepBeginTime;
        private float _stepEndTime;
        private Vector3 _pointA;
        private Vector3 _pointB;

        private void Awake()
        {
            _animatorDelegateDispatcher = GetComponent<YuCoAnimatorDelegateDispatcherExt>();
            // The subscription is removed in OnDestroy.
            _animatorDelegateDispatcher.OnAnimBoneEvent += AnimatorDelegateDispatcherOnOnAnimBoneEvent;
        }

        /// <summary>
        /// Every event counts, whichever event name or bone it carries. With the defaults 1 and 21,
        /// the span covers 20 event intervals.
        /// </summary>
        private void AnimatorDelegateDispatcherOnOnAnimBoneEvent(string animevent, Transform animbone)
        {
            stepCounter++;
            if (stepCounter == stepBeginNo)
            {
                // Uses real time since startup, so the measured time ignores Time.timeScale.
                _stepBeginTime = Time.realtimeSinceStartup;
                Debug.DrawRay(animbone.position, Vector3.down * 2, Color.red, 10);
                // Casts down at most 10 units from the bone. On a miss, _pointA keeps its earlier
                // value, which starts at Vector3.zero. The red ray and the axis markers stay drawn
                // for 10 seconds.
                if (Physics.Raycast(animbone.position, Vector3.down, out RaycastHit hit, 10))
                {
                    _pointA = hit.point;
                    AtCoDebugDrawHelper.DrawAxis(_pointA, 2f, 10);
                }
            }

            if (stepCounter == stepEndNo)
            {
                _stepEndTime = Time.realtimeSinceStartup;
                Debug.DrawRay(animbone.position, Vector3.down * 2, Color.red, 10);
                if (Physics.Raycast(animbone.position, Vector3.down, out RaycastHit hit, 10))
                {
                    _pointB = hit.point;
                    AtCoDebugDrawHelper.DrawAxis(_pointB, 2f, 10);
                }
            }

            // Runs one event after the end step, so both end points are set before the
            // calculation.
            if (stepCounter == stepEndNo + 1)
            {
                Calculate();
            }
        }

        private void Calculate()
        {
            calculateDistance = Vector3.Distance(_pointA, _pointB);
            calculateDistanceTime = _stepEndTime - _stepBeginTime;
            // Speed is distance per second of real time. For example, 12 units over 8 seconds
            // gives 1.5.
            calculateSpeed = calculateDistance / calculateDistanceTime;

            Debug.Log($"Distance: {calculateDistance}, Time: {calculateDistanceTime}");
        }

        private void OnDestroy()
        {
            _animatorDelegateDispatcher.OnAnimBoneEvent -= AnimatorDelegateDispatcherOnOnAnimBoneEvent;
        }
    }
}

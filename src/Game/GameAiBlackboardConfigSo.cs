using UnityEngine;
using YusamCommon;

namespace Game
{
    /// <summary>
    /// Tuning for the patrol nodes; the values are read when the nodes are constructed or updated.
    /// </summary>
    [CreateAssetMenu(fileName = "GameAiBlackboardConfigSo", menuName = "Game/New GameAiBlackboardConfigSo")]
    public class GameAiBlackboardConfigSo : YuCoAiBaseBlackboardConfigSo
    {
        /// <summary>
        /// When true, the guard turns to face each new path point before it starts moving.
        /// </summary>
        public bool patrolWayPointsIsRotateFirst = true;
        
        /// <summary>
        /// The sweep half-width in degrees; for example, 15 swings the view cone between -15 and
        /// +15.
        /// </summary>
        public float patrolStayRotateAngle = 15;
        /// <summary>
        /// The angular frequency of the sweep in rad/s applied to Time.time; 2 gives a period of
        /// about 3.14 s.
        /// </summary>
        public float patrolStayRotateSpeed = 2;

        public int moveCheckerFrameTrigger = 5; // has next waypoint, if short distance with 5 frame need next way point
        public float moveCheckerDeltaAvg = 0.01f;
        public int moveCheckerAvgReset = 5;
    }
}

/*
 * Outcome that a behaviour tree node's Run returns on each call.
 */
namespace YusamCommon
{
    public enum YuCoBehaviourTreeResultEnum
    {
        Success,
        Failure,
        Running
    }
}

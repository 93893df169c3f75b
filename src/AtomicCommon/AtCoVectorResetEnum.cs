namespace AtomicCommon
{
    /// <summary>
    /// None, or one of three axes to reset: up, right, forward.
    /// </summary>
    public enum AtCoVectorResetEnum
    {
        None,
        ResetUp,
        ResetRight,
        ResetForward
    }
}

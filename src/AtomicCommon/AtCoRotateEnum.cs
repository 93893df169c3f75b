namespace AtomicCommon
{
    /// <summary>
    /// Selects whether a rotation uses Slerp, Lerp or RotateTowards.
    /// </summary>
    public enum AtCoRotateEnum
    {
        RotateAsSlerp,
        RotateAsLerp,
        RotateTowards
    }
}

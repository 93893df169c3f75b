namespace AtomicCommon
{
    /// <summary>
    /// Three team values; DEFAULT is first and so is the zero value.
    /// </summary>
    public enum AtCoTeamEnum
    {
        DEFAULT,
        PLAYER,
        ENEMY,
    }
}

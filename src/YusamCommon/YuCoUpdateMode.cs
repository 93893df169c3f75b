namespace YusamCommon
{
    /// <summary>
    /// Which loop drives an update: Update or FixedUpdate.
    /// </summary>
    public enum YuCoUpdateMode
    {
        Update,
        FixedUpdate
    }
}

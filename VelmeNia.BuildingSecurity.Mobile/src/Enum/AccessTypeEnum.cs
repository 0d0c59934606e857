namespace VelmeNia.BuildingSecurity.Mobile.Enum
{
    /// <summary>
    /// Access type enum.
    /// </summary>
    public enum AccessTypeEnum
    {
        /// <summary>
        /// Zero is the default, so an access type left unset reads as Grant.
        /// </summary>
        Grant = 0,
        Deny = 1,
    }
}

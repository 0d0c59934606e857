namespace VelmeNia.BuildingSecurity.Mobile.Enum
{
    /// <summary>
    /// Door security level enum.
    /// </summary>
    public enum DoorSecurityLevelEnum
    {
        /// <summary>
        /// Zero marks a level that was never set or could not be recognised. The values are not
        /// ordered by severity.
        /// </summary>
        Unknown = 0,
        Red = 1,
        Green = 2,
        Yellow = 3,
        Orange = 4,
        Blue = 5,
    }
}

/*
 * Lists consolidated door states numbered 0 through 16, with Unknown placed last at 17 instead of
 * at zero.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Enum
{
    /// <summary>
    /// Door state enum.
    /// </summary>
    public enum DoorStateEnum
    {
        /// <summary>
        /// Zero is ConsolidatedDisabled, so a default or unset value reads as disabled rather than
        /// Unknown.
        /// </summary>
        ConsolidatedDisabled = 0,
        ConsolidatedReaderOffline = 1,
        ConsolidatedFault = 2,
        ConsolidatedWarning = 3,
        ConsolidatedLockout = 4,
        ConsolidatedOverride = 5,
        ConsolidatedProppedOpen = 6,
        ConsolidatedForcedOpen = 7,
        ConsolidatedOpened = 8,
        ConsolidatedLockedAndOpened = 9,
        ConsolidatedUnlockedAndOpened = 10,
        ConsolidatedClosed = 11,
        ConsolidatedLockedAndClosed = 12,
        ConsolidatedUnlockedAndClosed = 13,
        ConsolidatedNormal = 14,
        ConsolidatedLocked = 15,
        ConsolidatedUnlocked = 16,
        Unknown = 17
    }
}

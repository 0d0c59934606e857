/*
 * Values run from Pending at 4 down to Completed at 1, and none is zero.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Models
{
    public enum AlarmState
    {
        Pending = 4,
        Acknowledged = 3,
        Responding = 2,
        Completed = 1
    }
}

/*
 * Holds string constants for two door actions; LockAll's value is "ReturnToNormalOperation", not a
 * lock-named string.
 */
using System;

namespace VelmeNia.BuildingSecurity.Mobile.Utility
{
    /// <summary>
    /// Doors Action Const
    /// </summary>
    public class DoorsAction
    {
       public const string UnlockAll = "UnlockAllDoors";

       public const string LockAll = "ReturnToNormalOperation";
    }
}

/*
 * Orders alarms newest first by message time, breaking ties by ascending priority.
 */
using System;
using VelmeNia.BuildingSecurity.Mobile.Models;
using System.Collections.Generic;
using System.Linq;

namespace VelmeNia.BuildingSecurity.Mobile.Utility
{
	public static class AlarmsSortExtension
	{
		public static List<Alarm> ToSortedAlarmsList(this List<Alarm> alarmsList)
		{
			// Sort reorders the caller's list in place; ToList then returns a separate copy in the
			// same order.
			alarmsList.Sort((alarmA, alarmB) =>
			{
				// Negating the comparison puts 10:05 ahead of 10:00.
				int timeComparisonResult = -1 * alarmA.MessageDateTime.CompareTo(alarmB.MessageDateTime);
				if (timeComparisonResult != 0)
					return timeComparisonResult;
				return alarmA.Priority.CompareTo(alarmB.Priority);
			});
			return alarmsList.ToList();
		}
	}
}

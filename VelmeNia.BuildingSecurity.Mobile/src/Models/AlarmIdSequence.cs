/*
 * Pairs an alarm's Guid with its condition sequence string; AlarmActionInput carries a collection
 * of these.
 */
using System;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	public class AlarmIdSequence
	{
		public AlarmIdSequence(Guid alarmId, string conditionSequence)
		{
			AlarmId = alarmId;
			ConditionSequence = conditionSequence;
		}
		public Guid AlarmId { get; set; }
		public string ConditionSequence { get; set; }
	}
}

/*
 * Data contract for one alarm history record, bound to camel-case JSON members: a Guid id, an
 * alarm timestamp with its offset, the operator name, and the status, state and response text.
 */
using System;
using System.Runtime.Serialization;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	[DataContract]
	public class AlarmHistoryEntry
	{
		[DataMember(Name = "id")]
		public Guid Id { get; set; }
		[DataMember(Name = "alarmTimestamp")]
		public DateTimeOffset AlarmTimestamp { get; set; }
		[DataMember(Name = "operatorName")]
		public string OperatorName { get; set; }
		[DataMember(Name = "alarmStatus")]
		public string AlarmStatus { get; set; }
		[DataMember(Name = "alarmState")]
		public string AlarmState { get; set; }
		[DataMember(Name = "response")]
		public string Response { get; set; }
	}
}

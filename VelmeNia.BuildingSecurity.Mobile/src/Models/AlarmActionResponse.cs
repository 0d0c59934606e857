/*
 * Data contract mapping the JSON "id" and "error" members of an alarm action result.
 */
using System.Runtime.Serialization;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	[DataContract]
	public class AlarmActionResponse
	{
		[DataMember(Name = "id")]
		public string Id { get; set; }
		[DataMember(Name = "error")]
		public string Error { get; set; }
	}
}

/*
 * Same shape as AlarmHistoryResponse, but the batch holds Alarm objects: data, first and last
 * element, end flag and counts.
 */
using System.Collections.Generic;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	public class AlarmResponse
	{
		public List<Alarm> Data { get; set; }
		public Alarm FirstElement { get; set; }
		public Alarm LastElement { get; set; }
		public bool IsEnd { get; set; }
		public int Count { get; set; }
		public int? TotalCount { get; set; }
    }
}

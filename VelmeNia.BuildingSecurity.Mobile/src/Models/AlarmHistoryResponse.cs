/*
 * A batch of alarm history entries with its first and last entry, an end flag, a count, and a
 * total count that may be absent.
 */
using System.Collections.Generic;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	public class AlarmHistoryResponse
    {
		public List<AlarmHistoryEntry> Data { get; set; }
		public AlarmHistoryEntry FirstElement { get; set; }
		public AlarmHistoryEntry LastElement { get; set; }
		public bool IsEnd { get; set; }
		public int Count { get; set; }
		public int? TotalCount { get; set; }
    }
}

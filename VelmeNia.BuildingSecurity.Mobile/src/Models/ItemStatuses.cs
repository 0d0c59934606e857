/*
 * Groups an item with its instance statuses, bound to the JSON "item" and "statuses" members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	[DataContract]
	public class ItemStatuses
	{
		[DataMember(Name = "item")]
		public Item Item { get; set; }
		[DataMember(Name = "statuses")]
		public IEnumerable<ItemInstanceStatus> Statuses { get; set; }
	}
}

/*
 * One status of an item as a data contract: item, status and state ids, an optional numeric state
 * value, state text and a displayable status. MessageProcessingClient also builds these from
 * item-status channel pushes.
 */
using System.Runtime.Serialization;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	[DataContract]
	public class ItemInstanceStatus
	{
		[DataMember(Name = "itemId")]
		public string ItemId { get; set; }
		[DataMember(Name = "statusId")]
		public string StatusId { get; set; }
		[DataMember(Name = "stateId")]
		public string StateId { get; set; }
		[DataMember(Name = "stateValue")]
		public int? StateValue { get; set; }
		[DataMember(Name = "stateText")]
		public string StateText { get; set; }
		[DataMember(Name = "displayableStatus")]
		public string DisplayableStatus { get; set; }
	}
}

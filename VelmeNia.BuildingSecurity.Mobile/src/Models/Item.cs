/*
 * Key, name, description and feature set key of an item, with DataMember attributes naming the
 * camel-case JSON members.
 */
using System.Runtime.Serialization;

namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	public class Item
	{
		[DataMember(Name = "key")]
		public string Key { get; set; }
		[DataMember(Name = "name")]
		public string Name { get; set; }
		[DataMember(Name = "description")]
		public string Description { get; set; }
		[DataMember(Name = "systemItemFeatureSetKey")]
		public string SystemItemFeatureSetKey { get; set; }
	}
}

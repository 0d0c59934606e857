/*
 * A name–value pair carried in an item action request's parameter array.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	public class ActionParameter
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}
}

/*
 * Wraps the ActionParameter array sent as an item action's parameters.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	public class ItemActionRequest
	{
		public ActionParameter[] parameters { get; set; }
    }
}

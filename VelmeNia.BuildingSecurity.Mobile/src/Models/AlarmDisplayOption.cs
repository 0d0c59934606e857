/*
 * Display settings for an alarm category: integer lower and upper limits, a color and an audio
 * alert id.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Models
{
	public class AlarmDisplayOption
	{
		public int Id { get; set; }
		public int LowerLimit { get; set; }
		public int UpperLimit { get; set; }
		public string CategoryName { get; set; }
		public string Color { get; set; }
		public string AudioAlertId { get; set; }
	}
}

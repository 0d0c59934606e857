/*
 * Holds the date pattern for each alarm's time in the list.
 */
namespace AlarmManager.Helpers
{
	public class AlarmManagerHelper
	{
		public const string DateFormat = "d MMMM yyyy h:mm tt";
	}
}

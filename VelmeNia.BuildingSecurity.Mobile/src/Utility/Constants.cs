/*
 * String constants shared by the mobile client. The app names decide which push channel
 * MessageProcessingClient joins, and the channel names serve both as hub subscription arguments
 * and as the keys MessageRecieved switches on. Item status and door action names are also defined
 * here.
 */
namespace VelmeNia.BuildingSecurity.Mobile.Utility
{
	public class ApplicationName
    {
        public const string IdViewer = "IDViewer";
        public const string AlarmManager = "AlarmManager";
        public const string DoorControl = "DoorControl";
    }
    /// <summary>
    /// These values must match the channel names the server sends with pushUpdate; a message with
    /// any other name is silently dropped.
    /// </summary>
    public class ChannelName
    {
        public const string AlarmChannel = "alarmChannelPushed";
        public const string AccessMessageChannel = "access";
        public const string ItemStausChannel = "itemStatusUpdatedChannel";
        public const string HeartbeatChannelPushed = "heartbeatChannelPushed";
        public const string SourceServerDisconnect = "sourceServerDisconnect";
    }
	public class ItemStatus
	{
		public const string Consolidated = "Consolidated";
		public const string SecurityColor = "SecurityColor";
	}
	public class DoorAction
	{
		public const string ReturnToNormalOperation = "ReturnToNormalOperation";
		public const string UnlockForAccessTime = "UnlockForAccessTime";
		public const string OverrideTimed = "OverrideTimed";
	}

}

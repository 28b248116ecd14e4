// Stand-in for the OneSignal push service: only the two types that OneSignalPlatform names; nothing calls them.
public class OneSignal
{
	public enum LOG_LEVEL
	{
	}

	public delegate void NotificationReceived(string jsonString);
}

// The local notification the game has scheduled
public class mNotificationInfo
{
	public int notificationId;
	public double fireTimeUnix;

	public void PopulateWithOldData(mNotificationInfo oldInfo)
	{
		notificationId = oldInfo.notificationId;
		fireTimeUnix = oldInfo.fireTimeUnix;
	}
}

/*
 * Schedules and cancels local notifications by calling static methods on an Android Java activity
 * class, passing a delay in seconds, a message and an integer id. CheckSptimeNotification computes
 * the delay from the user's sp shortfall, while checkIosNotification derives up to three delays
 * from TimeCount's clock and configuration values. Ids 0, 1, 2 and 4 keep the messages apart, and
 * CleanNotification cancels only id 4.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class NotificationUtils {
	
	/// <summary>
	/// "__Internal" binds to a native function linked into the iOS build rather than to a separate
	/// library.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _EnableLocalNotificationIOS8();
	
	#region 服务器推送
	//ios8的服务器推送需要获取权限
	private static void RegisterNotificationService() {
		_EnableLocalNotificationIOS8();
	}
	
	#endregion
	
	#region 本地推送
	
	public static void NotificationMessage(long seconds, string message,int notificationId)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorrotra.unity_test.MainActivity");   
		jc.CallStatic("RegisterNotification", seconds, message,notificationId);
	}
	
	public static void CancelNotification(int notificationId)
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorrotra.unity_test.MainActivity");
		jc.CallStatic("CancelNotification",notificationId);
	}
	
	public static void CleanNotification()
	{
		// Id 4 is the one CheckSptimeNotification schedules.
		CancelNotification( 4 );
	}
	
	public static void CheckSptimeNotification()
	{
		int notificationId = 4;
		string msg = string.Empty;
		msg = SystemPropertyDB.getValue( 54 );
		int currSp = Singleton<GameUser>.Instance.m_br.sp;
		if( currSp >= GameUser.SPLIMIT )
		{
			return;
		}
		
		// Each missing sp point counts as five minutes, computed in long: 3 points short gives 3 ×
		// 5 × 60 = 900 seconds.
		long seconds = (GameUser.SPLIMIT - currSp) * 5L * 60L;
		Debug.Log("seconds:"+seconds);
		NotificationMessage( seconds, msg, notificationId );
	}
	
	//推送IOS游戏内推送
	public static void checkIosNotification()
	{
		Debug.Log("check notification");
		string message;
		string tempmsg;
		long seconds=0;
		//检查首杀推送
		message = SystemPropertyDB.getValue(51);
		System.DateTime dt_compet  = TimeCount.dt_TA;
		if( dt_compet.CompareTo(TimeCount.dt) > 0 )
		{
			seconds = (long)(dt_compet - TimeCount.dt).TotalSeconds;
		}
		Debug.Log("seconds" + seconds);
		if (seconds > 0)
		{
			Debug.Log("send notification");
			NotificationMessage(seconds, message, 0);
		}
		
		
		//高效率时间推送
		tempmsg=SystemPropertyDB.getValue(52);
		message= SystemPropertyDB.getValue(53);
		
		// Value 52 is split on '|' and its first two parts are parsed as hours on today's date, so
		// a value like "9|21" yields 09:00 and 21:00; non-numeric parts or hours outside 0–23
		// throw.
		string[] times = tempmsg.Split(new char[]{'|'});
		int bc = int.Parse(times[0]);
		int ec = int.Parse(times[1]);
		System.DateTime gxlbc = new System.DateTime(TimeCount.dt.Year, TimeCount.dt.Month, TimeCount.dt.Day, bc, 0, 0);
		System.DateTime gxlec = new System.DateTime(TimeCount.dt.Year, TimeCount.dt.Month, TimeCount.dt.Day, ec, 0, 0);
		
		seconds = 0;
		// A time already passed today schedules nothing; it is not moved to tomorrow.
		if (gxlbc.CompareTo(TimeCount.dt) > 0)
		{
			seconds = (long)(gxlbc - TimeCount.dt).TotalSeconds;
			Debug.Log("seconds" + seconds);
		}
		if (seconds > 0)
		{
			NotificationMessage(seconds, message, 1);
		}
		
		seconds = 0;
		if (gxlec.CompareTo(TimeCount.dt) > 0)
		{
			seconds = (long)(gxlec - TimeCount.dt).TotalSeconds;
			Debug.Log("seconds" + seconds);
		}
		if (seconds > 0)
		{
			NotificationMessage(seconds, message, 2);
		}
	}
	#endregion
}

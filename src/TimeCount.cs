/*
 * Keeps a clock aligned with a server timestamp and drives time-based UI and notifications from
 * it. After timestamp is set, initTime stores the server-minus-client offset in timeDiff; Start
 * schedules timeTick every second, and each tick with a non-zero timestamp refreshes the static
 * dt, HourNum and nowTime, the egg countdown and the boss panel, starts the system-message poll,
 * and schedules notifications once. The statics are shared: NotificationUtils and includeHour read
 * dt, dt_TA and HourNum, so these hold real values only after the first such tick.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class TimeCount : MonoBehaviour
{

    public long timestamp;
    public long timeDiff;
    public static int HourNum;
    public static System.DateTime dt;
    public static long nowTime;
    public static int startHour1 = 12;
    public static int finishHour1 = 14;
    public static int startHour2 = 18;
    public static int finishHour2 = 20;

	public static System.DateTime LoginTime;   //客户端登录时间
	public float remainTime;                   //boss倒计时，关联ui

    public long egg_nor_stamp;
    public long egg_adv_stamp;

    public static float egg_nor_remain;
    public static float egg_adv_remain;
    public static float egg_all_remain;

    private bool is_notify;
    private bool notificationFlag;

    void Start()
    {

        // The interval is evaluated once here; with a time scale of 1 it is one second.
        InvokeRepeating("timeTick", 0, 1f * Time.timeScale);
        // DateTime(0) lies before any real dt, so CheckNotification schedules no id 0 notification
        // until dt_TA is set to a later time.
        dt_TA = new System.DateTime(0);

    }

    public void initTime()
    {

        // The Unix epoch, treated as UTC and converted to local time, so subtracting it from local
        // Now gives Unix seconds.
        System.DateTime unixTimeStampBaseline = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

        System.DateTime localtime = System.DateTime.Now;

        long unixtimestamp = (long)(localtime - unixTimeStampBaseline).TotalSeconds;

        // Positive when the server is ahead: a server 90 seconds ahead gives timeDiff 90, which
        // every later local reading adds.
        timeDiff = timestamp - unixtimestamp;

		LoginTime = System.TimeZone.CurrentTimeZone.ToLocalTime(System.DateTime.Now).AddSeconds(timeDiff);
		
		Utils.SaveLogOn();
	}
	
	// Update is called once per frame
	void Update()
	{

	}

	void timeTick()
	{
        // A zero timestamp means no server time yet, so the tick does nothing.
        if (timestamp != 0)
        {

            dt = System.TimeZone.CurrentTimeZone.ToLocalTime(System.DateTime.Now).AddSeconds(timeDiff);

            HourNum = dt.Hour;

            System.DateTime unixTimeStampBaseline = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            nowTime = (long)(dt - unixTimeStampBaseline).TotalSeconds;


            // Config value 201 is a length in hours. The expiry test uses the fixed timestamp
            // while the remainder uses the ticking nowTime: with 24 hours and egg_adv_stamp one
            // hour before nowTime, egg_all_remain is 86400 - 3600 = 82800 seconds.
            int tempnum = int.Parse(SystemPropertyDB.getValue(201));
            if (((timestamp - egg_adv_stamp) > (tempnum * 60 * 60)))
                egg_all_remain = 0;
            else
                egg_all_remain = egg_adv_stamp + tempnum * 60 * 60 - nowTime;

            setBossBtnAnim();
            StartSysNotify();

            // Only the first tick that finds the flag clear calls CheckNotification, since it sets
            // the flag first.
            if (!GameStart.notificationflag)
            {
                GameStart.notificationflag = true;
                CheckNotification();
            }
        }
    }

    //开始每半小时发送报的时候加调用
    public void StartSysNotify()
    {
        // The polling timer is started once a login, and not for guests.
        if (!GameStart.gundongflag && Singleton<GameUser>.Instance.Status != UserStatus.GUEST)
        {
            GameStart.gundongflag = true;
            // The repeat interval is the notify time in minutes turned into seconds. A login after
            // a log-out restarts the one poll rather than adding another.
            CancelInvoke("RequestSystemNotify");
            InvokeRepeating("RequestSystemNotify", 0, GonggaoDB.GetNotifyTime() * 60 * Time.timeScale);
        }
    }

    //轮询发送报
    private void RequestSystemNotify()
    {
        // Each poll sends a system-message request, skipped while racing or for guest users.
        if(!GameMatch.isRacing && Singleton<GameUser>.Instance.Status != UserStatus.GUEST)
        {
            Debug.Log("gonggao");
            gnet.RequestSystemMessage rsmsg = new gnet.RequestSystemMessage();
            MainStart.manager.SendProtocol(rsmsg);
            MainStart.Loading(false);
        }
    }

    /// <summary>
    /// Updates the boss entry only on the main or boss view and outside a boss match. Inside a
    /// window the label shows it and remainTime counts to its end; outside, the label shows the
    /// next window: hours from finishHour2 on or before finishHour1 give the first window, hours
    /// from finishHour1 to finishHour2 the second.
    /// </summary>
    void setBossBtnAnim()
    {
        if (GameStart.curr == ViewIndex.MAINVIEW || GameStart.curr == ViewIndex.BOSSVIEW)
        {
            if (!GameMatch.isBoss)
            {
                UILabel lbl = FuckUtils.FetchControl<UILabel>(GameStart.mainPanel.transform, "right/boss/tiaozhanshijian");

                if (dt.Hour >= startHour1 && dt.Hour < finishHour1)
                {
                    if (!GameMatch.isBoss)
                    {
                        FuckUtils.FetchControl<UILabel>(GameStart.bossPanel.transform, "timestart").gameObject.SetActive(false);
                        FuckUtils.FetchControl<UILabel>(GameStart.bossPanel.transform, "timeleft").gameObject.SetActive(true);
                        if (FuckUtils.FetchControl<UISprite>(GameStart.mainPanel.transform, "right/boss/new").gameObject.active == false)
                            FuckUtils.FetchControl<UISprite>(GameStart.mainPanel.transform, "right/boss/new").gameObject.SetActive(true);
                        // Compared first so the text is reassigned only when the window changes.
                        if (!lbl.text.Equals(startHour1 + "-" + finishHour1 + "PM"))
                            lbl.text = startHour1 + "-" + finishHour1 + "PM";

						// Seconds left in the window: at 13:30:15, 14 × 3600 − (13 × 3600 + 30 ×
						// 60 + 15) = 1785, shown as 00:29:45.
						remainTime = finishHour1 * 60 * 60 - ( dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second );
						if( remainTime > 0 )
						{
							ShowTime();
						}else {
							remainTime = 0;
						}
                    }
                }
                else if (dt.Hour >= startHour2 && dt.Hour < finishHour2)
                {
                    if (!GameMatch.isBoss)
                    {
                        FuckUtils.FetchControl<UILabel>(GameStart.bossPanel.transform, "timestart").gameObject.SetActive(false);
                        FuckUtils.FetchControl<UILabel>(GameStart.bossPanel.transform, "timeleft").gameObject.SetActive(true);
                        if (FuckUtils.FetchControl<UISprite>(GameStart.mainPanel.transform, "right/boss/new").gameObject.active == false)
                            FuckUtils.FetchControl<UISprite>(GameStart.mainPanel.transform, "right/boss/new").gameObject.SetActive(true);
                        if (!lbl.text.Equals(startHour2 + "-" + finishHour2 + "PM"))
                            lbl.text = startHour2 + "-" + finishHour2 + "PM";
						
						remainTime = finishHour2 * 60 * 60 - ( dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second );
						if( remainTime > 0 )
						{
							ShowTime();
						}else {
							remainTime = 0;
						}
                    }
                }
                else
                {
                    if (!GameMatch.isBoss)
                    {
                        FuckUtils.FetchControl<UILabel>(GameStart.bossPanel.transform, "timestart").gameObject.SetActive(true);
                        FuckUtils.FetchControl<UILabel>(GameStart.bossPanel.transform, "timeleft").gameObject.SetActive(false);

                        if (dt.Hour >= finishHour2)
                        {
                            if (!lbl.text.Equals(startHour1 + "-" + finishHour1 + "PM"))
                                lbl.text = startHour1 + "-" + finishHour1 + "PM";
                        }
                        else if (dt.Hour < finishHour1)
                        {
                            if (!lbl.text.Equals(startHour1 + "-" + finishHour1 + "PM"))
                                lbl.text = startHour1 + "-" + finishHour1 + "PM";
                        }
                        else if (dt.Hour >= finishHour1 && dt.Hour < finishHour2)
                        {
                            if (!lbl.text.Equals(startHour2 + "-" + finishHour2 + "PM"))
                                lbl.text = startHour2 + "-" + finishHour2 + "PM";
                        }

                        // The new-marker sprite is hidden outside both windows.
                        if (FuckUtils.FetchControl<UISprite>(GameStart.mainPanel.transform, "right/boss/new").gameObject.active == true)
                            FuckUtils.FetchControl<UISprite>(GameStart.mainPanel.transform, "right/boss/new").gameObject.SetActive(false);
                    }
                }
            }
        }

    }

    #region

    void weekAccont()
    {
        if ((dt.DayOfWeek.ToString().Equals("Tuesday")) && (dt.Hour == 0) && (dt.Minute == 0))
        {
            if (!GameMatch.isRacing)
            {
                Debug.Log("tuesday");
            }
        }
    }

    #endregion

    void ShowTime()
    {
        // Splits remainTime into whole hours, minutes and seconds; D2 pads each to two digits, and
        // nothing is written when the time label is not found.
        int hours = (int)(remainTime / 3600);
        int minutes = (int)((remainTime - hours * 3600) / 60);
        int seconds = (int)(remainTime % 60);

        string timeStr = hours.ToString("D2") + ":" + minutes.ToString("D2") + ":";
        timeStr += seconds.ToString("D2");

        UILabel label = FuckUtils.FetchControl<UILabel>(GameStart.bossPanel.transform, "time");

        if (label != null)
        {
            label.text = timeStr;
        }
    }

    /// <summary>
    /// Same schedule as NotificationUtils.checkIosNotification with the same ids 0, 1 and 2: a
    /// message at dt_TA and two messages at the hours in config value 52, each only if still ahead
    /// of dt.
    /// </summary>
    public void CheckNotification()
    {
        Debug.Log("check notification");

        string message;
        string tempmsg;
        long seconds = 0;
        //检查首杀推送

        message = SystemPropertyDB.getValue(51);

        System.DateTime dt_compet = TimeCount.dt_TA;

        if (dt_compet.CompareTo(TimeCount.dt) > 0)
        {
            seconds = (long)(dt_compet - TimeCount.dt).TotalSeconds;
        }

        Debug.Log("seconds" + seconds);

        if (seconds > 0)
        {
            Debug.Log("send notification");
            NotificationUtils.NotificationMessage(seconds, message, 0);
        }

        //高效率时间推送
        tempmsg = SystemPropertyDB.getValue(52);
        message = SystemPropertyDB.getValue(53);

        // int.Parse and the DateTime constructor throw if the parts are not hours from 0 to 23; a
        // time already passed today is not scheduled.
        string[] times = tempmsg.Split('|');
        int bc = int.Parse(times[0]);
        int ec = int.Parse(times[1]);
        System.DateTime gxlbc = new System.DateTime(TimeCount.dt.Year, TimeCount.dt.Month, TimeCount.dt.Day, bc, 0, 0);
        System.DateTime gxlec = new System.DateTime(TimeCount.dt.Year, TimeCount.dt.Month, TimeCount.dt.Day, ec, 0, 0);

        seconds = 0;
        if (gxlbc.CompareTo(TimeCount.dt) > 0)
        {
            seconds = (long)(gxlbc - TimeCount.dt).TotalSeconds;
        }

        if (seconds > 0)
        {
            NotificationUtils.NotificationMessage(seconds, message, 1);
        }

        seconds = 0;
        if (gxlec.CompareTo(TimeCount.dt) > 0)
        {
            seconds = (long)(gxlec - TimeCount.dt).TotalSeconds;
        }

        if (seconds > 0)
        {
            NotificationUtils.NotificationMessage(seconds, message, 2);
        }

    }

    public static System.DateTime dt_TA;  //App首杀推送倒计时

    /// <summary>
    /// Tests HourNum against a window that includes StartHour and excludes EndHour. Equal hours
    /// mean the whole day; a StartHour above EndHour wraps past midnight, so (22, 2) is true for
    /// hours 22, 23, 0 and 1 and false for 2 through 21.
    /// </summary>
    public static bool includeHour(int StartHour, int EndHour)
    {
        bool result = false;

        if (EndHour == StartHour)
        {
            result = true;
        }
        else if (StartHour < EndHour)
        {
            if (HourNum >= StartHour && HourNum < EndHour)
            {
                result = true;
            }
        }
        else if (StartHour > EndHour)
        {
            if (HourNum >= EndHour && HourNum < StartHour)
            {
                result = false;
            }
            else
            {
                result = true;
            }
        }
        return result;
    }
}

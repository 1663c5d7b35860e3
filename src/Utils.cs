/*
 * Static store of global game settings and session flags, plus PlayerPrefs wrappers for login,
 * audio, effects, role and server choices. The password, role and display ID keys are prefixed by
 * CurrentAccount. Only GetAccount or SaveLocalAccountInfo sets that prefix, so one of them must
 * run first. The class also converts positions through parent chains by hand, up to an ancestor
 * named VehicleSpot, and searches descendants by name. Further helpers format times and stats,
 * save files, resubmit a pending receipt and make leaderboard calls on iPhone.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class Utils
{
	public static int Edition = 1;
    public static string host = string.Empty;
    public static int port = 0;
    public static bool dailyFlag = false;//判断登陆是否弹签到
    public static bool againFlag = false;//判断战斗结束是否弹出再来一次确认
    public static bool bossFlag = false;//boss入侵是否在战斗中
    public static bool showBoss = false;
    public static bool actionFlag = false;
    public static bool resourcesFlag = false;
    public static bool eggMenu = false;//是否第一次参加彩蛋活动

    public static CountryName countryName = CountryName.china;
    public static int gameMode = 3;//画面比例16:9
    public static bool isFourCars = false;//战斗中是否生成4辆车
    public static int AutoOrControl = 1;//1为自动，0为手动，默认为自动
	public static int flushRankPos = 0; //保存排名，查询好友个人节目统计时用(0:排名 1:平台)
    public static string uuid = string.Empty;
    
	///<summary>
	//-----在Startup时根据登录的服务器传递下来的地址赋值----
	///</summary>
	public static string UrlHead = string.Empty;

	public static string WWWHeader = "http://203.0.113.10:8111/"; // 服务器地址

	// 配置文件版本
	public static string confVer = string.Empty;

#region SavePref Key
    /// <summary>
    /// PlayerPrefs key names; renaming one strands values already saved under the old key.
    /// </summary>
    private static string PF_ACCOUNT = "pf_account";
    private static string PF_PASSWD = "pf_passwd";
    private static string LOGIN_TYPE = "login_type";
    private static string PF_ROLEID = "pf_roleid";
    private static string PF_DISPLAYID = "pf_displayid";
    /// <summary>
    /// Prefix for the per-account keys; until it is set, those keys carry no account prefix.
    /// </summary>
    private static string CurrentAccount = string.Empty;
	public static string PF_YINDAO = "pf_yindao";
    private static string PF_SOUND = "pf_sound";
    private static string PF_FX = "pf_fx";
    private static string PF_RECEIPT = "pf_receipt";
    public static string RECIPT = "RECPT_SUSPEND";
	private static string PF_LASTLOG = "pf_lastlog";//记录最后登陆时间
    public static string PF_RECENTSERVER = "pf_recent";//记录最近登陆服务器
#endregion
	public static ResourceManager rm = null;
	
	/// <summary>
	/// Characters IsValidString rejects, filled by the static constructor.
	/// </summary>
	public static HashSet<string> invalidstringset = new HashSet<string>();

	public static int ACC_RATIO = 150;
	public static int BURST_RATIO = 150;
	public static int STA_RATIO = 1;
	public static int MASS_RATIO = 1;
	
	static Utils()
	{
		invalidstringset.Add("'");
		invalidstringset.Add("\"");
        invalidstringset.Add("&");
	}

    /// <summary>
    /// Resets the session popup flags only; settings such as isFourCars and AutoOrControl keep
    /// their values.
    /// </summary>
    public static void initFlag()
    {
        resourcesFlag = false;
        dailyFlag = false;
        againFlag = false;
        bossFlag = false;
        showBoss = false;
        actionFlag = false;
        eggMenu = false;
	}
	
	//为了Showteamname 里的普通头上带有队徽
	public static string TeamFormat(string teamname, string nickname, string insert = "")
	{
		// Records the nickname-to-team mapping and refreshes ShowTeamName before building the
		// label.
		ShowTeamName.cacheNameMap[nickname] = teamname;
		ShowTeamName.flushName();
        // NGUI colour markup: ("T", "N") gives "[ffffff]N[-][00ff24][T][-]", a white nickname,
        // then insert, then a green bracketed team.
        return string.Format("[ffffff]{1}[-]{2}[00ff24][{0}][-]", teamname, nickname, insert);
	}
    #region LogTime
    //获取最后一次登陆时间
    public static int LastLogOn()
    {
        // Seconds counted from _TimeStub; 0 when nothing has been saved.
        int ret = PlayerPrefs.GetInt(PF_LASTLOG, 0);
        return ret;
    }
    //保存登陆时间
	static DateTime _TimeStub = new DateTime(2014, 2, 3, 9, 18, 0);
    public static void SaveLogOn()
    {
        // Truncates to whole seconds; a signed int of seconds spans about 68 years past the
        // reference.
        int cti = (int)(TimeCount.LoginTime.Subtract(_TimeStub).TotalSeconds);
        PlayerPrefs.SetInt(PF_LASTLOG, cti);
        PlayerPrefs.Save();
    }
    //判断是否是新的一天登陆
    public static bool LogOnNewDay()
    {
        // Always false before the user reaches INITED.
        if (Singleton<GameUser>.Instance.Status != UserStatus.INITED)
            return false;
        int lti = LastLogOn();
        var lt = _TimeStub;
        lt = lt.AddSeconds(lti);
        // Compares calendar day and year, not 24-hour spans, so 23:59 followed by 00:01 counts as
        // a new day.
        if (lt.DayOfYear != TimeCount.LoginTime.DayOfYear || lt.Year != TimeCount.LoginTime.Year)
            return true;
        return false;
    }
    #endregion
    #region LocalSettings
    //获取音效设置
    public static bool GetSound()
	{
        // Sound and effects both default to on when nothing has been saved.
        if (PlayerPrefs.GetInt(PF_SOUND, 1) == 1)
            return true;
        return false;
    }
    //保存音效设置
	public static void SetSound(bool _flag)
    {
        PlayerPrefs.SetInt(PF_SOUND, _flag ? 1 : 0);
        PlayerPrefs.Save();
    }
    //获取特效设置
    public static bool GetFx()
    {
        if (PlayerPrefs.GetInt(PF_FX, 1) == 1)
            return true;
        return false;
    }
    //保存特效设置
    public static void SetFx(bool _flag)
    {
        PlayerPrefs.SetInt(PF_FX, _flag ? 1:0);
        PlayerPrefs.Save();
    }
    //保存登陆类型
    public static void SetLoginType(LoginType type)
    {
        // Stored as the enum name, with no Save call, so it persists on a later Save or at
        // application quit.
        PlayerPrefs.SetString(LOGIN_TYPE, type.ToString());
    }
    //获取登陆类型
    public static string GetLoginType()
    {
        return PlayerPrefs.GetString(LOGIN_TYPE, LoginType.Normal.ToString());
    }
    //本地保存账号
    public static string GetAccount()
    {
        // Also caches the account that the per-account accessors below depend on.
        CurrentAccount = PlayerPrefs.GetString(PF_ACCOUNT, string.Empty);
        
        return CurrentAccount;
    }

    public static string GetFBAccount() {
        // No default is given, so a missing key yields an empty string.
        return PlayerPrefs.GetString("fbuser_id");
    }

    public static string GetFBToken() {
        return PlayerPrefs.GetString("fb_token");
    }

    public static string GetFBEmail() {
        return PlayerPrefs.GetString("fb_email", string.Empty);
    }

    /// <summary>
    /// No Save call follows, unlike most setters here.
    /// </summary>
    public static void SetFBEmail(string email) {
        PlayerPrefs.SetString("fb_email", email);
    }

    public static string GetFBExpires() {
        return PlayerPrefs.GetString("expires_token");
    }

    //本地保存密码
    public static string GetPasswd()
    {
        // The key is account plus suffix: account "abc" reads "abcpf_passwd".
        return PlayerPrefs.GetString(CurrentAccount + PF_PASSWD, string.Empty);
    }
    //获取角色信息
    public static int GetRoleID()
    {
        // Role defaults to 1 and display ID to 0 when nothing is stored for the account.
        return PlayerPrefs.GetInt(CurrentAccount + PF_ROLEID, 1);
    }
    public static int GetDisplayID()
    {
        return PlayerPrefs.GetInt(CurrentAccount + PF_DISPLAYID, 0);
    }
    //获取最近登陆服务器
    public static int GetRecentServer()
    {
        return PlayerPrefs.GetInt(PF_RECENTSERVER, 0);
    }
    //保存最近登陆服务器
    public static void SaveRecentServer(int id)
    {
        PlayerPrefs.SetInt(PF_RECENTSERVER, id);
        PlayerPrefs.Save();
    }
    //保存角色信息
    public static void SaveLocalRoleID(int id)
    {
        PlayerPrefs.SetInt(CurrentAccount + PF_ROLEID, id);
        PlayerPrefs.Save();
    }
    //保存角色信息
    public static void SaveLocalDisplayID(int id)
    {
        PlayerPrefs.SetInt(CurrentAccount + PF_DISPLAYID, id);
        PlayerPrefs.Save();
    }
    //保存账户信息
    public static void SaveLocalAccountInfo(string account = null, string passwd = null)
    {
        // Re-enables reconnection on Net before saving.
        Net.Instance.CanReconnect = true;

        // A null argument leaves that value untouched, and the password is filed under the
        // resulting account. The login type is reset to Normal either way.
        if (account != null)
        {
            CurrentAccount = account;
            PlayerPrefs.SetString(PF_ACCOUNT, account);
        }
        if (passwd != null)
        {
            PlayerPrefs.SetString(CurrentAccount + PF_PASSWD, passwd);
        }
        PlayerPrefs.SetString(LOGIN_TYPE, LoginType.Normal.ToString());
        PlayerPrefs.Save();
    }
	#endregion
	#region Save Player Pack
    public static void SaveUnityPackage(string name, byte[] bytes)
    {
        // name may include subfolders; everything before the last slash is created first.
        string s_filterPath = Application.persistentDataPath + "/" + name;

        Directory.CreateDirectory(s_filterPath.Substring(0, s_filterPath.LastIndexOf("/")));

        Stream fileStream = null;

        try
        {
            // FileMode.Create overwrites any existing file. Only IOException is logged; other
            // exceptions propagate. The stream is closed in every case.
            fileStream = new FileStream(s_filterPath, FileMode.Create, FileAccess.Write, FileShare.None);
            fileStream.Write(bytes, 0, bytes.Length);

        }
        catch (System.IO.IOException ex)
        {
            Debug.LogError(ex.Message);
        }
        finally
        {
            if (fileStream != null)
            {
                fileStream.Close();
            }
        }
    }
	#endregion
    public static string G(string str){
		return str;
	}
    ///<summary>
    //角度合并为-360 --- 360
    //angle 当前角度；min 最小角度 ；max 最大角度
    ///</summary>
    public static float Clamp(float angle, float min, float max)
    {
        // Wraps at most once before clamping: Clamp(370, -90, 90) first becomes 10.
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;

        return Mathf.Clamp(angle, min, max);
    }
	///<summary>
	//设置位置
	///</summary>
	public static void ChangeTransform(Transform t, float x, float y, float z)
	{
		t.position = new Vector3(x, y, z);
	}

	//name 字符串
    public static bool IsValidString(string name)
    {
        // Accepts 1 to 7 characters, none of which may be in invalidstringset.
        if (name.Length > 7 || name.Length <= 0)
        {
            return false;
        }
        else
        {
            for (int i = 0; i < name.Length; ++i)
            {
                if (invalidstringset.Contains(name[i].ToString()))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Splits the stored receipts on '|', then each entry on '='. Entries without exactly two parts
    /// are skipped. Only the first well-formed entry is sent, its part before '=', after the
    /// loading indicator is shown.
    /// </summary>
    public static void FlushReceipt()
    {
        string reci = PlayerPrefs.GetString(RECIPT, string.Empty);
        string[] resp = reci.Split(new char[]{'|'});
        foreach(string single in resp)
        {
            string[] data = single.Split(new char[]{'='});
            if(data.Length != 2)
            {
                continue;
            }
            MainStart.Loading(true, 0x96);
            gnet.RequestCheckReceipt protocol = new gnet.RequestCheckReceipt();
            protocol.data = data[0];
            MainStart.manager.SendProtocol(protocol);
            return;
        }
    }
	
	public static void SetX(Transform tf, float x)
	{
		tf.localPosition = new Vector3(x, tf.localPosition.y, tf.localPosition.z);
	}
	
	public static void SetY(Transform tf, float y)
	{
		tf.localPosition = new Vector3(tf.localPosition.x, y, tf.localPosition.z);
	}
	
	public static void SetZ(Transform tf, float z)
	{
		tf.localPosition = new Vector3(tf.localPosition.x, tf.localPosition.y, z);
	}
	
	/// <summary>
	/// Converts tf1's position to world space and back into tf2's parent space, using the manual
	/// chain methods below.
	/// </summary>
	public static Vector3 ObjToObjVector3(Transform tf1, Transform tf2)
	{
		Vector3 localpos = Vector3.zero;
		Vector3 vpos = LocalToWorld(tf1, tf1.localPosition);
		localpos = WorldToLocal(tf2, vpos);
		return localpos;
	}

	public static Vector3 WorldToLocal(Transform tf, Vector3 worldVector3)
	{
		return WorldToLocalHolder(tf.parent, worldVector3);
	}
	
	/// <summary>
	/// Collects ancestors from parent up to, but excluding, VehicleSpot or the root. Rotation is
	/// ignored. With one parent at x 10 and scale 2, world x 30 becomes (30 - 10) / 2 = 10.
	/// </summary>
	public static Vector3 WorldToLocalHolder(Transform parent, Vector3 worldVector3)
	{
		Vector3 localVector3 = Vector3.zero;
		float liWidth = worldVector3.x;
		float liHeight = worldVector3.y;
		float liDepth = worldVector3.z;
		Transform t = parent;
		
		List<Transform> ls = new List<Transform>();
		while(t && t.name != "VehicleSpot")
		{
			ls.Add(t);
			t = t.parent;
		}
		// The outermost ancestor must be undone first, the reverse of LocalHolderToWorld's order.
		ls.Reverse();
		
		foreach (Transform tf in ls)
		{
			liWidth -= tf.localPosition.x;
			liWidth /= tf.localScale.x;
			liHeight -= tf.localPosition.y;
			liHeight /= tf.localScale.y;
			liDepth -= tf.localPosition.z;
			liDepth /= tf.localScale.z;
		}
		localVector3 = new Vector3(liWidth, liHeight, liDepth);
		return localVector3;
	}
	
	public static Vector3 LocalToWorld(Transform tf, Vector3 localVector3)
	{
		return LocalHolderToWorld(tf.parent, localVector3);
	}
	
	/// <summary>
	/// Applies each ancestor's scale, then position, from nearest outward, ignoring rotation; local
	/// x 10 under a parent at x 10 with scale 2 gives 30.
	/// </summary>
	public static Vector3 LocalHolderToWorld(Transform parent, Vector3 localVector3)
	{
		Vector3 worldVector3 = Vector3.zero;
		float liWidth = localVector3.x;
		float liHeight = localVector3.y;
		float liDepth = localVector3.z;
		Transform t = parent;
		while(t && t.name != "VehicleSpot")
		{
			liWidth *= t.localScale.x;
			liWidth += t.localPosition.x;
			liHeight *= t.localScale.y;
			liHeight += t.localPosition.y;
			liDepth *= t.localScale.z;
			liDepth += t.localPosition.z;
			
			t = t.parent;
		}
		worldVector3 = new Vector3(liWidth, liHeight, liDepth);
		return worldVector3;
	}
	
	/// <summary>
	/// Depth-first search through all descendants; returns null when none has the name.
	/// </summary>
	public static Transform GetChild(Transform tf, string name)
	{
		Transform result = null;
		CheckChild(tf, name, ref result);
		return result;
	}
	
	private static void CheckChild(Transform tf, string name, ref Transform result)
	{
		int count = tf.childCount;
		for (int i = 0; i < count; i++) 
		{
			Transform o = tf.GetChild(i);
			if(o.name == name)
			{
				result = o;
			}
			if(result)
			{
				break;
			}
			CheckChild(o, name, ref result);
		}
	}
	
	/// <summary>
	/// Appends every matching descendant depth-first without clearing tfs; a null root adds
	/// nothing.
	/// </summary>
	public static void GetChilds(Transform tf, string name, ref List<Transform> tfs)
	{
		if(!tf)
		{
			return;
		}
		
		int count = tf.childCount;
		for (int i = 0; i < count; i++) 
		{
			Transform o = tf.GetChild(i);
			if(o.name == name)
			{
				tfs.Add(o);
			}
			GetChilds(o, name, ref tfs);
		}
	}
#region Getstat 相关

	public static string FormatTime(float _time) {
		if (_time == 0) {
			return "--:--:--";
		}
		// 75.25 gives minute 1, second 15 and milliseconds 250, so "01:15:250".
		int liMinute = (int)_time / 60;
		int liSecond = (int)(_time - liMinute * 60);
		int liMSeconds = Mathf.RoundToInt((_time - (int)_time) * 1000);
		
		string minute = liMinute < 10 ? "0" + liMinute.ToString() : liMinute.ToString();
		
		string second = liSecond < 10 ? "0" + liSecond.ToString() : liSecond.ToString();
		
		string msec = liMSeconds.ToString();
		// Pads milliseconds to three digits, e.g. 5 becomes "005".
		int lenght = 3 - msec.Length;
		while(lenght-- > 0)
		{
			msec = "0" + msec;
		}
		
		return string.Format("{0}:{1}:{2}", minute, second, msec);
	}

	public static string GetStatValue(ST_type _st_type, string _defalut) {
		
		string value = _defalut;
		// TryGetValue overwrites value on a miss, so the default is returned explicitly.
		if (!Singleton<GameUser>.Instance.m_stat.stats.TryGetValue((short)_st_type, out value)) {
			return _defalut;
		}
		
		return value;
	}
#endregion
    public static void ReportScore(long _score, string _leaderboardid)
    {
        // The score is reported only on iPhone with an authenticated user, and the result is
        // ignored.
        if (Application.platform == RuntimePlatform.IPhonePlayer && UnityEngine.Social.localUser.authenticated)
        {
            UnityEngine.Social.ReportScore(_score, _leaderboardid, (bool success) =>
            {
            });
        }
    }

    public static void ReportAll(long _score, float _time)
    {
    }

    public static void FlushGameCenter()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // Requests scores for the "score" leaderboard and hides the loading indicator when the
            // callback runs; other platforms do nothing here.
            UnityEngine.Social.LoadScores("score",
                                           (UnityEngine.SocialPlatforms.IScore[] scores) =>
                                           {
                                               Debug.Log("load game center end");
                                               MainStart.Loading(false, 0);
                                           });
        }
    }

    public static void ShowLeaderboard()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer && UnityEngine.Social.localUser.authenticated)
            UnityEngine.Social.ShowLeaderboardUI();
    }
}

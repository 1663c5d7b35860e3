/*
 * Drives the boss challenge screen. initBossUI fills the name, dialog, goodwill hearts, map and
 * cooldown state from the server's boss reply, and sets static fields that other boss scripts
 * read. A 600-second cooldown runs from the server's last-challenge time, plus a tick counter.
 * Update uses it to swap the cooldown and start buttons and to show the remaining mm:ss.
 * startBossMatch sends a challenge only after the cooldown. onClickCD asks to pay gems to clear
 * the cooldown, and hideCD deducts those gems and ends the cooldown locally.
 */
using UnityEngine;
using System;

public class bossEvent : MonoBehaviour
{
	/// <summary>
	/// Dialog row for the current boss. It is static so the result screen can read its image and
	/// its win or lose text.
	/// </summary>
	public static BossDialog bd;
	private int lastnum;
	/// <summary>
	/// Dialog lines from bd.fun split on '|', cycled by changeDialog.
	/// </summary>
	private string[] funs;
	private int bossId;
	private float startTime = 600f;//限制10分钟
	/// <summary>
	/// Seconds elapsed since the server's last challenge when initBossUI ran; values strictly
	/// between 0 and 600 mean a cooldown is in progress.
	/// </summary>
	private float passTime=0;
	private float lastInterval;

	public static int bossIndex;
	public static int cdTimes;
	/// <summary>
	/// Gem price to clear the cooldown, recomputed in initBossUI.
	/// </summary>
	public int gemNum = 20;
	public static int goodWill;
	public static int goodWillTotal;
	public static int goodWillMax;

	public static int goodWillLv;
	public static int mapid;
	public static string roadIndex;
	private int lastTime;
    /// <summary>
    /// True once the cooldown is over and a challenge may be sent.
    /// </summary>
    private bool cdFlag = false;
	private float cdTime = 0;	//用于计算冷却时间(界面上看不到)

	private static Callback ms;

	// Use this for initialization
	void Start ()
	{
		lastInterval = Time.time / Time.timeScale;
	}

	private void OnEnable(){
		// The start button is shown on every enable; initBossUI and Update then decide whether the
		// cooldown button replaces it.
		FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").gameObject.SetActive (true);
	}

	private void OnDisable(){
		// Cancels the repeating coolingTick begun by StartTick.
		StopTick();
	}

	// Update is called once per frame
	void Update ()
	{
		// Runs only while a cooldown is in progress; passTime is 0 before init and 600 after
		// hideCD, and both are excluded.
		if(passTime > 0 && passTime < 600) {
			// Example: passTime 150 and cdTime 30 leave 420 seconds, shown as 07:00.
			float tempTime = startTime - passTime - cdTime;
			if(tempTime <= 0) {
				tempTime = 0;
				FuckUtils.FetchControl<UIButton> (this.transform, "lengque").gameObject.SetActive (false);
				FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").gameObject.SetActive (true);
				// At zero the challenge is allowed and ticking stops. passTime stays in range, so
				// this branch repeats each frame showing 00:00.
				cdFlag = true;
				StopTick();
			}
			else {
				FuckUtils.FetchControl<UIButton> (this.transform, "lengque").gameObject.SetActive (true);
				FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").gameObject.SetActive (false);
			}
			ShowTime(tempTime);
		}
	}

	public void initBossUI (gnet.ReturnOpenBoss rob)
	{
		Utils.bossFlag=true;
		Debug.Log("id:"+rob.bossid);
		Debug.Log("vidoe:"+rob.video);
		Debug.Log("map:"+rob.map);
		Debug.Log("bossinfo"+rob.bossinfos.Count);
		bossId = rob.bossid;
		bossIndex = rob.bossid;
		bd = BossDialogDB.GetDialog (bossId);
		funs = bd.fun.Split ('|');
		mapid = bd.mapid;
		roadIndex = bd.playerroad;
		FuckUtils.FetchControl<UILabel> (this.transform, "bossname").text = bd.name;
		FuckUtils.FetchControl<UILabel> (this.transform, "bosstxt").text = bd.prematch;
		FuckUtils.FetchControl<UISprite> (this.transform, "sv/Grid/item0/0/item").spriteName = bd.carimg;
		UILabel ul = FuckUtils.FetchControl<UILabel>(this.transform,"time");
		FuckUtils.FetchControl<UISprite> (this.transform, "bossimg").spriteName = bd.img;

		if (ul != null) {
				// Picks which of two daily hour windows to show and whether the buttons work.
				// Before window one, or from the end of window two, shows window one disabled.
				// Between the windows shows window two disabled. Inside window one shows it
				// enabled, and anything else shows window two enabled.
				if (TimeCount.HourNum < TimeCount.startHour1 || TimeCount.HourNum >= TimeCount.finishHour2) {
						ul.text = TimeCount.startHour1 + ":00" + "-" + TimeCount.finishHour1 + ":00";
						FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").isEnabled = false;
						FuckUtils.FetchControl<UIButton> (this.transform, "lengque").isEnabled = false;
				} else if (TimeCount.HourNum >= TimeCount.finishHour1 && TimeCount.HourNum < TimeCount.startHour2) {
						ul.text = TimeCount.startHour2 + ":00" + "-" + TimeCount.finishHour2 + ":00";
						FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").isEnabled = false;
						FuckUtils.FetchControl<UIButton> (this.transform, "lengque").isEnabled = false;
				} else if (TimeCount.HourNum >= TimeCount.startHour1 && TimeCount.HourNum < TimeCount.finishHour1) {
						ul.text = TimeCount.startHour1 + ":00" + "-" + TimeCount.finishHour1 + ":00";
						FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").isEnabled = true;
						FuckUtils.FetchControl<UIButton> (this.transform, "lengque").isEnabled = true;
				}else {
					ul.text = TimeCount.startHour2 + ":00" + "-" + TimeCount.finishHour2 + ":00";
					FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").isEnabled = true;
					FuckUtils.FetchControl<UIButton> (this.transform, "lengque").isEnabled = true;
				}
		}

		// bd.goodwill holds '|'-separated goodwill totals per level; entry 4 is read as the
		// maximum, so at least five entries are needed.
		string[] goodwills = bd.goodwill.Split('|');

		goodWillMax = int.Parse(goodwills[4]);


		// Without server info for this boss, goodwill starts at zero against the first total and
		// all hearts are hidden.
		if (rob.bossinfos.ContainsKey (bossId)) {
			Debug.Log("bao han dang qian boss");
			foreach (System.Collections.Generic.KeyValuePair<int, gnet.BossInfo> kp in rob.bossinfos) {
				Debug.Log("boss" + kp.Key + "|godwill:" + kp.Value.friendship);
				if(kp.Key == bossId) {

					// The total's index is the friend level, except that level 5 and above use
					// level minus 1. For example, level 2 reads entry 2 and level 5 reads entry 4.
					FuckUtils.FetchControl<UILabel> (this.transform, "haoganPB/haogan").text = (int)kp.Value.friendship + "/" + goodwills[kp.Value.friendlevel<5?kp.Value.friendlevel:kp.Value.friendlevel - 1];
					FuckUtils.FetchControl<UIProgressBar> (this.transform, "haoganPB").value = 1f * kp.Value.friendship / int.Parse (goodwills[kp.Value.friendlevel<5?kp.Value.friendlevel:kp.Value.friendlevel - 1]);
					goodWill = (int)kp.Value.friendship;
					goodWillTotal = int.Parse (goodwills[kp.Value.friendlevel<5?kp.Value.friendlevel:kp.Value.friendlevel - 1]);

					int lv = (int)kp.Value.friendlevel;
					goodWillLv = lv;

					// All five hearts are reset first, then the first lv are shown and tweened, so
					// a drop in level hides the extra hearts.
					for(int i=1;i<=5;i++) {
						FuckUtils.FetchControl<UISprite> (this.transform, "haoganPB/hgd/h" + i).gameObject.SetActive(false);
						FuckUtils.FetchControl<UITweener>(this.transform, "haoganPB/hgd/h" + i).ResetToBeginning();
					}
					for(int i=1;i<=lv;i++) {
						FuckUtils.FetchControl<UISprite> (this.transform, "haoganPB/hgd/h" + i).gameObject.SetActive(true);
						FuckUtils.FetchControl<UITweener>(this.transform, "haoganPB/hgd/h" + i).Play(true);
					}
				}
			}
		} else {
			FuckUtils.FetchControl<UILabel> (this.transform, "haoganPB/haogan").text = 0 + "/" + goodwills[0];
			FuckUtils.FetchControl<UIProgressBar> (this.transform, "haoganPB").value = 0;
			goodWill = 0;
			goodWillTotal = int.Parse (goodwills[0]);
			goodWillLv = 0;
			for(int i=1;i<=5;i++) {
				FuckUtils.FetchControl<UISprite> (this.transform, "haoganPB/hgd/h" + i).gameObject.SetActive(false);
			}
		}

		Map mp = MapDB.GetMap (bd.mapid);
		// Map name and texture are set only when the map exists and has an image path; otherwise
		// the previous ones stay.
		if (mp != null && mp.imgasset != string.Empty) {
				FuckUtils.FetchControl<UILabel> (this.transform, "dituxinxi/mapname").text = mp.name;
				this.transform.Find ("dituxinxi/map").GetComponent<UITexture> ().mainTexture = Resources.Load (mp.imgasset) as Texture;
		}

		// Example: totalime 3 gives 20 + 30 = 50 gems; 8 or more reaches the 100 cap.
		gemNum = 20 + rob.totalime * 10;
		if (gemNum > 100)
						gemNum = 100;
		lastTime = rob.lasttime;//以服务器时间准确
		// A lasttime of zero means no earlier challenge and is treated as no cooldown.
		passTime = TimeCount.nowTime - rob.lasttime;
		if (rob.lasttime == 0 || passTime > 600) {
			FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").gameObject.SetActive (true);
			FuckUtils.FetchControl<UIButton> (this.transform, "lengque").gameObject.SetActive (false);
			cdFlag = true;
		} else {
			FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").gameObject.SetActive (false);
			FuckUtils.FetchControl<UIButton> (this.transform, "lengque").gameObject.SetActive (true);
			cdFlag = false;
			// StartTick resets cdTime, so the remaining time is measured from this reply.
			StartTick();
		}

		//修改Boss界面上面的价格Label，变为从数值表中取得
		FuckUtils.FetchControl<UILabel> (this.transform, "kaishi/jiage/Label").text = SystemPropertyDB.getValue(6).ToString();
	}

	public void changeDialog ()
	{
		// Picks a random line different from the previous one: a repeated index is bumped by one
		// and wraps to 0. Example: with 3 lines and last 2, drawing 2 gives 3, which wraps to 0.
		// With a single line, that line repeats.
		System.Random rand = new System.Random ();
		int len = (int)funs.Length;
		int index = rand.Next (0, len);
		if (index == lastnum) {
			index = index + 1;
		}
		if (index > (len - 1))
			index = 0;
		FuckUtils.FetchControl<UILabel> (this.transform, "bosstxt").text = funs [index];
		lastnum = index;
	}

	public void startBossMatch ()
	{
		if (cdFlag) {
			// If Power or Dura is zero, an error is shown and nothing is sent.
			if(Singleton<GameUser>.Instance.Power == 0 || Singleton<GameUser>.Instance.Dura == 0) {
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(109));
				return;
			}
			gnet.RequestChallengeBoss rcb = new gnet.RequestChallengeBoss ();
			MainStart.manager.SendProtocol (rcb);
		} else {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(50075));
		}

	}

	public void onClickCD ()
	{
		// Gems are checked before the confirm dialog, but the reduce-cooling request goes out only
		// from the dialog's callback; the deduction happens in hideCD.
		if (Singleton<GameUser>.Instance.Gem < gemNum) {
			MainStart.ShowError (ServerCodeDB.GetCodeInfo(ERROR_CODE.NO_GEM));
			return;
		}
		MainStart.ShowError (ServerCodeDB.GetCodeInfo(1007,gemNum),delegate{
			gnet.RequestReduceCooling rrc = new gnet.RequestReduceCooling();
			MainStart.manager.SendProtocol(rrc);
		});
	}

	private void ShowTime(float remain)
	{
		// Example: 125.7 seconds gives 2 minutes and 5 seconds, shown as 02:05.
		int minute = (int)(remain / 60);
		int second = (int)(remain % 60);

		string timestring = minute.ToString("D2") + ":";
		timestring = timestring + second.ToString("D2");
		UILabel timeLabel = FuckUtils.FetchControl<UILabel> (this.transform, "lengque/lengqueshijian");
		if (timeLabel != null){timeLabel.text = timestring;}
	}

	public void hideCD() {

		// Deducts the current gemNum. Setting passTime to 600 keeps Update's cooldown branch from
		// running again.
		Singleton<GameUser>.Instance.FlushGem (-gemNum);
		FuckUtils.FetchControl<UIButton> (this.transform, "lengque").gameObject.SetActive (false);
		FuckUtils.FetchControl<UIButton> (this.transform, "kaishi").gameObject.SetActive (true);
		cdFlag = true;
		passTime = 600;
	}

	private void StartTick()
	{
		cdTime = 0;
		// The interval is multiplied by Time.timeScale, so at a constant timeScale each tick is
		// about one real second.
		InvokeRepeating ("coolingTick", 0, 1.0f*Time.timeScale);
	}
	
	private void StopTick()
	{
		CancelInvoke ("coolingTick");
	}

	private void coolingTick()
	{
		cdTime++;
	}
}

/*
 * Applies racing skill effects to the car this component sits on. Start maps skill ids to handler
 * methods, and SkillHandler runs the handler for an id, records the id in sendeds and turns on the
 * matching effect. CheckAutoSkill fires six skills whenever the role's skills list holds them.
 * Each handler reads base and per-level numbers from SkillDB, scales them by roleLv and multiplies
 * a car property by 1 + value. A non-zero duration starts a coroutine by name, so StopAllCoroutine
 * can cancel it, and that coroutine later multiplies the property by the inverse factor.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class SkillHelper :BaseGame
{
	public Role role;

	public int roleLv;

	public List<Skill> skills;
	
	/// <summary>
	/// This map is filled in Start, so a call to SkillHandler before Start finds no handler and
	/// does nothing.
	/// </summary>
	private Dictionary<int, Handler> handlers = new Dictionary<int, Handler> ();

	private delegate void Handler();

	public float scorePara = 1;

	/// <summary>
	/// 已经被发送 技能 的 记录
	/// </summary>
	public List<int> sendeds = new List<int>();
	
	protected override void Start()
	{
		base.Start ();
		handlers [(int)SkillEnum.XianFengChongChi] = XianFengChongChi;
		handlers [(int)SkillEnum.XueBengChongFeng] = XueBengChongFeng;
		handlers [(int)SkillEnum.YueQian] = YueQian;
		handlers [(int)SkillEnum.BaoFa] = BaoFa;
		handlers [(int)SkillEnum.GuoWanDaShi] = GuoWanDaShi;
		handlers [(int)SkillEnum.KuaiShuQiPao] = KuaiShuQiPao;
		handlers [(int)SkillEnum.WenJian] = WenJian;
		handlers [(int)SkillEnum.PaPoLi] = PaPoLi;
		handlers [(int)SkillEnum.WanMeiPingHeng] = WanMeiPingHeng;
		handlers [(int)SkillEnum.LiuXianXing] = LiuXianXing;
		handlers [(int)SkillEnum.BaoChiHuoHou] = BaoChiHuoHou;
		handlers [(int)SkillEnum.XianShuJiShu] = XianShuJiShu;
		handlers [(int)SkillEnum.XinKuLaoDong] = XinKuLaoDong;
		handlers [(int)SkillEnum.GuoWanYouShi] = GuoWanYouShi;
		handlers [(int)SkillEnum.WuXianJiaSu] = WuXianJiaSu;
	}
	
	public void SkillHandler(int skillId)
	{


		// An id with no registered handler is ignored without any message, and a repeated id is
		// added to sendeds again and its handler runs again.
		if (handlers.ContainsKey (skillId)) {
			Debug.Log ("Send Skill : "+skillId);	
			sendeds.Add (skillId);
			handlers [skillId] ();
			// This runs after the handler and needs a CarSkillEffect component on the same
			// GameObject.
			this.GetComponent<CarSkillEffect>().TurnOn((short)skillId);
		}

	}
	
	/// <summary>
	/// Fires each of these six skills only when the role's skills list contains its id; each goes
	/// through SkillHandler, so it is logged and recorded like any sent skill.
	/// </summary>
	public void CheckAutoSkill()
	{
		CheckAutoSkillById ((int)SkillEnum.KuaiShuQiPao);
		CheckAutoSkillById ((int)SkillEnum.BaoChiHuoHou);
		CheckAutoSkillById ((int)SkillEnum.XianShuJiShu);
		CheckAutoSkillById ((int)SkillEnum.PaPoLi);
		CheckAutoSkillById ((int)SkillEnum.WanMeiPingHeng);
		CheckAutoSkillById ((int)SkillEnum.LiuXianXing);
	}
	
	public void CheckAutoSkillById(int skillid)
	{
		if (Contains (skills, (int)skillid)) {
			SkillHandler (skillid);
		}
	}
	
	/// <summary>
	/// Stops at the first null entry and returns false, so an id listed after a null is never
	/// found.
	/// </summary>
	private static bool Contains(List<Skill> skills,int id)
	{
		foreach (Skill item in skills) {
			if(item == null) return false;
			if(item.id == id) return true;
		}
		return false;
	}

	/// <summary>
	/// Splits the skill's param text on '|' and parses each piece as a float, so "10|20" gives [10,
	/// 20]; a piece that isn't a number throws.
	/// </summary>
	private List<float> GetParams(int skillid)
	{
		List<float> ret = new List<float>();
		Skill skill = SkillDB.GetSkill(skillid);
		string[] strparams = skill.param.Split('|');
		foreach (var item in strparams)
		{
			ret.Add(float.Parse(item));
		}
		return ret;
	}

	/// <summary>
	/// Parses the per-level increments from the skill's up text in the same way.
	/// </summary>
	private List<float> GetUps(int skillid)
	{
		List<float> ret = new List<float>();
		Skill skill = SkillDB.GetSkill(skillid);
		string[] strparams = skill.up.Split('|');
		foreach (var item in strparams)
		{
			ret.Add(float.Parse(item));
		}
		return ret;
	}

	/// <summary>
	/// Adds one increment for each level above 1 and turns the percent into a fraction: base 10, up
	/// 2 and roleLv 3 give (10 + 2*2)/100 = 0.14, a 14% gain.
	/// </summary>
	private float GetUpVal(float baseVal,float upVal)
	{
		float val = (baseVal + (roleLv-1) * upVal)/100;
		return val;
	}
	
	private void XianFengChongChi()//在前五秒增加车的速度，而后恢复至最高速度
	{
		float speedVal = GetUpVal (GetParams ((int)SkillEnum.XianFengChongChi)[0], GetUps ((int)SkillEnum.XianFengChongChi)[0]);
		float topSpeedVal = GetUpVal (GetParams ((int)SkillEnum.XianFengChongChi)[1], GetUps ((int)SkillEnum.XianFengChongChi)[1]);
		// The current speed changes at once and is never reverted, while the top speed change
		// lasts 5 seconds.
		ChangeSpeedByMu (speedVal);
		ChangeTopSpeedByMu (topSpeedVal, 5f);
	}
	
	private void XueBengChongFeng()//在前五秒增加车的最高速度、加速度、稳定性，而后恢复至正常
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.XueBengChongFeng)[0], GetUps ((int)SkillEnum.XueBengChongFeng)[0]);
		ChangeTopSpeedByMu (Val, 5f);
		ChangeAcc (Val, 5f);
		StabilityChange (Val, 5f);
	}


	private void WuXianJiaSu()//在整个比赛内增加车的最高速度、加速度和稳定性
	{
		// Uses the second param and up entries, not the first, and passes a duration of 0 so the
		// gain is never reverted.
		float Val = GetUpVal (GetParams ((int)SkillEnum.WuXianJiaSu)[1], GetUps ((int)SkillEnum.WuXianJiaSu)[1]);
		ChangeTopSpeedByMu (Val, 0);
		ChangeAcc (Val, 0);
		StabilityChange (Val, 0);
	}

	
	private void KuaiShuQiPao()//在五秒内增加车的加速度（Effect_acc）
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.KuaiShuQiPao)[0], GetUps ((int)SkillEnum.KuaiShuQiPao)[0]);

		ChangeAcc (Val,5f);

	}


	
	private void WenJian()//在整个比赛内增加直线稳定性(Effect_linerStabilityRate)
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.WenJian)[0], GetUps ((int)SkillEnum.WenJian)[0]);
		LinerStabilityChange (Val, 0);
	}
	
	private void PaPoLi()//在整个比赛内增加坡度稳定性(Effect_slopeStabilityRate)
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.PaPoLi)[0], GetUps ((int)SkillEnum.PaPoLi)[0]);
		SlopeStabilityChange (Val, 0);
	}
	
	private void WanMeiPingHeng()//在整个比赛内增加弯道稳定性(Effect_curveStabilityRate)
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.WanMeiPingHeng)[0], GetUps ((int)SkillEnum.WanMeiPingHeng)[0]);
		CurveStabilityChange (Val, 0);
	}
	
	private void LiuXianXing()//在整个比赛内增加直线稳定性(Effect_linerStabilityRate)）
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.LiuXianXing)[0], GetUps ((int)SkillEnum.LiuXianXing)[0]);
		LinerStabilityChange (Val, 0);
	}

	private void XianShuJiShu()//计算得分时，会有额外加成
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.XianShuJiShu)[0], GetUps ((int)SkillEnum.XianShuJiShu)[0]);
		setScorePara (Val);

	}
	
	private void BaoChiHuoHou()//计算得分时，会有额外加成
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.BaoChiHuoHou)[0], GetUps ((int)SkillEnum.BaoChiHuoHou)[0]);
		setScorePara1 (Val);
	}
	
	private void YueQian()//延迟一秒后触发跳跃
	{
		StartCoroutine (Jump());
	}

	//延迟跳起来
	private IEnumerator Jump()
	{

		// The delay is 1 second times Time.timeScale, after which MomentCar on the same object
		// starts the jump.
		yield return new WaitForSeconds(1*Time.timeScale);
		this.GetComponent<MomentCar>().MomentStart();
	}
	
	private void BaoFa()//在五秒内增加车的加速度(Effect_acc)
	{
		
		float Val = GetUpVal (GetParams ((int)SkillEnum.BaoFa)[0], GetUps ((int)SkillEnum.BaoFa)[0]);
		ChangeAcc (Val,5f);
	}
	
	private void GuoWanDaShi()//在整个比赛内增加弯道稳定性(Effect_curveStabilityRate)
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.GuoWanDaShi)[0], GetUps ((int)SkillEnum.GuoWanDaShi)[0]);
		CurveStabilityChange (Val, 0);

	}

	
	private void GuoWanYouShi()//在整个比赛内增加当前车速的最高速度上限
	{

		float Val = GetUpVal (GetParams ((int)SkillEnum.GuoWanYouShi)[0], GetUps ((int)SkillEnum.GuoWanYouShi)[0]);
		ChangeTopSpeedByMu (Val, 0);
		
	}
	
	private void XinKuLaoDong()//按技能参数增加总得分
	{
		float Val = GetUpVal (GetParams ((int)SkillEnum.XinKuLaoDong)[0], GetUps ((int)SkillEnum.XinKuLaoDong)[0]);
		GetGoldByDistance (Val);
	}


	/// <summary>
	/// The score gain is 40 times the level value, so a value of 0.14 adds 5.6 to
	/// ScoreCheck.allScore.
	/// </summary>
	private void GetGoldByDistance(float val)
	{
		// Scales with the level value, so a larger value adds more.
		ScoreCheck.allScore += 40f*val;
	}

	private void setScorePara(float para)
	{
		scorePara = scorePara + para;
	}

	/// <summary>
	/// Overwrites gameMatch.scorePara instead of adding to it, and multiplies by 100 to undo the
	/// percent division in GetUpVal, so base 10, up 2 and roleLv 3 set it to 14.
	/// </summary>
	private void setScorePara1(float para)
	{
		
		Debug.LogError ("para:" + para);
		gameMatch.scorePara = para*100;

	}

	private void TopSpeedChange( float value ,float timeStamp )
	{
		ChangeTopSpeedByMu (value, timeStamp);
	}
	
	/// <summary>
	/// Multiplies the stat by 1 + value; with a duration, the revert coroutine is given the
	/// adjusted value so it can later work out the inverse factor.
	/// </summary>
	void LinerStabilityChange(float value ,float timeStamp)
	{
		value = MinusHandler (value);
		carFormula.linearStability *= 1 + value;
		if (timeStamp != 0) {
			Value_TimeStamp vt = new Value_TimeStamp (value, timeStamp);
			StartCoroutine ("LinerStabilityChangeEnd", vt);
		} 
	}
	
	void CurveStabilityChange(float value ,float timeStamp)
	{
		value = MinusHandler (value);
		carFormula.curveStability *= 1 + value;
		if (timeStamp != 0) {
			Value_TimeStamp vt = new Value_TimeStamp (value, timeStamp);
			StartCoroutine ("CurveStabilityChangeEnd", vt);
		} 
	}
	
	void SlopeStabilityChange(float value ,float timeStamp)
	{
		value = MinusHandler (value);
		carFormula.slopeStability *= 1 + value;
		if (timeStamp != 0) {
			Value_TimeStamp vt = new Value_TimeStamp (value, timeStamp);
			StartCoroutine ("SlopeStabilityChangeEnd", vt);
		} 
	}

	void SpeedCountChange(float value ,float timeStamp)
	{
		float maxSpeed = (float)Math.Round ((Mathf.Ceil(raceCar.topSpeedHour)), 1);  //最高时速

		float mu = 1 - (raceCar.instantSpeed + value) / raceCar.instantSpeed;
		
		ChangeSpeedByMu (mu);
	}
	
	void SpeedChangeByMu (float value , float timeStamp)
	{
		ChangeSpeedByMu (value);
	}
	
	/// <summary>
	/// Applies the same factor and duration to linear, curve and slope stability, and each one gets
	/// its own revert coroutine.
	/// </summary>
	void StabilityChange( float value ,float timeStamp)
	{
		LinerStabilityChange (value,timeStamp);
		CurveStabilityChange (value,timeStamp);
		SlopeStabilityChange (value,timeStamp);
	}
	
	/// <summary>
	/// After the delay, works out the inverse factor: with value 0.2 the new value is 1/1.2 - 1 ≈
	/// -0.167, and multiplying by 1 + value removes this buff's share even if other multiplications
	/// happened in between.
	/// </summary>
	IEnumerator LinerStabilityChangeEnd( Value_TimeStamp vt )
	{

		yield return new WaitForSeconds (vt.timeStamp* Time.timeScale);
		float oldValue = carFormula.linearStability / (1 + vt.value);
		vt.value = oldValue / carFormula.linearStability - 1;
		
		LinerStabilityChange (vt.value, 0);
		
		StopAudio ();
	}
	
	IEnumerator CurveStabilityChangeEnd( Value_TimeStamp vt )
	{
		yield return new WaitForSeconds (vt.timeStamp* Time.timeScale);
		float oldValue = carFormula.curveStability / (1 + vt.value);
		vt.value = oldValue / carFormula.curveStability - 1;
		
		CurveStabilityChange (vt.value, 0);
		StopAudio ();
	}
	
	IEnumerator SlopeStabilityChangeEnd( Value_TimeStamp vt )
	{
		yield return new WaitForSeconds (vt.timeStamp* Time.timeScale);
		
		float oldValue = carFormula.slopeStability / (1 + vt.value);
		vt.value = oldValue / carFormula.slopeStability - 1;
		
		SlopeStabilityChange (vt.value, 0);
		
		StopAudio ();
		
	}
	
	void CarPropertyChange( float value ,float timeStamp)
	{
		TopSpeedChange (value , timeStamp);
		ChangeAcc (value , timeStamp);
		StabilityChange (value ,timeStamp);
	}
	
	/// <summary>
	/// Takes the inverse factor from the top speed alone, then applies it to top speed,
	/// acceleration and all three stability values together with no further timer.
	/// </summary>
	IEnumerator AllPropertyChangeEnd( Value_TimeStamp vt )
	{

 		yield return new WaitForSeconds (vt.timeStamp* Time.timeScale);
		
		float oldSpeed = raceCar.topSpeedHour / (1 + vt.value);
		vt.value = oldSpeed / ( raceCar.topSpeedHour ) - 1;
		
		CarPropertyChange (vt.value, 0);
		
		StopAudio ();
	}
	
	void HardWearingAndSpendPower( float value ,float timeStamp)
	{
		value = MinusHandler (value);
		if (timeStamp != 0) {
			Value_TimeStamp vt = new Value_TimeStamp (value, timeStamp);
			StartCoroutine ("HardWearingAndSpendPowerEnd", vt);
		}
	}
	
	IEnumerator HardWearingAndSpendPowerEnd( Value_TimeStamp vt)
	{
		yield return new WaitForSeconds (vt.timeStamp* Time.timeScale);
		float oldValue = carModel.GreenDura / (1 + vt.value);
		vt.value = oldValue / carModel.GreenDura - 1;
		
		HardWearingAndSpendPower (vt.value ,0);
		
		StopAudio ();
	}
	
	/// <summary>
	/// Scales the rigidbody velocity by 1 + value, capped at the top speed rounded up: speed 40,
	/// cap 50 and value 0.5 would give 60, so value becomes 50/40 - 1 = 0.25.
	/// </summary>
	void ChangeSpeedByMu (float value)
	{
		float maxCarSpeed = (float)Math.Round ((Mathf.Ceil(raceCar.topSpeedHour)), 1);  //最高时速

		value = MinusHandler (value);
		// The boosted speed is held to the top speed.
		if (raceCar.instantSpeed * (1 + value) > maxCarSpeed) {

			value = getCurSpeedMu(raceCar.instantSpeed, maxCarSpeed) - 1;
		} 

		 rigidbody.velocity *= 1 + value;
	}

	/// <summary>
	/// Top speed per hour and per second are scaled by the same factor, so they stay in proportion.
	/// </summary>
	void ChangeTopSpeedByMu(float value, float timeStamp = 0)
	{

		value = MinusHandler (value);
		
		raceCar.topSpeedHour *= 1 + value;
        raceCar.topSpeedSecond *= 1 + value;

		Debug.LogError("当前 最高速 / 秒" + raceCar.topSpeedSecond);
		
		if (timeStamp != 0) {
			Value_TimeStamp vt = new Value_TimeStamp (value, timeStamp);
			StartCoroutine ("WaitTopSpeedBuffEnd", vt);
		}
		 
	}

	/// <summary>
	/// After the top speed is reverted, LittleSpeed pulls the current speed down if it is now above
	/// the restored limit.
	/// </summary>
	IEnumerator WaitTopSpeedBuffEnd(Value_TimeStamp vt)
	{
		yield return new WaitForSeconds( vt.timeStamp* Time.timeScale);
		

		float oldSpeed = raceCar.topSpeedHour / (1 + vt.value);

		vt.value = oldSpeed / raceCar.topSpeedHour - 1;

		ChangeTopSpeedByMu (vt.value, 0);


		LittleSpeed ();
	}

	void ChangeAcc (float value, float timeStamp = 0)
	{
		value = MinusHandler (value);
		carFormula.aFactor *= 1+value;

		if (timeStamp != 0) {
						Value_TimeStamp vt = new Value_TimeStamp (value, timeStamp);
						StartCoroutine ("WaitAccBuffEnd", vt);
				} 
	}
	
	IEnumerator WaitAccBuffEnd(Value_TimeStamp vt)
	{

		yield return new WaitForSeconds( vt.timeStamp* Time.timeScale);
		
		CarFormula formula = raceCar.GetComponent<CarFormula> ();
		float oldVal = formula.aFactor / (1 + vt.value);
		
		vt.value = oldVal / formula.aFactor - 1;

		ChangeAcc (vt.value);
		
		StopAudio ();
	}
	
	void KeepWarming()
	{
		
	}
	
	/// <summary>
	/// Cancels the pending revert coroutines by the names they were started with, so any timed buff
	/// still running keeps its changed value; the jump coroutine, started without a name, is not
	/// affected.
	/// </summary>
	public void StopAllCoroutine()
	{
		
		StopCoroutine ("LinerStabilityChangeEnd");
		StopCoroutine ("CurveStabilityChangeEnd");
		StopCoroutine ("SlopeStabilityChangeEnd");
		StopCoroutine ("HardWearingAndSpendPowerEnd");
		StopCoroutine ("WaitTopSpeedBuffEnd");
		StopCoroutine ("WaitAccBuffEnd");

	}

	/// <summary>
	/// Scales velocity by topSpeedHour / instantSpeed, so a speed of 60 against a limit of 50
	/// multiplies velocity by about 0.833.
	/// </summary>
	void LittleSpeed()
	{
		if (raceCar.instantSpeed > raceCar.topSpeedHour) {

			rigidbody.velocity *= getCurSpeedMu(raceCar.instantSpeed,raceCar.topSpeedHour);
		}
	}
	
	/// <summary>
	/// Returns the rigidbody velocity expressed in the car's local axes.
	/// </summary>
	public Vector3 GetRelativeVelocity()
	{
		return transform.InverseTransformDirection (rigidbody.velocity);
		
	}
	
	private float getCurSpeedMu(float curSpeed, float tarSpeed)
	{		

		return tarSpeed/curSpeed;
	}
	
	/// <summary>
	/// Values at or below -1 would make 1 + value zero or negative, so they are turned into a
	/// shrinking factor: -2 becomes 1/2 - 1 = -0.5, which halves the stat, and -1 becomes 0, which
	/// leaves it unchanged.
	/// </summary>
	private float MinusHandler(float value)
	{		
		value = value <= -1 ? 1 / (value * -1) - 1 : value;
		return value;
	}
	
	void StopAudio()
	{
	}
}

/// <summary>
/// Carries a factor offset and a duration into a revert coroutine, which overwrites value with the
/// inverse offset before applying it.
/// </summary>
public class Value_TimeStamp
{
	public float value;
	public float timeStamp;
	
	public Value_TimeStamp(float value ,float timeStamp)
	{
		this.value = value;
		this.timeStamp = timeStamp;
	}
}

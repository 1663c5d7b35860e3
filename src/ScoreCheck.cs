/*
 * Adds race score for a car into a static total that every instance shares, using fixed-step
 * checks. It awards a lap bonus from completed-road events, a one-time finish bonus, a top-speed
 * bonus, a bonus for holding speed through a curve, and a steady amount tied to speed. Start
 * resets the totals and subscribes to the road-completed event, and Destroy unsubscribes. For the
 * player's own car it also updates daily-task counters.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreCheck : BaseGame
{
    public static bool StartRecord;
	/// <summary>
	/// Static, so every ScoreCheck adds into this one total, and each Start resets it.
	/// </summary>
	public static float allScore = 0;
	public CarPart allPart;
	public bool AddScore;
	float timeCount = 0;
	/// <summary>
	/// Latch that stops the top-speed bonus from repeating until speed falls below 85% of the
	/// target.
	/// </summary>
	bool topSpeed = false;
	bool hightSpeed = false;
	float overThirtyTimeCount = 0;
	float score = 0;
	bool show = false;
	bool endPointFlag = false;
	bool overGameFlag = false;
	Transform prevRoad = null;
	bool inCurve = false;
	float inSpeed = 0;
	/// <summary>
	/// Curve segments already rewarded; each one scores at most once.
	/// </summary>
	List<Transform> perfectRoads;
	public bool wmgw;
	public bool js;
	public bool jcd;

	public List<Skill> skills = new List<Skill>();
	
	public override void  Destroy()
	{
		base.Destroy();
		Messenger.RemoveEventListener<int, Transform>(
			FinishHelper.CompletedOneRoad, __CompletedOneRoadHandler);
	}
	
	protected override void  Start()
	{
		base.Start();
		perfectRoads = new List<Transform>();
		timeCount = 0;
		overThirtyTimeCount = 0;
		allScore = 0;
		score = 0;
		show = false;
		StartRecord = true;
		InitListeners();
	}

	void InitListeners()
	{
		Messenger.AddEventListener<int, Transform>(
			FinishHelper.CompletedOneRoad, __CompletedOneRoadHandler);
	}

	void __CompletedOneRoadHandler(int count, Transform car)
	{
		// Counts only for this car, from 2 up to RoadCount, e.g. RoadCount 3 scores on counts 2
		// and 3.
		if( car == transform && roadInfo != null && count > 1 && count <= roadInfo.RoadCount )
		{
			jcd = true;
			SetScore(1000 * skillHelper.scorePara, "����һȦ");
		}
	}

	void SetScore(float score, string reson, bool show = true)
	{
		// Nothing is added while AddScore is false.
		if (!AddScore)
			return;
		score = score;
		allScore += score;
	}
	
	void FixedUpdate()
	{
        if (!StartRecord || overGameFlag) return;

        // After the finish bonus, overGameFlag makes the early return skip all later frames; the
        // rest of this frame still runs.
        if (!overGameFlag && finishHelper.stop)
		{
			overGameFlag = true;
			SetScore(5000 * skillHelper.scorePara, "����������",true);
		}
		if( raceCar != null )
        {
            float tmpBurst = carModel == null ? _carModel.Burst : carModel.Burst;
            // The target speed scales with Burst and inversely with timeScale, e.g. Burst 1 at
            // timeScale 3.3 gives 30; the bonus needs an exact integer match.
            int s = (int)(30 * tmpBurst / (Time.timeScale / 3.3f));
			if( (int)raceCar.instantSpeed == s)
			{
				if(!topSpeed)
				{
					SetScore(5000 * skillHelper.scorePara,"���Ｋ��",true);	
					if (myCar) rm.js++;
					js = true;
					topSpeed = true;
					if (myCar) gameMatch.PlayCombo(gameMatch.jsCombo);
					if (myCar) {
						DailyTaskCheck.topSpeedCount ++;
						if (DailyTaskCheck.topSpeedCount >= 5) {
							cmd.notify[5005] = DailyTaskCheck.topSpeedCount;
						}
						DailyHYDView.UpdateDaily(ST_type.ST_DAILY_5, 1);
					}
				}
			}
			else if( topSpeed && (raceCar.instantSpeed / s) < 0.85f)
			{
				topSpeed = false;
			}
		}

		if (!DailyTaskCheck.speedTopBool) {
			if (myCar) DailyTaskCheck.speedTopBool = raceCar.showInstantSpeed >= 26.5f;
			if (myCar && DailyTaskCheck.speedTopBool) {
				cmd.notify[5012] = 1;
				DailyHYDView.UpdateDaily(ST_type.ST_DAILY_12, 1);
			}
		}

		if (directFixed.curRoad != prevRoad)
		{
			// A curve scores when the car leaves a curve segment for a non-curve segment with a
			// higher track index.
			if (prevRoad != null && directFixed.curRoad != null && 
			    roadInfo.info.ContainsKey(prevRoad) &&roadInfo.info.ContainsKey(directFixed.curRoad) &&
			    roadInfo.info[prevRoad].isCurve && !roadInfo.info[directFixed.curRoad].isCurve && 
			    roadInfo.GetTrackIndex(prevRoad) < roadInfo.GetTrackIndex(directFixed.curRoad))
			{
				inCurve = false;
				if (!perfectRoads.Contains (prevRoad))
				{
					// Needs an entry speed above 15 and an exit speed of at least 80% of it, e.g.
					// entry 20 needs at least 16.
					if (inSpeed > 15 && raceCar.instantSpeed / inSpeed >= 0.8f)
					{
						perfectRoads.Add(prevRoad);
						SetScore(1000 * skillHelper.scorePara,"前进滚完",true);
						if (myCar) rm.wmgw++;
						wmgw = true;
						if (myCar) gameMatch.PlayCombo(gameMatch.wmgwCombo);
						if (myCar) {
							DailyTaskCheck.perfectCurver ++;
							DailyTaskCheck.allPerfectCurve ++;
						}

                    skillHelper.CheckAutoSkillById(1501);
					skillHelper.CheckAutoSkillById(1510);

						if (myCar) {
							if (DailyTaskCheck.perfectCurver >= 15) {
								cmd.notify[5008] = DailyTaskCheck.perfectCurver;
							}
							DailyHYDView.UpdateDaily(ST_type.ST_DAILY_8, 1);
							// Seeds the entry with 0 so that the increment has a value to read.
							if(!cmd.notify.ContainsKey(5013))
							{
								cmd.notify[5013] = 0;
							}
							cmd.notify[5013]++;
							DailyHYDView.UpdateDaily(ST_type.ST_DAILY_13, 1);
						}
					}
				}
			}

			prevRoad = directFixed.curRoad;
			// The entry speed is taken only on the first curve segment, because inCurve stays true
			// until a scored exit.
			if (!inCurve && directFixed.curRoad != null && 
			    roadInfo.info.ContainsKey(directFixed.curRoad) && roadInfo.info[directFixed.curRoad].isCurve)
			{
				inSpeed = raceCar.instantSpeed;
				inCurve = true;
			}
		}
		
		// Each call either banks one 0.1 tick or adds time, so at most one award happens per step,
		// e.g. a displayed speed of 25 gives 5 points.
		if( timeCount > 0.1f)
		{
			timeCount -= 0.1f;
			SetScore(raceCar.showInstantSpeed * 0.2f,"获得得分",false);
		}
		else
		{
			timeCount += Time.deltaTime / Time.timeScale;
		}
	}
}

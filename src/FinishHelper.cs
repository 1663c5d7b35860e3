/*
 * Ends a car's race and brings it to rest. When CompletedOneRoad reports this car's count above
 * roadInfo.RoadCount, the handler records a finish time, claims the win if none is set, broadcasts
 * OverGame, disables CarFormula and sets stop. FixedUpdate then damps velocity over unscaled time
 * until the car is nearly still, makes the body kinematic, dispatches StopCompleted and calls
 * ClearScript. In Control mode the same damping slows the player's car on Ground or Curve roads
 * while RightTurn is released, and pressing it re-enables driving and the middle-line fix.
 */
using UnityEngine;
using System;

public class FinishHelper : BaseGame {

	public static string OverGame = "over_game";
	public static string CompletedOneRoad = "completed_one_road";
	public static string StopCompleted = "stop_completed";

	public float spendTime;
	public bool stop;
	public bool downSpeed;
	float stopTime;
	Vector3 endPosition;
	float rate = 0.9f;

	/// <summary>
	/// Removes the listener that InitListeners adds; the handler must be the same method for the
	/// removal to match.
	/// </summary>
	public override void Destroy() {
		Messenger.RemoveEventListener<int, Transform>(CompletedOneRoad, __CompletedOneRoadHandler);
	}

	protected override void InitListeners() {
		base.InitListeners();
		Messenger.AddEventListener<int, Transform>(CompletedOneRoad, __CompletedOneRoadHandler);
	}

	void __CompletedOneRoadHandler(int count, Transform car) {

		// With RoadCount 4, the fifth completion dispatched for this car finishes it; dispatches
		// for other cars are ignored.
		if(transform == car && roadInfo != null && count > roadInfo.RoadCount) {

			Debug.Log("Finish -> " + this.transform.name);

			NGUITools.SetLayer(this.gameObject, LayerMask.NameToLayer("FinishCarLayer"));

			if(GameMatch.winCar == null) {
				GameMatch.winCar = this.transform;
			}

			foreach(RacerCar item in gameMatch.GetAllCars()) {

				if (car == item.car) 
				{
					UserTimeSpan _UTS = new UserTimeSpan();
					// gameMatch.spendTime in seconds becomes whole milliseconds: 83.4567 gives
					// 83457.
					_UTS.timeSpan = new TimeSpan(0, 0, 0, 0, Mathf.RoundToInt(gameMatch.spendTime * 1000));
					_UTS.userName = item.record.userName;
					_UTS.isMyCar = false;
					if (myCar) {
						_UTS.isMyCar = true;
					}
					gameMatch.rm.userTimeSpans.Add(_UTS);
				}
					
			}
			Messenger.DispatchEvent<Transform, int>(OverGame, this.transform, 0);
		
			if (myCar) {
				// Compares only the integer parts of the two speeds.
				if((int)raceCar.instantSpeed == (int)raceCar.topSpeedHour) {
					cmd.notify[5004] = 1;
					DailyHYDView.UpdateDaily(ST_type.ST_DAILY_4, 1);
				}
			}
		
			// Cutting drive and setting stop hands the car to FixedUpdate's braking;
			// checkState.check is switched off.
			raceCar.GetComponent<CarFormula>().enabled = false;
			raceCar.a = 0;
			stop = true;
			rate = 0.9f;
			checkState.check = false;

		}
	}

	void FixedUpdate() {

		if(rigidbody.isKinematic) {
			return;
		}

		// downSpeed is set only for the player's car in Control mode, moving with RightTurn
		// released and raceCar disabled, on a Ground or Curve road.
		if(GameMatch.gameType == GameType.Control && !RightTurn.down && myCar) {
			Vector3 _v = rigidbody.velocity;

			if(_v.magnitude > 0 && !raceCar.enabled && directFixed.curRoad != null && directFixed.curRoad.GetComponent<RoadProperty>() != null) {
				if(directFixed.curRoad.GetComponent<RoadProperty>().type == RoadType.Ground || directFixed.curRoad.GetComponent<RoadProperty>().type == RoadType.Curve) {
					downSpeed = true;
				} else {
					downSpeed = false;
				}
			} else {
				downSpeed = false;
			}
		} else {
			downSpeed = false;
		}

		if(GameMatch.gameType == GameType.Control && RightTurn.down && myCar && !stop) {
			raceCar.enabled = true;
			directFixed.enabled = true;
			directFixed.middleLineFix = true;
		}

		// Braking runs when the car has finished, when Control mode has RightTurn released, or
		// when downSpeed is set; a plain release with raceCar off and no downSpeed returns
		// instead.
		if(stop || (GameMatch.gameType == GameType.Control && !RightTurn.down || downSpeed)) {

			if(!stop && !downSpeed && !raceCar.enabled) {
				return;
			}

			// stopTime gathers unscaled time while not damping. Once it passes 0.05, a step spends
			// 0.05 and keeps 90% of the velocity, giving about one cut per 0.05 s.
			if((raceCar.enabled || downSpeed) && stopTime > 0.05f) {
				stopTime -= 0.05f;
				raceCar.rigidbody.velocity *= rate;
			} else {
				stopTime += Time.deltaTime / Time.timeScale;
			}

			Vector3 _v = raceCar.rigidbody.velocity;

			// Below 0.1 the car is snapped to rest; endPosition is taken once, with Vector3.zero
			// meaning unset.
			if(_v.magnitude < 0.1f) {
				raceCar.rigidbody.velocity = Vector3.zero;
				raceCar.instantSpeed = raceCar.showInstantSpeed = 0;

				if(endPosition == Vector3.zero) {
					endPosition = this.transform.position;
				}

				raceCar.enabled = false;
				directFixed.middleLineFix = false;

				if(stop) {
					Debug.Log("stop -> " + this.transform.name);
					stop = false;

					// Kinematic makes later FixedUpdate calls return at once.
					rigidbody.isKinematic = true;

					Messenger.DispatchEvent<Transform>(FinishHelper.StopCompleted, this.transform);

					ClearScript();
				}

			}

		} else {
			// Clearing endPosition lets the next stop record a fresh spot.
			endPosition = Vector3.zero;
		}
	}
}

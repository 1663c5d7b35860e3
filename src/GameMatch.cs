/*
 * Runs one race: it builds the player's car and any rival cars on the loaded road, drives a chain
 * of sound and camera loads into a countdown, steps the race each frame and reports the result to
 * the server. Init places the cars and dispatches CAR_READY_OK, whose handler starts LoadDJS,
 * LoadBGSound, CountDown and PlayAnime; the fourth finished "go" tween leads to StartRecord and
 * StartMatch. FixedUpdate samples the player's path every timeStep and replays the rivals'
 * recorded paths, while Update refreshes the HUD. When the player's car stops, __SendResult fills
 * the ResultModel and one of four requests, tears the scene down with DestoryScene and keeps
 * resending through CheckException until a GAME_RESULT or BOSS_CARD reply shows a result panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 游戏主控制逻辑
/// </summary>
public class GameMatch : MonoBehaviour
{
	/// <summary>
	/// Event names used with Messenger; InitListeners binds each one to a handler and
	/// RemoveListeners unbinds the same set. GAME_RESULT carries (money, newrecord) and BOSS_CARD
	/// carries a ReturnChallengeBossResult.
	/// </summary>
	public static string GAME_RESULT = "game_result";
	public static string CAR_READY_OK="car_ready_ok";
	public static string BOSS_CARD = "boss_card";
	public static string REMOVE_LISTENER = "remove_listener";
	
	/// <summary>
	/// Static race flags that other components can read. Init sets isRacing and the end of ReShowUI
	/// clears it. showPause turns true in StartRecord, once the race controls are live, and false
	/// again when the result is sent or the scene is torn down.
	/// </summary>
	public static bool isRacing=false;
	public static bool showPause=false;
	public static bool isBoss=false;
	public static List<GameObject> reShows=new List<GameObject>();
	/// <summary>
	/// Number of rival records kept from matchData in Init.
	/// </summary>
	public static int loadedCarCount=0;
	/// <summary>
	/// Roll angle of the player's car in degrees, written each frame by UpdatePHY.
	/// </summary>
	public static float carAngle=0;
	public static bool successedResult=false;
	
	private int carId;
	private string djs_url=String.Empty;

	/// <summary>
	/// Multiplier on rm.js and rm.wmgw when matchRecord.skills contains "1507". It applies both to
	/// the HUD in UpdateEleAndDura and to the usepower and usedura sent in __SendResult.
	/// </summary>
	public float scorePara=1;

	private Transform road;
	private Transform car_tf;
	private List<Transform> cars;
	private RoadInfo roadInfo;
	/// <summary>
	/// Every car in the race. Init creates a new list and InitCar adds the player's car before
	/// InitOtherCar appends rivals, so index 0 is the player's car; GetMyCar and GetOtherCars rely
	/// on that.
	/// </summary>
	private List<RacerCar> racerCars;
	/// <summary>
	/// Static so other components can read the mode. Auto and Control choose different setups for
	/// rival cars in BindScriptForOtherCar and __StartAgain, and different steps in FixedUpdate.
	/// </summary>
	public static GameType gameType;
	
	/// <summary>
	/// -1 means UpdateTime has not yet taken its first timestamp.
	/// </summary>
	private float startTime=-1;
	private bool recordData=true;
	/// <summary>
	/// Sample interval in unscaled seconds. Recording and replay share it, so a recorded sample and
	/// a replayed one cover the same span of time.
	/// </summary>
	private float timeStep=0.1f;
	/// <summary>
	/// Set elsewhere to the winning car; __SendResult compares it with the player's car to choose
	/// the result code.
	/// </summary>
	public static Transform winCar;
	private Map map;
	
	public Transform timeInfo;
	public Transform pausePanel;
	public UISlider myProgress;
	public UISlider otherProgress;
	public UISlider otherProgress1;
	public UISlider otherProgress2;
	public Transform countDown;
	public Transform speedPanel;
	private UILabel speedVal;
	private UISlider speedProgress;
	public Transform pingHengYi;
	public Transform jsCombo;
	public Transform wmgwCombo;
	public UISlider eleProgress;
	public UISlider duraProgress;
	public UILabel scoreLab;
	public CameraChange cameraChange;
	public Transform skillHolder;
	public Transform rightTouch;
	public Transform quitUI;
	public UILabel myName;
	public UILabel otherName;
	public UILabel otherName1;
	public UILabel otherName2;
	public List<string> nameList;
	public static Transform waiting;
	private Vector3 tmp=Vector3.zero;
	private bool xinshouFlag=false;
	public AssetBundle raceAsset;
	public int roadIndex;
	public string matchData;
	/// <summary>
	/// Last rival record deserialized in Init. ReplayUpdate runs only while it is not null, so it
	/// also acts as the flag that there are rivals to replay.
	/// </summary>
	private MatchRecord _recordData;
	public ResultModel rm;
	private AudioSource audioSource;
	
	/// <summary>
	/// Finish requests, created fresh in Init. cmd is filled in __SendResult and its fields are
	/// copied into whichever request is sent; ReConnect and CheckException resend the same objects.
	/// </summary>
	private gnet.RequestFinishMatch cmd;
	/// <summary>
	/// Picks the finish request when isBoss is false: -1 sends cmd, -2 sends rfrm, and any other
	/// value sends cmd_activity with this value as its aid.
	/// </summary>
	public static int aid = 0;
	private gnet.RequestFinishActivityMatch cmd_activity;
	private gnet.RequestChallengeBossResult rcbr;
	private gnet.RequestFinishResourceMatch rfrm;
	
	public GameObject mainCamera;
	public static GameObject game_ui;
	/// <summary>
	/// Parent and pose of the player's vehicle before the race. InitCar saves them so DestoryScene
	/// can put the vehicle back before 3DRoot is destroyed.
	/// </summary>
	private Transform reSetParent;
	
	private Vector3 reSetParentPosition;
	private Quaternion reSetParentRotation;
	private Vector3 reSetParentLocal;
	
	private Vector3 reSetPosition;
	private Quaternion reSetRotation;
	private Vector3 reSetLocal;
	
	private Wheel[] wheels;
	/// <summary>
	/// Each tire graphic's starting local rotation, captured in StartRecord and written back in
	/// DestoryScene.
	/// </summary>
	private Dictionary<Transform,Vector3> wheelRotaions;

	private float score;

	/// <summary>
	/// When positive, SetTaskAndArchive adds it to the notify table and the daily counters.
	/// </summary>
	public int feichuCount=0;
	/// <summary>
	/// Rival count from Init. Three or more makes __SendResult send the player's rank plus 10 as
	/// the result.
	/// </summary>
	private int carNum=0;
	
	/// <summary>
	/// state is true from StartMatch until the player's car stops. myCarState marks that the
	/// player's car has been started, after which StartMatch ignores further calls.
	/// </summary>
	public bool state=false;
	public bool myCarState=false;
	private bool record_skill=false;
	/// <summary>
	/// Turns true once an Auto rival has been started and false when any rival stops; AutoCDUpdate
	/// runs only while it is true.
	/// </summary>
	private bool other_state=false;
	private MatchRecord matchRecord;
	public MonoBehaviour curCamera;
	private List<MonoBehaviour> cameras;
	/// <summary>
	/// Gates both Update and FixedUpdate; PauseState(true) and DestoryScene clear it.
	/// </summary>
	public bool update_state=false;
	/// <summary>
	/// Set by DestoryScene so that QuitMatch does not tear the scene down a second time.
	/// </summary>
	private bool destory_state=false;
	public string url;
	/// <summary>
	/// Counts the two asset bundles reloaded after a race; whichever finishes second starts
	/// ToLogin.
	/// </summary>
	private int reloadCount;
	private bool pause_state=false;
	public AudioSource djsSource;
	private string bg_url;
	public Transform pause;
	
	/// <summary>
	/// Power and durability left on the player's car. UpdateEleAndDura computes them and
	/// SetTaskAndArchive reuses them.
	/// </summary>
	private float powerVal;
	private float duraVal;
	public bool timeRecord;
	/// <summary>
	/// spendTime is the running race time. mySpendTime is copied from it when the player's car gets
	/// the OverGame event and stays 0 until then.
	/// </summary>
	public float spendTime;
	public float mySpendTime;
	private bool startDataRecord;
	private float myDistance;
	/// <summary>
	/// True when the player's car has passed more road segments than roadInfo.RoadCount, which lets
	/// a loss count as finished (result 2).
	/// </summary>
	private bool over_the_game;
	/// <summary>
	/// Counts CheckException rounds; the fourth round shows the Tips panel instead of resending.
	/// </summary>
	private int exceptionCount;
	
	private void Awake()
	{
		// The component sits under the game UI root. It caches the camera and the waiting overlay,
		// then hides the whole UI until a match is set up.
		game_ui=transform.parent.gameObject;
		Debug.Log("(!!!!!!!game_ui = "+game_ui);
		mainCamera=game_ui.transform.Find("Main_Camera").gameObject;
		waiting=game_ui.transform.Find("Waiting");
		game_ui.active=false;
	}
	
	/// <summary>
	/// Camera from the SceneCamera bundle, placed by __LoadRotationCamera.
	/// </summary>
	public static Camera rotationCamera;

	/// <summary>
	/// 初始化比赛
	/// </summary>
	/// <param name='type'>
	/// 比赛类型
	/// </param>
	public void InitMatch(Map map,GameType type)
	{
		gameType=type;
		this.map=map;
		// Listeners are bound before Init because Init itself dispatches CAR_READY_OK, and
		// __carReadyOkHandler has to receive it to start the loading chain.
		InitListeners();
		
		Init();
	}
	/// <summary>
	/// 给所有车辆发动
	/// </summary>
	public void StartMatch(Transform car=null)
	{
		// Once the player's car has been started, every later call is ignored, whether it names a
		// rival or asks for all cars.
		if(myCarState)
			return;
		
		state=true;
		// Opens recording and tells every rival to start replaying its data.
		startDataRecord=true;
		if(GetOtherCars()!=null)
		{
			foreach(RacerCar rc in GetOtherCars())
			{
				rc.replayDataRecord=true;
			}
		}

		// With no car given, every car starts; StartRecord uses this path in Auto mode. Otherwise
		// only the given car starts, and only the player's car sets myCarState.
		if(car==null)
		{
			myCarState=true;
			foreach(RacerCar rc in racerCars)
			{
				StartCoroutine(__StartAgain(rc.car));
			}
		}
		else
		{
			if(car==GetMyCar())
			{
				myCarState=true;
			}
			StartCoroutine(__StartAgain(car));
		}
	}
	
	/// <summary>
	/// 发动技能
	/// </summary>
	public void SendSkill()
	{
		// cd_check stays true while CDUpdate drains the cooldown mask, so pressing again during
		// cooldown does nothing. Otherwise this fires the player's first skill and refills the
		// mask.
		if(!cd_check)
		{
			Skill skill=GetMyCar().GetComponent<SkillHelper>().skills[0];
			GetMyCar().GetComponent<SkillHelper>().SkillHandler(skill.id);
			cdMask.fillAmount=1;
			record_skill=true;
			cd_check=true;
		}
	}

	private void OtherCarSendSkill(Transform car,int id)
	{
		car.GetComponent<SkillHelper>().SkillHandler(id);
	}


	/// <summary>
	/// Releases one car at race start: physics turns on and RaceCar turns off, then RaceCar is
	/// re-enabled only in Auto mode. Rivals always get DirectFixed, but the player's car gets it
	/// only in Auto. The method also arms automatic skills and starts the engine sound, plus the
	/// background music if it is loaded and idle.
	/// </summary>
	private IEnumerator __StartAgain(Transform car)
	{
		// WaitForSeconds counts scaled time, so multiplying by Time.timeScale turns the figure
		// into real seconds; every wait in this class uses this pattern. A zero wait only pushes
		// the rest to a later frame.
		yield return new WaitForSeconds(0*Time.timeScale);
		
		car.rigidbody.isKinematic=false;
		car.GetComponent<RaceCar>().enabled=false;
		
		car.GetComponent<CheckState>().spendState=true;
		
		if(car==GetMyCar())
		{
			if(gameType==GameType.Auto)
			{
				car.GetComponent<RaceCar>().enabled=true;
				car.GetComponent<DirectFixed>().enabled=true;
				car.GetComponent<DirectFixed>().middleLineFix=true;
			}
		}
		else
		{
			if(gameType==GameType.Auto)
			{
				car.GetComponent<RaceCar>().enabled=true;
				// Lets AutoCDUpdate start firing rival skills.
				other_state=true;
			}

			car.GetComponent<DirectFixed>().enabled=true;
			car.GetComponent<DirectFixed>().middleLineFix=true;
		}

		car.GetComponent<SkillHelper>().CheckAutoSkill();
		
		if(Utils.GetFx())
		{
			if(car!=null)
			{
				SoundController sc=car.GetComponentInChildren<SoundController>() as SoundController;
				if(sc!=null)
				{
					sc.Play();
				}
			}
		}
		
		if(!audioSource.isPlaying)
		{
			audioSource.Play();
		}
	}
	
	public Transform GetMyCar()
	{
		// The player's car is the first racer.
		return racerCars[0].car;
	}
	
	public Transform GetOtherCar()
	{
		//只剩两个人时返回另外的车
		if(cars.Count==2)
			return cars[1];
		
		return null;
	}
	public List<RacerCar> GetOtherCars()
	{
		// Returns a new list of the racers after the player's, or null when there are no rivals,
		// so callers test for null rather than for an empty list. Each call allocates a fresh
		// list.
		List<RacerCar> otherCars=new List<RacerCar>();
		if(racerCars.Count>=2)
		{
			for(int i=1;i<racerCars.Count;i++)
			{
				otherCars.Add(racerCars[i]);
			}
			return otherCars;
		}
		return null;
	}
	public List<RacerCar> GetAllCars()
	{
		return racerCars;
	}
	
	/// <summary>
	/// 记录数据
	/// </summary>
	public void RecordData(RecordData data)
	{
		// Appends one sample. RecordUpdate is the caller here, and __SendResult serializes the
		// samples with matchRecord.
		matchRecord.datas.Add(data);
	}
	
	/// <summary>
	/// 选择镜头观察模式
	/// </summary>
	public void SetCamera(int index)
	{
		// Swaps the active view. The old camera script, its Camera and its audio listener are
		// turned off, then the script at index is turned on. CarCamera4 and CarCamera5 own an
		// inner camera, so for them the inner camera and its listener are used while the host's
		// Camera and listener stay off, which keeps one listener active. Indices follow
		// InitCamera's order (CarCamera3, CarCamera2, CarCamera, CarCamera5), so 3 selects
		// CarCamera5.
		GameObject mainCameraObject = GameObject.Find("Game_UI/Main_Camera");
		
		curCamera.enabled = false;
		AudioListener al = curCamera.GetComponent<AudioListener>();
		if (curCamera.GetType() == typeof(CarCamera4))
		{
			CarCamera4 car4 = ((CarCamera4)curCamera);
			car4.Start();
			car4.camera.enabled = false;
			al = car4.camera.GetComponent<AudioListener>();
			al.enabled = false;
			car4.GetComponent<AudioListener>().enabled = false;
		}
		if (curCamera.GetType() == typeof(CarCamera5))
		{
			CarCamera5 car5 = ((CarCamera5)curCamera);
			car5.Start();
			car5.camera.enabled = false;
			al = car5.camera.GetComponent<AudioListener>();
			al.enabled = false;
			car5.GetComponent<AudioListener>().enabled = false;
		}
		
		
		curCamera = cameras[index];
		
		curCamera.enabled = true;
		al = curCamera.GetComponent<AudioListener>();
		curCamera.GetComponent<Camera>().enabled = true;
		if (al != null)
			al.enabled = true;
		
		
		if (curCamera.GetType() == typeof(CarCamera4))
		{
			CarCamera4 car4 = ((CarCamera4)curCamera);
			car4.Start();
			car4.camera.enabled = true;
			al = car4.camera.GetComponent<AudioListener>();
			al.enabled = true;
			car4.GetComponent<AudioListener>().enabled = false;
			
			curCamera.GetComponent<Camera>().enabled = false;
		}
		if (curCamera.GetType() == typeof(CarCamera5))
		{
			CarCamera5 car5 = ((CarCamera5)curCamera);
			car5.Start();
			car5.camera.enabled = true;
			al = car5.camera.GetComponent<AudioListener>();
			al.enabled = true;
			car5.GetComponent<AudioListener>().enabled = false;
			
			curCamera.GetComponent<Camera>().enabled = false;
		}
	}
	
	/// <summary>
	/// Resends the request kept for this match kind and restarts the retry timer. A reconnect that
	/// failed (Net.Connect shut the game down) is allowed again, so the resend reconnects.
	/// </summary>
	public void ReConnect()
	{
		// Resets the counter so CheckException allows three more resends.
		exceptionCount=0;
		Net.Instance.CanReconnect = true;
		waiting.active=true;
		// Same routing as __SendResult: a boss race sends rcbr, otherwise aid picks cmd, rfrm or
		// cmd_activity.
		if(isBoss)
		{
			MainStart.manager.SendProtocol(rcbr);
		}
		else if(aid==-1)
		{
			Debug.LogError("result:"+cmd.result);
			MainStart.manager.SendProtocol(cmd);
		}
		else if(aid==-2)
		{
			Debug.LogError("result:"+cmd.result);
			MainStart.manager.SendProtocol(rfrm);
		}
		else
		{
			MainStart.manager.SendProtocol(cmd_activity);
		}
		// Started by name so that StopCheckException can stop it.
		StartCoroutine("CheckException");
	}
	
	public void QuitMatch(bool ex=false)
	{
		// ex goes on to ReShowUI, where true forces MainStart.Shutdown.
		quitUI.gameObject.SetActive(true);
		// Skipped when __SendResult has already torn the scene down.
		if(!destory_state)
			DestoryScene();

		StartCoroutine(ReShowUI(ex));
	}
	
	private void DestoryScene()
	{
		// Undoes the race setup on the player's car and strips every car of its scripts, effects
		// and sounds, then schedules Destorys to remove 3DRoot and unload assets. It expects
		// wheels and wheelRotaions to have been filled by StartRecord.
		destory_state=true;
		update_state=false;
		
		showPause=false;
		
		quitUI.gameObject.SetActive(true);
		
		// From here on every wait is multiplied by 5, so WaitForSeconds(0.1f*Time.timeScale) still
		// means 0.1 real seconds.
		Time.timeScale=5;
		
		// InitCar moved the vehicle under 3DRoot/Race. Moving it back first keeps it out of the
		// DestroyImmediate of 3DRoot in Destorys.
		GetMyCar().parent.parent=reSetParent;
		Transform p=GetMyCar().parent;
		p.localPosition=reSetParentPosition;
		p.rotation=reSetParentRotation;
		p.localScale=reSetParentLocal;
		
		GetMyCar().localPosition=reSetPosition;
		GetMyCar().rotation=reSetRotation;
		GetMyCar().localScale=reSetLocal;
		GetMyCar().rigidbody.isKinematic=true;
		
		NGUITools.SetLayer(GetMyCar().gameObject, LayerMask.NameToLayer("Default"));
		
		foreach(RacerCar car in racerCars)
		{
			MonoBehaviour[] mbs=car.car.GetComponents<MonoBehaviour>();
			foreach(MonoBehaviour mb in mbs)
			{
				// Only components whose direct base class is BaseGame get their own Destroy call
				// before removal; deeper subclasses are simply removed.
				if(mb.GetType().BaseType==typeof(BaseGame))
				{
					BaseGame bg=mb as BaseGame;
					bg.Destroy();
				}
				Destroy(mb);
			}
		}
		// Puts the wheel graphics back to their pre-race rotation and removes the wheel colliders
		// added for the race.
		foreach(Wheel wheel in wheels)
		{
			wheel.tireGraphic.localEulerAngles=wheelRotaions[wheel.tireGraphic];
			wheel.tireGraphic.parent.localPosition=Vector3.zero;
			Destroy(wheel.collider.gameObject);
		}
		MonoBehaviour[] mbs2=mainCamera.GetComponents<MonoBehaviour>();
		foreach(MonoBehaviour mb in mbs2)
		{
			DestroyObject(mb);
		}
		if(GetMyCar().Find("Camera4")!=null)
			DestroyObject(GetMyCar().Find("Camera4").gameObject);
		
			if(GetMyCar().Find("Camera5")!=null)
			DestroyObject(GetMyCar().Find("Camera5").gameObject);
		
		Transform gmfx=GetMyCar().Find("GMFX");
		// Keeps Battery_FX_P and FIX_FX_P and removes every other effect under GMFX. Unity defers
		// destruction to the end of the frame, so the child indices stay valid during the loop.
		for(int i=0;i<gmfx.childCount;i++)
		{
			if(gmfx.GetChild(i).name!="Battery_FX_P"&&gmfx.GetChild(i).name!="FIX_FX_P")
				DestroyObject(gmfx.GetChild(i).gameObject);
		}
		//player
		Transform player=GetMyCar().Find("PlayerFX");
		for(int i=0;i<player.childCount;i++)
		{
			DestroyObject(player.GetChild(i).gameObject);
		}
		
		audioSource.Stop();
		foreach(RacerCar car in racerCars)
		{
			SoundController sc=car.car.GetComponentInChildren<SoundController>() as SoundController;
			if(sc)
			{
				Destroy(sc.gameObject);
			}
		}
		
		StartCoroutine(Destorys());
	}
	
	private IEnumerator Destorys()
	{
		// Runs 0.1 real seconds after DestoryScene, once the deferred Destroy calls have taken
		// effect. It then drops the race root and unloads the race bundle and the resources at url
		// and bg_url.
		yield return new WaitForSeconds(0.1f*Time.timeScale);
		
		DestroyImmediate(GameObject.Find("3DRoot"));
		raceAsset.Unload(true);
		Utils.rm.UnloadResource(url);
		Utils.rm.UnloadResource(bg_url);
		Resources.UnloadUnusedAssets();
		Singleton<RenderSetting>.Instance.Reset();
	}
	
	public void OnDestroy()
	{
		// Unbinds the Messenger handlers when the component is destroyed; the REMOVE_LISTENER
		// event does the same on demand.
		RemoveListeners();
	}
	

	private IEnumerator ReShowUI(bool ex=false)
	{
		// Clears the race references, then decides whether to shut down: always when ex is true,
		// otherwise only when Utils.LogOnNewDay() returns true. Either way it reloads the CarParts
		// and AllCars bundles that __carReadyOkHandler dropped.
		Debug.Log("REshowUI");
		yield return new WaitForSeconds(0.1f * Time.timeScale);
		
		Time.timeScale=5;
		road=null;
		car_tf=null;
		roadInfo=null;
		winCar=null;
		map=null;
		raceAsset=null;
		reSetParent=null;
		wheelRotaions=null;
		wheelRotaions=null;
		matchRecord=null;
		cars=null;
		cameras=null;
		winCar=null;
		matchRecord=null;
		cmd=null;
		cmd_activity=null;
		rfrm=null;
		rm=null;
		audioSource=null;
		_recordData=null;
		racerCars=null;
		nameList=null;
		GC.Collect();
		waiting.active=false;

		if(!ex)
		{
			if(Utils.LogOnNewDay())
			{
				MainStart.Shutdown(true);
			}
		}
		else
		{
			MainStart.Shutdown(true);
		}
		// Both completion handlers increment this; whichever finishes second brings it to 2 and
		// starts ToLogin.
		reloadCount=0;
		Utils.rm.LoadResourceAsync(Utils.UrlHead+"NetAssets/Car/CarPart/CarParts.unity3d",new CallBackHandler(__CompleteLoadCarParts),null);
		Utils.rm.LoadResourceAsync(Utils.UrlHead+"NetAssets/Car/CarPart/AllCars.unity3d",new CallBackHandler(__CompleteLoadAllCars),null);

		isRacing=false;
	}
	
	private IEnumerator ToLogin()
	{
		Debug.Log("loginscene");
		AsyncOperation async=Application.LoadLevelAsync("loginscene");
		MainStart.Loading(true);
		yield return async;
		MainStart.Loading(false);
	}
	
	private IEnumerator __CompleteLoadAllCars(Resource r)
	{

	
		// Registers the AllCars bundle again under "allcars"; a download error or an exception
		// shuts the game down.
		try
		{
			if(r.www.error!=null)
			{
				MainStart.Shutdown(true);
			}
			else
			{
				Debug.Log("Reload AllCar.");
				
				PrefabDB.AddAssetBundle("allcars",r.www.assetBundle);
		
				reloadCount++;
				if(reloadCount==2)
				{
					StartCoroutine(ToLogin());
				}
			}
			
		}catch(Exception e)
		{
			Debug.LogError(e.StackTrace);
			MainStart.Shutdown(true);
		}
		yield return null;
	}
	
	private IEnumerator __CompleteLoadCarParts(Resource r)
	{
		Debug.Log("************************************************************************************");
		
		// Same as __CompleteLoadAllCars, for the CarParts bundle under "carparts".
		try
		{
			if(r.www.error!=null)
			{
				MainStart.Shutdown(true);
			}
			else
			{
				Debug.Log("Reload AllPart.");
				
				PrefabDB.AddAssetBundle("carparts",r.www.assetBundle);
		
				reloadCount++;
				if(reloadCount==2)
				{
					StartCoroutine(ToLogin());
				}
			}
		}
		catch(Exception e)
		{
			Debug.LogError(e.StackTrace);
			MainStart.Shutdown(true);
		}
		
		yield return null;
	}
	
	public void PlayCombo(Transform tf)
	{
		// Restarts a combo effect from the beginning: InitAnime rewinds and disables every tween,
		// then each tween and animation is played again.
		InitAnime(tf);
		tf.active=true;
		foreach(UITweener tween in tf.GetComponentsInChildren<UITweener>())
		{
			tween.tweenFactor=0;
			tween.enabled=true;
		}
		foreach(Animation comboAnimation in tf.GetComponentsInChildren<Animation>())
        {
            AnimationState state=comboAnimation[comboAnimation.clip.name];
            comboAnimation.Play();
        }
	}
	
	public void PauseState(bool state)
	{
		// Pausing silences the music, the engine sounds and the countdown voice, and clears
		// update_state, which freezes both Update and FixedUpdate. Resuming restarts all of them;
		// the countdown voice resumes only while showPause is false.
		pause_state=state;
		if(state)
		{
			if(Utils.GetSound()&&audioSource)
			{
				audioSource.Pause();
			}
			if(Utils.GetFx())
			{
				foreach(RacerCar car in racerCars)
				{
					SoundController sc=car.car.GetComponentInChildren<SoundController>() as SoundController;
					if(sc)
					{
						sc.Stop();
					}
				}
				if(djsSource)
				{
					djsSource.Pause();
				}
			}


			update_state=false;
		}
		else
		{
			if(Utils.GetSound()&&audioSource)
			{
				audioSource.Play();
			}
			if(Utils.GetFx())
			{
				foreach(RacerCar car in racerCars)
				{
					SoundController sc=car.car.GetComponentInChildren<SoundController>() as SoundController;
					if(sc)
					{
						sc.Play();
					}
				}
				if(djsSource&&!showPause)
				{
					djsSource.Play();
				}
			}
			update_state=true;
		}
	}
	
	private void Init()
	{
		// A taskid below 3 hides the pause button; StartRecord repeats this after enabling the
		// button.
		if(Singleton<GameUser>.Instance.taskid<3)
		{
			pause.gameObject.SetActive(false);
		}
		road=GameObject.Find("3DRoot/Race/Road").transform;
		cars=new List<Transform>();
		racerCars=new List<RacerCar>();
		
		speedVal=speedPanel.Find("speed").GetComponent<UILabel>();
		speedProgress=speedPanel.GetComponent<UISlider>();
		
		// Resets every per-race field, creates fresh records and requests, builds the player's car
		// and then one car per rival record in matchData.
		update_state=true;
		isRacing=true;
		showPause=false;
		
		speedVal.text="0";
		scoreLab.text="0";
		speedProgress.value=0;
		eleProgress.value=duraProgress.value=0;
		
		eleProgress.transform.Find("Label").GetComponent<UILabel>().text="0/0";
		duraProgress.transform.Find("Label").GetComponent<UILabel>().text="0/0";
		
		SetTimeNumber(timeInfo,new TimeSpan(0,0,0,0));
		startTime=-1;
		timeRecord=false;
		
		myCarState=false;
		state=false;
		startDataRecord=false;
		destory_state=false;
		
		time=0;
		cd_time_count=0;
		
		spendTime=0;
		mySpendTime=0;
		
		cameras=new List<MonoBehaviour>();
		cameraChange.index=0;
		
		myDistance=0;
		
		winCar=null;
		
		powerVal=0;
		duraVal=0;
		cd_step=0;
		cd_check=false;
		
		record_skill=false;
		pingHengYi.localEulerAngles=Vector3.zero;
		
		otherName.text=otherName1.text=otherName2.text=myName.text=String.Empty;
		nameList=new List<string>();
		otherProgress.value=otherProgress1.value=otherProgress2.value=myProgress.value=0;
		
		carAngle=0;
		
		bg_url=string.Empty;
		
		exceptionCount=0;
		successedResult=false;
		quitUI.gameObject.SetActive(false);
		other_state=false;
		
		racerCars=new List<RacerCar>();
		
		RightTurn.down=false;
		
		pause_state=false;
		
		// The buttons stay inert through the countdown; StartRecord turns their colliders on.
		skillHolder.GetComponent<Collider>().enabled=false;
		pause.GetComponent<Collider>().enabled=false;
		cameraChange.GetComponent<Collider>().enabled=false;
		
		matchRecord=new MatchRecord();
		matchRecord.roadIndex=roadIndex;
		_recordData=null;
		
		// cmd and rm must exist before InitCar, because BindScript hands them to the car's
		// components.
		cmd=new gnet.RequestFinishMatch();
		cmd_activity=new gnet.RequestFinishActivityMatch();
		rfrm=new gnet.RequestFinishResourceMatch();
		rcbr=new gnet.RequestChallengeBossResult();
		
		InitAnime(countDown);
		
		DailyHYDView.ResetDaily();
		DailyTaskCheck.reset();

		rm=new ResultModel();
		rm.mapId=map.id;
		rm.startRoad=roadIndex;
		
		audioSource=GameObject.Find("3DRoot").GetComponent<AudioSource>();
		audioSource.playOnAwake=false;
		
		if(gameType==GameType.Auto)
		{
			rightTouch.active=false;
		}
		else
		{
			rightTouch.active=true;
		}
		myName.text=Singleton<GameUser>.Instance.GetBasicRole.nickname;
		
		
		// Start positions are named "r<n>_0" with n one more than the road index, so roadIndex 0
		// uses r1_0.
		InitCar(roadIndex+1);
		
		if(matchData!=null&&matchData!=string.Empty)
		{
			otherProgress.transform.active=true;
			otherName.parent.transform.active=true;
			// matchData holds compressed rival records separated by '|', and empty pieces are
			// dropped. Exactly three records make a four-car race, exactly two are cut down to the
			// first one, and any other count is kept as it is.
			string[] strs=matchData.Split('|');
			List<string> sum=new List<string>();
			foreach(string str in strs)
			{
				if(str!=string.Empty)
				{
					sum.Add(str);
				}
			}
			if(sum.Count==3)
			{
				rm.isFourCar=true;
				otherProgress1.transform.active=true;
				otherProgress2.transform.active=true;
				otherName1.parent.transform.active=true;
				otherName2.parent.transform.active=true;
			}
			else
			{
				rm.isFourCar=false;
				otherProgress1.transform.active=false;
				otherProgress2.transform.active=false;
				otherName1.parent.transform.active=false;
				otherName2.parent.transform.active=false;
				if(sum.Count==2)
				{
					sum.RemoveAt(sum.Count-1);
				}
			}
			

			loadedCarCount=sum.Count;
			carNum=loadedCarCount;
			Debug.LogError("loadedCarCount:"+loadedCarCount);
			foreach(string str in sum)
			{
				if(str!=string.Empty)
				{
					matchData=StringHelper.Decompress(str);

					_recordData=Newtonsoft.Json.JsonConvert.DeserializeObject(matchData,typeof(MatchRecord)) as MatchRecord;
					// IndexOf returns the first equal string, so the position picks which name
					// label the record fills; two identical strings would both map to the first
					// label. InitOtherCar then places the car on its own recorded road.
					if(sum.IndexOf(str)==0)
					{
						otherName.text=_recordData.userName;
					}
					else if(sum.IndexOf(str)==1)
					{
						otherName1.text=_recordData.userName;
					}
					else if(sum.IndexOf(str)==2)
					{
						otherName2.text=_recordData.userName;
					}
					nameList.Add(_recordData.userName);
					InitOtherCar(_recordData.roadIndex+1,_recordData);
				}
			}
			// The rivals' cars are built in place above, so they are ready now.
			Messenger.DispatchEvent(CAR_READY_OK);
		}
		else
		{
			otherProgress.transform.active=false;
			otherProgress1.transform.active=false;
			otherProgress2.transform.active=false;
			otherName.parent.transform.active=false;
			otherName1.parent.transform.active=false;
			otherName2.parent.transform.active=false;
			// With no rivals, readiness is announced at once.
			Messenger.DispatchEvent(CAR_READY_OK);
		}
	}
	
	
	private IEnumerator LoadDJS()
	{
		// After 2 real seconds, loads the countdown sound; since djs_url stays set after the first
		// load, this happens once per component. With effects off, or with the URL already set, it
		// goes straight to LoadBGSound.
		yield return new WaitForSeconds(2*Time.timeScale);
		
		if(Utils.GetFx()&&djs_url==string.Empty)
		{
			djs_url=Utils.UrlHead+"NetAssets/MapSound/daojishi.mp3";
			Utils.rm.LoadResourceAsync(djs_url,new CallBackHandler(__DJSLoadedHandler),null);
		}
		else
		{
			StartCoroutine(LoadBGSound());
		}
	}
	
	private IEnumerator __DJSLoadedHandler(Resource r)
	{
		
		// A failed download only leaves djsSource without a new clip; the chain continues either
		// way.
		if(r.www.error==null)
		{
			AudioClip djsAudio=r.www.GetAudioClip(false);
			djsSource.clip=djsAudio;
		}

		StartCoroutine(LoadBGSound());

		yield return null;
	}
	
	private IEnumerator LoadBGSound()
	{
		yield return new WaitForSeconds(1*Time.timeScale);
		// With sound on, the chain continues from __BgmLoadedHandler once the music arrives. With
		// sound off, the rotation camera and CountDown start here.
		if(Utils.GetSound())
		{
			bg_url=Utils.UrlHead+"NetAssets/MapSound/"+map.sound;
			Utils.rm.LoadResourceAsync(bg_url,new CallBackHandler(__BgmLoadedHandler),null);
		}
		else
		{
			Utils.rm.LoadResourceAsync(Utils.UrlHead+"NetAssets/MapScene/SceneCamera.unity3d",new CallBackHandler(__LoadRotationCamera),null);
			StartCoroutine(CountDown());
		}
	}
	
	private void InitSound()
	{
		string url=Utils.UrlHead+"NetAssets/Car/CarSfx/CarSfx.unity3d";
		Utils.rm.LoadResourceAsync(url,new CallBackHandler(__SoundLoadedHandler),null);	
	}
	
	private IEnumerator __BgmLoadedHandler(Resource r)
	{
		
		// Loads the rotation camera and starts CountDown before checking the download, so the race
		// goes on even if the music fails. The music plays right away only if the race has already
		// started; otherwise __StartAgain plays it.
		Utils.rm.LoadResourceAsync(Utils.UrlHead+"NetAssets/MapScene/SceneCamera.unity3d",new CallBackHandler(__LoadRotationCamera),null);
		StartCoroutine(CountDown());
		
		if(r.www.error==null)
		{
			AudioClip audio=r.www.GetAudioClip(false);
			audioSource.clip=audio;
			audioSource.loop=true;
			
			audioSource.volume=0.2f;
			if(state)
			{
				audioSource.Play();
			}
		}
		yield return null;
	}
	
	/// <summary>
	/// 引擎音效
	/// </summary>
	private IEnumerator __SoundLoadedHandler(Resource r)
	{
		// Gives every racer its own copy of the car sound prefab, wired to that car's RaceCar.
		foreach(RacerCar racerCar in racerCars)
		{
			
			GameObject go=(GameObject)GameObject.Instantiate(r.mainAsset);
			go.transform.parent = racerCar.car;
			go.transform.localPosition = Vector3.zero;
			go.GetComponent<SoundController> ().SetCar (racerCar.car.GetComponent<RaceCar> ());
		}
		yield return null;
	}
	
	private void InitListeners()
	{
		// Each listener here has a matching removal with the same type arguments in
		// RemoveListeners.
		Messenger.AddEventListener<Transform,int>(FinishHelper.OverGame,__OverGameHandler);
		Messenger.AddEventListener<Transform>(FinishHelper.StopCompleted,__StopCompletedHandler);
		Messenger.AddEventListener<int,int>(GAME_RESULT,__GameResultHandler);
		Messenger.AddEventListener(CAR_READY_OK,__carReadyOkHandler);
		Messenger.AddEventListener<gnet.ReturnChallengeBossResult>(BOSS_CARD,_BossCardHandler);
		Messenger.AddEventListener(REMOVE_LISTENER,RemoveListeners);
	}
	
	private void RemoveListeners()
	{
		Messenger.RemoveEventListener<Transform,int>(FinishHelper.OverGame,__OverGameHandler);
		Messenger.RemoveEventListener<Transform>(FinishHelper.StopCompleted,__StopCompletedHandler);
		Messenger.RemoveEventListener<int,int>(GAME_RESULT,__GameResultHandler);
		Messenger.RemoveEventListener(CAR_READY_OK,__carReadyOkHandler);
		Messenger.RemoveEventListener<gnet.ReturnChallengeBossResult>(BOSS_CARD,_BossCardHandler);
		Messenger.RemoveEventListener(REMOVE_LISTENER,RemoveListeners);
	}
	
	private void __carReadyOkHandler()
	{
		// Runs once all cars are built. The car bundles are no longer needed and are dropped
		// (ReShowUI reloads them), then the sound loading chain begins.
		Debug.Log("car ready ok.");
		Utils.rm.ReleaseFreeResource();
		
		PrefabDB.RemoveAssetBundle("carparts");
		PrefabDB.RemoveAssetBundle("allcars");
		
		StartCoroutine(LoadDJS());
	}
	
	private IEnumerator CountDown()
	{
		// After 1.5 real seconds, and only when effects are on, loads engine sounds, starts the
		// countdown voice and enables UI click sounds. It then plays the countdown animation,
		// whose "go" tweens report to callWhenFinished.
		yield return new WaitForSeconds(1.5f*Time.timeScale);
		
		if(Utils.GetFx())
		{
			InitSound();
			djsSource.Play();
			foreach(UIPlaySound pSound in game_ui.GetComponentsInChildren<UIPlaySound>(true))
			{
				pSound.enabled=true;
			}
		}
		else
		{
			foreach(UIPlaySound pSound in game_ui.GetComponentsInChildren<UIPlaySound>(true))
			{
				pSound.enabled=false;
			}
		}

		PlayAnime(countDown);
	}
	
	private IEnumerator StartRecord()
	{
		// Runs when the countdown ends or from xinshouStart. It caches wheel poses for
		// DestoryScene, enables the buttons and the race clock, then starts the cars. In Auto
		// every car starts at once; in Control the rivals start now and the player's car starts
		// only if RightTurn.down is already set.
		yield return new WaitForSeconds(0*Time.timeScale);
		
		wheels=GetMyCar().GetComponent<RaceCar>().wheels;
		wheelRotaions=new Dictionary<Transform,Vector3>();
		foreach(Wheel w in wheels)
		{
			wheelRotaions[w.tireGraphic]=w.tireGraphic.localEulerAngles;
		}
		
		// taskid 0 leaves the skill button without a collider.
		if(Singleton<GameUser>.Instance.taskid==0)
		{
			skillHolder.GetComponent<Collider>().enabled=false;
		}
		else
		{
			skillHolder.GetComponent<Collider>().enabled=true;
		}
		pause.GetComponent<Collider>().enabled=true;
		cameraChange.GetComponent<Collider>().enabled=true;
		pause.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal,true);
		cameraChange.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal,true);
		showPause=true;
		
		if(Singleton<GameUser>.Instance.taskid<3)
		{
			pause.gameObject.SetActive(false);
		}
		
		timeRecord=true;
		
		ScoreCheck.StartRecord=true;
		
		if(gameType==GameType.Auto)
		{
			StartMatch();
		}
		else
		{
			if(GetOtherCars()!=null)
			{
				foreach(RacerCar rc in GetOtherCars())
				{
					StartMatch(rc.car);
				}
			}
			if(RightTurn.down)
			{
				StartMatch(GetMyCar());
			}
		}
	}
	
	/// <summary>
	/// 初始化自己的车(gameType=Control)
	/// </summary>
	/// <param name='index'>
	/// Index.
	/// </param>
	private void InitCar(int index)
	{
		// Takes the player's vehicle from the garage and places it on the start line. It records
		// the car's parts, role and skills into matchRecord and saves its original parent and pose
		// for DestoryScene.
		string rName="r"+index+"_0";
		Vector3 startPoint=road.Find(rName).position;
		roadInfo=GameObject.Find("3DRoot").GetComponent<RoadInfo>();
		
		Quaternion targetQua=roadInfo.GetTargetTriangleQuaternion(road.Find(rName),3,2,1);
		
		VehicleModel vehicleModel=Singleton<GameUser>.Instance.DisplayVehicle;
		
		car_tf=vehicleModel.m_holder.transform.GetChild(0);
		matchRecord.carId=vehicleModel.m_vehicle.id;
		matchRecord.userName=Singleton<GameUser>.Instance.GetBasicRole.nickname;
		if(matchRecord.carInfo==string.Empty)
		{
			//写入这辆车高级部件
			VehicleModel fightVehicle=Singleton<GameUser>.Instance.DisplayVehicle;
			
			foreach(CarPart part in fightVehicle.m_parts.Values)
			{
				// Part ids are joined with '|' and the trailing separator is cut, so parts 11, 12
				// and 13 give "11|12|13".
				matchRecord.carInfo+=part.id+"|";
			}
			
			matchRecord.carInfo=matchRecord.carInfo.Substring(0,matchRecord.carInfo.Length-1);
			
			
			gnet.BasicRole baseRole=Singleton<GameUser>.Instance.GetBasicRole;
			matchRecord.roleid=baseRole.sex;
			
			int roleCount=1;
			
			// TryGetValue sets roleCount to 0 when the key is missing, so the check below keeps
			// the level at 1 or more.
			Singleton<GameUser>.Instance.m_gift.gifts.TryGetValue(baseRole.sex,out roleCount);
			if(roleCount==0)
			{
				roleCount=1;
			}
			matchRecord.roleLv=roleCount;
			Role role=RoleDB.GetRole(baseRole.sex);
			matchRecord.skills=role.skills;
		}
		RacerCar rcar=new RacerCar();
		rcar.car=car_tf;
		rcar.record=matchRecord;
		racerCars.Add(rcar);
		
		
		NGUITools.SetLayer(car_tf.gameObject, LayerMask.NameToLayer("CarLayer"));
		
		reSetParent=vehicleModel.m_holder.transform.parent;
		
		reSetParentPosition=vehicleModel.m_holder.transform.localPosition;
		reSetParentRotation=vehicleModel.m_holder.transform.rotation;
		reSetParentLocal=vehicleModel.m_holder.transform.localScale;
		
		reSetPosition=car_tf.localPosition;
		reSetRotation=car_tf.rotation;
		reSetLocal=car_tf.localScale;
		
		// The holder goes to the origin of 3DRoot/Race. The car itself then moves to the start
		// point, takes the triangle rotation, is lifted 0.12 units and is scaled to 1.48.
		vehicleModel.m_holder.transform.parent=road.parent;
		vehicleModel.m_holder.transform.localPosition=Vector3.zero;
		vehicleModel.m_holder.transform.localEulerAngles=Vector3.zero;
		vehicleModel.m_holder.transform.localScale=Vector3.one;
		
		
		car_tf.position=startPoint;
		car_tf.rotation=targetQua;
		car_tf.Translate(Vector3.up*0.12f,Space.World);
		float carScale=1.48f;
		car_tf.localScale=new Vector3(carScale,carScale,carScale);
		
		// Stays kinematic until __StartAgain releases it, so the car cannot move during the
		// countdown.
		car_tf.rigidbody.isKinematic=true;
		
		BindScript(car_tf,Singleton<GameUser>.Instance);

		eleProgress.transform.Find("Label").GetComponent<UILabel>().text=Mathf.RoundToInt(Singleton<GameUser>.Instance.Power)+"/"+Singleton<GameUser>.Instance.MaxPower;
		duraProgress.transform.Find("Label").GetComponent<UILabel>().text=Mathf.RoundToInt(Singleton<GameUser>.Instance.Dura)+"/"+Singleton<GameUser>.Instance.MaxDura;
		eleProgress.value=Singleton<GameUser>.Instance.Power/Singleton<GameUser>.Instance.MaxPower;
		duraProgress.value=Singleton<GameUser>.Instance.Dura/Singleton<GameUser>.Instance.MaxDura;
		
		InitCamera(car_tf);
	}
	
	/// <summary>
	/// 初始化镜头。
	/// </summary>
	/// <param name='target'>
	/// Target.
	/// </param>
	private void InitCamera(Transform target)
	{
		
		// Adds the four follow-camera scripts to the main camera, all aimed at target, and leaves
		// only CarCamera3 active; the order of cameras.Add sets the indices SetCamera uses. The
		// Camera itself stays off until __ActiveToCamera, once the rotation camera is in place.
		mainCamera.GetComponent<Camera>().enabled=false;
		
		CarCamera3 cc3=mainCamera.GetComponent<CarCamera3>();
		if(cc3==null)
		{
			cc3=mainCamera.AddComponent<CarCamera3>();
		}
		
		CarCamera2 cc2=mainCamera.GetComponent<CarCamera2>();
		if(cc2==null)
		{
			cc2=mainCamera.AddComponent<CarCamera2>();
		}
		
		CarCamera cc=mainCamera.AddComponent<CarCamera>();
		if(cc==null)
		{
			cc=mainCamera.AddComponent<CarCamera>();
		}
		
		CarCamera5 cc5=mainCamera.AddComponent<CarCamera5>();
		if(cc5==null)
		{
			cc5=mainCamera.AddComponent<CarCamera5>();
		}
		
		cc3.target=cc2.target=target;
		cc.target=target;
		cc5.target=target;
		
		cc3.enabled=true;
		cc2.enabled=false;
		cc.enabled=false;
		cc5.enabled=false;
		
		cc3.Init(mainCamera.transform);
		
		cameras.Add(cc3);
		cameras.Add(cc2);
		cameras.Add(cc);
		cameras.Add(cc5);
		
		curCamera=cc3;
		curCamera.GetComponent<AudioListener>().enabled=true;
	}
	
	private IEnumerator __LoadRotationCamera(Resource r)
	{
		// The holder sits at the origin of 3DRoot/Race, so the car's local position is also its
		// place under Race; the scene camera goes there, turned 180 degrees to face the car. Depth
		// 2 makes it draw over the main camera, and __ActiveToCamera turns the main camera on a
		// second later.
		if(r.www.error==null)
		{
			GameObject go=(GameObject)GameObject.Instantiate(r.mainAsset);
			go.transform.parent=GameObject.Find("3DRoot/Race").transform;
			go.transform.localPosition=car_tf.localPosition;
			go.transform.localEulerAngles=new Vector3(car_tf.localEulerAngles.x,car_tf.localEulerAngles.y+180,car_tf.localEulerAngles.z);
			
			Animator animator=go.GetComponentInChildren<Animator>();
			rotationCamera=go.GetComponentInChildren<Camera>();
			rotationCamera.depth=2;
			
			StartCoroutine(__ActiveToCamera());
		}
		yield return null;
	}
	
	private IEnumerator __ActiveToCamera()
	{
		// One real second after the rotation camera appears, turns the main camera on and hides
		// the loading panel, using the boss panel for boss races.
		yield return new WaitForSeconds(1*Time.timeScale);
		mainCamera.active=true;
		mainCamera.GetComponent<Camera>().enabled=true;
		if(isBoss)
		{
			game_ui.transform.Find("bossloading").active=false;
		}
		else
		{
			game_ui.transform.Find("MapLoading").active=false;
		}

	}
	
	//初始化自己车辆脚本逻辑。(PLAYER)
	private void BindScript(Transform car,GameUser model)
	{
		// Adds the player's car components and hands them the shared cmd and rm, so what they
		// write ends up in the request __SendResult sends. Mass is 0.15*Mass/100, so Mass 200
		// gives 0.3; top speed is 30*Burst/(timeScale/3.3), so Burst 5 at scale 3.3 gives 150.
		RaceCar rc=car.gameObject.AddComponent<RaceCar>();
		rc.myCar=true;
		rc.transform.rigidbody.mass=0.15f*model.Mass/100;
		rc.excelMass=model.Mass;
		rc.topSpeedHour=30*model.Burst/(Time.timeScale/3.3f);

		rc.rigidbody.isKinematic=true;
		rc.rigidbody.useGravity=true;
		
		DirectFixed df=car.gameObject.AddComponent<DirectFixed>();
		df.enabled=false;
		df.mainFix=true;
		df.middleLineFix=true;
		df.completedRoad=0;
		
		CarFormula cf=car.gameObject.AddComponent<CarFormula>();
		cf.aFactor=model.Acc;
		cf.linearStability=model.Zsta;
		cf.curveStability=model.Wsta;
		cf.slopeStability=model.Psta;
		// Control mode turns rateState on, Auto turns it off.
		cf.rateState=gameType==GameType.Auto?false:true;
		
		car.gameObject.AddComponent<CountDistance>();
		
		ResetCar rCar=car.gameObject.AddComponent<ResetCar>();
		rCar.cmd=cmd;
		
		CheckState cs=car.gameObject.AddComponent<CheckState>();
		cs.carModel=model;
		cs.cmd=cmd;
		ScoreCheck sc=car.gameObject.AddComponent<ScoreCheck>();
		sc.carModel=model;
		sc.AddScore=true;
		sc.cmd=cmd;
		sc.rm=rm;
		SkillHelper sh=car.gameObject.AddComponent<SkillHelper>();
		sh.rm=rm;
		sh.carModel=model;
		CarSkillEffect cse=car.gameObject.AddComponent<CarSkillEffect>();
		CarGeneralEffect cge=car.gameObject.AddComponent<CarGeneralEffect>();
		cge.carModel=model;
		
		FinishHelper fh=car.gameObject.AddComponent<FinishHelper>();
		fh.cmd=cmd;
		fh.rm=rm;
		
		CarEngine ce=car.gameObject.AddComponent<CarEngine>();
		
		MomentCar mc=car.gameObject.AddComponent<MomentCar>();
		
		gnet.BasicRole baseRole=Singleton<GameUser>.Instance.GetBasicRole;
		Role role=RoleDB.GetRole(baseRole.sex);
		sc.skills=GetSkills(role.skills);
		sh.skills=GetSkills(role.skills);
		sh.role=role;
		int roleCount=1;
		Singleton<GameUser>.Instance.m_gift.gifts.TryGetValue(baseRole.sex,out roleCount);
		if(roleCount==0)
		{
			roleCount=1;
		}
		sh.roleLv=roleCount;
		// Only a first skill of type 1 gets the skill button. For ids 1003 and 1511 the cooldown
		// grows by the first '|' field of s.up for each role level above 1: cd 10, field 2 and
		// level 3 give 14.
		Skill s=GetSkills(role.skills)[0];
		if(s.type==1)
		{
			int cd=0;
			
			if(s.id==1003)
			{
				int mmmlcd=int.Parse(s.up.Split('|')[0]);
				cd=s.cd+(roleCount-1)*mmmlcd;
			}
			else if(s.id==1511)
			{
				int mmmlcd=int.Parse(s.up.Split('|')[0]);
				cd=s.cd+(roleCount-1)*mmmlcd;
				Debug.LogError("@@@@@@@@@@CD+"+cd);
			}
			else
			{
				cd=s.cd;
			}
			
			
			skillHolder.active=true;
			skillHolder.FetchControl<UISprite>("icon").spriteName=s.imgasset;
			cdMask.fillAmount=0;
			// Fraction of the mask removed per 0.1 s tick, so the mask drains in cd seconds; cd 10
			// gives 0.01 per tick over 100 ticks.
			cd_step=1/((float)cd/0.1f);
		}
		else
		{
			skillHolder.active=false;
		}
		// The same carModel field of a rival's record is what InitOtherCar passes to
		// BindScriptForOtherCar.
		matchRecord.carModel=new CarModel();
		matchRecord.carModel.Acc=model.Acc;
		matchRecord.carModel.Burst=model.Burst;
		matchRecord.carModel.Dura=model.Dura;
		matchRecord.carModel.GreenDura=model.GreenDura;
		matchRecord.carModel.GreenPower=model.GreenPower;
		matchRecord.carModel.Mass=model.Mass;
		matchRecord.carModel.MaxCp=model.MaxCp;
		matchRecord.carModel.MaxDura=model.MaxDura;
		matchRecord.carModel.MaxPower=model.MaxPower;
		matchRecord.carModel.Power=model.Power;
		matchRecord.carModel.Psta=model.Psta;
		matchRecord.carModel.SpendCp=model.SpendCp;
		matchRecord.carModel.Wsta=model.Wsta;
		matchRecord.carModel.Zsta=model.Zsta;
	}
	
	private List<Skill> GetSkills(string _skills)
	{
		// Turns a '|' list of ids into skills through SkillDB, skipping empty pieces, so
		// "1001|1002|" gives two entries.
		List<Skill> list=new List<Skill>();
		string[] sid=_skills.Split('|');
		foreach(string s in sid)
		{
			if(s==string.Empty)
			{
				continue;
			}
			int sId=int.Parse(s);
			list.Add(SkillDB.GetSkill(sId));
		}
		return list;
	}
	
	/// <summary>
	/// 初始化敌对车
	/// </summary>
	private void InitOtherCar(int index,MatchRecord record)
	{
		// Builds a rival's vehicle from the car id and part list in its record and places it on
		// its own recorded start line, the same way InitCar places the player. A record with an
		// empty carInfo adds no car.
		string rName="r"+index+"_0";
		Vector3 startPoint=road.Find(rName).position;
		RoadInfo ri=GameObject.Find("3DRoot").GetComponent<RoadInfo>();
		
		Quaternion targetQua=ri.GetTargetTriangleQuaternion(road.Find(rName),3,2,1);

		if(record.carInfo==string.Empty)
		{
			return;
		}
		VehicleModel vehicleModel=new Fighter().InstallVehicle(record.carId,record.carInfo.Split('|'),record.userName);
		
		Transform car=vehicleModel.m_holder.transform.GetChild(0);
		RacerCar rcar=new RacerCar();
		rcar.car=car;
		rcar.record=record;
		racerCars.Add(rcar);
		
		NGUITools.SetLayer(car.gameObject, LayerMask.NameToLayer("CarLayer"));
		
		vehicleModel.m_holder.transform.parent=road.parent;
		vehicleModel.m_holder.transform.localPosition=Vector3.zero;
		vehicleModel.m_holder.transform.localEulerAngles=Vector3.zero;
		vehicleModel.m_holder.transform.localScale=Vector3.one;
		
		car.position=startPoint;
		car.rotation=targetQua;
		car.Translate(Vector3.up*0.12f,Space.World);
		float carScale=1.48f;
		car.localScale=new Vector3(carScale,carScale,carScale);
		
		car.rigidbody.isKinematic=true;
		// In Control mode rivals follow replayed samples, so gravity is turned off and
		// RemoveCollider later drops their colliders. In Auto mode they drive under gravity.
		if(gameType==GameType.Control)
		{
			car.rigidbody.useGravity=false;
		}
		else
		{
			car.rigidbody.useGravity=true;
		}
		BindScriptForOtherCar(car,record.carModel,record,rcar);
	}
	
	/// <summary>
	/// 初始化敌对车辆脚本逻辑。((AUTO))
	/// </summary>
	private void BindScriptForOtherCar(Transform car,CarModel model,MatchRecord record,RacerCar otherCar)
	{
		// Same setup as BindScript, but with the rival's recorded stats. Rivals add no score
		// (AddScore false) and get no cmd, and their CheckState checks only in Auto mode.
		RaceCar rc=car.gameObject.AddComponent<RaceCar>();
		rc.myCar=false;
		rc.transform.rigidbody.mass=0.15f*model.Mass/100;
		rc.excelMass=model.Mass;
		rc.topSpeedHour=30*model.Burst/(Time.timeScale/3.3f);
		
		rc.rigidbody.isKinematic=true;
		
		DirectFixed df=car.gameObject.AddComponent<DirectFixed>();
		df.enabled=false;
		df.mainFix=true;
		df.middleLineFix=true;
		df.completedRoad=0;
		
		CarFormula cf=car.gameObject.AddComponent<CarFormula>();
		cf.aFactor=model.Acc;
		cf.linearStability=model.Zsta;
		cf.curveStability=model.Wsta;
		cf.slopeStability=model.Psta;
		cf.rateState=gameType==GameType.Auto?false:true;
		
		CountDistance cd=car.gameObject.AddComponent<CountDistance>();
		ResetCar rCar=car.gameObject.AddComponent<ResetCar>();
		
		CheckState cs=car.gameObject.AddComponent<CheckState>();
		cs._carModel=model;
		cs.check=gameType==GameType.Auto?true:false;
		
		ScoreCheck sc=car.gameObject.AddComponent<ScoreCheck>();
		sc._carModel=model;
		sc.AddScore=false;
		sc.rm=rm;
		
		SkillHelper sh=car.gameObject.AddComponent<SkillHelper>();
		sh._carModel=model;
		
		CarSkillEffect cse=car.gameObject.AddComponent<CarSkillEffect>();
		CarGeneralEffect cge=car.gameObject.AddComponent<CarGeneralEffect>();
		cge._carModel=model;
		FinishHelper fh=car.gameObject.AddComponent<FinishHelper>();
		fh.rm=rm;
		CarEngine ce=car.gameObject.AddComponent<CarEngine>();
		// Replayed rivals get no airFix and no CarFormula, so only the recorded samples move them.
		if(gameType==GameType.Control)
		{
			StartCoroutine(RemoveCollider(rc));
			
			df.airFix=false;
			cf.enabled=false;
		}
		string skillsId=record.skills;
		sh.skills=GetSkills(skillsId);
		sh.role=RoleDB.GetRole(record.roleid);
		sh.roleLv=record.roleLv;
		// In Auto mode a type-1 first skill becomes the rival's CarSkill, which AutoCDUpdate fires
		// on its cooldown. sh.skills[0] needs the record to list at least one skill.
		if(gameType==GameType.Auto&&sh.skills[0]!=null)
		{
			otherCar.CarSkill=sh.skills[0].type==1?sh.skills[0]:null;
			
			if(otherCar.CarSkill!=null)
			{
				Debug.Log("Auto Send Skill................");
			}
		}
	}
	
	private IEnumerator RemoveCollider(RaceCar raceCar)
	{
		// After 3 real seconds, disables each wheel's "WC" collider and the chassis collider, so a
		// replayed rival no longer collides.
		yield return new WaitForSeconds(3*Time.timeScale);
		foreach (Transform tf in raceCar.frontPulleys)
		{
			((Transform)tf.parent.Find("WC")).GetComponent<WheelCollider>().enabled = false;
		}
		foreach (Transform tf in raceCar.rearPulleys)
		{
			((Transform)tf.parent.Find("WC")).GetComponent<WheelCollider>().enabled = false;
		}
		raceCar.transform.Find("ChassisCollider/Collider").GetComponent<Collider>().enabled = false;
	}
	
	
	private void InitAnime(Transform tf)
	{
		// Hides tf, rewinds every tween and leaves it disabled, and stops animations from starting
		// on their own, so PlayAnime or PlayCombo can replay them from the start.
		tf.active=false;
		foreach(UITweener tween in tf.GetComponentsInChildren<UITweener>())
		{
			tween.tweenFactor=0;
			tween.enabled=false;
		}
		foreach(Animation comboAnimation in tf.GetComponentsInChildren<Animation>())
        {
            comboAnimation.playAutomatically=false;
        }
	}
	
	private void PlayAnime(Transform tf)
	{
		// Reset so that the count in callWhenFinished starts fresh for this countdown.
		go_count=0;
		tf.active=true;
		foreach(UITweener tween in tf.GetComponentsInChildren<UITweener>())
		{
			tween.tweenFactor=0;
			tween.enabled=true;
			if(tween.transform.name=="go")
			{
				// Only tweens on objects named "go" report back, and callWhenFinished counts them.
				tween.callWhenFinished="callWhenFinished";
				
				tween.eventReceiver=this.gameObject;
			}
		}
		foreach(Animation comboAnimation in tf.GetComponentsInChildren<Animation>())
        {
            AnimationState state=comboAnimation[comboAnimation.clip.name];
            comboAnimation.Play();
        }
	}
	
	private int go_count=0;
	private void callWhenFinished(UITweener tweener)
	{
		// The countdown counts as done on the fourth finish of a "go" tween. In Control mode with
		// taskid 2 or less a guide panel opens instead, and xinshouStart is then the public way to
		// call StartRecord.
		if(tweener.transform.name=="go")
		{
			go_count++;
		}
		
		if(go_count==4)
		{
			if(gameType==GameType.Control&&Singleton<GameUser>.Instance.taskid<=2)
			{
				game_ui.transform.Find("NewBee").gameObject.SetActive(true);
				game_ui.transform.Find("NewBee/EP12").gameObject.SetActive(true);
				
			}
			else
			{
				StartCoroutine(StartRecord());
			}
		}
	}
	
	public void xinshouStart()
	{
		StartCoroutine(StartRecord());
	}
	
	/// <summary>
	/// 更新进度
	/// </summary>
	private void UpdateProgress()
	{
		Transform myCar=GetMyCar();
		RaceCar myRaceCar=myCar?myCar.GetComponent<RaceCar>():null;
		// Also opens a guide step once the player's car passes 15 distance units with taskid below
		// 3, pausing the game with timeScale 0. xinshouFlag makes the step fire only once per
		// component, and the Auto step also needs Utils.Edition to be other than 0.
		bool guideReady=myRaceCar&&Singleton<GameUser>.Instance.taskid<3&&myRaceCar.distance>15;
		
		if(Utils.Edition!=0&&guideReady&&gameType==GameType.Auto&&!xinshouFlag)
		{
			xinshouFlag=true;
			PauseState(true);
			Time.timeScale=0;
			skillHolder.GetComponent<UIButton>().isEnabled=true;
			NewBee dialog=NewBeeDB.GetDialog(12);
			game_ui.transform.Find("NewBee").gameObject.SetActive(true);
			game_ui.transform.Find("NewBee/EP12-1").gameObject.SetActive(true);
			game_ui.transform.Find("NewBee/EP12-1/txt").GetComponent<UILabel>().text=dialog.value;
		}
		if(guideReady&&gameType==GameType.Control&&!xinshouFlag)
		{
			xinshouFlag=true;
			PauseState(true);
			Time.timeScale=0;
			NewBee dialog=NewBeeDB.GetDialog(10);
			game_ui.transform.Find("NewBee").gameObject.SetActive(true);
			game_ui.transform.Find("NewBee/EP6&14").gameObject.SetActive(true);
			game_ui.transform.Find("NewBee/EP6&14/txt").GetComponent<UILabel>().text=dialog.value;
		}
		
		if(myRaceCar)
		{
			// A distance of 250 on a road of 1000 shows 0.25.
			myProgress.value=myRaceCar.distance/roadInfo.roadLength;
		}
		
		// In Control mode ReplayUpdate sets the rival bars from replay progress; only Auto rivals
		// are measured live here.
		if(gameType==GameType.Auto)
		{
			List<RacerCar> otherCars=GetOtherCars();
			if(otherCars!=null)
			{
				foreach(RacerCar rc in otherCars)
				{
					// A rival with no children or no RaceCar ends the update for this frame, so
					// rivals after it are not updated either.
					if(rc.car.childCount==0)
					{
						return;
					}
					RaceCar otherRaceCar=rc.car.GetComponent<RaceCar>();
					if(!otherRaceCar)
					{
						return;
					}
					int carIndex=otherCars.IndexOf(rc);
					UISlider slider=null;
					if(carIndex==0)
					{
						slider=otherProgress;
					}
					else if(carIndex==1)
					{
						slider=otherProgress1;
					}
					else if(carIndex==2)
					{
						slider=otherProgress2;
					}
					if(slider!=null)
					{
						if(!slider.active)
						{
							slider.active=true;
						}
						slider.value=otherRaceCar.distance/roadInfo.roadLength;
					}
				}
			}
			else
			{
				if(otherProgress.active)
				{
					otherProgress.active=false;
				}
				if(otherProgress1.active)
				{
					otherProgress1.active=false;
				}
				if(otherProgress2.active)
				{
					otherProgress2.active=false;
				}
			}
		}
	}
	
	/// <summary>
	/// 更新速度表
	/// </summary>
	private void UpdateSpeed()
	{
		RaceCar raceCar=GetMyCar().GetComponent<RaceCar>();
		if(raceCar)
		{
			// Velocity in m/s times 3600/1000 gives km/h, so 10 m/s is 36. The shown figure is
			// scaled by timeScale/3.3 and reads 36 at scale 3.3, while the bar compares raw km/h
			// with topSpeedHour.
			Vector3 localVelocity=raceCar.transform.InverseTransformDirection(raceCar.rigidbody.velocity);
			float kmPerHour=localVelocity.magnitude*3600/1000;
			float shownSpeed=Mathf.RoundToInt(kmPerHour*Time.timeScale/3.3f);
			speedVal.text=shownSpeed.ToString();
			speedProgress.value=kmPerHour/raceCar.topSpeedHour;
		}
		else
		{
			speedVal.text="0";
			speedProgress.value=0;
		}
	}
	
	/// <summary>
	/// 更新能量和耐久
	/// </summary>
	private void UpdateEleAndDura()
	{
		// Shows the power and durability left after this race's spending. With skill "1507", rm.js
		// and rm.wmgw times scorePara are added back, capped at the maximum: MaxPower 100 with 90
		// left and js 20 gives +10. The added amounts are stored on CheckState.
		CheckState cs=GetMyCar().GetComponent<CheckState>();
		rm.spendPower=cs.spendPower;
		rm.spendDura=cs.spendDura;
		powerVal=cs.carModel.Power-cs.spendPower;
		duraVal=cs.carModel.Dura-cs.spendDura;
		
		int addPower=0;
		int addDura=0;
		string[] skills=matchRecord.skills.Split('|');
		foreach(string sid in skills)
		{
			if("1507"==sid)
			{
				addPower=(int)(rm.js*scorePara);
				addDura=(int)(rm.wmgw*scorePara);
				
				int maxPower=Mathf.RoundToInt(cs.carModel.MaxPower);
				int curPower=Mathf.RoundToInt(powerVal);
				if(curPower+addPower>maxPower)
				{
					addPower=maxPower-curPower;
				}
				
				int maxDura=Mathf.RoundToInt(cs.carModel.MaxDura);
				int curDura=Mathf.RoundToInt(duraVal);
				if(curDura+addDura>maxDura)
				{
					addDura=maxDura-curDura;
				}
				break;
			}
		}
		cs.addPower=addPower;
		cs.addDura=addDura;
		
		eleProgress.transform.Find("Label").GetComponent<UILabel>().text=Mathf.RoundToInt(powerVal+addPower)+"/"+cs.carModel.MaxPower;
		duraProgress.transform.Find("Label").GetComponent<UILabel>().text=Mathf.RoundToInt(duraVal+addDura)+"/"+cs.carModel.MaxDura;
		eleProgress.value=(powerVal+addPower)/cs.carModel.MaxPower;
		duraProgress.value=(duraVal+addDura)/cs.carModel.MaxDura;
	}
	
	private void UpdateTime()
	{
		// Skips frozen frames; the division below would otherwise divide by zero.
		if(Time.timeScale==0)
			return;
		
		if(timeInfo&&timeRecord)
		{
			// Time.time is divided by the current scale and rounded to milliseconds. The first
			// call sets startTime, so the clock starts at 0.
			float now=(float)Math.Round(Time.time/Time.timeScale,3);
			if(startTime==-1)
			{
				startTime=now;
			}
			TimeSpan ts=new TimeSpan(0,0,0,0,Mathf.RoundToInt((now-startTime)*1000));
			spendTime=now-startTime;
			// The display stops once mySpendTime is set at the player's finish, while spendTime
			// keeps running.
			if(mySpendTime==0)
			{
				SetTimeNumber(timeInfo,ts);
			}
		}
	}
	
	private void SetTimeNumber(Transform tf,TimeSpan ts)
	{
		if(tf==null)
			return;
		
		// Shows only the minute, second and millisecond parts, so 83.456 s reads 01, 23 and 456.
		tf.Find("Minutes").GetComponent<UILabel>().text=string.Format("{0:00}", ts.Minutes);
		tf.Find("Seconds").GetComponent<UILabel>().text=string.Format("{0:00}", ts.Seconds);
		tf.Find("Milliseconds").GetComponent<UILabel>().text=string.Format("{0:000}", ts.Milliseconds);
	}
	
	private void UpdateScore()
	{
		scoreLab.text=Mathf.RoundToInt(ScoreCheck.allScore).ToString();
	}
	
	//------------------------------------------------------------------
	/// <summary>
	/// 更新时间
	/// </summary>
	private float time;
	private void FixedUpdate()
	{
		// Runs the race steps in order: record the player's sample, replay the rivals, then the
		// clock and the cooldowns. Every step stops while update_state is false.
		if(!update_state)
			return;
		
		RecordUpdate();
		ReplayUpdate();
		
		UpdateTime();
		CDUpdate();
		AutoCDUpdate();
	}

	private float cd_time_count;
	private bool cd_check=false;
	private float cd_step;
	public UISprite cdMask;
	
	private void CDUpdate()
	{
		
		// Drains the skill cooldown mask by cd_step every 0.1 unscaled seconds, counting only
		// after recording has started. The first tick after the mask reaches 0 clears cd_check, so
		// SendSkill works again.
		if(Time.timeScale==0||!startDataRecord||!cd_check)
		{
			return;
		}
		if(cd_time_count>=0.1f)
		{
			cd_time_count-=0.1f;
			if(cdMask.fillAmount>0)
			{
				cdMask.fillAmount-=cd_step;
				cdMask.fillAmount=cdMask.fillAmount>=0?cdMask.fillAmount:0;
			}
			else
			{
				cd_check=false;
			}
		}
		else
		{
			// Dividing by timeScale gives unscaled time; the early return above covers timeScale
			// 0.
			cd_time_count+=Time.deltaTime/Time.timeScale;
		}
	}
	
	/// <summary>
	/// 机器人的放技能
	/// </summary>
	private void AutoCDUpdate()
	{
		
		// Each Auto rival with a CarSkill fires it every CarSkill.cd unscaled seconds, carrying
		// the excess over. A rival without a CarSkill ends the loop, so rivals after it are
		// skipped.
		if(Time.timeScale==0||gameType==GameType.Control||!other_state)
		{
			return;
		}
		
		if(GetOtherCars()!=null)
		{
			foreach(RacerCar rc in GetOtherCars())
			{
				if(rc.CarSkill==null)
				{
					return;
				}
				if(rc.auto_cd_time_count>=rc.CarSkill.cd)
				{
					rc.auto_cd_time_count-=rc.CarSkill.cd;
					OtherCarSendSkill(rc.car,rc.CarSkill.id);
				}
				else
				{
					rc.auto_cd_time_count+=Time.deltaTime/Time.timeScale;
				}
			}	
		}
	}
	
	/// <summary>
	/// 记录比赛数据
	/// </summary>
	private void RecordUpdate()
	{
		// Records only the player's own race in Control mode, while the race is started and not
		// paused.
		if(Time.timeScale==0||gameType==GameType.Auto||!startDataRecord||!state||!recordData)
			return;
		
		// Accumulates unscaled time and takes a sample on the first frame after it passes
		// timeStep, keeping the remainder; a total of 0.12 becomes 0.02 and a sample is taken.
		if(time>timeStep)
		{
			time-=timeStep;
		}
		else
		{
			time+=Time.deltaTime/Time.timeScale;
			return;
		}
		
		Transform car=GetMyCar();
		RecordData data=null;
		
		if(matchRecord.datas.Count!=0)
		{
			data=matchRecord.datas[matchRecord.datas.Count-1];
		}
		
		// Positions are compared as 3-decimal strings. A car that has not moved only raises num on
		// the last sample, so a stop is stored as one sample with a count.
		string tmp=Math.Round(car.position.x,3)+"|"+Math.Round(car.position.y,3)+"|"+Math.Round(car.position.z,3);
		if(data!=null&&tmp==data.position)
		{
			data.num++;
			return;
		}
		data=new RecordData();
		
		SkillHelper sh=car.GetComponent<SkillHelper>();
		// Skills fired since the last sample are moved into this one and cleared from SkillHelper,
		// so each is recorded once.
		if(sh.sendeds.Count>0)
		{
			data.type=RecordType.Skill;
			data.skills=new List<int>(sh.sendeds);
			sh.sendeds.Clear();
		}
		else
		{
			data.type=RecordType.Standard;
		}
		
		Transform carTf=car.transform;
		
		// Same "x|y|z" format that GetVector3 parses back.
		data.position=Math.Round(carTf.position.x,3)+"|"+Math.Round(carTf.position.y,3)+"|"+Math.Round(carTf.position.z,3);
		data.eulerAngle=Math.Round(carTf.eulerAngles.x,3)+"|"+Math.Round(carTf.eulerAngles.y,3)+"|"+Math.Round(carTf.eulerAngles.z,3);
		data.progress=(float)Math.Round(myProgress.value,3);
		
		RecordData(data);
	}
	
	/// <summary>
	/// 重播对手数据
	/// </summary>
	private void ReplayUpdate()
	{
		// Runs only in Control mode when there are rival records; a racer with no children stops
		// it for this frame.
		if(Time.timeScale==0||gameType==GameType.Auto||_recordData==null||GetOtherCars()==null)
			return;
		
		foreach(RacerCar rc in racerCars)
		{
			if(rc.car.childCount==0)//同帧发生了回退
			{
				return;
			}
		}

		if(GetOtherCars()!=null)
		{
			foreach(RacerCar rc in GetOtherCars())
			{
				if(!rc.replayDataRecord)
				{
					// Skips this rival only; rivals later in the list are still advanced.
					continue;
				}
				
				// Past the last sample the rival is parked on that sample and made kinematic, and
				// replay stops for that car.
				if(rc.replayIndex>rc.record.datas.Count-1)
				{
					Debug.Log("record over");
					rc.replayDataRecord=false;
					
					LastPoint (rc.car, rc.record.datas [rc.record.datas.Count - 1]);
					continue;
				}
				
				MatchRecord otherRecordData=rc.record;
				RecordData data=otherRecordData.datas[rc.replayIndex];

				Transform car=rc.car;
				
				// A sample is consumed every timeStep. A sample with num above 1 is used num times
				// before the index moves on, and num is counted down in the record itself. Between
				// ticks the car moves along the current sample.
				if(rc.replayTime>=timeStep)
				{
					rc.replayTime-=timeStep;
					if(data.num==1)
					{
						rc.replayIndex++;	
					}
					else
					{
						data.num--;
					}
					
					// replayTime/timeStep is the fraction of the interval already used, so 0.03 of
					// 0.1 gives 0.3.
					ReplayThreeProperty(car,data,rc.replayTime/timeStep,true,rc);
					
					// The rival's position in GetOtherCars picks its progress bar, for up to three
					// rivals.
					if(GetOtherCars().IndexOf(rc)==0)
					{
						otherProgress.value=(float)data.progress;
					}
					else if(GetOtherCars().IndexOf(rc)==1)
					{
						otherProgress1.value=(float)data.progress;
					}
					else if(GetOtherCars().IndexOf(rc)==2)
					{
						otherProgress2.value=(float)data.progress;
					}
				}
				else
				{
					rc.replayTime+=Time.deltaTime/Time.timeScale;
					ReplayThreeProperty(car,data,rc.replayTime/timeStep,false,rc);
				}
			}
		}
	}




	private void ReplayThreeProperty(Transform car,RecordData data,float _ratio,bool _flag,RacerCar racerCar)
	{
		// On a tick (_flag true) the car snaps to the target it was heading for, the new sample
		// becomes the next target and the snapped pose becomes the start. Between ticks, position
		// is interpolated linearly and rotation by quaternion Lerp from start to target by _ratio.
		// A nowp of Vector3.zero is read as not yet set, and both ends are then seeded from the
		// car and the sample.
		if(_flag)
		{
			//分割当前帧
			
			car.position = racerCar.lastp;
			car.eulerAngles=racerCar.laste;
			racerCar.lastp=GetVector3(data.position);
			racerCar.laste=GetVector3(data.eulerAngle);
			racerCar.nowp=car.position;
			racerCar.nowe=car.eulerAngles;
		}
		else
		{
			if(racerCar.nowp==Vector3.zero)
			{
				racerCar.nowp=car.position;
				racerCar.nowe=car.eulerAngles;
				racerCar.lastp=GetVector3(data.position);
				racerCar.laste=GetVector3(data.eulerAngle);
			}
			car.position = Vector3.Lerp(racerCar.nowp,racerCar.lastp,_ratio);
			tmp=car.position;
			car.eulerAngles = Quaternion.Lerp(Quaternion.Euler(racerCar.nowe),Quaternion.Euler(racerCar.laste),_ratio).eulerAngles;
		}
	}

	private void LastPoint(Transform car,RecordData data)
	{
		// Final pose of a finished replay; kinematic keeps physics from moving the car afterwards.
		car.transform.position=GetVector3(data.position);
		car.transform.eulerAngles=GetVector3(data.eulerAngle);
		car.rigidbody.isKinematic=true;
	}
	
	/// <summary>
	/// 根据几个字符串生成一个向量
	/// </summary>
	/// <returns>
	/// The vector3.
	/// </returns>
	/// <param name='info'>
	/// Info.
	/// </param>
	private Vector3 GetVector3(string info)
	{
		// Parses "x|y|z", so "1.5|0|-2" gives (1.5, 0, -2); the string needs at least three parts.
		Vector3 temp=Vector3.zero;
		string[] strs=info.Split('|');
		temp=new Vector3(float.Parse(strs[0]),float.Parse(strs[1]),float.Parse(strs[2]));
		return temp;
	}
	
	private void Update()
	{
		// Keeps the music paused while paused, since __BgmLoadedHandler and __StartAgain may call
		// Play. Energy and score update only while the player's car is racing.
		if(pause_state)
		{
			if(Utils.GetSound()&&audioSource)
			{
				audioSource.Pause();
			}
		}
		
		if(!update_state)
			return;
		
		if(state)
		{
			UpdateEleAndDura();
			UpdateScore();
		}
		
		UpdateProgress();
		UpdateSpeed();
		
		UpdatePHY();
	}
	
	private void UpdatePHY()
	{
		// Sets the balance needle from the car's roll, where vAngle is the angle between the car's
		// left axis and its horizontal projection. A z rotation in 290–360 tilts the needle
		// negative and one in 0–70 tilts it positive, scaled so 70 degrees maps to 20: vAngle 35
		// gives ±10. Any other z angle leaves the needle and DirectFixed unchanged.
		if(GetMyCar())
		{
			float zAngle=GetMyCar().localEulerAngles.z;
			
			Vector3 resultV=GetMyCar().TransformDirection(Vector3.left);
			float vAngle=Vector3.Angle(resultV,new Vector3(resultV.x,0,resultV.z));

			carAngle=vAngle;
			
			float tempAngle=0;
			if(zAngle>=290&&zAngle<=360)
			{
				tempAngle=-20*vAngle/70;
			}
			else if(zAngle>=0&&zAngle<=70)
			{
				tempAngle=20*vAngle/70;
			}
			else
			{
				return;
			}
			pingHengYi.localEulerAngles=new Vector3(0,0,tempAngle);
			
			if(GetMyCar()!=null)
			{
				DirectFixed df=GetMyCar().GetComponent<DirectFixed>();
				if(df!=null)
				{
					df.carBodyAngle=tempAngle;
				}
			}
		}
	}

	private void __OverGameHandler(Transform car,int type)
	{
		// Freezes the player's time at the finish; type 0 switches to camera index 3, which is
		// CarCamera5.
		if(car==GetMyCar())
		{
			mySpendTime=spendTime;
			if(type==0)
			{
				SetCamera(3);
			}
		}
	}
	private void __StopCompletedHandler(Transform car)
	{
		// When the player's car stops, recording and the clock end, its distance is stored, the
		// code notes whether it passed every road segment, and the result is sent. A rival
		// stopping only clears other_state. Either way the car becomes kinematic.
		if(car == GetMyCar())
		{
			state=false;

			startDataRecord=false;
			
			timeRecord=false;
			
			myDistance=car.GetComponent<RaceCar>().distance;
			if(car.GetComponent<DirectFixed>().completedRoad>roadInfo.RoadCount)
			{
				over_the_game=true;
			}
			else
			{
				over_the_game=false;
			}
			StartCoroutine(__SendResult());
		}
		else
		{
			other_state=false;
		}
		
		car.rigidbody.isKinematic=true;
		
	}
	
	private IEnumerator __SendResult()
	{
		// Builds the ResultModel and the finish request and sends them, then tears the scene down
		// and starts FirstCheckException.
		yield return new WaitForSeconds(0*Time.timeScale);
		rm.spendTime=(float)Math.Round(mySpendTime,3);
		rm.distance=roadInfo.roadLength;
		rm.score=ScoreCheck.allScore;
		// The record is serialized to JSON and compressed by StringHelper; a result of 60000
		// characters or more drops it entirely.
		rm.recordData=StringHelper.Compress(Newtonsoft.Json.JsonConvert.SerializeObject(matchRecord));
		if(rm.recordData.Length>=60000)
			rm.recordData=string.Empty;

		cmd.mid=Singleton<GameUser>.Instance.MatchID(1);
		
		// Result code 0 covers no winner or an unfinished loss, and clears spendTime. Code 1 means
		// the player won. Code 2 means the player lost but passed every road segment.
		if(winCar==null)
		{
			cmd.result=0;
			rcbr.challengebossresult=0;
			rm.spendTime=0;
		}
		else if(winCar==GetMyCar())
		{
			rm.win=true;
			Debug.Log("win");
			cmd.result=1;
			rcbr.challengebossresult=1;
		}
		else
		{
			Debug.LogError("lose");
			if(!over_the_game)
			{
				cmd.result=0;
				rcbr.challengebossresult=0;
				rm.spendTime=0;
			}
			else
			{
				rm.win=false;
				cmd.result=2;
				rcbr.challengebossresult=2;
			}
		}
		
		cmd.time=rm.spendTime;
		rcbr.time=rm.spendTime;
		
		// The ranking is filled only for a finished race, that is with a non-zero time; empty
		// slots show "--:--:---".
		if(rm.spendTime!=0)
		{
			rm.first="--:--:---";
			rm.second="--:--:---";
			rm.third="--:--:---";
			rm.forth="--:--:---";
			
			if(Utils.gameMode==3)
			{
				DailyHYDView.UpdateDaily(ST_type.ST_DAILY_42,1);
				DailyHYDView.UpdateDaily(ST_type.ST_DAILY_47,1);
			}
			
			int nowIndex=0;
			
			int count=rm.userTimeSpans.Count;
			
			List<string> nameToDel=new List<string>();

			// The player's own entry sets rm.rank and is shown in green with NGUI color tags. With
			// three or more rivals, cmd.result is rewritten as nowIndex plus 10 for every entry,
			// so after the loop it is the player's rank plus 10 (12 for second place), or 10 if
			// the player's entry is missing.
			foreach(UserTimeSpan name in rm.userTimeSpans)
			{
				string showname=name.userName;
				nameToDel.Add(showname);
				if(name.userName==Singleton<GameUser>.Instance.m_br.nickname&&name.isMyCar)
				{
					nowIndex=rm.userTimeSpans.IndexOf(name)+1;
					rm.rank=nowIndex;
					showname="[00ff00]"+name.userName+"[-]";
				}
				if(carNum>=3)
				{
					cmd.result=nowIndex+10;
				}
				if(rm.userTimeSpans.IndexOf(name)==0)
				{
					rm.first=GetShowTime(name.timeSpan);
					rm.firstName=showname;
				}
				else if(rm.userTimeSpans.IndexOf(name)==1)
				{
					rm.second=GetShowTime(name.timeSpan);
					rm.secondName=showname;
				}
				else if(rm.userTimeSpans.IndexOf(name)==2)
				{
					rm.third=GetShowTime(name.timeSpan);
					rm.thirdName=showname;
				}
				else if(rm.userTimeSpans.IndexOf(name)==3)
				{
					rm.forth=GetShowTime(name.timeSpan);
					rm.forthName=showname;
				}
			}
			
			// Rivals who have a time are removed from nameList. Those left did not finish and fill
			// the slots from the bottom upward.
			for(int i=nameToDel.Count-1;i>=0;i--)
			{
				nameList.Remove(nameToDel[i]);
				nameToDel.RemoveAt(i);
			}
			if(nameList.Count==1)
			{
				if(rm.isFourCar)
				{
					rm.forthName=nameList[0];
				}
				else
				{
					rm.secondName=nameList[0];
				}
			}
			else if(nameList.Count==2)
			{
				rm.forthName=nameList[0];
				rm.thirdName=nameList[1];
			}
			else if(nameList.Count==3)
			{
				rm.forthName=nameList[0];
				rm.thirdName=nameList[1];
				rm.secondName=nameList[2];
			}
		}
		
		cmd.score=Mathf.RoundToInt(rm.score);
		cmd.usepower=Mathf.RoundToInt(rm.spendPower);
		cmd.usedura=Mathf.RoundToInt(rm.spendDura);
		cmd.distance=myDistance;
		cmd.data=rm.recordData;
		Debug.Log("usep:"+rcbr.usepower+"|used:"+rcbr.usedura);
		SetTaskAndArchive(cmd);
		
		// With skill "1507", rm.js and rm.wmgw times scorePara are subtracted from the spent power
		// and durability, but never by more than brings the car back to its maximum. usepower 30,
		// js 50, MaxPower 100 and Power 90 give 40 back, so usepower becomes -10.
		string[] skills=matchRecord.skills.Split('|');
		foreach(string sid in skills)
		{
			if("1507"==sid)
			{
				float para=scorePara;
				int huifuPower=(int)(rm.js*para);
				if(((cmd.usepower-huifuPower)*-1)>(Singleton<GameUser>.Instance.MaxPower-Mathf.RoundToInt(Singleton<GameUser>.Instance.Power)))
					huifuPower=Mathf.RoundToInt(cmd.usepower)+Mathf.RoundToInt(Singleton<GameUser>.Instance.MaxPower)-Mathf.RoundToInt(Singleton<GameUser>.Instance.Power);
				
				int huifuDura=(int)(rm.wmgw*para);
				if(((cmd.usedura-huifuDura)*-1)>(Singleton<GameUser>.Instance.MaxDura-Mathf.RoundToInt(Singleton<GameUser>.Instance.Dura)))
					huifuDura=Mathf.RoundToInt(cmd.usedura)+Mathf.RoundToInt(Singleton<GameUser>.Instance.MaxDura)-Mathf.RoundToInt(Singleton<GameUser>.Instance.Dura);
				
				cmd.usepower-=huifuPower;
				cmd.usedura-=huifuDura;
				break;
			}
		}

		// The result shows the exp this race's reply gives (upExp), none when it gives none.
		Singleton<GameUser>.Instance.lastUpExp = 0;
		// isBoss takes priority over aid; the resource and activity requests receive copies of
		// cmd's fields.
		if(isBoss)
		{
			rcbr.usepower=cmd.usepower;
			rcbr.usedura=cmd.usedura;
			rcbr.vid=(int)Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_aid;
			rcbr.distance=cmd.distance;
			rcbr.score=cmd.score;
			rcbr.mid=rm.mapId;
			MainStart.manager.SendProtocol(rcbr);
		}
		else if(aid==-1)
		{
			Debug.Log("result:"+cmd.result);
			
			MainStart.manager.SendProtocol(cmd);
		}
		else if(aid==-2)
		{
			rfrm.mid=cmd.mid;
			rfrm.result=cmd.result;
			rfrm.score=cmd.score;
			rfrm.time=cmd.time;
			rfrm.distance=cmd.distance;
			rfrm.usepower=cmd.usepower;
			rfrm.usedura=cmd.usedura;
			rfrm.notify=cmd.notify;
			rfrm.data=cmd.data;
			MainStart.manager.SendProtocol(rfrm);
		}
		else
		{
			cmd_activity.aid=aid;
			cmd_activity.mid=cmd.mid;
			cmd_activity.result=cmd.result;
			cmd_activity.score=cmd.score;
			cmd_activity.time=cmd.time;
			cmd_activity.distance=cmd.distance;
			cmd_activity.usepower=cmd.usepower;
			cmd_activity.usedura=cmd.usedura;
			cmd_activity.notify=cmd.notify;
			cmd_activity.data=cmd.data;
			MainStart.manager.SendProtocol(cmd_activity);
		}
		// The local stats and the vehicle's power and durability are updated right away, without
		// waiting for the server's reply.
		Singleton<GameUser>.Instance.AddStat(rm.mapId,cmd.result,cmd.score,cmd.time);
		Singleton<GameUser>.Instance.m_currentDisplayVehicle.DecPower(cmd.usepower);
		Singleton<GameUser>.Instance.m_currentDisplayVehicle.DecDura(cmd.usedura);
		
		waiting.active=true;
		showPause=false;

		DestoryScene();
		
		// Started by name so StopCheckException can stop it. If nothing stops it, after 25 real
		// seconds the waiting overlay gives way to AlertTips.
		StartCoroutine("FirstCheckException");
		
		Debug.Log("Request Result....");
	}
	
	
	private IEnumerator FirstCheckException()
	{
		Debug.Log(":::::::::Start First Check Exception.");
		yield return new WaitForSeconds(25*Time.timeScale);
		
		waiting.active=false;
		game_ui.transform.Find("AlertTips").active=true;
	}
	
	
	private IEnumerator CheckException()
	{
		// Every 15 real seconds it resends the kept request and schedules itself again; after
		// three resends the fourth round shows Tips. Starting from ReConnect, that means resends
		// at 15, 30 and 45 seconds and Tips at 60.
		Debug.Log(":::::::::Start Check Exception.");
		yield return new WaitForSeconds(15*Time.timeScale);
		
		if(exceptionCount==3)
		{
			waiting.active=false;
			game_ui.transform.Find("Tips").active=true;
		}
		else
		{
			
			if(isBoss)
			{
				MainStart.manager.SendProtocol(rcbr);
			}
			else if(aid==-1)
			{
				MainStart.manager.SendProtocol(cmd);
			}
			else if(aid==-2)
			{
				MainStart.manager.SendProtocol(rfrm);
			}
			else
			{
				MainStart.manager.SendProtocol(cmd_activity);
			}
			StartCoroutine("CheckException");
		}
		exceptionCount++;
	}
	
	
	public void StopCheckException()
	{
		// Stops both the first wait and the resend loop, since both were started by name.
		Debug.Log(":::::::::Stop Check Exception.");
		StopCoroutine("FirstCheckException");
		StopCoroutine("CheckException");
	}
	
	
	
	/// <returns>
	/// The show time.
	/// </returns>
	/// <param name='ts'>
	/// Ts.
	/// </param>
	public string GetShowTime(TimeSpan ts)
	{
		// Same mm:ss:fff layout as the race clock. Only the minute part of the TimeSpan is used,
		// so 61 minutes shows as 01.
		return string.Format("{0:00}", ts.Minutes)+":"+string.Format("{0:00}", ts.Seconds)+":"+string.Format("{0:000}", ts.Milliseconds);
	}
	
	private void SetTaskAndArchive(gnet.RequestFinishMatch cmd)
	{
		//GameController消耗的能量===>任务===>消耗10000点能量
		cmd.notify[5001]=(int)cmd.usepower;
		DailyHYDView.UpdateDaily(ST_type.ST_DAILY_1,(int)cmd.usepower);
		
		//GameController消耗的耐久===>任务===>消耗12500点耐久
		cmd.notify[5002]=(int)cmd.usedura;
		DailyHYDView.UpdateDaily(ST_type.ST_DAILY_2,(int)cmd.usedura);
		if(gameType==GameType.Control)
		{
			//完成比赛===>任务===>完成15次比赛
			DailyHYDView.UpdateDaily(ST_type.ST_DAILY_6,1);
			cmd.notify[5006]=1;
		}
		
		//Distance===>任务===>行驶100公里(所有比赛)
		cmd.notify[5007]=Mathf.RoundToInt(cmd.distance);
		DailyHYDView.UpdateDaily(ST_type.ST_DAILY_7,Mathf.RoundToInt(cmd.distance));
		
		if(gameType==GameType.Auto)
		{
			//AI===>任务===>完成一次AI对战
			DailyHYDView.UpdateDaily(ST_type.ST_DAILY_10,1);
			cmd.notify[5010]=1;
		}
		
		if(DailyTaskCheck.resetCount==0)
		{
			//首次赛车===>完成一次每日任务
			cmd.notify[5011]=1;
			DailyHYDView.UpdateDaily(ST_type.ST_DAILY_11,1);
		}
		
		if(feichuCount>0)
		{
			cmd.notify[5039]=feichuCount;
			cmd.notify[5040]=feichuCount;
			
			DailyHYDView.UpdateDaily(ST_type.ST_DAILY_39,feichuCount);
			DailyHYDView.UpdateDaily(ST_type.ST_DAILY_40,feichuCount);
		
		}
		
		//胜利===>成就===>领先第二名(包括第二名)0.7秒
		if(cmd.result==1&&rm.otherTS.TotalMilliseconds!=0&&Mathf.Abs(mySpendTime-(float)rm.otherTS.TotalSeconds)<0.7f)
		{
			cmd.notify[4001]=1;
			Singleton<GameUser>.Instance.AddArchive(4001,1);
		}
		
		//单局比赛未使用能量===>成就===>单局比赛未使用能量(0)&&取得完赛或胜利
		if(powerVal==0)
		{
			if(cmd.result==1||cmd.result==2)
			{
				cmd.notify[4002]=1;
				Singleton<GameUser>.Instance.AddArchive(4002,1);
			}
		}
		
		//单局比赛使用能量===>成就===>单局比赛使用耐久(10)&&取得胜利
		if(duraVal>10&&cmd.result==1)
		{
			cmd.notify[4003]=1;
			Singleton<GameUser>.Instance.AddArchive(4003,1);
		}
		
		//Distance===>成就===>行驶长度
		cmd.notify[4007]=Mathf.RoundToInt(cmd.distance);
		Singleton<GameUser>.Instance.AddArchive(4007,Mathf.RoundToInt(cmd.distance));
		
		//player Source Match===>成就===>参加次数
		cmd.notify[4008]=1;
		Singleton<GameUser>.Instance.AddArchive(4008,1);
	}
	
	private void __GameResultHandler(int money,int newrecord)
	{
		Debug.Log("Show Result View.");
		// Reply to a normal finish request: ShowResult opens the result view half a real second
		// later.
		StartCoroutine(ShowResult(money,newrecord));
		
	}
	
	private void _BossCardHandler(gnet.ReturnChallengeBossResult r)
	{
		Debug.Log("Show Boss Fanpai View.");
		// Boss counterpart of __GameResultHandler.
		StartCoroutine(ShowBossFanpai(r));
		
	}
	
	private IEnumerator ShowBossFanpai(gnet.ReturnChallengeBossResult r)
	{
		yield return new WaitForSeconds(0.5f * Time.timeScale); 
		quitUI.gameObject.SetActive(false);
		bossFanpai bf=transform.parent.Find("bossfanpaipanel").GetComponent<bossFanpai>() as bossFanpai;
		
		if(rm.spendTime==0)
		{
			transform.parent.Find("NotFinish").active=true;	
		}
		else
		{
			bf.setBossFanpaiUI(r);
		}

	}
	
	private IEnumerator ShowResult(int money,int newrecord)
	{
		// Hides the quitting panel and marks the result as shown. An unfinished race (spendTime 0)
		// gets the NotFinish panel instead of GameResult.
		yield return new WaitForSeconds(0.5f * Time.timeScale); 
		quitUI.gameObject.SetActive(false);
		successedResult=true;
		GameResult gr=transform.parent.Find("GameResult").GetComponent<GameResult>() as GameResult;
		rm.money=money;
		rm.newrecord=newrecord;
		if(rm.spendTime==0)
		{
			transform.parent.Find("NotFinish").active=true;	
		}
		else
		{
			gr.SetResult(rm);
		}

	}
	
	public void WriteInfo(string str,string path)
	{
		
		// Writes str as UTF-8 without a byte-order mark to a .txt file named from path on a fixed
		// drive, replacing any existing file.
		UTF8Encoding code=new UTF8Encoding(false);
		path="file://E:/"+path;
		path=path.Replace("file://",string.Empty);
		path+=".txt";
		StreamWriter file=new StreamWriter(path,false,code);
		file.Write(str);
		file.Close();
		Debug.Log("Write : "+path+" : Completed");
	}
}

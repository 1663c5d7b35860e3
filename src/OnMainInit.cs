/*
 * Sets up the main screen each time it is enabled: hides the top bar's back button, shows the
 * current role's head icon, shows the jinjiTA marker when EventPanel.CheckEvent returns an award,
 * and starts easing the shared camera toward a fixed pose that Update finishes. OnDisable restores
 * the back button. The click handlers open other views through GameStart.Transmit, set the Utils
 * flags those views read, and advance the tutorial panels while GameUser.taskid is low.
 */
using UnityEngine;
using gnet;

public class OnMainInit : MonoBehaviour
{
	private bool initslerp;
	private Vector3 lookposition;
	private Vector3 initposition;

	public void OnEnable()
	{
		// The head icon is left unchanged when RoleDB has no role for the current id.
		if( GameStart.mainPanel != null ) {
			Debug.Log("topbar:"+GameStart.topbar.position);
			GameStart.topbar.Find("bg/a/backButton").gameObject.SetActive( false );
			Role _role = RoleDB.GetRole( Utils.GetRoleID());
			if(_role!=null)
			{
				UISprite _sprite =FuckUtils.FetchControl<UISprite>( GameStart.mainPanel.transform, "left/racer/headicon");
				_sprite.spriteName = _role.headimg;
			}
		}

		// Without the camera the rest is skipped, including the jinjiTA marker and the taskid 3
		// check.
		if( GameStart.vCamera == null )
			return;
		GameStart.vCamera.SetActive( true );
		Singleton<GameUser>.Instance.CloseAnimation();
		lookposition = new Vector3(-0.194748f,0.91648f,3.161149f);
		initposition = new Vector3(30,180,0);
		// Arms the easing in Update; initposition holds target euler angles, not a position.
		initslerp = true;

		ActivityAward _award = EventPanel.CheckEvent();
		Transform _jinjiTA = transform.Find("left/jinjiTA");


		_jinjiTA.gameObject.SetActive(_award!=null);
		if(Singleton<GameUser>.Instance.taskid == 3)
			GameStart.instance.showView();
	}

	void Update()
	{
		if(initslerp){
			// Each frame moves a Time.deltaTime fraction of the remaining gap, so motion slows
			// near the target; at 60 fps that is about 1/60 of the gap per frame. Easing stops
			// once both position and euler angles are within 0.1 of their targets.
			GameStart.vCamera.transform.position = Vector3.Slerp(GameStart.vCamera.transform.position, lookposition,Time.deltaTime);
			GameStart.vCamera.transform.localEulerAngles = Vector3.Slerp(GameStart.vCamera.transform.localEulerAngles,
			                                                             initposition,Time.deltaTime);
			if(Vector3.Distance(GameStart.vCamera.transform.position, lookposition) <0.1f && Vector3.Distance(GameStart.vCamera.transform.localEulerAngles, initposition)<0.1f)
			{
				initslerp=false;
			}
		}
	}
	void OnDisable()
	{
		if(GameStart.topbar)
			GameStart.topbar.Find("bg/a/backButton").gameObject.SetActive( true );
	}

	public void OnClickNiuDan()
	{
		// Opens the store, then runs the niudan toggle's OnClick handler and marks it checked.
		GameStart.Transmit(ViewIndex.STOREVIEW);
		UIToggle _niudan = GameStart.shangchengPanel.transform.Find("left/niudan").GetComponent<UIToggle>();
		_niudan.SendMessage("OnClick");
		_niudan.isChecked = true;
	}

	public void OnClickVehicle()
	{
		Singleton<GameUser>.Instance.FlushZuChe( ZuCheMode.PreView );

		GameStart.Transmit(ViewIndex.ZUCHEVIEW);

		// During tutorial step 1 the guide is advanced: editions 0 and 1 use xinshouyindao,
		// edition 2 uses xinshouHK, each only while its panel is active.
		if( Singleton<GameUser>.Instance.taskid == 1){
       		if(Utils.Edition ==0 || Utils.Edition == 1){

				if(GameStart.xinshouyindao.gameObject.active){

					GameStart.xinshouyindao.GetComponent<xinshouyindaoPanelEvents>().transmit();
				}
			}else if(Utils.Edition == 2)
			{
				if(GameStart.xinshouHK.gameObject.active){

					GameStart.xinshouHK.GetComponent<xinshouHKEvents>().ToNext();
				}
			}
		}
	}

	public void OnClickRole()
	{
		Utils.showBoss = false;
		GameStart.Transmit(ViewIndex.ROLEVIEW);
	}

	public void OnClickAutoMap()
	{
		// AutoOrControl is 2 here and 1 in OnClickControlMap; both then open the same map view.
		Utils.AutoOrControl=2;
		GameStart.Transmit(ViewIndex.MAPVIEW);
		if( Singleton<GameUser>.Instance.taskid < 3){
			GameStart.xinshouyindao.GetComponent<xinshouyindaoPanelEvents>().transmit();
		}
	}

	public void OnClickControlMap()
	{
		Utils.AutoOrControl=1;
		GameStart.Transmit(ViewIndex.MAPVIEW);
		if( Singleton<GameUser>.Instance.taskid < 3){
			GameStart.xinshouyindao.GetComponent<xinshouyindaoPanelEvents>().transmit();
		}
	}

	public void OnClickWolrdMap()
	{
		GameStart.Transmit(ViewIndex.WORLDMAPVIEW);
		if( Singleton<GameUser>.Instance.taskid < 3){
			GameStart.xinshouHK.GetComponent<xinshouHKEvents>().ToNext();
		}
	}

	public void OnClickDailyRank()
	{
		GameStart.Transmit(ViewIndex.RISAIVIEW);
	}

	public void OnClickBoss()
	{
		// showBoss is set true before the boss request goes out; OnClickRole clears it.
		Utils.showBoss = true;
		RequestOpenBoss _bossprotocol=new RequestOpenBoss();
		MainStart.manager.SendProtocol(_bossprotocol);
	}

	public void OnClickLeft()
	{
		Singleton<GameUser>.Instance.PreviewPreviousCar(gameObject);
	}

	public void OnClickRight()
	{
		Singleton<GameUser>.Instance.PreviewNextCar(gameObject);
	}

	public void OnClickEvent()
	{
		GameStart.Transmit(ViewIndex.EVENTVIEW);
		GameStart.eventPanel.GetComponent<EventPanel>().SetData();
	}

}

/*
 * Boots the client: Start gives the device a stored uuid, caches the shared UI panels, shows the
 * loading panel and requests the main and boss configs. The main config's callback then requests
 * the server list, which fills the server panels. Enter loads the login scene asynchronously, and
 * Update, once that load finishes, creates the SimClient and logs in by login type, then ticks it
 * on a fixed step. OpenIAB billing events are hooked while the component is enabled; purchases are
 * consumed, and each consumed one is sent to the server for verification. The static Loading,
 * ShowError and Shutdown helpers serve other code.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using OnePF;
using FakeClient;

public class MainStart : MonoBehaviour {

	public TimeCount timecount;
	/// <summary>
	/// Seconds accumulated toward the next manager tick in Update; whatever is left after a tick
	/// carries over.
	/// </summary>
	float interval = 0f;
	int wait600=0;

	/// <summary>
	/// Set in Start and null until then; the main config callback reaches LoadServerInfos through
	/// it.
	/// </summary>
	static MainStart instance = null;
	public static MainStart Instance
	{
		get
		{
			return instance;
		}
	}

	/// <summary>
	/// Assigned only in Update once the login scene finishes loading; consumePurchaseSucceededEvent
	/// sends through it.
	/// </summary>
	public static SimClient manager = null;
	static FakeClient.FakeClient client = new FakeClient.FakeClient();
	
	public static UIPanel loadPanel = null;
	public static UIPanel tipPanel = null;
	public static UIPanel fenfuPanel = null;
	public static UIPanel fenfuInfoPanel = null;
	public static UIPanel waitingPanel = null;
	/// <summary>
	/// Zero while the loading panel is hidden; otherwise the realtime at which Loading showed it,
	/// plus the requested extra seconds.
	/// </summary>
	public static float loadingtime = 0;
	
	/// <summary>
	/// Non-null while the login scene load is pending; Update polls it and clears it when the load
	/// is done.
	/// </summary>
	AsyncOperation asyncop;
	
	void Start ()
	{
		instance = this;
		// A uuid is generated only once and saved to PlayerPrefs, so later launches reuse it.
		Utils.uuid = PlayerPrefs.GetString("uuid", string.Empty);
		if( Utils.uuid == string.Empty ) {
			Utils.uuid = System.Guid.NewGuid().ToString();
			PlayerPrefs.SetString("uuid", Utils.uuid);
			PlayerPrefs.Save();
		}
		Utils.UrlHead = "jar:file://"+Application.dataPath+"!/assets/";

		Utils.rm = GetComponent<ResourceManager>();
		// Without a ResourceManager nothing below runs: no panels are cached and no config is
		// requested.
		if(Utils.rm == null){
			Debug.LogError("ResourceManager can not be referenced!");
			return;
		}
		
		// Must run before any load callback, since the server-list callback initializes panels
		// through the cached references.
		InitCommonUI();
		MainStart.Loading(true);

		// Main config, and through its callback the server list: one file for every language
		// (LoadLocalization applies the language chosen).
		Utils.rm.LoadResourceAsync(Utils.WWWHeader + "Data_Config_MILARIA_APK182.json", __LoadDataCompleted);

		Utils.rm.LoadResourceAsync(Utils.WWWHeader + "Boss_Config.json", __LoadBossDataCompleted);
	}

	/// <summary>
	/// Only non-empty text is parsed; the server list is requested from here, so it always loads
	/// after the config. Empty text does none of this and leaves the loading panel shown.
	/// </summary>
	IEnumerator __LoadDataCompleted(Resource r)
	{
		if (r.www.text != string.Empty) {
			XMLManager.DataParser (r.www.text);
			Instance.LoadServerInfos();
			DontDestroyOnLoad(GameObject.Find("Common"));
			DontDestroyOnLoad(GameObject.Find("MainStart"));
			GameObject LoadNoteEventGO = GameObject.Find("LoadNoteEvent");
			if(null != LoadNoteEventGO)
			{
				LoadNoteEventListener lnel = LoadNoteEventGO.GetComponent<LoadNoteEventListener>();
				lnel.loadEnd();
			}
		}
		yield return null;
	}

	/// <summary>
	/// Same flow as the main config callback, minus the server-list request, with the text trimmed
	/// first. Since both callbacks call loadEnd, the listener can receive it twice.
	/// </summary>
	IEnumerator __LoadBossDataCompleted(Resource r)
	{
		if(r.www.text != string.Empty)
		{
			XMLManager.BossDataParse(r.www.text.Trim());

			DontDestroyOnLoad(GameObject.Find("Common"));
			DontDestroyOnLoad(GameObject.Find("MainStart"));
			GameObject LoadNoteEventGO = GameObject.Find("LoadNoteEvent");
			
			if(null != LoadNoteEventGO)
			{
				LoadNoteEventListener lnel = LoadNoteEventGO.GetComponent<LoadNoteEventListener>();
				lnel.loadEnd();
			}
		}
		yield return null;
	}

	/// <summary>
	/// Hides the loading panel and initializes both server panels after parsing.
	/// </summary>
	IEnumerator __LoadServerInfoCompleted(Resource r)
	{
		if (r.www.text != string.Empty) {
			MainStart.Loading(false);
			XMLManager.ServerInfoParser (r.www.text);
			fenfuPanel.GetComponent<OnFenfuInit>().Initialize ();
			fenfuInfoPanel.GetComponent<OnFenfuInfoInit>().Initialize ();
		}
		yield return null;
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so each panel is looked up before it is
	/// deactivated; the static fields hold the references afterwards.
	/// </summary>
	private void InitCommonUI()
	{
		loadPanel = GameObject.Find("loadingpanel").GetComponent<UIPanel>();
		
		tipPanel = GameObject.Find("tipspanel").GetComponent<UIPanel>();
		tipPanel.gameObject.SetActive(false);
		
		fenfuPanel = GameObject.Find("fenfujinrupanel").GetComponent<UIPanel>();
		
		fenfuInfoPanel = GameObject.Find("fenfuxuanze").GetComponent<UIPanel>();
		fenfuInfoPanel.gameObject.SetActive(false);

		waitingPanel = GameObject.Find("waitingpanel").GetComponent<UIPanel>();
		waitingPanel.gameObject.SetActive(false);
	}
	
	#region Event Function
	void billingSupportedEvent() {
		MainStart.Loading(false);
		Debug.Log("billingSupportedEvent");
	}
	void billingNotSupportedEvent(string error) {
		MainStart.Loading(false);
		Debug.Log("billingNotSupportedEvent: " + error);
	}
	void queryInventorySucceededEvent(Inventory inventory) {
		// Cancels a pending invoke of cloceLoad, then consumes every purchase the inventory holds.
		this.CancelInvoke("cloceLoad");

		Debug.Log("queryInventorySucceededEvent: " + inventory);
		List<Purchase> purchases = inventory.GetAllPurchases();
	  	foreach (Purchase p in purchases) {
        	OpenIAB.consumeProduct(p);	
	  	}
	}
	void queryInventoryFailedEvent(string error) {
		MainStart.Loading(false);
		ShowError(ServerCodeDB.GetCodeInfo(60013) );
		Debug.Log("queryInventoryFailedEvent: " + error);
	}
	void purchaseSucceededEvent(string _json) {
		// The purchase is consumed first, then its JSON is saved to PlayerPrefs under
		// android_json.
		OpenIAB.consumeProduct(new Purchase(_json));
		PlayerPrefs.SetString("android_json", _json);
	}
	void purchaseFailedEvent(string error) {
		ShowError(ServerCodeDB.GetCodeInfo(12017) );
	}
	void consumePurchaseSucceededEvent(Purchase _p) {
		Debug.Log("consumePurchaseSucceededEvent: " + _p);
		// Sends token, SKU, package name, order id and purchase time for server-side verification;
		// manager must already exist.
		manager.SendProtocol(new gnet.RequestGooglePlayVerify(_p.Token,_p.Sku,
		_p.PackageName,_p.OrderId,_p.PurchaseTime));
	}
	void consumePurchaseFailedEvent(string error) {
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}
	/// <summary>
	/// Removes every handler OnEnable adds; the two lists must stay matched.
	/// </summary>
	void OnDisable() {
		OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void OnEnable() {
		OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
		OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
		OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
		OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	#endregion
	
	public void OnApplicationQuit()
	{
		Net.Instance.Close();
	}
	
	public void LoadServerInfos(){
		Utils.rm.LoadResourceAsync(Utils.WWWHeader + "servers.info_AWS_APK_182",__LoadServerInfoCompleted);
	}
	
	public void Enter(){
		fenfuPanel.gameObject.SetActive(false);
		fenfuInfoPanel.gameObject.SetActive(false);
		
		// Starts the login scene load that Update watches through asyncop.
		StartCoroutine(ToLogin());
	}
	
	/// <summary>
	/// The yield holds its own reference to the operation, so Update clearing asyncop does not end
	/// the wait.
	/// </summary>
	IEnumerator ToLogin()
	{
		asyncop = Application.LoadLevelAsync ("loginscene");
		
		MainStart.Loading(true);
		yield return asyncop;
		MainStart.Loading(false);
	}
	
	void Update(){
		// While the load is pending, the manager is not ticked and interval does not grow.
		if (asyncop != null){
			if (asyncop.progress >= 1){
				// Cleared so this block runs only once per scene load.
				asyncop = null;
				manager = new SimClient();
				
				if (manager != null){
					Debug.Log("Get Manager...");
					
					Debug.Log("LoginType:"+Utils.GetLoginType());
					// Normal login calls Login whether or not an account is stored; only the log
					// differs. Facebook login calls it only with a stored Facebook account, and
					// other login types never call it.
					if(Utils.GetLoginType()==LoginType.Normal.ToString()){					
						if(Utils.GetAccount()!=string.Empty){
							Debug.Log("GameUser Login...");
						}else{
							Debug.Log("no sending response");
						}
						manager.Login ();
					}
					if(Utils.GetLoginType()==LoginType.FaceBook.ToString()){
						if(Utils.GetFBAccount()!=string.Empty){
							Debug.Log("FBUser Login...");
							manager.Login ();
						}else{
							Debug.Log("no sending response");
						}					
					
					}
				}else{
					Debug.Log("no sending response");
				}
			}
		}
		else 
		{
			// At most one tick per frame: every 0.05 s, or every 1 s once the user status is
			// INITED. Example at 0.05 with a 0.12 s frame: interval 0.12, one tick, 0.07 carried
			// to the next frame.
			interval += Time.deltaTime;
			float step_interval = 0.05f;
			if (Singleton<GameUser>.Instance.Status == UserStatus.INITED)
			{
				step_interval = 1f;
			}
			if (manager != null && interval >= step_interval) {
				try{
					manager.FixedUpdate ();
				}
				catch(Exception e){
					Debug.LogError("update error: "+e.StackTrace);
					Shutdown();
				}
				interval -= step_interval;
			}
		}
	}
	
	/// <summary>
	/// The rotation tween plays only on the first show after a hide, while loadingtime is 0.
	/// Example: Loading(true, 5) at realtime 10 sets loadingtime to 15; Loading(false) resets it to
	/// 0.
	/// </summary>
	public static void Loading(bool flag,int _future=0){
		if(loadPanel == null){
			loadPanel = GameObject.Find("loadingpanel").GetComponent<UIPanel>();
		}
		if(flag){
			loadPanel.gameObject.SetActive(true);
			TweenRotation tr=loadPanel.GetComponentInChildren<TweenRotation>();
			if(tr&&loadingtime==0)
				tr.Play();
			loadingtime=Time.realtimeSinceStartup + _future;
		}else{
			loadPanel.gameObject.SetActive(false);
			loadingtime=0;
		}
	}

	/// <summary>
	/// Session state is reset even when both flags are false; the switch to the login view is
	/// skipped during a race.
	/// </summary>
	public static void Shutdown(bool transToLogin = true, bool closeSocket = true){
		Singleton<GameUser>.Instance.Status = UserStatus.NULL;
		GameStart.init ();
		Utils.initFlag ();
		if(GameStart.xinshouyindao!=null)GameStart.xinshouyindao.gameObject.SetActive(false);
		TimeCount.egg_all_remain = 0;
		if (transToLogin && !GameMatch.isRacing) {
			GameStart.Transmit (ViewIndex.LOGINVIEW,null,true);
		}
		if (closeSocket) {
			Net.Instance.Close ();
			Net.Instance.Reset();
		}
	}

	/// <summary>
	/// Returns false and shows nothing for a null message. With a callback, confirm and quxiao
	/// replace simple and the callback is stored on confirm; the result is true only when confirm
	/// has a tipConfirmEvents.
	/// </summary>
	public static bool ShowError(string _str,Callback callback=null){
		bool flag=false;
		if(_str == null)
		return flag;

		Debug.Log("showerror:" + _str);

		MainStart.Loading(false);
		GameStart.TransmitDlg(tipPanel);
		if(callback!=null){
			tipPanel.transform.Find("confirm").gameObject.SetActive(true);
			tipPanel.transform.Find("quxiao").gameObject.SetActive(true);
			tipPanel.transform.Find("simple").gameObject.SetActive(false);			
			
			tipConfirmEvents te=tipPanel.transform.Find("confirm").GetComponent<tipConfirmEvents>();
			if(te!=null){
				te.callback=callback;
				flag=true;
			}
		}else{
			tipPanel.transform.Find("confirm").gameObject.SetActive(false);
			tipPanel.transform.Find("quxiao").gameObject.SetActive(false);
			tipPanel.transform.Find("simple").gameObject.SetActive(true);
		}
		UILabel l=FuckUtils.FetchControl<UILabel>(tipPanel.transform,"txtlabel");
		l.text=_str;

		return flag;
	}
}

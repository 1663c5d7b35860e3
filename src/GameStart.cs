/*
 * Finds every UI panel in the loaded scene by GameObject name, loads the part atlases and caches
 * both in static fields, then picks the first view from the user status and a set of flags.
 * InitPanel appends a subset of panels to the panels list, and a panel's position there is the
 * ViewIndex value that selects it, since TweenCompleted indexes panels by (int)curr. Transmit
 * records the target view and an intent object, pushes the view onto a back-history, and asks the
 * live instance to hide the current panel and show the target. PushPanel and PopPanel maintain
 * that history, and MAINVIEW acts as its root. Reset nulls the static references when the scene
 * reloads, so the next OnEnable can rebuild them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class GameStart : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable; Transmit only switches panels while this is non-null.
    /// </summary>
    public static GameStart instance = null;
    /// <summary>
    /// Filled by InitPanel from prefabs under Resources.
    /// </summary>
    public UIAtlas  atalas_chilun, //齿轮比
                    atalas_daolun, //档轮
                    atalas_luntai, //轮胎
                    atalas_xinpian,//芯片
                    atalas_dianchi,//电池
                    atalas_mada,   //马达
                    atalas_hujia,  //轮胎互夹
                    atalas_zhouchen,//轮轴
                    atalas_4wdngui;//4wdngui



    //初始化相关的内容 2013/08/01
    public static GameObject vCamera    = null;
    public static Transform topbar      = null;
    public static UIPanel titlePanel    = null;
    public static UIPanel loginPanel    = null;
    public static UIPanel signupPanel   = null;
    public static UIPanel signupEngPanel = null;
    public static UIPanel mainPanel     = null;
    public static UIPanel namePanel     = null;
    public static UIPanel mailPanel     = null;
    public static UIPanel zuchePanel    = null;
    public static UIPanel detailPanel   = null;
    public static UIPanel displayPanel  = null;
    public static UIPanel rolePanel     = null;  
    public static UIPanel roledetailPanel = null; 
    public static UIPanel mapPanel        = null;  
    public static UIPanel paimingPanel    = null;  
    public static UIPanel chengjiuPanel   = null;  
    public static UIPanel shangchengPanel = null;  
    public static UIPanel scdetailPanel   = null;  
    public static UIPanel optionPanel     = null;  
    public static UIPanel chongzhiPanel   = null;  
    public static UIPanel goldPanel       = null;  
    public static UIPanel cpPanel         = null;   
    public static UIPanel dailyHYDPanel   = null;
    public static UIPanel notifyPanel     = null;
    public static UIPanel logonawardPanel = null;
    public static UIPanel weekAwardPanel  = null;
    public static UIPanel beibaoPanel     = null;
    public static UIPanel hechengPanel    = null;
    public static UIPanel hechengtujianPanel  = null;
    public static UIPanel hcitemdetail    = null;
    public static UIPanel gonggaoPanel    = null;
    public static UIPanel youjianxiangxiPanel = null;
    public static UIPanel qiandaoPanel    = null;
    public static UIPanel liansaiPanel    = null;
    public static UIPanel lsguizePanel    = null;
    public static UIPanel menuPanel       = null;
    public static UIPanel itemsPanel      = null;
    public static UIPanel Develop         = null;
    public static UIPanel qiangHua        = null;
    public static UIPanel zhousaixiangxiPanel = null;
    public static UIPanel huodongxiangxiPanel = null;
    public static UIPanel risaiPanel      = null;
    public static UIPanel bossPanel      = null;
    public static UIPanel shejiaoPanel    = null;
    public static UIPanel BlueprintPanel  = null;
    public static UIPanel VIPPanel        = null;
    public static UIPanel saodangPanel    = null;
    public static UIPanel haoyouCheduiPanel = null;
    public static UIPanel haoyouliwuPanel = null;
    public static UIPanel huoDongPanel = null;
    public static UIPanel fbSignPanel = null;
    public static UIPanel xinshouyindao = null;
    public static UIPanel xinshouHK = null;
    public static UIPanel eventPanel = null; 
    public static UIPanel worldmapPanel = null;
    public static UIPanel liaotianPanel    = null; 
    public static UIPanel myCardxiangxiPanel = null;
    public static UIPanel loginPanel_tai    = null;  
    public static UIPanel cheduiPanel     = null;
    public static UIPanel CDMPanel        = null;
    public static UIPanel signupPanel_tai   = null;
    public static RadarGraph rg;

    /// <summary>
    /// Indexed by (int)ViewIndex, so the order of the Add calls in InitPanel defines which panel
    /// each view shows.
    /// </summary>
    public static List<MonoBehaviour> panels = new List<MonoBehaviour>(); //所有的panel容器

    /// <summary>
    /// The view whose panel is currently active; updated only in TweenCompleted.
    /// </summary>
    public static ViewIndex     curr = ViewIndex.MINVIEW; //当前的界面
    /// <summary>
    /// Back-history of views; its last element is the most recent target.
    /// </summary>
    private static LinkedList<ViewIndex> panelStack = new LinkedList<ViewIndex>();// panel堆栈，用于判断是否可以回退
    
    //用于act意图的传送与保存
    public static object last_mo = null;
    /// <summary>
    /// Intent object from the latest Transmit, kept for the panel being shown; null when none was
    /// passed or after PopPanel.
    /// </summary>
    public static object        mo = null;
    /// <summary>
    /// Pending target view, set by Transmit and consumed by TweenCompleted.
    /// </summary>
    private static ViewIndex mi;

    /// <summary>
    /// InitPanel overwrites this before writing it into the options panel's version label.
    /// </summary>
    public static float version = 1.51f;

    public static bool gonggaoflag = false;  //公告是否已经弹出
    public static bool showxinshouflag = false;  //新手引导是否加载
    public static bool gundongflag = false;  //滚动公告事件是否已经触发
    public static bool notificationflag = false; //离线推送是否已经触发
    private void Awake()
    {
        // Caps rendering at 40 frames per second.
        Application.targetFrameRate = 40;
    }

    void Start()
    {
        // Keeps the device screen from dimming or sleeping while the game runs.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// Clears the four one-shot flags so the announcement, guide, scrolling notice and notification
    /// handling can fire again.
    /// </summary>
    public static void init()
    {
        gonggaoflag = false;
        showxinshouflag = false;
        gundongflag = false;
        notificationflag = false;
    }

    // 场景重新加载时候，初始化相应的信息
    public static void Reset() {
        //初始化相关的对象方法
        instance = null;
        
        // Drops references to panels of the scene being unloaded so nothing reaches destroyed
        // objects. Clearing panels matters because InitPanel appends: without it, a reload would
        // add a second set after the first and every ViewIndex would still point at the stale
        // entries.
        vCamera    = null;
        topbar     = null;
        titlePanel = null;
        loginPanel = null;
        signupPanel= null;
        mainPanel  = null;
        namePanel  = null;
        mailPanel  = null;
        zuchePanel = null;
        detailPanel = null;
        displayPanel= null;
        rolePanel   = null;      
        roledetailPanel = null;      
        paimingPanel    = null;      
        chengjiuPanel   = null;      
        shangchengPanel = null;      
        scdetailPanel   = null;      
        optionPanel     = null;      
        chongzhiPanel   = null;      
        goldPanel       = null;      
        cpPanel         = null;      
        dailyHYDPanel   = null;      
        notifyPanel     = null;      
        logonawardPanel = null;      
        weekAwardPanel  = null;      
        beibaoPanel     = null;      
        hechengPanel    = null;
        hechengtujianPanel  = null;
        hcitemdetail    = null;
        gonggaoPanel    = null;
        youjianxiangxiPanel = null;
        qiandaoPanel    = null;
        liansaiPanel    = null;      
        lsguizePanel    = null;      
        menuPanel       = null;     
        itemsPanel      = null;      
        Develop         = null;      
        qiangHua        = null;      
        zhousaixiangxiPanel = null;  
        huodongxiangxiPanel = null; 
        risaiPanel      = null;  
        bossPanel       = null;
        shejiaoPanel    = null;
        BlueprintPanel  = null;
        cheduiPanel     = null;
        CDMPanel        = null;
        VIPPanel        = null;
        huoDongPanel    = null;
        saodangPanel    = null;
        haoyouCheduiPanel = null;
        haoyouliwuPanel = null;
        fbSignPanel     = null;
        xinshouyindao   = null;
        xinshouHK       = null;
        eventPanel      = null; 
        worldmapPanel   = null;
        myCardxiangxiPanel = null; 
        loginPanel_tai  = null;
        signupPanel_tai = null;
        panels.Clear();
    }

    /// <summary>
    /// Must run before any code reads the static panel fields. GameObject.Find only returns active
    /// objects, so each panel is looked up while the scene still has it active and is deactivated
    /// only after it has been found.
    /// </summary>
    bool InitPanel()
    {
        version = 1.82f;
        vCamera = GameObject.Find("VCamera");
        // The 3D view camera stays hidden until Show3D(true) is called for a view that shows the
        // car.
        vCamera.SetActive(false);
        // The radar graph is located by tag rather than by name.
        rg = GameObject.FindGameObjectWithTag("radar").GetComponent<RadarGraph>();
        topbar = GameObject.Find("topbar").transform;
        if (topbar == null)
        {
            UnityEngine.Debug.Log("topbar can not be null");
            return false;
        }

        //初始化相应的ATLAS对象 2013/08/04
        GameObject gobj = null;
        gobj = Resources.Load("GEAR") as GameObject;
        atalas_chilun = gobj.GetComponent<UIAtlas>();

        gobj = Resources.Load("BATTERY") as GameObject;
        atalas_dianchi = gobj.GetComponent<UIAtlas>();

        gobj = Resources.Load("GW") as GameObject;
        atalas_daolun = gobj.GetComponent<UIAtlas>();

        gobj = Resources.Load("WHEEL") as GameObject;
        atalas_luntai = gobj.GetComponent<UIAtlas>();

        gobj = Resources.Load("xinpian") as GameObject;
        atalas_xinpian = gobj.GetComponent<UIAtlas>();

        gobj = Resources.Load("MOTOR") as GameObject;
        atalas_mada = gobj.GetComponent<UIAtlas>();

        gobj = Resources.Load("LTFWHJ") as GameObject;
        atalas_hujia = gobj.GetComponent<UIAtlas>();

        gobj = Resources.Load("SHAFT") as GameObject;
        atalas_zhouchen = gobj.GetComponent<UIAtlas>();

        gobj = Resources.Load("4wdngui") as GameObject;
        atalas_4wdngui = gobj.GetComponent<UIAtlas>();

        gobj = null;
        // Clearing gobj first leaves the atlas fields as the only references to the loaded
        // prefabs, so unloading unused assets keeps the atlases and frees the rest.
        Resources.UnloadUnusedAssets();

        //获取相应的面板对象 2013/08/01
        titlePanel = GameObject.Find("titlepanel").  GetComponent<UIPanel>();
        signupPanel = GameObject.Find("signuppanel"). GetComponent<UIPanel>();
        signupEngPanel = GameObject.Find("signuppanel_eng"). GetComponent<UIPanel>();
        namePanel  = GameObject.Find("namepanel") .  GetComponent<UIPanel>();
        loginPanel = GameObject.Find("loginpanel").  GetComponent<UIPanel>();
        loginPanel_tai = GameObject.Find("loginpanel_tai").  GetComponent<UIPanel>();
        signupPanel_tai = GameObject.Find("signuppanel_tai").GetComponent<UIPanel>();
        mainPanel  = GameObject.Find("mainpanel") .  GetComponent<UIPanel>();
        mailPanel = GameObject.Find("mailpanel") .  GetComponent<UIPanel>();
        zuchePanel = GameObject.Find("zuchepanel").  GetComponent<UIPanel>();
        displayPanel = GameObject.Find("displaypanel"). GetComponent<UIPanel>();
        rolePanel = GameObject.Find("racerpanel"). GetComponent<UIPanel>();
        mapPanel = GameObject.Find("mappanel"). GetComponent<UIPanel>();
        chongzhiPanel = GameObject.Find("chongzhipanel").GetComponent<UIPanel>();
        goldPanel = GameObject.Find("goumaijinbipanel").GetComponent<UIPanel>();
        shangchengPanel = GameObject.Find("shangchengpanel").GetComponent<UIPanel>();
        roledetailPanel = GameObject.Find("racerdetailpanel").GetComponent<UIPanel>();
        risaiPanel = GameObject.Find("risaipanel").GetComponent<UIPanel>();
        bossPanel = GameObject.Find("bosspanel").GetComponent<UIPanel>();
        BlueprintPanel = GameObject.Find("shejituPanel").GetComponent<UIPanel>();
        cheduiPanel = GameObject.Find("cheduiPanel").GetComponent<UIPanel>();
        CDMPanel = GameObject.Find("CDMPanel").GetComponent<UIPanel>();
        VIPPanel = GameObject.Find("vipPanel").GetComponent<UIPanel>();
        huoDongPanel = GameObject.Find("huodongpanel").GetComponent<UIPanel>();
        saodangPanel = GameObject.Find("saodangPanel").GetComponent<UIPanel>();
        haoyouCheduiPanel = GameObject.Find("sjPanel").GetComponent<UIPanel>();
        haoyouliwuPanel = GameObject.Find("haoyouliwu").GetComponent<UIPanel>();
        liansaiPanel = GameObject.Find("tiantipanel").GetComponent<UIPanel>();
        xinshouHK = GameObject.Find("xinshouyindaoHK").GetComponent<UIPanel>();
        // Panels that are not in the panels list are hidden right after lookup; they are opened
        // later as overlays through TransmitDlg or SetActive.
        xinshouHK.gameObject.SetActive(false);
        xinshouyindao = GameObject.Find("xinshouyindao").GetComponent<UIPanel>();
        xinshouyindao.gameObject.SetActive(false);
        zhousaixiangxiPanel = GameObject.Find("zhousaiyoujianpanel").GetComponent<UIPanel>();
        zhousaixiangxiPanel.gameObject.SetActive(false);
        huodongxiangxiPanel = GameObject.Find("huodongxiangxipanel").GetComponent<UIPanel>();
        huodongxiangxiPanel.gameObject.SetActive(false);
        myCardxiangxiPanel = GameObject.Find("myCardxiangxipanel").GetComponent<UIPanel>();
        myCardxiangxiPanel.gameObject.SetActive(false);
        gonggaoPanel = GameObject.Find("gonggaopanel").GetComponent<UIPanel>();
        gonggaoPanel.gameObject.SetActive(false);
        youjianxiangxiPanel = GameObject.Find("youjianxiangxipanel").GetComponent<UIPanel>();
        youjianxiangxiPanel.gameObject.SetActive(false);
        detailPanel    = GameObject.Find("detailpanel"). GetComponent<UIPanel>();
        detailPanel.gameObject.SetActive(false);
        paimingPanel    = GameObject.Find("paihangpanel").GetComponent<UIPanel>();
        paimingPanel.gameObject.SetActive(false);
        chengjiuPanel = GameObject.Find("chengjiupanel").GetComponent<UIPanel>();
        chengjiuPanel.gameObject.SetActive(false);
        scdetailPanel = GameObject.Find("scdetailpanel").GetComponent<UIPanel>();
        scdetailPanel.gameObject.SetActive(false);
        optionPanel = GameObject.Find("optionpanel").GetComponent<UIPanel>();
        // Shows the 1.82 value assigned at the top of this method.
        UILabel verLabel = FuckUtils.FetchControl<UILabel>(optionPanel.transform,"center/banben");
        verLabel.text = version.ToString();
        optionPanel.gameObject.SetActive(false);
        cpPanel = GameObject.Find("cppanel").GetComponent<UIPanel>();
        cpPanel.gameObject.SetActive(false);
        dailyHYDPanel = GameObject.Find("meirirenwu").GetComponent<UIPanel>();
        dailyHYDPanel.gameObject.SetActive(false);
        notifyPanel = GameObject.Find("notifypanel").GetComponent<UIPanel>();
        notifyPanel.gameObject.SetActive(false);
        logonawardPanel = GameObject.Find("logonawardpanel").GetComponent<UIPanel>();
        logonawardPanel.gameObject.SetActive(false);
        weekAwardPanel = GameObject.Find("zhousaijianglituisong").GetComponent<UIPanel>();
        weekAwardPanel.gameObject.SetActive(false);
        beibaoPanel = GameObject.Find("beibaopanel").GetComponent<UIPanel>();
        beibaoPanel.gameObject.SetActive(false);
        hechengPanel = GameObject.Find("hechenPanel").GetComponent<UIPanel>();
        // The two sub-panels are found through Transform.Find on hechengPanel before the parent is
        // deactivated three lines below.
        hechengtujianPanel = hechengPanel.transform.Find("shuoming").GetComponent<UIPanel>();
        hcitemdetail = hechengPanel.transform.Find("Panel").GetComponent<UIPanel>();
        hechengPanel.gameObject.SetActive(false);
        hechengtujianPanel.gameObject.SetActive(false);
        hcitemdetail.gameObject.SetActive(false);
        qiandaoPanel = GameObject.Find("30qiandao").GetComponent<UIPanel>();
        qiandaoPanel.gameObject.SetActive(false);
        lsguizePanel = liansaiPanel.transform.Find("guizhe").GetComponent<UIPanel>();
        lsguizePanel.gameObject.SetActive(false);
        menuPanel = GameObject.Find("menupanel").GetComponent<UIPanel>();
        // The menu panel is explicitly left active and is not part of the panels list, so
        // switching views does not hide it.
        menuPanel.gameObject.SetActive(true);
        GameObject liaotianobj = GameObject.Find("liaotianPanel");
        // The chat panel is cached but neither added to panels nor deactivated, so it keeps
        // whatever active state the scene gave it.
        liaotianPanel = liaotianobj.GetComponent<UIPanel>();
        Develop = GameObject.Find("kaifapanel").GetComponent<UIPanel>();
        qiangHua = GameObject.Find("qianghuapanel").GetComponent<UIPanel>();
        shejiaoPanel = GameObject.Find("shejiaoPanel").GetComponent<UIPanel>();
        shejiaoPanel.gameObject.SetActive(false);
        fbSignPanel = GameObject.Find("FBsignupPanel").GetComponent<UIPanel>();
        fbSignPanel.gameObject.SetActive(false);
        itemsPanel= GameObject.Find("itemsPanel").GetComponent<UIPanel>();
        eventPanel = GameObject.Find("jinjitapanel").GetComponent<UIPanel>();
        eventPanel.gameObject.SetActive(false);
        worldmapPanel = GameObject.Find("worldmapPanel").GetComponent<UIPanel>();
        worldmapPanel.gameObject.SetActive(false);

        //初始化panel容器
        panels.Add(titlePanel);
        // From here on each Add fixes a ViewIndex value: titlePanel is index 0, loginPanel index
        // 1, and so on. Inserting, removing or reordering a line shifts the view every later entry
        // maps to.
        panels.Add(loginPanel);
        panels.Add(loginPanel_tai);
        panels.Add(signupPanel);
        panels.Add(signupEngPanel);
        panels.Add(signupPanel_tai);
        panels.Add(mainPanel); 
        panels.Add(namePanel); 
        panels.Add(mailPanel); 
        panels.Add(zuchePanel); 
        panels.Add(displayPanel); 
        panels.Add(rolePanel); 
        panels.Add(roledetailPanel); 
        panels.Add(mapPanel);
        panels.Add(shangchengPanel);
        panels.Add(chongzhiPanel);
        panels.Add(goldPanel);
        panels.Add(worldmapPanel);
        panels.Add(hechengPanel);
        panels.Add(Develop);
        panels.Add(qiangHua);
        panels.Add(risaiPanel);
        panels.Add(bossPanel);
        panels.Add(VIPPanel);
        panels.Add(cheduiPanel);
        panels.Add(CDMPanel);
        panels.Add(huoDongPanel);
        panels.Add(saodangPanel);
        panels.Add(haoyouCheduiPanel);
        panels.Add(BlueprintPanel);
        panels.Add(liansaiPanel);
        panels.Add(shejiaoPanel);
        panels.Add(eventPanel);
        panels.Add(haoyouliwuPanel);
        panels.Add(itemsPanel);

        // Starts with all registered panels hidden, so after the first switch only the one
        // TweenCompleted activates is visible.
        foreach (MonoBehaviour mb in panels)
        {
            mb.gameObject.SetActive(false);
        }
        
        return true;
    }

    /// <summary>
    /// instance is assigned before InitPanel and before any Transmit call here, so those calls find
    /// a live instance and switch panels at once. If InitPanel returns false, no view is chosen.
    /// </summary>
    void OnEnable()
    {
        instance = this;
        if (!InitPanel())
            return;
        // On a fresh start the title panel is activated directly, not through Transmit, so nothing
        // is pushed onto the history. With a saved Normal login but no saved account, no branch
        // runs and the title panel stays up.
        if (Singleton<GameUser>.Instance.Status == UserStatus.INIT)
        {
            titlePanel.gameObject.SetActive(true);
            curr = ViewIndex.MINVIEW;
            if (Utils.GetLoginType() !=string.Empty)
            {
                if (Utils.GetLoginType() == LoginType.Normal.ToString() && Utils.GetAccount() != string.Empty)
                {
                    StartCoroutine(TitlePanelJump());
                }
                if (Utils.GetLoginType() == LoginType.FaceBook.ToString())
                {
                    UnityEngine.Debug.Log(":::::::::::::::::::::::FaceBook Login");
                    if (Utils.GetFBAccount() != string.Empty)
                    {
                        StartCoroutine(TitlePanelJump());
                    }
                }
            }
            else
            {
                Transmit(ViewIndex.LOGINVIEW);   
            }
           
        }
        else if (Utils.dailyFlag)
        {
            // Unlike the action and resource branches below, this branch and the boss branch leave
            // their flag set.
            Singleton<GameUser>.Instance.FlushAll();
            Transmit(ViewIndex.RISAIVIEW);
        }
        else if (Utils.bossFlag)
        {
            Singleton<GameUser>.Instance.FlushAll();
            // The boss branch only sends the open request and switches no panel here.
            gnet.RequestOpenBoss m = new gnet.RequestOpenBoss();
            MainStart.manager.SendProtocol(m);
            GameMatch.isBoss = false;
        }
        else if (Utils.actionFlag)
        {
            Singleton<GameUser>.Instance.FlushAll();
            Utils.actionFlag = false;
            Transmit(ViewIndex.EVENTVIEW);
            // SetData runs after Transmit so the event panel is already active when it is filled.
            eventPanel.GetComponent<EventPanel>().SetData();
        }
        else if(Utils.resourcesFlag)
        {
            Singleton<GameUser>.Instance.FlushAll();
            Utils.resourcesFlag = false;
            // toResoucesMatch runs after the switch, once CDMPanel is the active panel.
            Transmit(ViewIndex.CDMPanel);
            CDMPanel.transform.GetComponent<MyTeam>().toResoucesMatch();
        }
        else
        {
            // The default path flags OnMapInit before showing the map view.
            OnMapInit.matchFlag = true;
            Singleton<GameUser>.Instance.FlushAll();
            Transmit(ViewIndex.MAPVIEW);
        }
    }
    /// <summary>
    /// After two seconds, calls MainStart.Loading(false).
    /// </summary>
    IEnumerator TitlePanelJump()
    {
        yield return new WaitForSeconds(2.0f);
        MainStart.Loading(false);
        
    }
    public void showView()
    {
        StartCoroutine(showNew());
    }

    /// <summary>
    /// The two conditions exclude each other: below task 3 a newcomer guide is shown, chosen by
    /// Edition (0 or 1 versus 2, and none for any other edition); from task 3 on, the announcement
    /// opens once until init clears gonggaoflag.
    /// </summary>
    IEnumerator showNew()
    {
        yield return new WaitForSeconds(0f*Time.timeScale);
        if(Singleton<GameUser>.Instance.taskid<3)
        {
            if(Utils.Edition==0 || Utils.Edition==1)
            { 
               xinshouyindao.gameObject.SetActive(true);
               xinshouyindao.SendMessage("checkState");
            }
            else if (Utils.Edition == 2)
            {
                xinshouHK.gameObject.SetActive(true);
                xinshouHK.GetComponent<xinshouHKEvents>().GetState();
            }
        }
        if (Singleton<GameUser>.Instance.taskid>=3 && !gonggaoflag)
        {
            TransmitDlg(gonggaoPanel);
            // The title and body text come from GonggaoDB and are written after the dialog is
            // activated.
            FuckUtils.FetchControl<UILabel>(gonggaoPanel.gameObject, "windows/huodongbiaoti").text = GonggaoDB.GetGonggaobiaoti();
            FuckUtils.FetchControl<UILabel>(gonggaoPanel.gameObject, "windows/sv/Grid/huodongneirong").text = GonggaoDB.GetGonggaoneirong();
            gonggaoflag = true;
        }
    }

    /// <summary>
    /// On pause, a match that allows pausing shows its pause panel, time is frozen and
    /// notifications are checked. On resume during such a match, the method returns early and
    /// leaves timeScale at 0, so play stays frozen behind the pause panel.
    /// </summary>
    void OnApplicationPause(bool _flag) {
        if(_flag) 
        {
            UnityEngine.Debug.Log("Pause");
            if (GameMatch.showPause)
            {
                GameMatch gm = GameMatch.game_ui.GetComponentInChildren<GameMatch>();
                gm.pausePanel.active = true;
                gm.PauseState(true);
            }
            UnityEngine.Time.timeScale = 0;
            NotificationUtils.CheckSptimeNotification();
            return;
        } else {
            if (GameMatch.showPause)
            {// 玩游戏的时候就不刷新了，下面是推送的
                return;
            }
            // Outside a match, resuming sets the time scale to 5, shuts down through MainStart
            // when Utils.LogOnNewDay() reports a new day, and clears pending notifications.
            UnityEngine.Time.timeScale = 5;
            UnityEngine.Debug.Log("Focus");
            if (Utils.LogOnNewDay())
            {                
                MainStart.Shutdown();
            } 
            NotificationUtils.CleanNotification();
        }        
    }

    /// <summary>
    /// Called by Transmit before curr changes, so sending the view already on screen adds no
    /// duplicate entry. MAINVIEW clears the history first, making it the root. Example: MAIN, then
    /// MAP, then ZUCHE gives [MAIN, MAP, ZUCHE]; going back to MAIN resets it to [MAIN].
    /// </summary>
    public static void PushPanel(ViewIndex i)
    {
        if (i == curr)
            return;
        if (i == ViewIndex.MAINVIEW)
        {
            panelStack.Clear();
        }
        panelStack.AddLast(i);
    }

    /// <summary>
    /// Expects a non-empty history. Example: [MAIN, MAP, ZUCHE] becomes [MAIN, MAP] and MAP is
    /// shown with no intent object. Passing forcepush false keeps MAP from being pushed again; at
    /// [MAIN] the call does nothing.
    /// </summary>
    public static void PopPanel()
    {
        if (panelStack.Last.Value == ViewIndex.MAINVIEW)
            return;
        panelStack.RemoveLast();
        ViewIndex v = panelStack.Last.Value;
        UnityEngine.Debug.Log("will transmit to " + v.ToString());
        Transmit(v, null,false);
    }

    /// <summary>
    /// Hides the current panel, by playing its tween backwards if it has one and otherwise by
    /// deactivating it. Then makes mi current, activates it and plays its tween forwards.
    /// </summary>
    public void TweenCompleted()
    {
        UIPlayTween tween = panels[(int)curr].GetComponent<UIPlayTween>();
        if (tween != null)
        {
            tween.Play(false);
        }
        else
            panels[(int)curr].gameObject.SetActive(false);
        
        curr = mi;
        panels[(int)curr].gameObject.SetActive(true);
        tween = panels[(int)curr].GetComponent<UIPlayTween>();
        if (tween != null)
        {
            tween.Play(true);
        }

        // Show3D(false) runs first as the default, and the switch cases below override it per
        // view.
        Show3D(false);
        switch (mi)
        {
            case ViewIndex.MAINVIEW:
            case ViewIndex.ZUCHEVIEW:
            case ViewIndex.DISPLAYVIEW:
                Show3D(true);
                break;
            case ViewIndex.LOGINVIEW:
                // Pre-fills the login form from the saved account and password.
                UILabel accInput = FuckUtils.FetchControl<UILabel>(loginPanel.transform, "input/idinput/account/Label");
                UIInput pwdInput = FuckUtils.FetchControl<UIInput>(loginPanel.transform, "input/pwdinput/pwd");
                accInput.text = Utils.GetAccount();
                pwdInput.value = Utils.GetPasswd();
                break;
            case ViewIndex.HCVIEW:
                // Undoes the topbar sprite that Show3D(false) just turned on, so the synthesis
                // view shows no sprite.
                topbar.Find("Sprite").gameObject.SetActive(false);
                break;
        }
    }

    //控制 3D active 状态
    public static void Show3D(bool _flag){
        // The camera and the topbar sprite always take opposite states.
        vCamera.SetActive(_flag);
        topbar.Find("Sprite").gameObject.SetActive(!_flag);
    }

    /// <summary>
    /// Opens a dialog over the current view without touching curr, mi or the history.
    /// </summary>
    public static void TransmitDlg(UIPanel _dlg)
    {
        _dlg.gameObject.SetActive(true);
        UIPlayTween t = _dlg.GetComponent<UIPlayTween>();
        if (t != null)
        {
            t.playDirection = AnimationOrTween.Direction.Forward;
            t.Play(true);
        }
    }    
    /// <summary>
    /// Only plays the dialog's tween backwards; a dialog without UIPlayTween stays active after
    /// this call.
    /// </summary>
    public static void CloseDlg(UIPanel _dlg)
    {
        UIPlayTween t = _dlg.GetComponent<UIPlayTween>();
        if (t != null)
        {
            t.playDirection = AnimationOrTween.Direction.Forward;
            t.Play(false);
        }
    }

    /// <summary>
    /// Pushes i unless forcepush is false, stores o and i, then lets the instance switch panels
    /// synchronously, because bChange is never set true. With no instance, the target is recorded
    /// but nothing changes on screen.
    /// </summary>
    public static void Transmit(ViewIndex i, object o = null,bool forcepush = true)
    {
        if (forcepush)
            PushPanel(i);
        mo = o;
        mi = i;
        
        bool bChange = false;
       
        if (!bChange)
        {
            if (instance != null)
            {
                instance.TweenCompleted();
            }
        }
    }
}

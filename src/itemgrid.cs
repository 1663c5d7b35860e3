/*
 * Fills the bag grids. UpdateChip rebuilds the chip grids of the zuchePanel and qiangHua panels
 * from the player's chip counts, and the qiangHua part grid from the vehicle's parts. itemgrid
 * lays car parts out in swipeable pages of twelve cells. Callers run Clear, then AddItem once per
 * part, then Save or CenterOnFirstPage; those two read the stored order and item count. Page
 * objects are children of the grid, named and ordered by page number, and only the centred page
 * and its two neighbours stay active; DoPage moves that window after each drag.
 */
using System.Collections.Generic;
using UnityEngine;
using gnet;

//**************************************************************
//                          背包中的小格子
//**************************************************************

// xinpian
public class UpdateChip : MonoBehaviour
{
    /// <summary>
    /// This static array is shared by every UpdateChip instance. Slot 0 holds the zuchePanel chip
    /// grid and slot 1 the qiangHua one; null means Start has not run yet.
    /// </summary>
    public static UIGrid[] chipGrids = null;
    public void Start()
    {
        // Only the first Start allocates the array and fills the grids; later instances skip this
        // step.
        if (chipGrids == null)
        {
            chipGrids = new UIGrid[2];
            UpdateChipScroll();
        }
    }

    public void OnEnable()
    {
        // Unity calls OnEnable before Start, so on the first enable the array is still null and
        // Start does the refresh instead.
        if (chipGrids != null)
            UpdateChipScroll();
        
        // While the qiangHua panel is showing, its part list is rebuilt as well and its detail
        // views are reset to empty.
        if (GameStart.qiangHua != null
            && GameStart.qiangHua.gameObject.activeSelf)
        {
            UpdateCarPartScroll();
            // 刷新明细
            QiangHuaDetail.NoneMin("1item");
            // 在此不选择任何芯片，保证有细节
            Transform t = GameStart.qiangHua.transform.Find("1itemright/Chipdetailpanel");
            if (t != null)
            {
                var zuuu = t.GetComponent<ChipDetail>();
                zuuu.NoneChip();
            }
        }
    }

    public static void UpdateChipScroll()
    {
        // Both panels must exist. Otherwise nothing is refreshed and the array keeps its previous
        // entries.
        if(GameStart.zuchePanel == null || GameStart.qiangHua == null)
        {
            return;
        }

        chipGrids[0] = GameStart.zuchePanel.transform.FetchControl<UIGrid>("right/sv_xinpian/grid");
        chipGrids[1] = GameStart.qiangHua.transform.FetchControl<UIGrid>("1itemright/sv_xinpian/grid");

        foreach (UIGrid chipGrid in chipGrids)
        {
            if (chipGrid != null)
            {
                itemgridXinpian im
                   = chipGrid.gameObject.GetComponent<itemgridXinpian>();
                if (im != null)
                {
                    im.Clear();

                    RoleItems p = Singleton<GameUser>.Instance.m_item;
                    // Each chips entry maps a chip id to its count, and one AccChip is added per
                    // id, following the same Clear, AddItem, Save order as itemgrid.
                    foreach (KeyValuePair<int, int> kvp in p.chips)
                    {
                        int cid = kvp.Key;
                        int count = kvp.Value;
                        AccChip ac = new AccChip(cid, count);
                        im.AddItem(ac);
                    }

                    im.Save();
                }
            }
        }
    }

   /// <summary>
   /// Rebuilds the qiangHua part grid with every part from FuckUtils.VehicleModelToAccEntitys,
   /// using the same Clear, AddItem, Save order.
   /// </summary>
   public void UpdateCarPartScroll()
    {
        UIGrid partGrid
            = GameStart.qiangHua.transform.FetchControl<UIGrid>("0itemright/sv/grid");
        if (partGrid != null)
        {
            QianghuaItemGrid vgrid
                = partGrid.gameObject.GetComponent<QianghuaItemGrid>();
            if (vgrid != null)
            {
                vgrid.Clear();

                System.Collections.Generic.List<AccEntity> accentitys = FuckUtils.VehicleModelToAccEntitys();
                
                foreach (AccEntity g in accentitys)
                {
                    vgrid.AddItem(g);
                }
                vgrid.Save();
            }
        }
    }
}

// 背包配件
public class itemgrid : MonoBehaviour
{
    /// <summary>
    /// Number of cells per page. The page prefab must contain children named 0 to 11, because
    /// BuildPage finds cells by "page/index".
    /// </summary>
    public const int PAGE_COUNT = 12;
    public GameObject pagePrefab;
    /// <summary>
    /// Index of the centred page. DoPage and Save clamp it to the existing pages, and
    /// CenterOnFirstPage resets it to 0.
    /// </summary>
    public int page = 0;

    /// <summary>
    /// Number of items added since the last Clear; the page count is derived from it.
    /// </summary>
    private int count = 0;
    private UIScrollView mScrollView;
    public SpringPanel.OnFinished onFinished = null;

    public UIPopupList typeList;

    /// <summary>
    /// The outer key is partType and the inner key is m_aid. Both are sorted, so cells run by
    /// ascending type and then by ascending id. Adding the same id twice within one type makes
    /// SortedList.Add throw.
    /// </summary>
    public SortedDictionary<int, SortedList<int, AccEntity>> carparts =
        new SortedDictionary<int, SortedList<int, AccEntity>>();

    /// <summary>
    /// Minimum drag distance along the scroll axis for a swipe to change page.
    /// </summary>
    public int nextPageThreshold = 50;

    public List<Transform> transforms = new List<Transform>();
    /// <summary>
    /// World-space centre of the scroll panel, computed in DoPage. Until the first DoPage it stays
    /// Vector3.zero, and Save and CenterOnFirstPage centre against that value.
    /// </summary>
    private Vector3 panelCenter = Vector3.zero;

    /// <summary>
    /// Maps each filter label to its position in the list. Position 0 is getValue(33), which
    /// setType treats as showing every type.
    /// </summary>
    private Dictionary<string, int> typedic = new Dictionary<string, int>();

    /// <summary>
    /// Registered as the scroll view's onDragFinished in OnEnable, so each finished drag runs the
    /// paging logic.
    /// </summary>
    void OnDragFinished() { if (enabled) DoPage(); }
	
    void OnEnable()
    {
        if (mScrollView == null)
        {
            // The scroll view is searched for once; without one the component disables itself.
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);

            if (mScrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView)
                    + " on a parent object in order to work", this);
                enabled = false;
                return;
            }
            mScrollView.onDragFinished = OnDragFinished;
        }

        // The type list is filled only while it is empty, so repeated enables add no duplicates.
        if (typeList.items.Count == 0)
        {
            initTypeList();
        }
    }

    private void initTypeList()
    {
        string[] typeItems = new string[]{ SystemPropertyDB.getValue(33),
													SystemPropertyDB.getValue(24), 
													SystemPropertyDB.getValue(25), 
													SystemPropertyDB.getValue(26), 
													SystemPropertyDB.getValue(27), 
													SystemPropertyDB.getValue(28), 
													SystemPropertyDB.getValue(29),
													SystemPropertyDB.getValue(30), 
													SystemPropertyDB.getValue(31),
													SystemPropertyDB.getValue(32)					
									 };
		
		 // Index i becomes the filter key that setType compares with partType, so the list order
		 // decides which part type each label selects.
		 for (int i = 0; i < typeItems.Length; ++i)
        {
            typeList.items.Add(typeItems[i]);
            typedic.Add(typeItems[i], i);
        }
    }

    public void DoPage()
    {
        // 获取当前屏幕的上下左右边界
        Vector3[] corners = mScrollView.panel.worldCorners;
        // Corners 0 and 2 are opposite corners of the panel, so their midpoint is its centre.
        panelCenter = (corners[2] + corners[0]) * 0.5f;

        // Momentum is cleared so that only the spring started in CenterOn moves the panel.
        mScrollView.currentMomentum = Vector3.zero;

        Transform cen = null;

        // Paging runs only with a positive threshold and a current touch; otherwise the page stays
        // as it is and nothing is recentred.
        if (nextPageThreshold > 0f && UICamera.currentTouch != null)
        {
            Vector2 totalDelta = UICamera.currentTouch.totalDelta;
            float totalMovement = 0f;

            // Horizontal views use the x delta and vertical views the y delta. Any other movement
            // uses the magnitude, which is never negative and so can only step back a page.
            switch (mScrollView.movement)
            {
                case UIScrollView.Movement.Horizontal:
                    totalMovement = totalDelta.x;
                    break;

                case UIScrollView.Movement.Vertical:
                    totalMovement = totalDelta.y;
                    break;

                default:
                    totalMovement = totalDelta.magnitude;
                    break;
            }

            // 向右滑
            if (totalMovement > nextPageThreshold)
            {
                // 页码--
                page --;
                // 向右滑到左侧边缘
                if (page < 0)
                {
                    page = 0;
                }
                else
                {
                    // count % 12 == 0 刚好得到页数
                    // 不能整除，则因此会余出的最后一页
                    // 需要加1
                    int mostPage = count / PAGE_COUNT + (count % PAGE_COUNT == 0 ? 0 : 1);
                    // After moving back to page p, page p+2 leaves the window and page p-1 enters
                    // it, so only p-1 to p+1 stay active.
                    int clearIndex = page + 2;
                    if (clearIndex <= mostPage - 1)
                    {
                        transform.GetChild(clearIndex).gameObject.SetActive(false);
                    }

                    int buildForIndex = page - 1;
                    if(buildForIndex >= 0)
                    {
                        transform.GetChild(buildForIndex).gameObject.SetActive(true);
                    }
                }

                Debug.Log("last page:" + page);
            }
            // 向左滑
            else if (totalMovement < -nextPageThreshold)
            {
                page ++;

                // count % 12 == 0 刚好得到页数
                // 不能整除，则因此会余出的最后一页
                // 需要加1
                int mostPage = count / PAGE_COUNT + (count % PAGE_COUNT == 0 ? 0 : 1);

                // The page stops at the last one. With 3 pages, a swipe from page 2 stays on page
                // 2 and no page is switched on or off.
                if (page >= mostPage - 1)
                {
                    page = mostPage - 1;
                }
                else
                {
                    // This mirrors the backward case: after moving forward to page p, page p-2 is
                    // hidden and page p+1 is shown.
                    int clearIndex = page - 2;
                    if (clearIndex >= 0)
                    {
                        transform.GetChild(clearIndex).gameObject.SetActive(false);
                    }
                    int buildForIndex = page+1;
                    if (buildForIndex <= mostPage - 1)
                    {
                        transform.GetChild(buildForIndex).gameObject.SetActive(true);
                    }
                }

                Debug.Log("next page:" + page);
            }
            // 滑了一点点
            else
            {
                Debug.Log("curr page:" + page);
            }
            
            // 获取到le应该显示的那个panel的transform，
            // 并用CenterOn函数计算偏移量
            cen = transform.GetChild(page);
            CenterOn(cen, panelCenter);
        }
    }

    /// <summary>
    /// Both points are converted into the panel's parent space, and the panel springs by their
    /// difference so the target lands on the centre.
    /// </summary>
    void CenterOn(Transform target, Vector3 panelCenter)
    {
        if (target != null && mScrollView != null && mScrollView.panel != null)
        {
            Transform panelTrans = mScrollView.panel.transform;

            // 在parent坐标系中，的坐标
            // 父亲parent坐标系就是整个展示区域，不会动的那个界面
            Vector3 pos = panelTrans.InverseTransformPoint(target.position);
            // 在parent坐标系中，展示区域中部的坐标
            Vector3 va = panelTrans.InverseTransformPoint(panelCenter);
            // 目标 - 中心 = 需要偏移量
            // 子panel陷于自己的原点不动，将内部的各个childprefab处理到屏幕中心的位置
            Vector3 offset = pos - va;

            // Axes the scroll view cannot move along are zeroed so the spring does not shift the
            // panel on them.
            if (!mScrollView.canMoveHorizontally) offset.x = 0f;
            if (!mScrollView.canMoveVertically) offset.y = 0f;
            offset.z = 0f;
            // 偏移之 - localpos不是指localpos，而是当前节点的位置
            SpringPanel.Begin(mScrollView.panel.gameObject, panelTrans.localPosition - offset, 8f).onFinished = onFinished;
        }
    }

    /// <summary>
    /// Popup callback that reads UIPopupList.current and rebuilds the zuchePanel part grid with
    /// only the chosen part type.
    /// </summary>
    public void setType()
    {
        Debug.LogError( UIPopupList.current.value);
        int key = 0;
        if (typedic.ContainsKey(UIPopupList.current.value))
        {
            key = typedic[UIPopupList.current.value];
        }

        // Key 0 covers the all-types entry and any label not in typedic, and hands the refresh to
        // FuckUtils.UpdateCarPartScroll(0).
        if(key == 0)
        {
            FuckUtils.UpdateCarPartScroll(0);
            return;
        }
      
        UIGrid partGrid
             = GameStart.zuchePanel.transform.FetchControl<UIGrid>("right/sv/grid");
        if (partGrid != null)
        {
            // This works on the itemgrid of the zuchePanel grid, which need not be the instance
            // receiving the callback.
            itemgrid vgrid
                = partGrid.gameObject.GetComponent<itemgrid>();
            vgrid.gameObject.SetActive(true);
            GameStart.zuchePanel.transform.Find("right/NoneTip").gameObject.SetActive(false);
            if (vgrid != null)
            {
                vgrid.Clear();

                List<AccEntity> accentitys = FuckUtils.VehicleModelToAccEntitys();

                foreach (AccEntity g in accentitys)
                {
                    if (g.m_acc.partType == key)
                        vgrid.AddItem(g);
                }

                // If no part matches, NoneTip is shown and the grid is hidden instead of building
                // empty pages.
                if (vgrid.count == 0)
                {
                    GameStart.zuchePanel.transform.Find("right/NoneTip").gameObject.SetActive(true);
                    vgrid.gameObject.SetActive(false);
                    return;
                }

                vgrid.CenterOnFirstPage();
            }
        }
    }

    /// <summary>
    /// Fills cells for the items whose flat index lies in [_page*12, _page*12+12). For example,
    /// page 1 covers indices 12 to 23 in cells "1/0" to "1/11".
    /// </summary>
    protected void BuildPage(int _page)
    {
        int obji = 0;
        int strIter = _page * PAGE_COUNT;
        int endIter = (_page + 1) * PAGE_COUNT;

        // 建立一个 page
        GameObject cell = null;
        // An existing child named after the page is reused; otherwise a new one is created at x =
        // _page * 320.
        Transform t = transform.Find(_page.ToString());
        if (t)
        {
            cell = t.gameObject;
        }
        else
        {
            cell = NGUITools.AddChild(gameObject, pagePrefab);
            cell.name = _page.ToString();
            cell.transform.localPosition = new Vector3(_page * 320, 0, 0);
        }

        // transforms gains one entry on every BuildPage call and is emptied only by Clear.
        transforms.Add(cell.transform);

        // obji counts items across all types in sorted order. The break leaves only the inner
        // list, but each later list also breaks on its first item because obji no longer grows.
        foreach (KeyValuePair<int, SortedList<int, AccEntity>> now in carparts)
        {
            foreach (KeyValuePair<int, AccEntity> val in now.Value)
            {
                if (obji >= strIter && obji < endIter)
                {
                    // The format puts the page first, so item 13 on page 1 becomes "1/1".
                    string cname = string.Format("{1}/{0}", obji - strIter, _page);
                    string url = AssetDB.GetCarpartUrl(val.Value.m_acc.imgAsset,val.Value.m_acc.assetType);

                    Transform child = transform.Find(cname);
                    child.GetComponent<BoxCollider>().enabled = true;
                    UISprite sp = child.Find("item").GetComponent<UISprite>();
                    sp.atlas = FuckUtils.GetAtlasByCarpartType(val.Value.m_acc.partType);
                    sp.spriteName = url;

                    PartItemEntityEvents play
                        = child.GetComponent<PartItemEntityEvents>();
                    if (play != null)
                        play.m_ae = val.Value;
                    //  装备

                    if (val.Value.m_equiped)
                        child.Find("yizhuanbei").GetComponent<UISprite>().enabled = true;
                    else
                        child.Find("yizhuanbei").GetComponent<UISprite>().enabled = false;

                    //时限新	
                    if (PlayerPrefs.GetInt(val.Value.m_aid.ToString() + Singleton<GameUser>.Instance.GetBasicRole.id.ToString()) == 1)
                    {
                        child.Find("new").GetComponent<UILabel>().gameObject.SetActive(true);
                    }
                    else
                    {
                        child.Find("new").GetComponent<UILabel>().gameObject.SetActive(false);
                    }

                    //品级
                    child.Find("lvsebiaoqian").GetComponent<UISprite>().spriteName = val.Value.levelSprite;

                    //电池量
                    if (val.Value.m_acc.partType == 9)
                    {
                        UISlider curSlider = child.FetchControl<UISlider>("pb");

                        if (curSlider != null)
                        {
                            curSlider.gameObject.SetActive(true);

                            curSlider.value = (val.Value.property["max"]
                            + val.Value.m_acc.maxPower) / val.Value.m_acc.maxPower;
                        }
                    }
                    else
                    {
                        child.FetchControl<UISlider>("pb").gameObject.SetActive(false);
                    }

                }
                else if (obji >= endIter)
                {
                    break;
                }
                obji++;
            }
        }

        // Remaining cells on a short last page are blanked, and their colliders are disabled so
        // empty cells ignore clicks.
        while (obji < endIter)
        {
            string cname = string.Format("{1}/{0}", obji - strIter, _page);
            Transform child = transform.Find(cname);
            child.GetComponent<BoxCollider>().enabled = false;
            UISprite sp = child.Find("item").GetComponent<UISprite>();
            sp.spriteName = string.Empty;

            // 画一个空白

            child.Find("yizhuanbei").GetComponent<UISprite>().enabled = false;

            child.Find("lvsebiaoqian").GetComponent<UISprite>().spriteName = string.Empty;

            child.Find("new").GetComponent<UILabel>().gameObject.SetActive(false);

            child.FetchControl<UISlider>("pb").gameObject.SetActive(false);
            obji++;
        }

        // Only pages within one of the current page stay active, which matches the window DoPage
        // maintains.
        if (Mathf.Abs(_page - page) > 1)
        {
            cell.SetActive(false);
        }else
        {
            cell.SetActive(true);
        }

        return;
    }
	
    // 清理已有的carpar道具
    public void Clear()
    {
        // Only the data is reset here; the page objects are rebuilt or removed later by Save or
        // CenterOnFirstPage.
        carparts.Clear();
        count = 0;

        transforms.Clear();
    }

    // 加入一件添加
    public void AddItem(AccEntity ae)
    {
        // 每一个配件，都属于一个类别
        int type = ae.m_acc.partType;
        // 如果某个类别无有carpart，则添加进去
        if (!carparts.ContainsKey(type))
        {
            // A type's list is created when the first part of that type arrives.
            carparts[type] = new SortedList<int, AccEntity>();
        }
        // 添加game服务器定义的acc id(该id区别于db id)
        carparts[type].Add(ae.m_aid, ae);
        count++;
    }

    //从上往下滑动
    public void CenterOnFirstPage()
    {
        // 计算页数
        int mostPage = count / itemgrid.PAGE_COUNT + (count % itemgrid.PAGE_COUNT == 0 ? 0 : 1);

        if (mostPage >= 0)
        {
            page = 0;

            // 认定该页显示的是第一页
            Transform cen = transform.GetChild(page);
            CenterOn(cen, panelCenter);

            for (int i = 0; i < mostPage; i++)
            {
                BuildPage(i);
            }

            // 如果刷新后，页数减少，则之前的那些
            // 多余的create出来的obj需要destroy掉
            int activeCount = mostPage;
            // Each pass unparents the child at index activeCount, which lowers childCount, so the
            // loop ends once only mostPage children remain.
            while (activeCount < transform.childCount)
            {
                Transform child = transform.GetChild(activeCount);
                if (child != null)
                {
                    child.parent = null;
                    NGUITools.Destroy(child.gameObject);
                }
            }
        }
    }

    // 保存
    public void Save()
    {
        // Keeps the current page unless it now lies past the last page. For example, page 3 with
        // 20 items gives 2 pages, so the page becomes 1 and is recentred.
        Debug.Log("????????????????");

        // 计算页数
        int mostPage = count / itemgrid.PAGE_COUNT + (count % itemgrid.PAGE_COUNT == 0 ? 0 : 1);

        if (page >= mostPage && mostPage > 0)
        {
            page = mostPage - 1 ;
            //向右边移动
            Transform cen = transform.GetChild(page);
            Debug.LogError(cen.name);
            CenterOn(cen, panelCenter);
        }

        for (int i = 0; i < mostPage; i++)
        {
            BuildPage(i);
        }

        // 如果刷新后，页数减少，则之前的那些
        // 多余的create出来的obj需要destroy掉
        int activeCount = mostPage;
        // Surplus pages left from a longer list are removed the same way as in CenterOnFirstPage.
        while (activeCount < transform.childCount)
        {
            Transform child = transform.GetChild(activeCount);
            if (child != null)
            {
                child.parent = null;
                NGUITools.Destroy(child.gameObject);
            }
        }
    }
}

/*
 * Lays out AP store entries as side-by-side pages of cells and turns pages by drag. Build reads
 * ApStoreDB.apStoreDataToList(false), a list of lists, and makes page children named by index and
 * spaced 930 units apart on x. It starts a page per list or when a page reaches its type's
 * capacity, then fills each cell through setView. OnEnable routes the parent scroll view's
 * drag-finished event to DoPage, which steps the page index, activates or builds the neighbouring
 * page with BuildPage and springs the panel to center it. Cells are found by the path "page/cell",
 * so Clear should run before Build.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ApStoreGrid : MonoBehaviour
{
    public GameObject carPrefab;
    public GameObject cardPrefab;
    public GameObject carAndPartPrefab;
    /// <summary>
    /// Number of lists from ApStoreDB, written by Build and BuildPage.
    /// </summary>
    public int count;
    /// <summary>
    /// Passed to each SpringPanel that CenterOn starts.
    /// </summary>
    public SpringPanel.OnFinished onFinished;
    public GameObject partPrefab;
    /// <summary>
    /// Drag distance past which DoPage changes page; zero or less turns paging off.
    /// </summary>
    public int nextPageThreshold = 50;
    private Vector3 panelCenter = Vector3.zero;
    /// <summary>
    /// Cells per page, overwritten from getItemMaxCount for the item type being placed.
    /// </summary>
    public int PAGE_COUNT = 9;
    /// <summary>
    /// Zero-based current page, kept within 0 to pages - 1 by DoPage.
    /// </summary>
    public int page;
    /// <summary>
    /// Set by Build to the number of lists; it is the denominator of the page label.
    /// </summary>
    public int pages;
    private UIScrollView mScrollView;
    public UIGrid grid;
    /// <summary>
    /// Set by ApStoreControl once the grid has been built.
    /// </summary>
    public bool setFlag;

    /// <summary>
    /// Runs after a drag on the scroll view ends; a disabled component skips paging.
    /// </summary>
    private void OnDragFinished()
    {
        if (base.enabled)
        {
            DoPage();
        }
    }

    private void OnEnable()
    {
        // The scroll view is looked up once. Without one the component disables itself, so DoPage
        // is never reached through the drag event. The handler is assigned with =, replacing any
        // handler already on onDragFinished.
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (mScrollView == null)
            {
                Debug.LogWarning(base.GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
                base.enabled = false;
            }
            else
            {
                mScrollView.onDragFinished = OnDragFinished;
                grid = base.GetComponent<UIGrid>();
            }
        }
    }

    public void DoPage()
    {
        Vector3[] worldCorners = mScrollView.panel.worldCorners;
        // The panel center is the midpoint of world corners 0 and 2, which lie diagonally
        // opposite.
        panelCenter = (worldCorners[2] + worldCorners[0]) * 0.5f;
        // Clearing momentum stops the scroll view's own drift, so the spring from CenterOn decides
        // the final position.
        mScrollView.currentMomentum = Vector3.zero;
        Transform target = null;
        // Paging happens only with a threshold above zero and a touch in progress. Otherwise
        // nothing moves and the label is not updated.
        if (nextPageThreshold > 0f && UICamera.currentTouch != null)
        {
            Vector2 totalDelta = UICamera.currentTouch.totalDelta;
            float drag = 0f;
            // The drag is measured along the scroll axis. For other movements it is the total
            // length, which is never negative.
            switch (mScrollView.movement)
            {
                case UIScrollView.Movement.Horizontal:
                    drag = totalDelta.x;
                    break;

                case UIScrollView.Movement.Vertical:
                    drag = totalDelta.y;
                    break;

                default:
                    drag = totalDelta.magnitude;
                    break;
            }
            // Positive drag goes back one page and negative drag goes forward. E.g. with threshold
            // 50, a drag of 80 goes back, -80 goes forward and 30 re-centers the current page.
            if (drag > nextPageThreshold)
            {
                page--;
                // At page 0 the index is held at 0. Otherwise the page before the new one is
                // activated by child order, so it is ready for the next backward drag.
                if (page < 0)
                {
                    page = 0;
                }
                else
                {
                    if ((page - 1) >= 0)
                    {
                        transform.GetChild(page - 1).gameObject.SetActive(true);
                    }
                }
                Debug.Log("last page:" + page);
            }
            else if (drag < -nextPageThreshold)
            {
                page++;
                // At or past the last page the index is held at pages - 1. Otherwise the page
                // after the new one is activated by name, or built with BuildPage if it was never
                // created.
                if (page >= (pages - 1))
                {
                    page = pages - 1;
                }
                else
                {
                    if ((page + 1) <= (pages - 1))
                    {
                        Transform transform2 = base.transform.Find((page + 1).ToString());
                        if (transform2 != null)
                        {
                            transform2.gameObject.SetActive(true);
                        }
                        else
                        {
                            StartCoroutine(BuildPage(page + 1));
                        }
                    }
                }
                Debug.Log("next page:" + page);
            }
            else
            {
                Debug.Log("curr page:" + page);
            }
            // The target is taken by child order, which matches page numbers only while children
            // stay in creation order.
            target = transform.GetChild(page);
            CenterOn(target, panelCenter);
            // The label shows a one-based page, e.g. page 2 of 5 as "3/5".
            GameStart.shangchengPanel.transform.Find("apshangdian/yeshu").GetComponent<UILabel>().text = (page + 1) + "/" + pages;
        }
    }

    private void CenterOn(Transform target, Vector3 panelCenter)
    {
        // Does nothing unless a target, the scroll view and its panel all exist.
        if (((target != null) && (mScrollView != null)) && (mScrollView.panel != null))
        {
            Transform cachedTransform = mScrollView.panel.cachedTransform;
            // Both points go into the panel's local space, so delta is how far the target sits
            // from the visible center.
            Vector3 targetPos = cachedTransform.InverseTransformPoint(target.position);
            Vector3 centerPos = cachedTransform.InverseTransformPoint(panelCenter);
            Vector3 delta = targetPos - centerPos;
            // Axes the scroll view cannot move on are zeroed, as is z, so the spring moves only
            // along allowed axes.
            if (!mScrollView.canMoveHorizontally)
            {
                delta.x = 0f;
            }
            if (!mScrollView.canMoveVertically)
            {
                delta.y = 0f;
            }
            delta.z = 0f;
            // Moving the panel by -delta brings the target to the center; 10 is the spring
            // strength.
            SpringPanel component = SpringPanel.Begin(mScrollView.panel.gameObject, cachedTransform.localPosition - delta, 10f);
            component.onFinished = onFinished;
        }
    }

    public void Clear()
    {
        // Each child is detached before being destroyed, so childCount drops at once. Unity
        // destroys objects at frame end, so without the detach GetChild(0) would keep returning
        // the same child and the loop would not end.
        while (base.transform.childCount > 0)
        {
            Transform child = base.transform.GetChild(0);
            if (child != null)
            {
                child.parent = null;
                NGUITools.Destroy(child.gameObject);
            }
        }
    }

    /// <summary>
    /// Builds page _page from the store list; only part cells are filled, and a new hidden page
    /// starts every PAGE_COUNT items.
    /// </summary>
    public IEnumerator BuildPage(int _page)
    {
        // The list at _page needs at least one entry, since its first entry's item type picks the
        // prefab and PAGE_COUNT.
        count = ApStoreDB.apStoreDataToList(false).Count;
        int itemType = ApStoreDB.apStoreDataToList(false)[_page][0].mApStoreItem.itemType;
        PAGE_COUNT = this.getItemMaxCount(itemType);
        GameObject newpage = NGUITools.AddChild(gameObject, this.getPrefab(itemType));
        // Pages sit 930 units apart on x, e.g. page 3 at x = 2790, matching the placement in
        // Build.
        newpage.transform.localPosition = new Vector3((float)(_page * 930), 0f, 0f);
        newpage.name = _page.ToString();
        // Each page has its own list, so entries are taken from the start of that list.
        int min = 0;
        // max caps how many entries of the list are read. E.g. PAGE_COUNT 9 and _page 3 give 72,
        // so entries 0 to 71 are used.
        int max = PAGE_COUNT * (_page + 5);
        int sidx = -1;
        int idx = 0;
        ApStore si;
        foreach (ApStore item2 in ApStoreDB.apStoreDataToList(false)[_page])
        {
            // Null entries are skipped without using up a cell index.
            if (item2 == null) continue;
            sidx++;
            if (sidx < min) continue;
            if (sidx >= max) break;
            itemType = item2.mApStoreItem.itemType;
            si = item2;
            if (si != null)
            {
                // Extra pages use the prefab of the current item's type and start hidden. ++_page
                // shifts both the name and x of each page that follows.
                if (idx > 0 && idx >= PAGE_COUNT)
                {
                    ++_page;
                    newpage = NGUITools.AddChild(gameObject, this.getPrefab(itemType));
                    newpage.transform.localPosition = new Vector3((float)(_page * 930), 0f, 0f);
                    newpage.name = _page.ToString();
                    NGUITools.SetActive(newpage.gameObject, false);
                    idx = 0;
                }
                // The tag names the cell as "page/cell", e.g. "3/0" for the first cell of page 3.
                string tag = string.Format("{1}/{0}", idx++, _page);
                CarPart cp = CarPartDB.GetPart(si.mApStoreItem.itemId);
                // Only entries that resolve to a car part fill a cell, but the cell index is used
                // either way.
                if (cp != null)
                {
                    Transform go = base.transform.Find(tag);                    
                    string name = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                    UISprite sprite = go.Find("bg").GetComponent<UISprite>();
                    sprite.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                    sprite.spriteName = name;
                    FuckUtils.FetchControl<UILabel>(go, "jiage").text = si.mApStoreItem.apPrice + string.Empty;
                    FuckUtils.FetchControl<UILabel>(go, "leibie").text = CarPartDB.GetPartType(cp.partType);
                    go.Find("item").GetComponent<UILabel>().text = cp.name;
                    go.GetComponent<ApStoreItemOnClick>().mApStore = si;
                }
            }
        }
        // StartCoroutine runs the body up to this yield at once, so the page is fully built when
        // the call in DoPage returns.
        yield return null;
    }

    public void Build()
    {
        // i is the page being filled and idx the next cell on it.
        int i = 0;        
        count = ApStoreDB.apStoreDataToList(false).Count;
        // The first page's prefab comes from the first entry of the first list, so that entry must
        // exist and be non-null.
        int itemType = ApStoreDB.apStoreDataToList(false)[i][0].mApStoreItem.itemType;
        GameObject pageObject = NGUITools.AddChild(gameObject, this.getPrefab(itemType));
        pageObject.transform.localPosition = new Vector3((float)(i * 930), 0f, 0f);
        pageObject.name = i.ToString();
        int idx = 0;
        // newList is set after each list, so the next placed entry starts a new page even when the
        // current page has room.
        bool newList = false;
        // E.g. a first list of three cars and a second list of parts: cars 0 and 1 fill page 0,
        // the third car opens page 1, and the parts start page 2, which is hidden.
        foreach (List<ApStore> list in ApStoreDB.apStoreDataToList(false))
        {
            foreach (ApStore store in list)
            {
                // Null entries are skipped; the page hiding here follows the same rule as below.
                if (store == null)
                {
                    if (i > 1)
                    {
                        pageObject.SetActive(false);
                    }
                    continue;
                }
                itemType = store.mApStoreItem.itemType;
                // For a type getItemMaxCount does not know, capacity is 0, so idx >= 0 always
                // holds and each such entry starts its own page.
                this.PAGE_COUNT = this.getItemMaxCount(itemType);
                // A new list or a full page starts the next one; capacity comes from the item type, e.g. 2 cars
                // per page or 9 parts.
                if (newList || idx >= getItemMaxCount(itemType))
                {
                    if (i > 1)
                    {
                        pageObject.SetActive(false);
                    }
                    i++;
                    // Building stops after page 5, so Build leaves at most six pages (0 to 5).
                    // DoPage creates later pages with BuildPage as the user reaches them. This
                    // break leaves only the inner loop; the check after it leaves the outer one.
                    if (i > 5)
                    {
                        break;
                    }
                    pageObject = NGUITools.AddChild(gameObject, this.getPrefab(itemType));
                    pageObject.transform.localPosition = new Vector3((float)(i * 930), 0f, 0f);
                    pageObject.name = i.ToString();
                    idx = 0;
                    newList = false;
                }
                setView(store, idx++, i);
                // Pages 0 and 1 stay active and every later page is hidden, so the page next to
                // the first is ready while dragging.
                if (i > 1)
                {
                    pageObject.SetActive(false);
                }
            }
            if (i > 5)
            {
                break;
            }
            newList = true;
        }
        // pages counts lists, so a list that spills over several pages still adds only one.
        pages = ApStoreDB.apStoreDataToList(false).Count;
        
        GameStart.shangchengPanel.transform.Find("apshangdian/yeshu").GetComponent<UILabel>().text = "1/" + pages;
    }

    /// <summary>
    /// Maps an item type to its page prefab: 11 car, 8 card, 0x14d part and 13 car-and-part. Other
    /// types give null.
    /// </summary>
    public GameObject getPrefab(int itemType)
    {
        GameObject prefab = null;
        switch (itemType)
        {
            case 11:
                prefab = carPrefab;
                return prefab;

            case 8:
                prefab = cardPrefab;
                return prefab;

            case 0x14d:
                prefab = partPrefab;
                return prefab;

            case 13:
                prefab = carAndPartPrefab;
                return prefab;
        }
        return prefab;
    }

    /// <summary>
    /// Cells per page for each type, matching the prefabs above: 2 for 11 and 8, 9 for 0x14d, 4 for
    /// 13, and 0 for any other.
    /// </summary>
    public int getItemMaxCount(int itemType)
    {
        int maxCount = 0;
        switch (itemType)
        {
            case 11:
                maxCount = 2;
                return maxCount;

            case 8:
                maxCount = 2;
                return maxCount;

            case 0x14d:
                maxCount = 9;
                return maxCount;

            case 13:
                maxCount = 4;
                return maxCount;
        }
        return maxCount;
    }

    /// <summary>
    /// Fills the cell "page/index" for one entry according to its type. The cell must exist in the
    /// page prefab, and a type outside 11, 8, 0x14d and 13 leaves it unchanged.
    /// </summary>
    public void setView(ApStore apStore, int index, int _page)
    {
        CarPart part;
        string tag = string.Format("{1}/{0}", index, _page);
        Transform transform = base.transform.Find(tag);
        switch (apStore.mApStoreItem.itemType)
        {
            // Car cell: stats, name, image and price come from the store vehicle record, and the
            // price sprite is always "jjd3".
            case 11:
                {
                    StoreVehicle vehicle = StoreVehicleDB.GetVehicle(apStore.mApStoreItem.itemId);
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/jiasu").text = vehicle.jiasu.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/jisu").text = vehicle.jisu.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/guowan").text = vehicle.guowan.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/jiedian").text = vehicle.jiedian.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/naimo").text = vehicle.naimo.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/papo").text = vehicle.papo.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/zhixian").text = vehicle.zhixian.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/zhongliang").text = vehicle.mass.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "cheming").text = vehicle.name;
                    FuckUtils.FetchControl<UISprite>(transform, "cheimg").spriteName = vehicle.imgasset;
                    FuckUtils.FetchControl<UISprite>(transform, "goumai/gold").spriteName = "jjd3";
                    FuckUtils.FetchControl<UILabel>(transform, "goumai/jiage").text = apStore.mApStoreItem.apPrice.ToString();
                    transform.GetComponent<ApStoreItemOnClick>().mApStore = apStore;
                    break;
                }
            // Card cell: only the click target and, if the label exists, the price are set.
            case 8:
                {
                    transform.GetComponent<ApStoreItemOnClick>().mApStore = apStore;
                    UILabel component = FuckUtils.FetchControl<UILabel>(transform, "goumai/Label");
                    if (component != null)
                    {
                        component.text = apStore.mApStoreItem.apPrice + string.Empty;
                    }
                    break;
                }
            case 0x14d:
                // Part cell: an unknown part leaves the cell as it came from the prefab. The level
                // strip "tiao" is set only when part detail exists.
                part = CarPartDB.GetPart(apStore.mApStoreItem.itemId);
                if (part != null)
                {
                    transform.Find("item").GetComponent<UILabel>().text = part.name;
                    string item = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
                    UISprite sprite = transform.Find("bg").GetComponent<UISprite>();
                    sprite.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
                    sprite.spriteName = item;
                    FuckUtils.FetchControl<UILabel>(transform, "jiage").text = apStore.mApStoreItem.apPrice + string.Empty;
                    transform.GetComponent<ApStoreItemOnClick>().mApStore = apStore;
                    if (apStore.mApStorePartDetail != null)
                    {
                        FuckUtils.FetchControl<UISprite>(transform, "tiao").spriteName = ChipDB.GetSprintName(apStore.mApStorePartDetail.partLevel);
                    }
                    FuckUtils.FetchControl<UILabel>(transform, "leibie").text = CarPartDB.GetPartType(part.partType);
                    transform.GetComponent<ApStoreItemOnClick>().mApStore = apStore;
                    break;
                }
                break;
            case 13:
                // In a mixed page, cell 0 holds the car and cells 1 to 3 hold parts. E.g. a list
                // of one car and three parts fills "k/0" with the car and "k/1" to "k/3" with the
                // parts.
                if (index == 0)
                {
                    StoreVehicle vehicle2 = StoreVehicleDB.GetVehicle(apStore.mApStoreItem.itemId);
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/jiasu").text = vehicle2.jiasu.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/jisu").text = vehicle2.jisu.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/guowan").text = vehicle2.guowan.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/jiedian").text = vehicle2.jiedian.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/naimo").text = vehicle2.naimo.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/papo").text = vehicle2.papo.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/zhixian").text = vehicle2.zhixian.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "shuxing/zhongliang").text = vehicle2.mass.ToString();
                    FuckUtils.FetchControl<UILabel>(transform, "cheming").text = vehicle2.name;
                    FuckUtils.FetchControl<UISprite>(transform, "cheimg").spriteName = vehicle2.imgasset;
                    FuckUtils.FetchControl<UISprite>(transform, "goumai/gold").spriteName = "jjd3";
                    FuckUtils.FetchControl<UILabel>(transform, "goumai/jiage").text = apStore.mApStoreItem.apPrice.ToString();
                    transform.GetComponent<ApStoreItemOnClick>().mApStore = apStore;
                }
                else
                {
                    part = CarPartDB.GetPart(apStore.mApStoreItem.itemId);
                    if (part != null)
                    {
                        transform.Find("item").GetComponent<UILabel>().text = part.name;
                        string url = AssetDB.GetCarpartUrl(part.imgAsset, part.assetType);
                        UISprite componentInChildren = transform.Find("bg").GetComponent<UISprite>();
                        componentInChildren.atlas = FuckUtils.GetAtlasByCarpartType(part.partType);
                        componentInChildren.spriteName = url;
                        FuckUtils.FetchControl<UILabel>(transform, "jiage").text = apStore.mApStoreItem.apPrice + string.Empty;
                        transform.GetComponent<ApStoreItemOnClick>().mApStore = apStore;
                        if (apStore.mApStorePartDetail != null)
                        {
                            FuckUtils.FetchControl<UISprite>(transform, "tiao").spriteName = ChipDB.GetSprintName(apStore.mApStorePartDetail.partLevel);
                        }
                        else
                        {
                            Debug.Log(string.Concat(new object[] { "!!!AP商店中 商品id:", apStore.mApStoreItem.id, " 的附加信息(ApStorePartDetail)没有查到" }));
                        }
                        FuckUtils.FetchControl<UILabel>(transform, "leibie").text = CarPartDB.GetPartType(part.partType);
                        transform.Find("item").GetComponent<UILabel>().text = part.name;
                        transform.GetComponent<ApStoreItemOnClick>().mApStore = apStore;
                    }
                }
                break;
        }
    }
}

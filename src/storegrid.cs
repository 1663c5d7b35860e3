/*
 * Lays out StoreDB items as pages of nine slots under this object and turns pages when a drag on
 * the parent UIScrollView ends. Build creates pages 0 to 5, spaced 930 units apart on x and named
 * by index, leaving pages 0 and 1 active. DoPage then changes which pages are active as the
 * current page moves, calls BuildPage for pages not made yet, springs the panel onto the page and
 * writes "current/total" into the store panel's page label.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

public class storegrid : MonoBehaviour
{
    /// <summary>
    /// Slots per page. The page breaks in Build and BuildPage use a literal 9, so the two must
    /// agree.
    /// </summary>
    public const int PAGE_COUNT = 9;

    /// <summary> The prefab of panel </summary>
    public GameObject pagePrefab;

    /// <summary> the current page </summary>
    public int page;

    /// <summary> the number of pages </summary>
    public int pages;

    /// <summary> the number of store items </summary>
    public int count;

    public UIGrid grid;

    /// <summary>
    /// storepanel.peijianInit sets this before clearing and building, so the grid is built only on
    /// the first call.
    /// </summary>
    public bool setFlag;

    private UIScrollView mScrollView;

    /// <summary>
    /// Passed to each SpringPanel that CenterOn starts, so callers can react when the page snap
    /// ends.
    /// </summary>
    public SpringPanel.OnFinished onFinished;

    /// <summary> The drag distance needed to move to another page </summary>
    public int nextPageThreshold = 50;

    private Vector3 panelCenter = Vector3.zero;

    private void OnDragFinished()
    {
        if (enabled)
        {
            DoPage();
        }
    }

    void OnEnable()
    {
        // Only the first enable searches. If no scroll view is found, the component disables
        // itself and mScrollView stays null, so the search runs again on the next enable.
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);

            if (mScrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
                enabled = false;
            }
            else
            {
                // Assignment replaces any drag-end handler the scroll view already had.
                mScrollView.onDragFinished = OnDragFinished;
              grid = GetComponent<UIGrid>();
            }
        }
    }

    public void DoPage()
    {
        // Calculate the panel's center in world coordinates
        Vector3[] corners = mScrollView.panel.worldCorners;
        // The midpoint of the opposite world corners 0 and 2 is the panel centre.
        panelCenter = (corners[2] + corners[0]) * 0.5f;
        // Clearing momentum stops the scroll view from drifting against the spring.
        mScrollView.currentMomentum = Vector3.zero;

        // Without a current touch, or with a threshold of zero or less, nothing changes: no page
        // turn, no centring and no label update.
        if (nextPageThreshold > 0f && UICamera.currentTouch != null)
        {
            Vector2 totalDrag = UICamera.currentTouch.totalDelta;
            float dragSize = 0f;

            switch (mScrollView.movement)
            {
                case UIScrollView.Movement.Horizontal: dragSize = totalDrag.x; break;
                case UIScrollView.Movement.Vertical: dragSize = totalDrag.y; break;
                // For free movement the drag length is never negative, so only the previous-page
                // branch can fire.
                default: dragSize = totalDrag.magnitude; break;
            }

            // A positive drag (right or up) goes back a page and a negative one goes forward. For
            // example, a horizontal totalDelta.x of 80 with threshold 50 moves from page 3 to page
            // 2. A drag of -30 stays on page 3 and only recentres.
            if (dragSize > nextPageThreshold)
            {
                --page;
                if (page < 0)
                {
                    page = 0;
                }
                else
                {
                    // Going back hides the page two ahead and shows the page before. Moving from 3
                    // to 2 hides "4" and shows "1".
                    int idx = page + 2;
                    if (idx <= pages - 1)
                    {
                        transform.Find(idx + "").gameObject.SetActive(false);
                    }
                    idx = page - 1;
                    if (idx >= 0)
                    {
                        transform.Find(idx + "").gameObject.SetActive(true);
                    }
                }
                Debug.Log("last page:" + page);
            }
            else if (dragSize < -nextPageThreshold)
            {
                ++page;
                // Reaching the last page takes this clamp branch just as passing it does, so no
                // visibility changes on that step. With pages = 5, moving from 3 to 4 sets page to
                // 4 and touches nothing else.
                if (page >= pages - 1)
                {
                    page = pages - 1;
                }
                else
                {
                    // Going forward hides the page two behind and shows the page after. Moving
                    // from 1 to 2 hides "0" and shows "3".
                    int idx = page - 2;
                    if (idx >= 0)
                    {
                        transform.Find(idx + "").gameObject.SetActive(false);
                    }
                    idx = page + 1;
                    if (idx <= pages - 1)
                    {
                        Transform ps = transform.Find(idx.ToString());
                        if (ps != null)
                        {
                            ps.gameObject.SetActive(true);
                        }
                        else
                        {
                            // Build only makes pages 0 to 5. So moving from 4 to 5 finds no "6"
                            // and builds it here, along with further pages.
                            StartCoroutine(BuildPage(idx));
                        }
                    }
                }
                Debug.Log("next page:" + page);
            }
            else
            {
                Debug.Log("curr page:" + page);
            }
        
            Transform trans = transform.Find(page + "");
            CenterOn(trans, panelCenter);
            // Shows a one-based position, so page 2 of 7 reads "3/7".
            GameStart.shangchengPanel.transform.Find("centerpeijian/yeshu").GetComponent<UILabel>().text = (page + 1) + "/" + pages;
        }
    }

    /// <summary>
    /// Center the panel on the specified transform.
    /// </summary>
    private void CenterOn(Transform target, Vector3 panelCenter)
    {
        // The offset is measured in the panel's local space, and axes the scroll view cannot move
        // along are zeroed. Springing to localPosition minus the offset brings the target to the
        // panel centre.
        if (target != null && mScrollView != null && mScrollView.panel != null)
        {
            Transform panelTrans = mScrollView.panel.transform;
            Vector3 offset = panelTrans.InverseTransformPoint(target.position) - panelTrans.InverseTransformPoint(panelCenter);
            
            if (!mScrollView.canMoveHorizontally) offset.x = 0f;
            if (!mScrollView.canMoveVertically) offset.y = 0f;
            offset.z = 0f;
            SpringPanel sp = SpringPanel.Begin(mScrollView.panel.gameObject,panelTrans.localPosition - offset, 10f);
            sp.onFinished = onFinished;
        }
    }

    public void Clear()
    {
        // Detaching each child before destroying it drops childCount at once, which this loop
        // needs in order to reach zero.
        while (transform.childCount > 0)
        {
            Transform ts = transform.GetChild(0);
            if(ts != null)
            {
                ts.parent = null;
                NGUITools.Destroy(ts.gameObject);
            }
        }
    }

    /// <summary>
    /// Fills page _page and further pages from StoreDB items 9*_page up to 9*(_page+5), at most
    /// five pages' worth; for _page 7 that is items 63 to 107. All work runs before the single
    /// yield, so it completes inside the StartCoroutine call.
    /// </summary>
    public IEnumerator BuildPage(int _page)
    {
        count =  StoreDB.data.ToArray().Count;
        GameObject newPage = NGUITools.AddChild(gameObject, pagePrefab);
        Vector3 pagePt = newPage.transform.localPosition;
        pagePt.x = _page * 930;
        newPage.transform.localPosition = pagePt;
        newPage.name = _page+"";
        int min = PAGE_COUNT * _page;
        int max = PAGE_COUNT * (_page+5);
        int sidx = -1;
        int idx = 0;
        foreach (Newtonsoft.Json.Linq.JObject ppio in StoreDB.data.ToArray())
        {
            sidx++;
            if (sidx < min)
            {
                continue;
            } 
            else if (sidx >= max)
            {
                break;
            }

            StoreItem si = Newtonsoft.Json.JsonConvert.DeserializeObject<StoreItem>(ppio.ToString());
            if (si != null)
            {
                // Each further group of nine opens a new, inactive page with the next index, so
                // only the first page made here is visible.
                if (idx > 0 && idx % 9 == 0)
                {
                    ++_page;
                    newPage = NGUITools.AddChild(gameObject, pagePrefab);
                    pagePt = newPage.transform.localPosition;
                    pagePt.x = _page * 930;
                    newPage.transform.localPosition = pagePt;
                    newPage.name = _page + "";
                    NGUITools.SetActive(newPage.gameObject, false);
                    idx = 0;
                }
                // Slots are found by "page/slot", e.g. "7/0". The page prefab must hold slots 0 to
                // 8 with bg, gold, jiage, leibie and item children and a storeitemclick. An
                // unknown part still uses up its slot, which stays as the prefab made it.
                string tag = string.Format("{1}/{0}", idx++, _page);
                CarPart cp = CarPartDB.GetPart(si.id);
                if (cp != null)
                {
                    Transform go = transform.Find(tag);
                    string name = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                    UISprite bg = go.Find("bg").GetComponent<UISprite>();
                    bg.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                    bg.spriteName = name;
                    // A positive price shows the code-0 sprite and the price; any other item shows
                    // the code-1 sprite and its gem cost.
                    if (si.price > 0)
                    {
                        FuckUtils.FetchControl<UISprite>(go, "gold").spriteName = ServerCodeDB.GetCodeInfo(0);
                        FuckUtils.FetchControl<UILabel>(go, "jiage").text = si.price + "";
                        go.GetComponent<storeitemclick>().price = si.price;
                    }
                    else
                    {
                        FuckUtils.FetchControl<UISprite>(go, "gold").spriteName = ServerCodeDB.GetCodeInfo(1);
                        FuckUtils.FetchControl<UILabel>(go, "jiage").text = si.gem + "";
                        go.GetComponent<storeitemclick>().gem = si.gem;
                    }
                    FuckUtils.FetchControl<UILabel>(go, "leibie").text = CarPartDB.GetPartType(cp.partType);
                    go.Find("item").GetComponent<UILabel>().text = cp.name;
                    go.GetComponent<storeitemclick>().goodid = cp.id;
                }
            }

        }
        
        yield return null;
    }

    public void Build()
    {
        int index = 0;
        // count includes entries that deserialize to null or have no car part, and pages is
        // derived from it.
        count = StoreDB.data.ToArray().Count;
        GameObject newPage = NGUITools.AddChild(gameObject, pagePrefab);
        Vector3 pagePt = newPage.transform.localPosition;
        pagePt.x = index * 930;
        newPage.transform.localPosition = pagePt;
        newPage.name = index + "";
        int idx = 0;
        foreach (Newtonsoft.Json.Linq.JObject ppio in StoreDB.data.ToArray())
        {
            StoreItem si = Newtonsoft.Json.JsonConvert.DeserializeObject<StoreItem>(ppio.ToString());
            if (si != null)
            {
                // After nine slots the page is finished; from page 2 on it is hidden before the
                // next one is made. Starting a seventh page stops the loop, so Build fills at most
                // 54 items and leaves later pages to BuildPage.
                if (idx > 0 && idx % 9 == 0)
                {
                    if (index > 1)
                    {
                        newPage.SetActive(false);
                    }
                    ++index;
                    if (index > 5)
                    {
                        break;
                    }
                    newPage = NGUITools.AddChild(gameObject, pagePrefab);
                    pagePt = newPage.transform.localPosition;
                    pagePt.x = index * 930;
                    newPage.transform.localPosition = pagePt;
                    newPage.name = index + "";
                    idx = 0;
                }
                string tag = string.Format("{1}/{0}", idx++, index);
                CarPart cp = CarPartDB.GetPart(si.id);
                if (cp != null)
                {
                    Transform go = transform.Find(tag);
                    string name = AssetDB.GetCarpartUrl(cp.imgAsset, cp.assetType);
                    UISprite bg = go.Find("bg").GetComponent<UISprite>();
                    bg.atlas = FuckUtils.GetAtlasByCarpartType(cp.partType);
                    bg.spriteName = name;
                    if (si.price > 0)
                    {
                        FuckUtils.FetchControl<UISprite>(go, "gold").spriteName = ServerCodeDB.GetCodeInfo(0);
                        FuckUtils.FetchControl<UILabel>(go, "jiage").text = si.price + "";
                        go.GetComponent<storeitemclick>().price = si.price;
                        // Zeroing the other currency leaves at most one of price and gem non-zero.
                        // storeitemclick checks price first.
                        go.GetComponent<storeitemclick>().gem = 0;
                    }
                    else
                    {
                        FuckUtils.FetchControl<UISprite>(go, "gold").spriteName = ServerCodeDB.GetCodeInfo(1);
                        FuckUtils.FetchControl<UILabel>(go, "jiage").text = si.gem + "";
                        go.GetComponent<storeitemclick>().gem = si.gem;
                        go.GetComponent<storeitemclick>().price = 0;
                    }
                    FuckUtils.FetchControl<UILabel>(go, "leibie").text = CarPartDB.GetPartType(cp.partType);
                    go.Find("item").GetComponent<UILabel>().text = cp.name;
                    go.GetComponent<storeitemclick>().goodid = cp.id;
                }
            }
            // Hides the current page from index 2 on, so after Build only pages 0 and 1 are
            // active.
            if (index > 1)
            {
                newPage.SetActive(false);
            }
        }
        // Ceiling of count over nine. For 20 items, 20/9 = 2 plus 1 for the remainder gives 3
        // pages; 18 items give exactly 2.
        pages = count / PAGE_COUNT + (count % PAGE_COUNT == 0 ? 0 : 1);
        GameStart.shangchengPanel.transform.Find("centerpeijian/yeshu").GetComponent<UILabel>().text = "1/" + pages;
    }
}

/*
 * A paged grid of upgradable parts. AddItem groups parts by partType, and flushGridVal counts the
 * visible parts (not equipped, level above 0). flushGridVal then builds one page child per
 * PAGE_COUNT visible parts and destroys any surplus pages. DoPage turns pages after a drag,
 * sharing the page field with the rebuild code. mScrollView must be found in OnEnable before
 * DoPage can run.
 */
using System.Collections.Generic;
using UnityEngine;

public class QianghuaItemGrid : MonoBehaviour
{
    public const int PAGE_COUNT = 12;
    /// <summary>
    /// The outer key is partType and the inner key is m_aid. Both are sorted, so visible parts are
    /// laid out by type and then aid, and a slot maps to the same part while the set is unchanged.
    /// </summary>
    public SortedDictionary<int, SortedList<int, AccEntity>> carparts = new SortedDictionary<int, SortedList<int, AccEntity>>();
    public GameObject pagePrefab;
    /// <summary>
    /// The drag distance along the scroll axis that turns a page. A value of 0 or less disables
    /// paging.
    /// </summary>
    public int nextPageThreshold = 50;
    public int page;
    /// <summary>
    /// Counts every added part, including equipped or level 0 ones that BuildPage skips; paging
    /// clamps its page count to the pages flushGridVal built.
    /// </summary>
    private int count = 0;
    private UIScrollView mScrollView;
    public List<Transform> transforms = new List<Transform>();
    /// <summary>
    /// Assigned to each SpringPanel that CenterOn starts, so it runs when centering finishes.
    /// </summary>
    public SpringPanel.OnFinished onFinished;
    private Vector3 panelCenter = Vector3.zero;
    void OnDragFinished()
    {
        // The scroll view keeps calling this hook even while the grid is disabled, hence the
        // check.
        if (!enabled) return;
        DoPage();
    }
    void OnEnable()
    {
        // Aligns the grid's x with the parent panel's current clip offset.
        Vector3 localPos = transform.localPosition;
        localPos.x = transform.parent.GetComponent<UIPanel>().clipOffset.x;
        transform.localPosition = localPos;
        // The drag hook is attached only once. Without a UIScrollView parent, the component
        // disables itself.
        if (mScrollView == null)
        {
            mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (mScrollView == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
                enabled = false;
                return;
            }
            mScrollView.onDragFinished = OnDragFinished;
        }
    }
    /// <summary>
    /// A positive drag delta goes back one page and a negative one goes forward. The page two steps
    /// behind the move is deactivated and the next one ahead is activated. For example, with count
    /// 30 the page count is 2 + 1 = 3. Moving forward from page 0 to 1 deactivates nothing (index
    /// -1) and activates page 2.
    /// </summary>
    public void DoPage()
    {
        Vector3[] corners = mScrollView.panel.worldCorners;
        panelCenter = (corners[2] + corners[0]) * 0.5f;
        mScrollView.currentMomentum = Vector3.zero;
        Transform arg = null;
        if (nextPageThreshold > 0f)
        {
            if (UICamera.currentTouch != null)
            {
                Vector2 totalDelta = UICamera.currentTouch.totalDelta;
                float dis = 0f;
                switch (this.mScrollView.movement)
                {
                    case UIScrollView.Movement.Horizontal:
                        dis = totalDelta.x;
                        break;
                    case UIScrollView.Movement.Vertical:
                        dis = totalDelta.y;
                        break;
                    default:
                        dis = totalDelta.magnitude;
                        break;
                }
                if (dis > (float)this.nextPageThreshold)
                {
                    page--;
                    if (page < 0)
                        page = 0;
                    else
                    {
                        // The page count rounds up and is clamped to the existing page children,
                        // because count also includes parts BuildPage skips.
                        int pagecount = (count / PAGE_COUNT) + (count % PAGE_COUNT == 0 ? 0 : 1);
                        pagecount = Mathf.Min(pagecount, transform.childCount);
                        int index = page + 2;
                        if (index <= (pagecount - 1))
                        {
                            transform.GetChild(index).gameObject.SetActive(false);
                        }
                        index = page - 1;
                        if (index >= 0)
                        {
                            transform.GetChild(index).gameObject.SetActive(true);
                        }
                    }
                    Debug.Log("last page:" + page);
                }
                else if (dis < (float)(-nextPageThreshold))
                {
                    page++;
                    int pagecount = (count / PAGE_COUNT) + (count % PAGE_COUNT == 0 ? 0 : 1);
                    pagecount = Mathf.Min(pagecount, transform.childCount);
                    // Reaching the last page clamps page without changing which pages are active.
                    if (page >= pagecount - 1)
                        page = pagecount - 1;
                    else
                    {
                        int index = page - 2;
                        if (index >= 0)
                        {
                            transform.GetChild(index).gameObject.SetActive(false);
                        }
                        index = page + 1;
                        if (index <= pagecount - 1)
                        {
                            transform.GetChild(index).gameObject.SetActive(true);
                        }
                    }
                    Debug.Log("next page:" + page);
                }
                else
                {
                    Debug.Log("curr page:" + page);
                }
                // A drag below the threshold still re-centers the current page.
                if(page<transform.childCount)
                {
                    arg = transform.GetChild(page);
                    CenterOn(arg, panelCenter);
                }

            }
        }
    }
    /// <summary>
    /// Converts the target and the panel centre into the panel's local space and springs the panel
    /// by their difference with strength 8. Axes the scroll view cannot move are zeroed, so the
    /// target ends up centred.
    /// </summary>
    private void CenterOn(Transform target, Vector3 panelCenter)
    {
        if (target != null && this.mScrollView != null && this.mScrollView.panel != null)
        {
            Transform transform = this.mScrollView.panel.cachedTransform;
            Vector3 targetPos = transform.InverseTransformPoint(target.position);
            Vector3 centerPos = transform.InverseTransformPoint(panelCenter);
            Vector3 delta = targetPos - centerPos;
            if (!this.mScrollView.canMoveHorizontally)
            {
                delta.x = 0f;
            }
            if (!this.mScrollView.canMoveVertically)
            {
                delta.y = 0f;
            }
            delta.z = 0f;
            SpringPanel.Begin(this.mScrollView.panel.gameObject, transform.localPosition - delta, 8f).onFinished = onFinished;
        }
    }
    /// <summary>
    /// Fills page _page, reusing the child named after the page or adding one from pagePrefab at x
    /// = _page * 320. start counts visible parts across all types, and only those with start in
    /// [startp, endp) fill slots. For example, page 1 covers starts 12 to 23, so start 14 goes to
    /// slot "1/2".
    /// </summary>
    protected void BuildPage(int _page)
    {
        int start = 0;
        int startp = _page * PAGE_COUNT;
        int endp = (_page + 1) * PAGE_COUNT;

        GameObject parent = null;
        Transform parentp = transform.Find(_page.ToString());
        if (parentp)
        {
            parent = parentp.gameObject;
        }
        else
        {
            parent = NGUITools.AddChild(gameObject, pagePrefab);
            parent.name = _page.ToString();
            parent.transform.localPosition = new Vector3(_page * 320, 0, 0);
        }
        // Each BuildPage call adds an entry here, and only Clear empties the list.
        transforms.Add(parent.transform);


        foreach (KeyValuePair<int, SortedList<int, AccEntity>> kvp in carparts)
        {
            foreach(KeyValuePair<int,AccEntity> kvp2 in kvp.Value)
            {
                if (kvp2.Value.m_equiped)
                {
                    continue;
                }
                if (AccEntity.getLevel(kvp2.Value.m_realacc)==0)
                {
                    continue;
                }
                // Slot paths are "page/slot", where slot is the index within the page.
                string path = string.Format("{1}/{0}", start - startp, _page);
                string purlAcc = AssetDB.GetCarpartUrl(kvp2.Value.m_acc.imgAsset, kvp2.Value.m_acc.assetType);
                Transform panelip = transform.Find(path);
                if (start >= startp && start < endp)
                {
                    panelip.GetComponent<BoxCollider>().enabled = true;
                    UISprite sprite = panelip.Find("item").GetComponent<UISprite>();
                    sprite.atlas = FuckUtils.GetAtlasByCarpartType(kvp2.Value.m_acc.partType);
                    sprite.spriteName = purlAcc;
                    QiangHuaPartItemEntityEvents qhpiee = panelip.GetComponent<QiangHuaPartItemEntityEvents>();
                    if (qhpiee != null)
                        qhpiee.setM_ae(kvp2.Value);
                    // The key is the part's aid followed by the role id as text. A stored 1 shows
                    // the "new" label.
                    if (PlayerPrefs.GetInt(kvp2.Value.m_aid.ToString() + Singleton<GameUser>.Instance.GetBasicRole.id.ToString()) == 1)
                    {
                        panelip.Find("new").GetComponent<UILabel>().gameObject.SetActive(true);
                    }
                    else
                    {
                        panelip.Find("new").GetComponent<UILabel>().gameObject.SetActive(false);
                    }

                    GameObject lev = panelip.Find("lvsebiaoqian").gameObject;
                    lev.SetActive(true);
                    lev.GetComponent<UISprite>().spriteName = kvp2.Value.levelSprite;
                    if (path == "1/11")
                        Debug.Log("1");
                }
                else if (start >= endp)
                {
                    // The break ends only this type's inner loop. The outer loop continues, but
                    // every later type breaks at its first visible part.
                    break;
                }
                start++;
            }
        }
        // Slots past the last visible part on this page are blanked and their colliders disabled
        // so they cannot be clicked. Slots the page prefab lacks are skipped.
        for (; start < endp; start++)
        {
            string path = string.Format("{1}/{0}", start - startp, _page);
            Transform panelip = transform.Find(path);
            if (panelip == null)
                continue;
            panelip.GetComponent<BoxCollider>().enabled = false;
            UISprite sprite = panelip.Find("item").GetComponent<UISprite>();
            sprite.spriteName = string.Empty;
            panelip.Find("yizhuanbei").GetComponent<UISprite>().enabled = false;
            panelip.Find("lvsebiaoqian").GetComponent<UISprite>().spriteName = string.Empty;
            panelip.Find("new").GetComponent<UILabel>().gameObject.SetActive(false);
            FuckUtils.FetchControl<UISlider>(panelip, "pb").gameObject.SetActive(false);
        }
        parent.SetActive(true);
    }
    /// <summary>
    /// Resets the data for a fresh fill. Page children remain until flushGridVal removes them.
    /// </summary>
    public void Clear()
    {
        carparts.Clear();
        count = 0;
        transforms.Clear();
    }
    public void AddItem(AccEntity ae)
    {
        int key = ae.m_acc.partType;
        if (!carparts.ContainsKey(key))
        {
            carparts[key] = new SortedList<int, AccEntity>();
        }
        // SortedList.Add throws ArgumentException if the same aid is added twice under one part
        // type.
        carparts[key].Add(ae.m_aid, ae);
        count++;
    }
    /// <summary>
    /// Rebuilds every page from carparts. The visibility rules here must match BuildPage's, or
    /// page_count and the filled slots disagree.
    /// </summary>
    public void flushGridVal()
    {
        int s = 0;
        foreach (KeyValuePair<int, SortedList<int, AccEntity>> kvp in carparts)
        {
            foreach (KeyValuePair<int, AccEntity> kvp2 in kvp.Value)
            {
                if (kvp2.Value.m_equiped)
                {
                    continue;
                }
                if (AccEntity.getLevel(kvp2.Value.m_realacc)==0)
                {
                    continue;
                }
                s++;
            }
        }
        // With no visible parts, the grid deactivates itself and the NoneTip is shown instead.
        if (s == 0)
        {
            GameStart.qiangHua.transform.Find("0itemright/NoneTip").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            GameStart.qiangHua.transform.Find("0itemright/NoneTip").gameObject.SetActive(false);
            gameObject.SetActive(true);
        }
        int page_count = s / PAGE_COUNT + (s % PAGE_COUNT == 0 ? 0 : 1);
        // If the list shrank below the current page, page moves to the last page and the panel
        // re-centres. When s is 0, page becomes -1 and the UnityException that GetChild throws for
        // that index is swallowed.
        if (page >= page_count)
        {
            page = page_count - 1;
            try
            {
                Transform arg = transform.GetChild(page);
                CenterOn(arg, panelCenter);
            }
            catch (UnityException)
            {

            }
        }
        for (int i = 0; i < page_count; i++)
        {
            BuildPage(i);
        }
        // i is not incremented, because detaching a child lowers childCount. The loop ends once
        // exactly page_count children remain.
        for (int i = page_count; i < transform.childCount; )
        {
            Transform gobj = transform.GetChild(i);
            if (gobj != null)
            {
                gobj.parent = null;
                NGUITools.Destroy(gobj.gameObject);
            }
        }
    }
    /// <summary>
    /// Disables the xuanzhe button and clears the detail panels through QiangHuaDetail, then
    /// rebuilds the grid.
    /// </summary>
    public void Save()
    {
        FuckUtils.FetchControl<UIButton>(GameStart.qiangHua.transform, "0itemright/leftinfo/xuanzhe").isEnabled = false;
        QiangHuaDetail.NoneMin("0item");
        QiangHuaDetail.NoneDetail(null);
        QiangHuaDetail.NoneDetail(GameStart.qiangHua.transform.Find("centerinfo"));
        flushGridVal();
    }
}

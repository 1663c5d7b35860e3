/*
 * Recycles a small pool of item objects under an NGUI grid so that one scroll view can show a long
 * list. Init builds just enough prefab copies to span the panel's clip region plus one.
 * SetDelegate stores the item callback and fills every pooled item. LateUpdate then moves
 * whichever end item has left view to the opposite end. Each pooled object's name holds the data
 * index it currently shows, and that name is parsed back for the callback. With pageType set, a
 * finished drag steps the page past a threshold and springs the panel onto the child named after
 * the page.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(UIGrid))]
public class UILoopScroll : MonoBehaviour
{
	/// <summary>
	/// Receives a pooled item and the data index it now displays, each time that item is refilled.
	/// </summary>
	public delegate void OnItemChange(GameObject go, int index);

	public GameObject prefab;
	
	/// <summary>
	/// Cell width, cell height, then 0/1 flags for horizontal and vertical arrangement. Multiplying
	/// by the flags confines LateUpdate's step to the grid's axis.
	/// </summary>
	private Vector4 m_posParam;
	private Transform m_cachedTransform;
	/// <summary>
	/// Index bounds that stop recycling at either end of the data; UpdateListItem sets them.
	/// </summary>
	private int m_startIndex = 0;
	private int m_MaxCount = 0;
	private OnItemChange m_pItemChangeCallBack = null;
	private List<UIWidget> m_itemList = new List<UIWidget>();
	
	private UIScrollView m_scrollView;
	private UIGrid m_grid;
	
	/// <summary>
	/// Captured in Awake and restored by every Init, so a rebuilt list starts from its initial
	/// scroll position.
	/// </summary>
	private Vector3 _svPos;
	private Vector2 _svOffset;

	/// <summary>
	/// Lets Init run Awake early without the setup running twice.
	/// </summary>
	private bool awaked = false;
	
	public bool pageType = false; //支持滑动分页
	public int page = 0;
	public int pages = 0;
	public int nextPageThreshold = 50;
	public SpringPanel.OnFinished onFinished;
	private Vector3 panelCenter = Vector3.zero;
	public int itemCount = 0;
	
	public object data;//标记loop动态数据

	void Awake()
	{
		if (awaked)
		{
			return;
		}
		awaked = true;
		
		m_cachedTransform = transform;

		// The parent must carry a UIScrollView with a UIPanel, or the calls below throw on null.
		m_scrollView = m_cachedTransform.parent.GetComponent<UIScrollView>();
		m_scrollView.GetComponent<UIPanel>().cullWhileDragging = true;
		// Replaces any drag-finished handler already assigned to the scroll view.
		m_scrollView.onDragFinished = OnDragFinished;

		m_grid = GetComponent<UIGrid>();
		
		float x = m_grid.cellWidth;
		float y = m_grid.cellHeight;
		// For a horizontal grid with 100x80 cells this is (100, 80, 1, 0).
		m_posParam = new Vector4(x, y, m_grid.arrangement == UIGrid.Arrangement.Horizontal ? 1 : 0, m_grid.arrangement == UIGrid.Arrangement.Vertical ? 1 : 0);
		
		_svPos = m_scrollView.transform.localPosition;
		_svOffset = m_scrollView.GetComponent<UIPanel>().clipOffset;
	}

	private void OnDragFinished()
	{
		//自动归位
		if (!enabled)return;
		if (pageType)
		{
			DoPage();
		}
	}

    public void Init(int itemCount)
    {
		if (awaked == false)
			Awake();
		
        m_itemList.Clear();
        // Always reads child 0, so the loop ends only as each destroy detaches its child. Every
        // child is removed, not just pooled items.
        while (m_cachedTransform.childCount > 0)
        {
            NGUITools.Destroy(m_cachedTransform.GetChild(0).gameObject);
        }
		
		m_scrollView.transform.localPosition = _svPos;
		m_scrollView.GetComponent<UIPanel>().clipOffset = _svOffset;

		this.itemCount = itemCount;
		
		if (pageType)
		{
			page = 0;
			// In paging mode each item is one page.
			pages = itemCount;
		}
		
        // With no items the pool stays empty and the grid is not repositioned.
        if (itemCount == 0) return;

		int line = 0;
		UIPanel panel = m_scrollView.GetComponent<UIPanel>();
		if (m_grid.arrangement == UIGrid.Arrangement.Horizontal)
		{
			// A 500-wide clip with 120-wide cells truncates 4.16 to 4, then adds one, giving 5
			// items.
			line = (int)(panel.baseClipRegion.z / m_grid.cellWidth) + 1;
		}
		else
		{
			line = (int)(panel.baseClipRegion.w / m_grid.cellHeight) + 1;
		}
		
        // Never creates more objects than there are data items.
        int count = itemCount >= line ? line : itemCount;
        for (int i = 0; i < count; ++i)
        {
            GameObject go = NGUITools.AddChild(gameObject, prefab);
            go.name = i.ToString();
        }

        // Adds a UIWidget where missing, because recycling relies on its isVisible and Invalidate.
        for (int i = 0; i < m_cachedTransform.childCount; ++i)
        {
            Transform child = m_cachedTransform.GetChild(i);
            UIWidget widget = child.GetComponent<UIWidget>();
            if (widget == null)
            {
                widget = child.gameObject.AddComponent<UIWidget>();
            }

            widget.name = m_itemList.Count.ToString();
            m_itemList.Add(widget);
        }

        // UIGrid lays out the new children on its next update.
        m_grid.repositionNow = true;
		
    }
	
	private void DoPage()
	{
		Vector3[] corners = m_scrollView.panel.worldCorners;
		panelCenter = (corners[2] + corners[0]) * 0.5f;
		// Clears inertia so the spring alone decides where the panel stops.
		m_scrollView.currentMomentum = Vector3.zero;
		
		Transform target = null;
		
		// Paging happens only while a touch is tracked; otherwise nothing recenters.
		if (nextPageThreshold > 0.0f && UICamera.currentTouch != null)
		{
			// Check to see when the pan has finished to push to the next page
			Vector2 totalDelta = UICamera.currentTouch.totalDelta;
			
			float drag = 0f;
			switch (m_scrollView.movement)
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

			// With the default threshold 50, a drag of 60 goes back one page and -60 goes forward.
			// A drag of 30 keeps the page and just recenters it.
			if (drag > nextPageThreshold)
			{
				--page;
				if (page < 0)
				{
					page = 0;
				}
			}
			else if (drag < -nextPageThreshold)
			{
				++page;
				if (page >= pages - 1)
				{
					page = pages - 1;
				}
			}
			// Finds the direct child named after the page. That child exists only while a pooled
			// item shows that index; otherwise CenterOn does nothing.
			target = transform.Find(page.ToString());
			CenterOn(target, panelCenter);
		}
	}
	
	private void CenterOn(Transform target, Vector3 panelCenter)
	{
		if (target != null && m_scrollView != null && m_scrollView.panel != null)
		{
			Transform panelTrans = m_scrollView.panel.cachedTransform;
			Vector3 pos = panelTrans.InverseTransformPoint(target.position);
			Vector3 center = panelTrans.InverseTransformPoint(panelCenter);
			// Panel-space offset from center to target. The panel is moved by its negative, with
			// axes the scroll view cannot move zeroed.
			Vector3 offset = pos - center;
			if (!m_scrollView.canMoveHorizontally)
				offset.x = 0f;
			if (!m_scrollView.canMoveVertically)
				offset.y = 0f;
			offset.z = 0f;
			SpringPanel sp = SpringPanel.Begin(m_scrollView.panel.gameObject, panelTrans.localPosition - offset, 8.0f);
			sp.onFinished = onFinished;
		}
	}
		
    /// <summary>
    /// Renames the pool 0, 1, 2… and hides items at or beyond itemCount. It reports every item,
    /// hidden ones included.
    /// </summary>
    private void UpdateListItem()
    {
        m_startIndex = 0;
        m_MaxCount = itemCount;
		
        for (int i = 0; i < m_itemList.Count; ++i)
        {
            UIWidget widget = m_itemList[i];
            widget.name = i.ToString();
            widget.Invalidate(true);
            NGUITools.SetActive(widget.gameObject, i < itemCount);

            OnItemChangeMsg(widget.gameObject);
        }
    }

	public List<UIWidget> GetItemList()
	{
		return m_itemList;
	}
	
	/// <summary>
	/// Keeps pool order; an item without T contributes a null entry.
	/// </summary>
	public List<T> GetItemList<T>() where T:Component
	{
		List<T> result = new List<T>();
		foreach (UIWidget item in m_itemList)
		{
			result.Add(item.GetComponent<T>());
		}
		return result;
	}
	
	public List<T> GetItemListInChildren<T>() where T:Component
	{
		List<T> result = new List<T>();
		foreach (UIWidget item in m_itemList)
		{
			result.Add(item.GetComponentInChildren<T>());
		}
		return result;
	}

    void LateUpdate()
    {
        // Pins the grid to its parent's origin every frame, so only the panel scrolls.
        m_grid.transform.localPosition = Vector3.zero;
        if (m_itemList.Count <= 1) return;

        int time1 = -1, time2 = -1;
        int xy = 0;
        int dir = 0;
		// Recycles only when exactly one end of the pool is visible, at most one item per frame.
		bool visible1 = m_itemList[0].isVisible;
		bool visible2 = m_itemList[m_itemList.Count - 1].isVisible;
		
		if(visible1 == visible2)
			return;
		
		// With the first item visible, the last moves one cell before it (left or up). With the
		// last visible, the first moves one cell after it.
		xy = m_grid.arrangement == UIGrid.Arrangement.Horizontal ? -1 : 1;
        if (visible1)
        {
            time1 = m_itemList.Count - 1;
            time2 = 0;
            dir = 1 * xy;
        }
        else if(visible2)
        {
            time1 = 0;
            time2 = m_itemList.Count - 1;
            dir = -1 * xy;
        }

        // Data indices are read back from object names.
        int movedIndex = int.Parse(m_itemList[time1].gameObject.name);
        int edgeIndex = int.Parse(m_itemList[time2].gameObject.name);

        // Once the edge item shows m_startIndex or m_MaxCount - 1, nothing moves and panel
        // clamping resumes. For example, with 20 items an edge named 19 stops it.
        if (edgeIndex <= m_startIndex || edgeIndex >= m_MaxCount - 1)
        {
            m_scrollView.restrictWithinPanel = true;
            return;
        }
		

		// Clamping is off while recycling, so the panel can scroll beyond the pool's current
		// extent.
		m_scrollView.restrictWithinPanel = false;

        UIWidget widget = m_itemList[time1];
        Vector3 position = new Vector2(dir * m_posParam.x * m_posParam.z, dir * m_posParam.y * m_posParam.w);
        widget.cachedTransform.localPosition = m_itemList[time2].cachedTransform.localPosition + position;

        // Keeps m_itemList in screen order, with the moved item as the new first or last entry.
        m_itemList.RemoveAt(time1);
        m_itemList.Insert(time2, widget);

        // The moved item takes the index beside the edge: edge 5 gives 4 when moved before, 6 when
        // moved after.
        int index = movedIndex > edgeIndex ? edgeIndex - 1 : edgeIndex + 1;
        widget.name = index.ToString();

        OnItemChangeMsg(widget.gameObject);
    }

    /// <summary>
    /// Until this runs after Init, m_MaxCount is 0 and LateUpdate never recycles.
    /// </summary>
    public void SetDelegate(OnItemChange _onItemChange = null)
    {
        m_pItemChangeCallBack = _onItemChange;
        UpdateListItem();
    }

    void OnItemChangeMsg(GameObject go)
    {
        // Throws if the name is not an integer; the pool's names always are.
        int index = int.Parse(go.name);

        if (m_pItemChangeCallBack != null)
        {
            m_pItemChangeCallBack(go, index);
        }
    }
}

/*
 * Builds a ranking list under an NGUI grid from RankItem entries and keeps only the rows near the
 * visible window active while the list scrolls. OnEnable reads the scroll view's clip height and
 * the prefab sprite size, clears old grid children and the item list, and for a nonzero mapid
 * sends a RequestRanks after storing itself in the static request field. The reply fills the list
 * through AddItem, and BuildItem then creates one prefab row per item, fills its labels and
 * buttons, and deactivates every row past the first m_needItemCount. Update runs while the scroll
 * view has vertical momentum and switches rows on or off by how many item heights the clip has
 * moved from its starting y.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 实现动态排行榜列表的虚拟技术
/// </summary>
public class CycleGrid : MonoBehaviour {
    /// <summary>
    /// Map whose ranks are requested on enable; 0 skips the request. The value is also copied into
    /// each row's challenge and info buttons.
    /// </summary>
    public int mapid;
	//UIScrollView，用于处理Scrolling功能。
	public UIScrollView m_scrollView;
	//UIGrid，用于自动换行。
	public UIGrid m_grid;
    //预制件
    public GameObject m_prefab;

	//UIScrollView的区域高度。
	protected float m_clipHeight;
	//纵向需要放到项数量。
	protected int m_needItemCount;
	//Item宽度。
	protected float m_itemWidth;
	//Item高度。
	protected float m_itemHeight;
	//裁切区域在y轴上的偏移，用于检测滚动的距离。
	protected float m_yOffset;
	//上次滚动的距离。
	protected int m_lastOffset;
	//模拟Bounds使之忽略实际的Gameobject的隐藏或显示。
	protected Bounds cachedBounds;
    /// <summary>
    /// 排行版项存储列表。
    /// </summary>
    protected List<RankItem> items = new List<RankItem>();
    /// <summary>
    /// The list waiting for the ranks it asked for; ReturnRanks hands the reply to it.
    /// </summary>
    public static CycleGrid request;

	public CycleGrid() {

	}

    void OnDragFinished()
    {
    }
	void OnEnable()
    {
        // Returns before any setup unless the user status is INITED, so nothing is cleared or
        // requested earlier.
        if (Singleton<GameUser>.Instance.Status != UserStatus.INITED) return;

		// Only a scroll view that was already assigned is reset; a missing one is looked up in the
		// parents instead.
		if (m_scrollView == null) m_scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
		else m_scrollView.ResetPosition();
		
		// Both checks disable the component, which also keeps Update from running, because Update
		// reads m_scrollView.
		if (m_prefab == null) {
			Debug.LogWarning(GetType() + " requires prefabs on object in order to work", this);
			enabled = false;
			return;
		}
		if (m_scrollView == null) {
			Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
			enabled = false;
			return;
		}

        m_scrollView.transform.localPosition=new Vector3(0,57,0);
		m_grid = GetComponent<UIGrid>();
		m_grid.transform.localPosition = Vector3.zero;
		// The panel is refreshed before finalClipRegion is read, so the clip values below come
		// from the updated panel.
		m_scrollView.panel.Refresh();
		var clip = m_scrollView.panel.finalClipRegion;
		// finalClipRegion.w is the clip height, so w*0.5*2 gives w back: 600 stays 600. With no
		// clipping (w is 0), Screen.height is doubled instead: 720 gives 1440.
		m_clipHeight = (clip.w == 0f ? Screen.height : clip.w*0.5f) * 2f;
		
		var item = m_prefab.GetComponent<UISprite>();
		m_itemWidth = item.width;
		m_itemHeight = item.height;
		// Rows that fit fully, plus two, truncated: a clip of 600 and a sprite height of 80 give
		// 7.5 + 2 = 9.5, so 9 rows.
		m_needItemCount = (int)(m_clipHeight/item.height + 2f);
		// Starting clip y. Update measures the scroll distance against this value.
		m_yOffset = clip.y;
		
		Debug.Log("scrollview 裁剪区域高度:" + m_clipHeight
		          + " need item:" + m_needItemCount
		          + " clip.y:" + clip.y, this);
		
		//清除之前添加到grid的子节点，如果不加这段重新开始游戏会在item区域出现残留的子节点。
		while (m_grid.transform.childCount > 0) {
			// Detaching each child before destroying it lowers childCount on every pass, so the
			// loop ends.
			var child = m_grid.transform.GetChild(0);
			child.parent = null;
			NGUITools.DestroyImmediate(child.gameObject);
		}

        // Emptied before the request goes out, so the reply's AddItem calls start from an empty
        // list.
        items.Clear();
        //向服务器请求最新数据
        if (mapid != 0)
        {
            gnet.RequestRanks paihang = new gnet.RequestRanks();
            paihang.mapid = mapid;
            Debug.Log("request mapid:" + mapid);
            // Only one list waits at a time; enabling another CycleGrid replaces this reference.
            request = this;
            MainStart.manager.SendProtocol(paihang);
        }
        m_scrollView.onDragFinished = OnDragFinished;
    }
    /// <summary>
    /// 添加元素到列表
    /// </summary>
    /// <param name="item">RankItem</param>
    public void AddItem(RankItem item)
    {
        // Only stores the entry; no row exists until BuildItem runs.
        items.Add(item);
    }

    /// <summary>
    /// 构建显示列表项
    /// </summary>
	public void BuildItem()
    {
		//清除之前的滚动的缓存减少计算。
		m_scrollView.currentMomentum = Vector3.zero;
		
		// Rebuild 所有数据项.
		for (int i = 0; i < items.Count; i++)
        {
			//增加Item到Grid上。
			//注：必须指出NGUITools.AddChild内部会调用NGUITools.AddWidget ->Reposition( Grid.Reposition )
			var go = NGUITools.AddChild(m_grid.gameObject, m_prefab);
			// Row i is named after its index and placed i cells down: with a cellHeight of 100,
			// row 3 sits at y = -300.
			go.name = i.ToString();
			go.transform.localPosition = new Vector3(0, -i * m_grid.cellHeight);

            FuckUtils.FetchControl<UILabel>(go.transform, "paiming").text = items[i].rank.ToString();
            FuckUtils.FetchControl<UILabel>(go.transform, "shijian").text = Utils.FormatTime(items[i].time);
            FuckUtils.FetchControl<UILabel>(go.transform, "wanjiaming").text = items[i].name;

            //增加挑战按钮事件
            tiaozhanclick tz = go.transform.Find("info/tiaozhan").GetComponent<tiaozhanclick>();
            // The challenge button receives the row's uid and this list's mapid. The info button
            // below also receives the nickname.
            if (tz != null)
            {
                tz.uid = items[i].uid;
                tz.mapid = mapid;
            }
            //详细信息
            xinxiclick nn = go.transform.Find("info/xinxi").GetComponent<xinxiclick>();
            if (nn != null)
            {
                nn.mapid = mapid;
                nn.uid = items[i].uid;
                nn.nickname = items[i].name;
            }
        }
		
		//构建完毕缓存初始边界。			
		cachedBounds = m_scrollView.bounds;
		Debug.Log("cachebound height:" + cachedBounds.max.y 
		          + " ," + cachedBounds.min.y);
		
		//初始显示。
		for (int i = 0; i < items.Count; i++)
        {
			// Grid child i is taken to be row i, so the grid must hold at least items.Count
			// children in build order.
			var go = m_grid.transform.GetChild(i).gameObject;
			//只需要开头多余的Item，其它隐藏。
			if (i >= m_needItemCount)
				go.SetActive(false);
        }
    }

    /// <summary>
    /// 利用滚动时的偏移移掉看不见的Item
    /// </summary>
    void Update()
    {
        // No vertical momentum means no scrolling this frame, so the row states stay as they are.
        if (m_scrollView.currentMomentum.y == 0) return;
		var clip = m_scrollView.panel.finalClipRegion;
		
		// The scroll distance is turned into whole rows. With m_yOffset 0, clip.y -250 and a
		// height of 80, the offset is 250 and itemOffset is 3. With m_needItemCount 9, rows 1 to
		// 12 are active and the others are hidden.
		var offset = m_yOffset - clip.y;
		//一次滚动的偏移小于一项的高度，无需处理。
		var itemOffset = (int)(offset / m_itemHeight);
		// A move of less than one item height truncates to 0 and changes nothing.
		if (itemOffset == 0) 
			return;
		for (int i = 0; i < items.Count; i++) {
			var go = m_grid.transform.GetChild(i).gameObject;
			//偏移的Item立即隐藏，从另端冒出的显示。
			if (i < itemOffset - 2 || i > itemOffset + m_needItemCount) {
				go.SetActive(false);
			}
			else {
				go.SetActive(true);
			}
		}
    }
}

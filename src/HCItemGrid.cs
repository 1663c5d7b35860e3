/*
 * Lays out AccEntity items as horizontal pages of PAGE_COUNT slots under this object, and steps
 * between pages by drag distance on a parent NGUI UIScrollView. Callers fill it in three steps:
 * Clear, then AddItem for each entity, then Save. Save builds every page with BuildPage and
 * destroys any surplus page objects. Items are ordered by part type key, then by aid, and a
 * running index gives each item its page and slot. DoPage runs when a drag ends: it shifts the
 * page number, keeps only the current page and its neighbours active, and CenterOn springs the
 * panel onto that page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

	public class HCItemGrid : MonoBehaviour
	{
		public const int PAGE_COUNT = 12;
		public GameObject pagePrefab;
		/// <summary>
		/// Items grouped by partType, each group keyed by aid; both levels sort ascending, and that
		/// order fixes where every item lands across the pages.
		/// </summary>
		public SortedDictionary<int, SortedList<int, AccEntity>> carparts = new SortedDictionary<int,SortedList<int, AccEntity>>();
		public int page = 0;
		/// <summary>
		/// Drag distance along the scroll axis needed to change page; zero or below turns paging
		/// off in DoPage.
		/// </summary>
		public int nextPageThreshold = 50;
		public List<Transform> transforms = new List<Transform>();
		/// <summary>
		/// Number of items added since the last Clear; page counts come from it by ceiling
		/// division.
		/// </summary>
		private int count = 0;
		private UIScrollView mScrollView;
		private Vector3 panelCenter = Vector3.zero;
		/// <summary>
		/// Passed on to each SpringPanel that CenterOn starts.
		/// </summary>
		public SpringPanel.OnFinished onFinished;
		
		void OnDragFinished ()
		{
			if (enabled) DoPage();
		}
		
		void OnEnable()
		{
			if (mScrollView == null)
			{
				// The scroll view is looked up only once, and assigning onDragFinished replaces
				// any handler already set on it.
				mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);

				if (mScrollView == null)
				{
					Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
					enabled = false;
				}
				else mScrollView.onDragFinished = OnDragFinished;
			}
		}
		
		public void DoPage()
		{
			Vector3[] corners = mScrollView.panel.worldCorners;
			// The midpoint of the bottom-left and top-right world corners is the centre of the
			// visible panel.
			panelCenter = (corners[2] + corners[0]) * 0.5f;
			// Momentum is cleared so the scroll view does not keep coasting against the spring
			// started below.
			mScrollView.currentMomentum = Vector3.zero;
			
			Transform trans = null;
			
			// Without a current touch there is no drag delta, so neither a page change nor
			// recentering happens.
			if (nextPageThreshold > 0f && UICamera.currentTouch != null)
			{
				Vector2 totalDelta = UICamera.currentTouch.totalDelta;
				float totalMoment = 0f;
				
				switch (mScrollView.movement)
				{
				case UIScrollView.Movement.Horizontal:
					totalMoment = totalDelta.x;
					break;
					
				case UIScrollView.Movement.Vertical:
					totalMoment = totalDelta.y;
					break;
					
				default:
					totalMoment = totalDelta.magnitude;
					break;
				}
				
				// A positive move (a rightward or upward drag) goes back a page, and a negative
				// one goes forward.
				if (totalMoment > nextPageThreshold)
				{
					--page;
					
					if (page < 0)
						page = 0;
					else
					{
						// Ceiling of count / PAGE_COUNT, e.g. 25 items give 2 + 1 = 3 pages.
						int pageSum = count/PAGE_COUNT + (count % PAGE_COUNT==0?0:1);
						// Going back from page p+1 to p, page p+2 leaves the neighbour window and
						// page p-1 enters it.
						int index = page + 2;
						if(index <= pageSum - 1)
							transform.GetChild(index).gameObject.SetActive(false);
						index = page - 1;
						if(index >= 0)
							transform.GetChild(index).gameObject.SetActive(true);
					}
					
					Debug.Log("last page:" + page);
				}
				else if (totalMoment < -nextPageThreshold)
				{
					++page;
					int pageSum = count/PAGE_COUNT + (count % PAGE_COUNT==0?0:1);
					// Stepping onto or past the last page clamps to it and leaves page activity as
					// it was.
					if (page >= pageSum - 1)
						page = pageSum - 1;
					else
					{
						// Mirrors the backward case: page p-2 leaves the window and page p+1
						// enters it.
						int index = page - 2;
						if(index >= 0)
							transform.GetChild(index).gameObject.SetActive(false);
						index = page + 1;
						if(index <= pageSum - 1)
							transform.GetChild(index).gameObject.SetActive(true);
					}
					
					Debug.Log("next page:" + page);
				}
				else
				{
					Debug.Log("curr page:" + page);
				}
				
				// Uses the page number as the child index, so child i must be page i.
				trans = transform.GetChild(page);
				CenterOn(trans, panelCenter);
			}
		}
		
		void CenterOn (Transform target, Vector3 panelCenter)
		{
			if (target != null && mScrollView != null && mScrollView.panel != null)
			{
				Transform panelTrans = mScrollView.panel.transform;
				// Both points are converted into panel space, and their difference is how far the
				// panel must shift; the shift is zeroed on any axis the view cannot scroll.
				Vector3 pos = panelTrans.InverseTransformPoint(target.position);
				Vector3 offset = panelTrans.InverseTransformPoint(panelCenter);
				Vector3 delta = pos - offset;
				
				if (!mScrollView.canMoveHorizontally)
					delta.x = 0f;
				if (!mScrollView.canMoveVertically)
					delta.y = 0f;
				delta.z = 0f;
				
				float springStrength = 8f;
				// Strength 8 sets how quickly SpringPanel moves the panel to the target.
				SpringPanel sp = SpringPanel.Begin(mScrollView.panel.gameObject, (panelTrans.localPosition) - delta, springStrength);
				sp.onFinished = onFinished;
			}
		}
		
		protected void BuildPage(int _page)
		{			
			int itemIndex = 0;
			// Global item indices this page covers, e.g. page 1 covers indices 12 to 23.
			int page_first = _page * PAGE_COUNT;
			int page_last = (_page + 1) * PAGE_COUNT;
			
			GameObject pageObj = null;
			// Page objects are named by page number and reused if present; new ones are placed 320
			// units apart along x.
			Transform child = transform.Find(_page.ToString());
			if(child)
			{
				pageObj = child.gameObject;
			}
			else
			{
				pageObj = NGUITools.AddChild(gameObject, pagePrefab);
				pageObj.name = _page.ToString();
				pageObj.transform.localPosition = new Vector3(_page * 320f, 0, 0);
			}
			transforms.Add(pageObj.transform);

			// Walks every item in sorted order and counts indices. Only in-range items fill slots
			// found at "page/slot", so the page prefab needs children named 0 to PAGE_COUNT-1.
			foreach(KeyValuePair<int, SortedList<int, AccEntity>> carpart in carparts)
			{
				foreach(KeyValuePair<int, AccEntity> entity in carpart.Value)
				{
					AccEntity ae = entity.Value;
					
					if(itemIndex >= page_first && itemIndex < page_last)
					{
						string path = string.Format("{1}/{0}", itemIndex-page_first, _page);
						string url = AssetDB.GetCarpartUrl (ae.m_acc.imgAsset, ae.m_acc.assetType);
						
						Transform item = transform.Find(path);
						item.GetComponent<BoxCollider>().enabled = true;
						UISprite sprite = item.Find("item").GetComponent<UISprite>();
						sprite.atlas= FuckUtils.GetAtlasByCarpartType(ae.m_acc.partType);
						sprite.spriteName = url;
						
						HCPartItemEvents events = item.GetComponent<HCPartItemEvents>();
						if(events!= null)
						{
							events.m_ae = ae;
							UIToggle toggle = events.transform.Find("Toggle").GetComponent<UIToggle>();
							toggle.gameObject.SetActive(true);
							if(toggle != null)
							{
								toggle.isChecked = false;
							}
							events.selected = false;
						}
						
						if(ae.m_equiped)
							item.Find("yizhuanbei").GetComponent<UISprite>().enabled = true;
						else
							item.Find("yizhuanbei").GetComponent<UISprite>().enabled = false;
						// A stored 1 under aid plus role id marks the item as new;
						// HCPartItemEvents deletes that key when the item is tapped or
						// long-pressed.
						if(PlayerPrefs.GetInt(ae.m_aid.ToString()+Singleton<GameUser>.Instance.GetBasicRole.id.ToString()) == 1)
							item.Find("new").GetComponent<UILabel>().gameObject.SetActive(true);
						else
							item.Find("new").GetComponent<UILabel>().gameObject.SetActive(false);
						
						item.Find("lvsebiaoqian").GetComponent<UISprite>().spriteName = ae.levelSprite;

						if(ae.m_acc.partType == (int)CarPartType.BATTERY)
						{	
							UISlider pb = FuckUtils.FetchControl<UISlider>(item, "pb");
							if(pb != null)
							{
								pb.gameObject.SetActive(true);
								// Fill ratio is (max + maxPower) / maxPower, e.g. max -20 with
								// maxPower 100 gives 0.8.
								pb.value = (ae.property["max"] + ae.m_acc.maxPower)/ae.m_acc.maxPower;
							}
						}
						else
							FuckUtils.FetchControl<UISlider>(item, "pb").gameObject.SetActive(false);
					}
					else if(itemIndex >= page_last)
					{
						// This break leaves only the inner loop; later type groups are still
						// walked but break at their first item.
						break;
					}
					itemIndex++;
				}
			}
			
			// Slots left over on a short last page are emptied, and their colliders are turned off
			// so they cannot be clicked.
			if(itemIndex < page_last)
			{
				for(; itemIndex < page_last; itemIndex++)
				{
					string path = string.Format("{1}/{0}", itemIndex-page_first, _page);
					
					Transform item = transform.Find(path);
					item.GetComponent<BoxCollider>().enabled=false;
					UISprite sprite = item.Find("item").GetComponent<UISprite>();
					sprite.spriteName = string.Empty;
					item.transform.Find("yizhuanbei").GetComponent<UISprite>().enabled = false;
					item.Find("lvsebiaoqian").GetComponent<UISprite>().spriteName = string.Empty;
					item.Find("new").GetComponent<UILabel>().gameObject.SetActive(false);
					FuckUtils.FetchControl<UISlider>(item, "pb").gameObject.SetActive(false);
		
					HCPartItemEvents events = item.GetComponent<HCPartItemEvents>();
					if(events != null)
					{
						UIToggle toggle = events.transform.Find("Toggle").GetComponent<UIToggle>();
						if(toggle != null)
						{
							toggle.isChecked = false;
						}
						events.selected = false;
						toggle.gameObject.SetActive(false);
					}
				}
			}
			
			// Only the current page and its direct neighbours stay active.
			if (Mathf.Abs(_page - page) > 1)
				pageObj.SetActive(false);
			else
				pageObj.SetActive(true);
		}
		
		public void Clear()
		{
			// Resets only the data; existing page objects stay and are reused or destroyed by the
			// next Save.
			carparts.Clear();
			count = 0;
			transforms.Clear();
		}
		
		public void AddItem(AccEntity ae)
		{
			int type = ae.m_acc.partType;
			if(!carparts.ContainsKey(type))
			{
				carparts[type] = new SortedList<int, AccEntity>();
			}
			// SortedList.Add throws if the aid is already present in the same part type.
			carparts[type].Add(ae.m_aid, ae);
			++count;
		}
		
		public void Save()
		{
			int pageSum = count/PAGE_COUNT;
			pageSum += (count % PAGE_COUNT==0?0:1);
			// With no items, the grid hides and the NoneTip object two levels up is shown.
			if(pageSum == 0)
			{
				gameObject.SetActive(false);
				transform.parent.parent.Find("NoneTip").gameObject.SetActive(true);
			}
			else
			{
				gameObject.SetActive(true);
				transform.parent.parent.Find("NoneTip").gameObject.SetActive(false);
			}

			page = 0;
			if(pageSum > 0 && page >= pageSum)
			{
				page = pageSum - 1;
				Transform trans = transform.GetChild(page);
				CenterOn(trans, panelCenter);
			}
			
			if(transform.childCount >= 0)
			{
				// Recentres on page "0" using the panelCenter last computed by DoPage, which stays
				// zero until a drag has finished.
				Transform trans = transform.Find("0");
				CenterOn(trans, panelCenter);
			}
			
			for(int i = 0; i < pageSum; i++)
			{
				BuildPage(i);
			}
			// There is no increment here: detaching a page lowers childCount, so index i then
			// holds the next surplus page.
			for(int i = pageSum; i < transform.childCount; )
			{
				Transform trans = transform.GetChild(i);
				if(trans != null)
				{
					trans.parent = null;
					NGUITools.Destroy(trans.gameObject);
				}
			}
		}
	}

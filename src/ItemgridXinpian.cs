/*
 * Lays out a list of AccChip entries as pages of 12 slots inside an NGUI scroll view, each page a
 * child of this object placed 320 units apart on x. AddItem appends and Clear empties the list and
 * shows a hint. Save builds or reuses one child per page, fills its slots from ChipDB, blanks the
 * rest and destroys surplus pages. After each drag, DoPage steps one page when the drag passes
 * nextPageThreshold, keeps the neighbouring pages active and springs the panel to center the
 * current page.
 */
using System.Collections.Generic;
using UnityEngine;

public class itemgridXinpian : MonoBehaviour
{
	/// <summary>
	/// Slots per page; the paging math below writes 12 directly instead of reading this constant,
	/// so a change must touch both.
	/// </summary>
	public const int PAGE_COUNT = 12;

	public GameObject pagePrefab;

	public List<AccChip> chips = new List<AccChip>();

	/// <summary>
	/// Minimum drag, in the touch's totalDelta units, that DoPage treats as a page turn; zero or
	/// below turns paging and recentering off.
	/// </summary>
	public int nextPageThreshold = 50;

	/// <summary>
	/// Zero-based index of the current page; Save clamps it to the last page when the list shrinks.
	/// </summary>
	public int page;

	public Transform chipPanel;

	/// <summary>
	/// Grows only in AddItem and resets in Clear; page counts come from it, not from chips.Count.
	/// </summary>
	private int count;

	private UIScrollView mScrollView;

	public List<Transform> transforms = new List<Transform>();

	public SpringPanel.OnFinished onFinished;

	public GameObject[] activeFalseGO = new GameObject[0];

	/// <summary>
	/// World-space center of the scroll panel; only DoPage computes it, so before any drag it is
	/// Vector3.zero.
	/// </summary>
	private Vector3 panelCenter = Vector3.zero;

	private void OnDragFinished()
	{
		if (base.enabled)
		{
			DoPage();
		}
	}

	private void OnEnable()
	{
		if (mScrollView == null)
		{
			mScrollView = NGUITools.FindInParents<UIScrollView>(base.gameObject);
			if (mScrollView == null)
			{
				Debug.LogWarning(GetType() + " requires " + typeof(UIScrollView) + " on a parent object in order to work", this);
				base.enabled = false;
			}
			else
			{
				mScrollView.onDragFinished = OnDragFinished;
			}
		}
	}

	public void DoPage()
	{
		Vector3[] worldCorners = mScrollView.panel.worldCorners;
		panelCenter = (worldCorners[2] + worldCorners[0]) * 0.5f;
		mScrollView.currentMomentum = Vector3.zero;
		Transform transform = null;
		// Without a positive threshold or an active touch, the page stays as it is and the panel
		// is not recentered.
		if (nextPageThreshold > 0f && UICamera.currentTouch != null)
		{
			Vector2 totalDelta = UICamera.currentTouch.totalDelta;
			float drag = 0f;
			switch (mScrollView.movement)
			{
			case UIScrollView.Movement.Horizontal:
				drag = totalDelta.x;
				break;
			case UIScrollView.Movement.Vertical:
				drag = totalDelta.y;
				break;
			default:
				// A magnitude is never negative, so unrestricted movement can only step back a
				// page or stay.
				drag = totalDelta.magnitude;
				break;
			}
			// A positive drag along the axis steps back one page, and a negative drag steps
			// forward.
			if (drag > (float)nextPageThreshold)
			{
				page--;
				if (page < 0)
				{
					page = 0;
				}
				else
				{
					// Ceiling of count / 12: 25 chips give 2 + 1 = 3 pages.
					int pageCount = count / 12 + ((count % 12 == 0) ? 0 : 1);
					// Keeps pages page-1 through page+1 active: moving back from page 3 to page 2
					// hides child 4 and shows child 1.
					int pageIndex = page + 2;
					if (pageIndex <= pageCount - 1)
					{
						base.transform.GetChild(pageIndex).gameObject.SetActive(value: false);
					}
					pageIndex = page - 1;
					if (pageIndex >= 0)
					{
						base.transform.GetChild(pageIndex).gameObject.SetActive(value: true);
					}
				}
				Debug.Log("last page:" + page);
			}
			else if (drag < (float)(-nextPageThreshold))
			{
				page++;
				int pageCount = count / 12 + ((count % 12 == 0) ? 0 : 1);
				if (page >= pageCount - 1)
				{
					page = pageCount - 1;
				}
				else
				{
					// Mirrors the backward case: moving from page 1 to page 2 hides child 0 and
					// shows child 3.
					int pageIndex = page - 2;
					if (pageIndex >= 0)
					{
						base.transform.GetChild(pageIndex).gameObject.SetActive(value: false);
					}
					pageIndex = page + 1;
					if (pageIndex <= pageCount - 1)
					{
						base.transform.GetChild(pageIndex).gameObject.SetActive(value: true);
					}
				}
				Debug.Log("next page:" + page);
			}
			else
			{
				Debug.Log("curr page:" + page);
			}
			transform = base.transform.GetChild(page);
			CenterOn(transform, panelCenter);
		}
	}

	private void CenterOn(Transform target, Vector3 panelCenter)
	{
		// Converts both points into the panel's local space and moves the panel by their
		// difference, so the target lands on the center; axes the scroll view cannot move along
		// are zeroed.
		if (target != null && mScrollView != null && mScrollView.panel != null)
		{
			Transform cachedTransform = mScrollView.panel.cachedTransform;
			Vector3 targetPos = cachedTransform.InverseTransformPoint(target.position);
			Vector3 centerPos = cachedTransform.InverseTransformPoint(panelCenter);
			Vector3 delta = targetPos - centerPos;
			if (!mScrollView.canMoveHorizontally)
			{
				delta.x = 0f;
			}
			if (!mScrollView.canMoveVertically)
			{
				delta.y = 0f;
			}
			delta.z = 0f;
			SpringPanel springPanel = SpringPanel.Begin(mScrollView.panel.gameObject, cachedTransform.localPosition - delta, 8f);
			springPanel.onFinished = onFinished;
		}
	}

	protected void BuildPage(int _page)
	{
		int slot = 0;
		int firstSlot = _page * 12;
		int endSlot = (_page + 1) * 12;
		GameObject gameObject = null;
		// Reuses the child named after the page index, and creates one from pagePrefab only when
		// it is missing.
		Transform transform = base.transform.Find(_page.ToString() ?? "");
		if ((bool)transform)
		{
			gameObject = transform.gameObject;
		}
		else
		{
			gameObject = NGUITools.AddChild(base.gameObject, pagePrefab);
			gameObject.name = _page.ToString() ?? "";
			gameObject.transform.localPosition = new Vector3((float)_page * 320f, 0f, 0f);
		}
		transforms.Add(gameObject.transform);
		foreach (AccChip chip2 in chips)
		{
			// slot counts chips from the start of the list; only those in [firstSlot, endSlot) are
			// drawn, and the loop stops once past the page.
			if (slot >= firstSlot && slot < endSlot)
			{
				// Slots are found by page and local index: page 1, slot 14 gives path 1/2.
				string path = $"{_page}/{slot - firstSlot}";
				string chipId = string.Concat(chip2.id, string.Empty);
				Transform transform2 = base.transform.Find(path);
				transform2.GetComponent<BoxCollider>().enabled = true;
				UISprite component = transform2.Find("item").GetComponent<UISprite>();
				component.atlas = FuckUtils.GetAtlasByCarpartType(12);
				// A chip with no database entry is skipped before slot is incremented, so later
				// chips shift back one slot and the slot keeps its old contents.
				if (ChipDB.GetChip(chip2.id) != null)
				{
					component.spriteName = ChipDB.GetChip(chip2.id).image;
				}
				else
				{
					Debug.LogError("chip.id = " + chip2.id + " 没有找到对应的信息");
					continue;
				}
				ChipItemEntityEvents chipItemEntityEvents = transform2.GetComponent<ChipItemEntityEvents>();
				if (chipItemEntityEvents != null)
				{
					chipItemEntityEvents.m_ac = chip2;
					chipItemEntityEvents.cdp = chipPanel;
				}
				transform2.Find("lvsebiaoqian").GetComponent<UISprite>().spriteName = ChipDB.GetSprintName(ChipDB.GetChip(chip2.id).levelSprite);
				transform2.Find("count").GetComponent<UILabel>().text = string.Concat(chip2.chipCount, string.Empty);
				// The flag key is the chip id's text followed directly by the role id, with no
				// separator.
				if (PlayerPrefs.GetInt(chip2.id.ToString() + Singleton<GameUser>.Instance.GetBasicRole.id) == 1)
				{
					transform2.Find("new").GetComponent<UILabel>().gameObject.SetActive(value: true);
				}
				else
				{
					transform2.Find("new").GetComponent<UILabel>().gameObject.SetActive(value: false);
				}
			}
			else if (slot >= endSlot)
			{
				break;
			}
			slot++;
		}
		// Blanks and disables the slots after the last drawn chip: with 15 chips, page 1 fills
		// local slots 0 to 2 and clears 3 to 11.
		for (; slot < endSlot; slot++)
		{
			string path2 = $"{_page}/{slot - firstSlot}";
			Transform transform3 = base.transform.Find(path2);
			transform3.GetComponent<BoxCollider>().enabled = false;
			transform3.Find("item").GetComponent<UISprite>().spriteName = string.Empty;
			transform3.Find("lvsebiaoqian").GetComponent<UISprite>().spriteName = string.Empty;
			transform3.Find("count").GetComponent<UILabel>().text = string.Empty;
			transform3.Find("new").GetComponent<UILabel>().gameObject.SetActive(value: false);
		}
		gameObject.SetActive(value: true);
		if (chips.Count > 0)
		{
			showHint(isShow: false);
		}
	}

	public void Clear()
	{
		chips.Clear();
		count = 0;
		showHint(isShow: true);
		transforms.Clear();
	}

	public void showHint(bool isShow)
	{
		GameObject[] hintObjects = activeFalseGO;
		foreach (GameObject go in hintObjects)
		{
			NGUITools.SetActive(go, isShow);
		}
		// Showing the hint also resets the chip detail view and disables the querengaizao button;
		// hiding the hint re-enables neither.
		if (isShow && chipPanel != null)
		{
			ChipDetail component = chipPanel.GetComponent<ChipDetail>();
			component.NoneChip();
		}
		if (isShow)
		{
			GameStart.qiangHua.transform.Find("querengaizao").GetComponent<UIButton>().isEnabled = false;
		}
		NGUITools.SetActive(base.gameObject, !isShow);
	}

	public void AddItem(AccChip ac)
	{
		chips.Add(ac);
		count++;
	}

	public void Save()
	{
		int fullPages = count / 12;
		int extraPage = ((count % 12 == 0) ? 0 : 1);
		int pageCount = fullPages + extraPage;
		if (pageCount == 0)
		{
			showHint(isShow: true);
			return;
		}
		if (page >= pageCount)
		{
			page = pageCount - 1;
			Transform transform = base.transform.GetChild(page);
			CenterOn(transform, panelCenter);
		}
		for (int i = 0; i < pageCount; i++)
		{
			BuildPage(i);
		}
		// j never advances: detaching each child lowers childCount, so the loop ends once only
		// pageCount children remain.
		int j = pageCount;
		while (j < base.transform.childCount)
		{
			Transform child = base.transform.GetChild(j);
			if (child != null)
			{
				child.parent = null;
				NGUITools.Destroy(child.gameObject);
			}
		}
	}
}

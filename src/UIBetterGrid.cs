/*
 * Lays the children of this transform out in one NGUI scroll row or column and switches off the
 * ones far outside the panel's visible area. CacheScrollView reads the direction from the nearest
 * parent UIPanel's UIScrollView, the sort methods reorder and place the children, and WrapContent
 * runs at Start and on every clip move to update which children are active. A sort must run before
 * WrapContent, since it sets mPanel and fills mChildren.
 */
using UnityEngine;

/// <summary>
/// 使用时需要Scroll View，需要绑定UIScrollView脚本，设置类型为Hoirzontal来水平滑动，为Vertical来垂直滑动，另外还需要此脚本
/// 子物体数量不限
/// 子物体以parent的（0，0）为起点向右排布，大小由item size决定
/// 可以动态添加子物体
/// 过程中不会克隆子物体，只执行动态加载和销毁
/// </summary>
[AddComponentMenu("NGUI/Interaction/BetterGrid")]
public class UIBetterGrid : MonoBehaviour
{
    public int itemSize = 100;

    public bool cullContent = true;

    Transform mTrans;
    UIPanel mPanel;
    UIScrollView mScroll;
    bool mHorizontal = false;
    BetterList<Transform> mChildren = new BetterList<Transform>();

    public virtual void Start()
    {
        SortBasedOnScrollMovement();
        WrapContent();
        if (mScroll != null)
        {
            // Replaces any existing onClipMove handler on the panel, so scrolling re-runs
            // WrapContent.
            mScroll.GetComponent<UIPanel>().onClipMove = OnMove;
            mScroll.restrictWithinPanel = true;
        }
    }

    protected virtual void OnMove(UIPanel panel) { WrapContent(); }

    [ContextMenu("Sort Based on Scroll Movement")]
    public void SortBasedOnScrollMovement()
    {
        if (!CacheScrollView()) return;

        mChildren.Clear();
        for (int i = 0; i < mTrans.childCount; ++i) mChildren.Add(mTrans.GetChild(i));

        if (mHorizontal) mChildren.Sort(UIGrid.SortHorizontal);
        else mChildren.Sort(UIGrid.SortVertical);

        ResetChildPositions();
    }

    [ContextMenu("Sort Alphabetically")]
    public void SortAlphabetically()
    {
        if (!CacheScrollView()) return;

        mChildren.Clear();
        for (int i = 0; i < mTrans.childCount; ++i) mChildren.Add(mTrans.GetChild(i));
        mChildren.Sort(UIGrid.SortByName);

        ResetChildPositions();
    }

    /// <summary>
    /// Returns false when the panel has no UIScrollView or its movement is neither Horizontal nor
    /// Vertical; the sort methods then leave the children untouched.
    /// </summary>
    protected bool CacheScrollView()
    {
        mTrans = transform;
        mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
        mScroll = mPanel.GetComponent<UIScrollView>();

        //根据滑动Type来选择变化方向
        if (mScroll == null) return false;
		
		if (mScroll.movement == UIScrollView.Movement.Horizontal) 
			mHorizontal = true;
		
        else if (mScroll.movement == UIScrollView.Movement.Vertical) mHorizontal = false;
        else return false;
        return true;
    }

    void ResetChildPositions()
    {

        // Child i goes i × itemSize to the right or down: with itemSize 100 the third child sits
        // at (200, 0, 0) or (0, -200, 0).
        for (int i = 0; i < mChildren.size; ++i)
        {
            Transform t = mChildren[i];
            //根据滑动Type来选择变化方向,缓存数据
            t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
        }
    }

    public void WrapContent()
    {
        float extents = itemSize * mChildren.size * 0.5f;
        Vector3[] corners = mPanel.worldCorners;

        for (int i = 0; i < 4; ++i)
        {
            Vector3 v = corners[i];
            // Panel corners are moved into this transform's space; corners[0] and corners[2] are
            // the bottom-left and top-right, and center is their midpoint.
            v = mTrans.InverseTransformPoint(v);
            corners[i] = v;
        }

        Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);

        if (mHorizontal)
        {
            // The visible range is widened by one item on each side so edge items stay active.
            float min = corners[0].x - itemSize;
            float max = corners[2].x + itemSize;

            for (int i = 0; i < mChildren.size; ++i)
            {
                Transform t = mChildren[i];
                float distance = t.localPosition.x - center.x;

                if (cullContent)
                {
                    distance += mPanel.clipOffset.x - mTrans.localPosition.x;
                    // A pressed child keeps its state so it is not switched off while being
                    // touched.
                    if (!UICamera.IsPressed(t.gameObject))
                        NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
                }
            }
        }
        else
        {
            float min = corners[0].y - itemSize;
            float max = corners[2].y + itemSize;

            for (int i = 0; i < mChildren.size; ++i)
            {
                Transform t = mChildren[i];
                float distance = t.localPosition.y - center.y;

                if (cullContent)
                {
                    distance += mPanel.clipOffset.y - mTrans.localPosition.y;
                    if (!UICamera.IsPressed(t.gameObject))
                        NGUITools.SetActive(t.gameObject, (distance > min && distance < max), false);
                }
            }
        }
    }

    protected virtual void UpdateItem(Transform item, int index) { }
}

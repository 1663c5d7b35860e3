/*
 * On click, plays the UIPlayTween of every ranking row and then the one on the nearest parent
 * UIPanel in reverse. Objects without such a tween are skipped.
 */
using UnityEngine;

public class closePaihang : MonoBehaviour {
	void OnClick()
	{
        UIGrid grid = FuckUtils.FetchControl<UIGrid>(GameStart.paimingPanel.gameObject, "center/sv/grid");
		foreach(Transform child in grid.transform)
		{
            UIPlayTween pt = child.gameObject.GetComponent<UIPlayTween>();
            if (pt != null)
            {
                pt.Play(false);
            }
		}
        UIPanel panel = NGUITools.FindInParents<UIPanel>(transform);
        if (panel != null)
        {
            UIPlayTween pt = panel.GetComponent<UIPlayTween>();
            if (pt != null)
            {
                pt.Play(false);
            }
        }
	}
}

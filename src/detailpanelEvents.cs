/*
 * Closes the enclosing panel by playing its UIPlayTween in reverse, resets the scdetailPanel
 * quantity label to 1, and refreshes the role's brief attributes.
 */
using UnityEngine;

public class detailpanelEvents : MonoBehaviour
{
    public void OnClick()
    {
        UIPanel pa = NGUITools.FindInParents<UIPanel>(transform);
        if (pa != null)
        {
            UIPlayTween ps = pa.GetComponent<UIPlayTween>();
            if (ps != null)
            {
                ps.Play(false);
            }
            GameStart.scdetailPanel.transform.FetchControl<UILabel>("ietm/shuliang").text = "1";
        }
        Singleton<GameUser>.Instance.FlushBriefAttribute();
    }
}

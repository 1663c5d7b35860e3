/*
 * Makes ranking rows expand and collapse one at a time. A click reverses the tweens of all sibling
 * rows and resets their flags, then plays this row's tween forward or back depending on clickFlag.
 * Dragging collapses every row, this one included.
 */
using UnityEngine;

public class paihangItemClickEvent : MonoBehaviour {
    /// <summary>
    /// 1 means the next click plays forward and -1 means it plays back.
    /// </summary>
    int clickFlag = 1;
    public void OnClick()
    {
        Transform parentTf = this.transform.parent;
        foreach (Transform item in parentTf)
        {
            if (item != this.transform)
            {
                UIPlayTween upt = item.gameObject.GetComponent<UIPlayTween>();
                if (upt != null)
                {
                    upt.Play(false);
                }
                // Every sibling must carry this component, because the GetComponent result is used
                // without a check.
                item.gameObject.GetComponent<paihangItemClickEvent>().clickFlag = 1;
            }
        }
        // In game mode 3, the info sprite is set to height 178 and the challenge button is hidden.
        if (Utils.gameMode == 3)
        {
            UISprite sometingsome = this.transform.Find("info").gameObject.GetComponent<UISprite>();
            if (sometingsome != null)
	        {
		     sometingsome.height = 178;
	        }
            this.transform.Find("info/tiaozhan").gameObject.SetActive(false);
        }
	     UIPlayTween pt = this.gameObject.GetComponent<UIPlayTween>();
         if (clickFlag==1 && pt!=null)
            {
                pt.Play(true);
            }
         if (clickFlag == -1 && pt != null)
         {
             pt.Play(false);
         }

        // Flips after each click: the first click plays forward and sets -1, the second plays back
        // and sets 1.
        clickFlag = clickFlag * -1;
    }

    void OnDrag(Vector2 delta)
    {
        Debug.Log("drag!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!");
        Transform parentTf = this.transform.parent;
        foreach (Transform item in parentTf)
        {
            UIPlayTween upt = item.gameObject.GetComponent<UIPlayTween>();
            if (upt != null)
            {
                upt.Play(false);
            }
            item.gameObject.GetComponent<paihangItemClickEvent>().clickFlag = 1;
        }
    }
}

/*
 * Makes sibling rows behave as an accordion: clicking a row collapses every other sibling and
 * toggles its own tween, and dragging collapses them all. clickFlag alternates between 1, meaning
 * the next click expands, and -1, meaning it collapses; collapsing a row from elsewhere resets it
 * to 1.
 */
using UnityEngine;

public class risaiClickEvent : MonoBehaviour
{
    private int clickFlag = 1;
	public void OnClick()
    {
        Transform risaiTransform = transform.parent;
        foreach (Transform child in risaiTransform)
        { 
            if(child!=transform){
                UIPlayTween uipt = child.gameObject.GetComponent<UIPlayTween>();
                if(uipt!=null){
                    uipt.Play(false);
                }
                // Each sibling must carry this component, because its clickFlag is written without
                // a null check.
                child.gameObject.GetComponent<risaiClickEvent>().clickFlag = 1;
            }
        }
        UIPlayTween uip = gameObject.GetComponent<UIPlayTween>();
        if (clickFlag == 1 && uip != null)
        {
            uip.Play(true);
        }
        if (clickFlag == -1 && uip != null)
        {
            uip.Play(false);
        }
        // The flag flips even when there is no tween; for example, 1 becomes -1 after an expand.
        clickFlag *= -1;
	}
    void OnDrag(Vector2 delta){
        Transform risaiTransform = transform.parent;
        foreach (Transform child in risaiTransform)
        {
            UIPlayTween uipt = child.gameObject.GetComponent<UIPlayTween>();
            if (uipt != null)
            {
                uipt.Play(false);
            }
            child.gameObject.GetComponent<risaiClickEvent>().clickFlag = 1;
        }
    }
	
}

/*
 * Plays one of two tweens when the attached UIToggle changes: open when it becomes checked and
 * move when it becomes unchecked.
 */
using UnityEngine;

public class ToggleLock : MonoBehaviour {
    public UIPlayTween open;
    public UIPlayTween move;

    public bool haveOpen = true;
    public bool haveMove = true;

    void OnSelect(bool flag)
    {

    }

    public void ToggleValueChange()
    {
        bool flag = GetComponent<UIToggle>().value;
        Debug.Log(open.gameObject.transform + " flag = " + flag);
        if (flag)
        {

            // haveOpen and haveMove decide whether each tween component is enabled before Play is
            // called.
            open.enabled = haveOpen;
            open.Play(true);
        }
        else
        {

            move.enabled = haveMove;
            move.Play(true);
        }
    }

}

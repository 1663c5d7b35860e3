/*
 * Plays the UIPlayTween on the same GameObject in reverse when clicked, and does nothing if that
 * object has no tween.
 */
using UnityEngine;

public class centerInfoClickEvent : MonoBehaviour
{

    public void OnClick()
    {
        UIPlayTween tween = gameObject.GetComponent<UIPlayTween>();
        if (tween != null)
        {
            tween.Play(false);
        }
    }
}

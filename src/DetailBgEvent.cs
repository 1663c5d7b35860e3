/*
 * A click finds the nearest parent UIPanel and plays its UIPlayTween backward; it does nothing if
 * either is missing.
 */
using UnityEngine;

public class DetailBgEvent : MonoBehaviour {

	void OnClick () {
        UIPanel detailPanel = NGUITools.FindInParents<UIPanel>(transform);
        if (detailPanel != null)
        {
            UIPlayTween playTween = detailPanel.GetComponent<UIPlayTween>();
            if (playTween != null)
            {
                playTween.Play(false);
            }
        }
	}
}

/*
 * Hides the parent object of this one when this object is clicked.
 */
using UnityEngine;

public class GZBack : MonoBehaviour {

    void OnClick()
    {
        transform.parent.gameObject.SetActive(false);
    }
}

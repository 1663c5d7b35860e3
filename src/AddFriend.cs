/*
 * Component with an empty click handler, so clicking it has no effect.
 */
using UnityEngine;

public class AddFriend : MonoBehaviour {

    void OnClick()
    {
    }
}

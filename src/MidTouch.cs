/*
 * Holds a match reference, and its mouse-down handler does nothing.
 */
using UnityEngine;

public class MidTouch : MonoBehaviour {

    public GameMatch gameMatch;

    public void OnMouseDown()
    {
    }
}

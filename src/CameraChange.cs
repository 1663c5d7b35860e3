/*
 * Each press steps the camera index through 0, 1, 2, wrapping from 2 back to 0, and applies it.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour {

    public GameMatch gameMatch;

    public int index = 0;

    public void OnPress(bool isDown)
    {
        if (isDown)
        {
            index++;
            index = index == 3 ? 0 : index;
            gameMatch.SetCamera(index);
        }
    }
}

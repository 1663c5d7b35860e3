/*
 * A click hides the parent dialog and quits the match, passing true.
 */
using UnityEngine;

public class TipsOk : MonoBehaviour {

    public GameMatch gameMatch;

    void OnClick()
    {
        transform.parent.active = false;
        gameMatch.QuitMatch(true);
    }
}

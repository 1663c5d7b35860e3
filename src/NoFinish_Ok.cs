/*
 * A click shows the waiting indicator, quits the match, then hides the parent.
 */
using UnityEngine;

public class NoFinish_Ok : MonoBehaviour {

    public GameMatch gameMatch;

    void OnClick()
    {
        GameMatch.waiting.active = true;
        gameMatch.QuitMatch(false);
        transform.parent.active = false;
    }
}

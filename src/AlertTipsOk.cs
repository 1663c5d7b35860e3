/*
 * A click hides the parent alert, then asks the match to reconnect.
 */
using UnityEngine;

public class AlertTipsOk : MonoBehaviour {

    public GameMatch gameMatch;

    void OnClick()
    {
        transform.parent.active = false;
        gameMatch.ReConnect();
    }
}

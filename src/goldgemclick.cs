/*
 * A click switches to the gold view through GameStart.Transmit.
 */
using UnityEngine;

public class goldgemclick : MonoBehaviour {




	void OnClick () {
        GameStart.Transmit(ViewIndex.GOLDVIEW, null, true);
	}

}

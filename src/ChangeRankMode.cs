/*
 * Keeps two UIToggles and their UIPlayTweens in step with Utils.gameMode, which clicking this
 * toggle switches between 3 and 1.
 */
using UnityEngine;

public class ChangeRankMode : MonoBehaviour {
    UIToggle toggle;
    public UIToggle toggleOther;

	// Use this for initialization
	void Awake () {
        toggle = GetComponent<UIToggle>();
	}
	void OnEnable()
	{
        // A gameMode of 3 checks both toggles and plays both tweens with false; any other value
        // unchecks both and plays them with true.
        bool flag=false;
        if (Utils.gameMode == 3)
            flag = true;
        else
            flag = false;
		this.GetComponent<UIPlayTween>().Play(! flag);
        toggleOther.GetComponent<UIPlayTween>().Play(!flag);
		toggle.value = flag;
        toggleOther.value = flag;
	}
	void OnClick () {
        bool _flag=toggle.value;
        if (_flag) {
            this.GetComponent<UIPlayTween>().Play(false);
        Utils.gameMode=3;
        } else {
            this.GetComponent<UIPlayTween>().Play(true);
        Utils.gameMode=1;
        }
	}
}

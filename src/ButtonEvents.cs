/*
 * Clicking this leaves the current session. It clears the cached rank result and team data, calls
 * MainStart.Shutdown, then hides the option panel.
 */
using gnet;
using UnityEngine;

public class ButtonEvents : MonoBehaviour
{
  public void OnClick()
  {
    ReturnRankResult.rr = null;
    Singleton<GameUser>.Instance.myTeamInfo = null;
    Singleton<GameUser>.Instance.myTeamMem = null;
    MainStart.Shutdown(true, true);
    ((Component) GameStart.optionPanel).gameObject.SetActive(false);
  }
}

/*
 * Holds the player id, name and map number for one ranking row. On click it collapses every row
 * tween in the ranking grid. If uid is set, it also asks the server to show that player.
 */
using UnityEngine;
using gnet;
public class infoClick : MonoBehaviour
{
    public int mapid;
    public int uid;
    public string nickname;

    public void OnClick()
    {
        UIGrid grid = FuckUtils.FetchControl<UIGrid>(GameStart.liansaiPanel.gameObject, "paiminglist/sv/Grid");
        foreach (Transform tr in grid.transform)
        {
            UIPlayTween uiPlayTween = tr.gameObject.GetComponent<UIPlayTween>();
            if (uiPlayTween != null)
            {
                uiPlayTween.Play(false);
            }
        }

        // With uid 0 the rows are only collapsed. Otherwise the name is also copied to
        // OnDisplayInit before the request is sent.
        if (uid != 0)
        {
            RequestViewPeer request = new RequestViewPeer();
            request.uid = uid;
            request.map = (short)mapid;
            request.nickname = nickname;
          
            OnDisplayInit ODI = GameStart.displayPanel.gameObject.GetComponent<OnDisplayInit>();
            ODI.nickName = nickname;
            MainStart.manager.SendProtocol(request);
            
        }
    }
}

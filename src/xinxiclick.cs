/*
 * Info button on a ranking row. It reverses the tweens of all rows and of the ranking panel. Then,
 * when mapid and uid are both nonzero, it sends RequestViewPeer.
 */
using UnityEngine;

public class xinxiclick : MonoBehaviour {
    public int mapid;
    public int uid;
    public string nickname;
    public int type;

    public void OnClick()
    {
        UIGrid grid = FuckUtils.FetchControl<UIGrid>(GameStart.paimingPanel.gameObject, "center/sv/grid");
        foreach (Transform child in grid.transform)
        {
            UIPlayTween pt = child.gameObject.GetComponent<UIPlayTween>();
            if (pt != null)
            {
                pt.Play(false);
            }
        }
        UIPanel panel = GameStart.paimingPanel.gameObject.GetComponent<UIPanel>();
        if (panel != null)
        {
            UIPlayTween pt = panel.GetComponent<UIPlayTween>();
            if (pt != null)
            {
                pt.Play(false);
            }
        }

        if (mapid != 0 && uid != 0)
        {
            gnet.RequestViewPeer rvp = new gnet.RequestViewPeer();
            rvp.uid = uid;
            rvp.map = (short)mapid;
            rvp.nickname = nickname;
            // The nickname and type are stored on the display panel's OnDisplayInit before the
            // request is sent.
            OnDisplayInit odi = GameStart.displayPanel.gameObject.GetComponent<OnDisplayInit>();
            odi.nickName = nickname;
            odi.type = type;
            MainStart.manager.SendProtocol(rvp);
        }
    }
}

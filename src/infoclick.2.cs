/*
 * Rank-row button that, on click, collapses the tween of each row in the risai list. When both
 * mapid and uid are nonzero, it also passes nickname and type to the display panel's OnDisplayInit
 * and sends a view request for that player on that map, with mapid narrowed to short.
 */
using UnityEngine;

public class infoclick : MonoBehaviour {
	public int mapid;
	public int uid;
	public string nickname;
    public int type;
	public void OnClick(){

        UIGrid grid = FuckUtils.FetchControl<UIGrid>(GameStart.risaiPanel.gameObject,"sv/grid");
        foreach (Transform child in grid.transform)
        {
            UIPlayTween tween1 = child.gameObject.GetComponent<UIPlayTween>();
            if (tween1 != null)
            {
                tween1.Play(false);
            }
        }
        if (mapid != 0 && uid != 0)
        {
            gnet.RequestViewPeer vp = new gnet.RequestViewPeer();
            vp.uid = uid;
            vp.map = (short)mapid;
            vp.nickname = nickname;
            OnDisplayInit ir = GameStart.displayPanel.gameObject.GetComponent<OnDisplayInit>();
            ir.nickName = nickname;
            ir.type = type;
            MainStart.manager.SendProtocol(vp);
        }
	}
}

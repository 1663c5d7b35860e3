/*
 * Fills one row of a ranking list. SetData stores the entry and its 1-based index, then calls
 * init. init finds the row's labels and background by child name and writes the row number, name,
 * wins and scores into them.
 */
using UnityEngine;

public class LSItem : MonoBehaviour
{
    UILabel paiMing;
    UILabel userName;
    UILabel count;
    UILabel score;
    UISprite bg;
    gnet.PhaseItemBean data;
    int index;

    private void init()
    {
        paiMing = transform.Find("paiming").GetComponent<UILabel>();
        userName = transform.Find("wanjianichen").GetComponent<UILabel>();
        count = transform.Find("shenglicishu").GetComponent<UILabel>();
        score = transform.Find("defen").GetComponent<UILabel>();
        bg = transform.Find("bg_color").GetComponent<UISprite>();

        

        paiMing.text = index.ToString()+".";
        userName.text = data.name;
        count.text = data.wins.ToString();
        score.text = data.scores.ToString();
        // index is 1-based and LianSaiView.data.rank is 0-based, so the row with index 3 is
        // highlighted when rank is 2. Every other row is set back to white.
        if (index - 1 == LianSaiView.data.rank)
        {
            bg.color = new Color32(255, 195, 0, 255);
        }
        else
        {
            bg.color = Color.white;
        }

    }

    public void SetData(gnet.PhaseItemBean _data,int _index)
    {
        data = _data;
        index = _index;
        init();
    }

}

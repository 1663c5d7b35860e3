/*
 * Coordinates the Duihuan screen through Messenger events: it updates the piece view and the
 * selection view, and it sends the swap request. Awake registers four listeners and the button
 * handler, and OnDestroy removes the same four. A piece click shows its blueprint set in both
 * views. The Duihuan button reads the origin and chosen ids and asks for confirmation; the request
 * is sent only after the user confirms.
 */
using UnityEngine;
using System.Collections.Generic;
using gnet;
public class DuihuanModule : MonoBehaviour
{
    public const string DUIHUANMODULE_CLICKPIECES = "DUIHUANMODULE_CLICKPIECES";
    public const string DUIHUANMODULE_UPDATEVIEW = "DUIHUANMODULE_UPDATEVIEW";
    public const string DUIHUANMODULE_QINGKONG = "DUIHUANMODULE_QINGKONG";
    public const string DUIHUANMODULE_TIPS = "DUIHUANMODULE_TIPS";

    public DuihuanPiecesView piecesView;
    public DuihuanXuanzeView duihuanXuanzeView;
    public GameObject btnDuihuan;
    public DuihuanMenuGrid duihuanGrid;
    public GameObject tips;
    /// <summary>
    /// Holds the ids read in Duihuan so that RealyCommit, which runs later as the confirmation
    /// callback, sends the same pair.
    /// </summary>
    Vector2 info;
    private void Awake()
    {
        Messenger.AddEventListener<Pieces>(DUIHUANMODULE_CLICKPIECES, Piece_OnClick);
        Messenger.AddEventListener(DUIHUANMODULE_UPDATEVIEW, Update_View);
        Messenger.AddEventListener(DUIHUANMODULE_QINGKONG, QingKong);
        Messenger.AddEventListener(DUIHUANMODULE_TIPS, ControlTips);
        UIEventListener.Get(btnDuihuan).onClick = Duihuan;
    }

    private void ControlTips()
    {
        if(tips != null)
        {
            var lists = Singleton<GameUser>.Instance.m_item.designs;
            bool isTipsOpen = false;
            foreach(var piece in lists)
            {
                // Tips show when the user holds at least 5 of any piece.
                if(piece.Value >= 5)
                {
                    isTipsOpen = true;
                    break;
                }
            }
            tips.SetActive(isTipsOpen);
        }
    }

    private void QingKong()
    {
        if(piecesView != null)
        {
            piecesView.Show(null);
        }
        if(duihuanXuanzeView != null)
        {
            duihuanXuanzeView.Show(null);
        }
    }

    private void Update_View()
    {
        ControlTips();
        duihuanGrid.Show();
    }

    public void Duihuan(GameObject go)
    {
        info = duihuanXuanzeView.GetDuihuanInfo();

        // y is 0 when no selection slot is checked, so code 82 is shown with no callback and
        // nothing is sent. For example, origin 101 with a slot for PieceId 205 checked gives (101,
        // 205), which takes the confirmation path.
        if(info.y == 0)
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(82), null);
        }
        else
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(81), RealyCommit);
            
        }
    }

    private void RealyCommit()
    {
        RequestReplaceAccChip req = new RequestReplaceAccChip();
        // For info (101, 205) the request carries accidlist [101, 101, 101, 101, 101] and newaccid
        // 205.
        req.accidlist = new List<int> { (int)info.x, (int)info.x, (int)info.x, (int)info.x, (int)info.x };
        req.newaccid = (int)info.y;
        MainStart.manager.SendProtocol(req);
    }

    public void OnDestroy()
    {
        Messenger.RemoveEventListener<Pieces>(DUIHUANMODULE_CLICKPIECES, Piece_OnClick);
        Messenger.RemoveEventListener(DUIHUANMODULE_UPDATEVIEW, Update_View);
        Messenger.RemoveEventListener(DUIHUANMODULE_QINGKONG, QingKong);
        Messenger.RemoveEventListener(DUIHUANMODULE_TIPS, ControlTips);
    }

    private void Piece_OnClick(Pieces piece)
    {
        if(piecesView != null)
        {
            piecesView.Show(piece);
        }
        if (duihuanXuanzeView != null)
        {
            duihuanXuanzeView.Show(piece);
        }
        
    }
}

/*
 * Runs the blueprint crafting panel. A selected blueprint is pushed into the pieces, preview and
 * property views. onClickMake checks money, pieces and free slots on the client before it sends a
 * design request. makeBlueprint then applies the server's reply to the local user state.
 * mBlueprint connects the click handlers to the make request, while makeBlueprint looks its
 * blueprint up again from the reply id.
 */
using System;
using System.Collections.Generic;
using gnet;
using UnityEngine;

public class BluePrintControl : MonoBehaviour
{
    Blueprint mBlueprint;
    int count;
    /// <summary>
    /// The preview and property views treat a null blueprint as an empty selection, which is how
    /// ClickOne clears the panel.
    /// </summary>
    public void showBluePrintDetail(Blueprint _blueprint)
    {
        mBlueprint = _blueprint;
        FuckUtils.FetchControl<PiecesView>(GameStart.BlueprintPanel.transform, "Pieces").setPiecesView(mBlueprint);
        FuckUtils.FetchControl<BlueprintShowView>(GameStart.BlueprintPanel.transform, "showItem").setShow(mBlueprint);
        FuckUtils.FetchControl<BlueprintPrepertyView>(GameStart.BlueprintPanel.transform, "Preperty").setPreperty(mBlueprint);
    }

    public void ClickOne()
    {
        showBluePrintDetail(null);
    }
    /// <summary>
    /// The checks run in this order: money, pieces, a free accessory slot, then a free car slot
    /// when bpType is 4. The first check that fails shows its server message and nothing is sent.
    /// With no blueprint selected, the click does nothing.
    /// </summary>
    public void onClickMake()
    {
        if (mBlueprint != null)
        {
            int balance = Singleton<GameUser>.Instance.Money;
            int cost = mBlueprint.money;
            if (balance >= cost)
            {
                if (PiecesGou())
                {
                    if (Singleton<GameUser>.Instance.GetLeftAccSlot() >= 1)
                    {
                        if (mBlueprint.bpType == 4 && Singleton<GameUser>.Instance.GetLeftCarSlot() < 1)
                        {
                            MainStart.ShowError(ServerCodeDB.GetCodeInfo(13008), null);
                            return;
                        }
                        MainStart.manager.SendProtocol(new RequestDesign(mBlueprint.id));
                    }
                    else
                        MainStart.ShowError(ServerCodeDB.GetCodeInfo(13009), null);
                }
                else
                    MainStart.ShowError(ServerCodeDB.GetCodeInfo(20012), null);
            }
            else
            {
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(102), null);
            }
        }
    }
    /// <summary>
    /// True when every piece is held at least piece.count times, as makeBlueprint takes them.
    /// </summary>
    public bool PiecesGou()
    {
        List<BlueprintPieces> lp;
        // A blueprint with no pieces entry counts as not makeable.
        if (!BlueprintPiecesDB.GetBlueprintPieces(false).TryGetValue(mBlueprint.id, out lp))
            return false;
        bool isEnoughPieces = true;
        foreach (BlueprintPieces piece in lp)
        {
            int piecesCount = 0;
            // TryGetValue leaves piecesCount at 0 for a piece the user has never held. So a piece
            // needing count 3 fails with 0 or 2 held, and the loop does not stop at the first
            // failure.
            Singleton<GameUser>.Instance.m_item.designs.TryGetValue(piece.PiecesId, out piecesCount);
            if (piecesCount < piece.count)
            {
                isEnoughPieces = false;
            }
        }
        return isEnoughPieces;
    }
    /// <summary>
    /// Applies a successful design reply. It adds the made part or vehicle, then charges the
    /// blueprint's money and each piece's count. Finally it refreshes the pieces view, the make
    /// button tween and the tips on both grids.
    /// </summary>
    public void makeBlueprint(ReturnDesign rd)
    {
        Blueprint bp = BlueprintDB.GetBlueprint(rd.id);
        if (rd.item_type == (int)((int)ItemType.PART))
        {
            // For a part, properties 1 and 2 take the catalogue's maxPower and maxEndure only when
            // these are positive. The part is stored under the key MaxAid() returns and uses one
            // accessory slot.
            gnet.Acc acc = rd.acc;
            CarPart carPart = CarPartDB.GetPart(acc.id);
            //设置疼痛值和耐磨值
            if (carPart.maxPower > 0)
                acc.property[1] = carPart.maxPower;
            if (carPart.maxEndure > 0)
                acc.property[2] = carPart.maxEndure;
            Singleton<GameUser>.Instance.m_vehicles.accs.Add(Singleton<GameUser>.Instance.MaxAid(), acc);
            Singleton<GameUser>.Instance.m_vehicles.accslot[0]--;
            FuckUtils.UpdateCarPartScroll(0);
        }
        else if (rd.item_type == (int)((int)ItemType.VEHICLE))
        {
            Car car = CarDB.GetCar(bp.itemId);
            if (car == null)
            {
                // A missing car ends the method before any money or pieces are deducted.
                MainStart.ShowError(ServerCodeDB.GetCodeInfo(20001), null);
                return;
            }
            try
            {
                
                // defParts is split on '|' into the default part list. An exception from the
                // install only shows its message, and the charges below still run.
                string[] defaultPartList = car.defParts.Split('|');
                Singleton<GameUser>.Instance.InstallVehicle(bp.itemId, defaultPartList);
            }
            catch (Exception e)
            {
                MainStart.ShowError(e.Message, null);
            }
        }

        Singleton<GameUser>.Instance.FlushMoney(-bp.money);
        // Unlike the TryGetValue in PiecesGou, this indexer throws KeyNotFoundException when the
        // blueprint has no pieces entry.
        List<BlueprintPieces> lp = BlueprintPiecesDB.GetBlueprintPieces(false)[bp.id];
        bool isEnoughPieces = true;
        foreach (BlueprintPieces piece in lp)
        {
            Singleton<GameUser>.Instance.FlushDesigns(piece.PiecesId, -piece.count);
        }
        FuckUtils.FetchControl<PiecesView>(GameStart.BlueprintPanel.transform, "Pieces").setPiecesView(bp);
        UIPlayTween make = GameStart.BlueprintPanel.transform.Find("But_make").GetComponent<UIPlayTween>();
        make.enabled = true;
        make.Play(true);
        BlueprintView bpv = FuckUtils.FetchControl<BlueprintView>(GameStart.BlueprintPanel.transform, "BlueprintPanel");
        // Runs after the deductions, so the tip refresh sees the reduced money and piece counts.
        BlueprintDB.HaveAllPieces(0, true);
        bpv.grid_car.flushTips();
        bpv.grid_part.flushTips();
    }
    public void showDialog()
    {
        MainStart.ShowError(ServerCodeDB.GetCodeInfo(115), null);
    }
}

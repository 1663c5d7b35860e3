/*
 * Shows a list of reward entries as a grid of three-slot rows and, through a separate static
 * method, applies such rewards to the player's data. On enable, if GameStart.itemsPanel exists,
 * old rows are destroyed and new rows are built from the static dataList. Each entry's award_type
 * picks how its slot is drawn, and the same type codes pick which GameUser update
 * saveTelsavanHuaiDeLWYAward makes. The view reads dataList only when enabled, so changes made
 * later show up only after the next enable.
 */
using System;
using System.Collections.Generic;
using gnet;
using UnityEngine;

public class BuildShowItemsGrid : MonoBehaviour
{
  /// <summary>
  /// Shared static list that must be filled before the grid is enabled. saveTelsavanHuaiDeLWYAward
  /// works on its own argument, not on this list.
  /// </summary>
  public static List<TelsavanHuaiDeLWYAward> dataList = new List<TelsavanHuaiDeLWYAward>();
  /// <summary>
  /// Each row made from this prefab needs children named "0", "1" and "2", and each of those needs
  /// "itemimg", "suipian", "lvda" and "number" children.
  /// </summary>
  public GameObject itemsPrefab;

  private void OnEnable()
  {
    if (!((UnityEngine.Object) GameStart.itemsPanel != (UnityEngine.Object) null))
      return;
    this.Clear();
    this.buildView();
  }

  private void buildView()
  {
    List<GameObject> gameObjectList = new List<GameObject>();
    // Makes one row per three entries and collects the live slots in order, so item i maps to
    // gameObjectList[i]; for example, 7 entries give rows named "0", "3" and "6", and the last row
    // keeps slot 0 and hides slots 1 and 2.
    for (int index = 0; index < BuildShowItemsGrid.dataList.Count; index += 3)
    {
      GameObject child = NGUITools.AddChild(this.gameObject, this.itemsPrefab);
      child.name = index.ToString() + string.Empty;
      for (int num = 0; num < 3; ++num)
      {
        if (num + index < BuildShowItemsGrid.dataList.Count)
          gameObjectList.Add(child.transform.Find(num.ToString()).gameObject);
        else
          NGUITools.SetActive(child.transform.Find(num.ToString()).gameObject, false);
      }
    }
    for (int index = 0; index < BuildShowItemsGrid.dataList.Count; ++index)
    {
      TelsavanHuaiDeLWYAward huaiDeLwyAward = BuildShowItemsGrid.dataList[index];
      Transform transform = gameObjectList[index].transform;
      UISprite component1 = transform.Find("itemimg").GetComponent<UISprite>();
      CarPart obj = (CarPart) null;
      GameObject gameObject = transform.Find("suipian").gameObject;
      // The "suipian" label is hidden by default and shown only for type 9 below; any type not
      // listed here leaves the prefab's icon and text as they were.
      NGUITools.SetActive(gameObject, false);
      switch ((int) huaiDeLwyAward.award_type)
      {
        case 1:
          component1.atlas = GameStart.instance.atalas_4wdngui;
          component1.spriteName = "金币";
          transform.Find("number").GetComponent<UILabel>().text = huaiDeLwyAward.num.ToString() + string.Empty;
          transform.Find("lvda").GetComponent<UISprite>().spriteName = string.Empty;
          break;
        case 2:
          obj = CarPartDB.GetPart(huaiDeLwyAward.acc.id);
          component1.atlas = FuckUtils.GetAtlasByCarpartType(obj.partType);
          string carpartUrl = AssetDB.GetCarpartUrl(obj.imgAsset, obj.assetType);
          component1.spriteName = carpartUrl;
          string str1 = string.Empty;
          float result;
          // Property key 100 is read as a float and cast to int to look up a level; levels 1 to 4
          // pick a frame sprite, while any other level or a missing key leaves the frame sprite
          // empty.
          if (huaiDeLwyAward.acc.property.TryGetValue(100, out result))
          {
            RandPrefix level = RandPrefixDB.GetLevel((int) result);
            switch (level.lv)
            {
              case 1:
                str1 = "lv da";
                break;
              case 2:
                str1 = "lan da";
                break;
              case 3:
                str1 = "zi da";
                break;
              case 4:
                str1 = "huangtiao";
                break;
            }
          }
          transform.Find("lvda").GetComponent<UISprite>().spriteName = str1;
          transform.Find("number").GetComponent<UILabel>().text = obj.name;
          break;
        case 7:
          component1.atlas = GameStart.instance.atalas_4wdngui;
          component1.spriteName = "宝石";
          transform.Find("number").GetComponent<UILabel>().text = huaiDeLwyAward.num.ToString() + string.Empty;
          transform.Find("lvda").GetComponent<UISprite>().spriteName = string.Empty;
          break;
        case 8:
          Chip chip = ChipDB.GetChip(huaiDeLwyAward.id);
          transform.Find("number").GetComponent<UILabel>().text = chip.name + " x" + (object) huaiDeLwyAward.num;
          component1.atlas = FuckUtils.GetAtlasByCarpartType(12);
          component1.spriteName = chip.image;
          transform.Find("lvda").GetComponent<UISprite>().spriteName = string.Empty;
          break;
        case 9:
          Pieces pieces = PiecesDB.GetPieces(huaiDeLwyAward.id);
          Blueprint blueprint = BlueprintDB.GetBlueprint(BlueprintPiecesDB.getBPByPiecesId(pieces.id).BlueprintId);
          // Type 4 blueprints show a vehicle image, using the atlas of the "showItem/pic" sprite
          // in GameStart.BlueprintPanel; type 2 shows a car part; any other type leaves the icon
          // unchanged.
          if (blueprint.bpType == 4)
          {
            StoreVehicle vehicle = StoreVehicleDB.GetVehicle(blueprint.itemId);
            component1.atlas = FuckUtils.FetchControl<UISprite>(GameStart.BlueprintPanel.transform.Find("showItem"), "pic").atlas;
            component1.spriteName = vehicle.imgasset;
          }
          else if (blueprint.bpType == 2)
          {
            obj = CarPartDB.GetPart(blueprint.itemId);
            component1.atlas = FuckUtils.GetAtlasByCarpartType(obj.partType);
            component1.spriteName = AssetDB.GetCarpartUrl(obj.imgAsset, obj.assetType);
          }
          transform.Find("number").GetComponent<UILabel>().text = blueprint.name + " x" + (object) huaiDeLwyAward.num;
          transform.Find("lvda").GetComponent<UISprite>().spriteName = ChipDB.GetSprintName(blueprint.level);
          NGUITools.SetActive(gameObject, true);
          gameObject.GetComponent<UILabel>().text = pieces.name;
          break;
        case 19:
          component1.atlas = GameStart.instance.atalas_4wdngui;
          component1.spriteName = "心";
          transform.Find("number").GetComponent<UILabel>().text = huaiDeLwyAward.num.ToString() + string.Empty;
          transform.Find("lvda").GetComponent<UISprite>().spriteName = string.Empty;
          break;
      }
    }
    // Asks the grid to lay out the newly added rows again.
    this.GetComponent<UIGrid>().repositionNow = true;
  }

  private void Clear()
  {
    // Destroy takes effect only at the end of the frame, so each child is also detached right
    // away; otherwise childCount would never fall and the loop would not end.
    while (this.transform.childCount != 0)
    {
      Transform child = this.transform.GetChild(0);
      UnityEngine.Object.Destroy((UnityEngine.Object) child.gameObject);
      child.parent = (Transform) null;
    }
  }

  /// <summary>
  /// Applies each reward to the GameUser singleton by type: 1 money, 7 gems, 8 chips by id, 9
  /// designs by id, 19 through ForceFlushSp, each with the entry's num. Types not listed are
  /// skipped.
  /// </summary>
  public static void saveTelsavanHuaiDeLWYAward(List<TelsavanHuaiDeLWYAward> _dataList)
  {
    for (int index = 0; index < _dataList.Count; ++index)
    {
      TelsavanHuaiDeLWYAward huaiDeLwyAward = _dataList[index];
      switch ((int) huaiDeLwyAward.award_type)
      {
        case 1:
          Singleton<GameUser>.Instance.FlushMoney(huaiDeLwyAward.num);
          break;
        case 2:
          // A type 2 reward gets a new key from MaxAid. A PlayerPrefs flag is set under that key
          // joined with m_br.id, the part is added to accs, accslot[0] goes down by one, and the
          // car part scroll is refreshed.
          int accId = Singleton<GameUser>.Instance.MaxAid();
          PlayerPrefs.SetInt(accId.ToString() + Singleton<GameUser>.Instance.m_br.id.ToString(), 1);
          Singleton<GameUser>.Instance.m_vehicles.accs.Add(accId, huaiDeLwyAward.acc);
          Singleton<GameUser>.Instance.m_vehicles.accslot[0]--;
          FuckUtils.UpdateCarPartScroll(0);
          break;
        case 7:
          Singleton<GameUser>.Instance.FlushGem(huaiDeLwyAward.num);
          break;
        case 8:
          Singleton<GameUser>.Instance.FlushChip(huaiDeLwyAward.id, huaiDeLwyAward.num);
          break;
        case 9:
          Singleton<GameUser>.Instance.FlushDesigns(huaiDeLwyAward.id, huaiDeLwyAward.num);
          break;
        case 19:
          Singleton<GameUser>.Instance.ForceFlushSp(huaiDeLwyAward.num);
          break;
      }
    }
  }
}

using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Xunit;

/// <summary>
/// The shipped files in data/ (what MainStart downloads at start) read by XMLManager, then the
/// tables read as their callers read them.
/// </summary>
public class DataTests
{
	static string DataFile(string name)
	{
		return File.ReadAllText(Path.Combine(TestGame.DataFolder(), name));
	}

	/// <summary>
	/// The start loads the shipped files through XMLManager (DataParser, BossDataParse,
	/// ServerInfoParser); DataParser runs once per process, since AssetDB registers each asset type
	/// once.
	/// </summary>
	public DataTests()
	{
		TestGame.Start();
	}

	[Fact]
	public void ShippedFilesFillTheTablesTheStartReads()
	{
		// The server list the start shows, pointing at this machine.
		ServerInfo server = ServerInfoDB.GetServerInfo(1);
		Assert.Equal("Local", server.name);
		Assert.Equal("127.0.0.1", server.host);
		Assert.Equal(TestGame.Server.Port, server.port);
		Assert.Single(ServerInfoDB.data.ToArray());
		// Mandatory sections and what DataParser does with them.
		Assert.Equal("公告", GonggaoDB.GetGonggaobiaoti());
		Assert.Equal(5, GonggaoDB.GetNotifyTime());
		Assert.Equal("part_105", AssetDB.GetCarpartUrl(CarPartDB.GetPart(105).imgAsset, 5));
		Assert.Equal("effect_3.unity3d", AssetDB.GetAssetSmallUrl(3, EffectDB.GetEffect(3).assetType));
		Assert.Equal("电池", CarPartDB.GetPartType(CarPartDB.GetModelAssetInfo(105).partType));
		Assert.Equal("jinbi", ServerCodeDB.GetCodeInfo(0));
		// The boss's roads: no recorded rivals at any goodwill level.
		Assert.Equal(string.Empty, BossDataDB.GetData(RoleDB.GetRole(2).bossid, 4));
		// DataParser fills the achievements table and marks the notes loaded.
		Assert.Equal(10, AwardArchivementDB.GetAwardArchivement(2).ACount);
		Assert.True(LoadNoteEventListener.LoadNoteEnd);
	}

	[Fact]
	public void TablesLookUpRowsAsTheirCallersDo()
	{
		// By id: the stat names the part panels highlight.
		Assert.Equal("极速", NoteDB.GetNote(10).text);
		// By key, and the render setting's fallback to mapId 0 for a map without its own row.
		Assert.Equal(2, VIPDetailDB.GetVIPDetailByLevel(1).id);
		Assert.Equal(0, RenderSettingDB.GetRenderSetting(2).mapId);
		// All rows, and all rows with one value: the VIP privileges ToVIPPanel reads.
		Assert.Equal(3, TeamSaleDB.getTeamSaleList().Count);
		Assert.Equal(60, VIPAuthorityDB.GetValueByLevelAndType(1, VIPAuthorityDB.AuthorityType.BAGMAXCOUNT));
		// No row gives null (LoadNoteText's unset id 0); an unknown server code shows its number.
		Assert.Null(NoteDB.GetNote(0));
		Assert.Equal("99999", ServerCodeDB.GetCodeInfo(99999));
	}

	[Fact]
	public void ConfigWithoutAMandatorySectionFailsToParse()
	{
		JObject config = JObject.Parse(DataFile("Data_Config_MILARIA_APK182.json"));
		config.Remove("gonggao");
		Assert.Throws<NullReferenceException>(() => XMLManager.DataParser(config.ToString()));
	}

	[Fact]
	public void GradesLevelsAndChipsReadFromTheTables()
	{
		// Recycling: grade 1 (none) below 20, E from 20, S at the top; the ring shows progress to
		// the next grade. Quality 4 ("huangtiao") adds its plus.
		Assert.Equal(new float[] { 1, 0.5f }, CPLVDB.GetLvInfo(10));
		Assert.Equal(new float[] { 2, 0.25f }, CPLVDB.GetLvInfo(25));
		Assert.Equal(new float[] { 7, 1 }, CPLVDB.GetLvInfo(500));
		Assert.Equal(8, CPLVDB.GetPlus(4));
		// Friendship: level, points into it, points it spans; the top level is the row count.
		Assert.Equal(new List<int> { 2, 50, 200 }, FriendLevelDB.GetLvInfo(150));
		List<int> top = FriendLevelDB.GetLvInfo(1000);
		Assert.Equal(FriendLevelDB.datas.ToArray().Count, top[0]);
		Assert.NotEqual(0, top[2]);
		// Car exp: 0 at the top level, which the screens show as max.
		Assert.Equal(300, CarLevelExpDB.GetExp(2));
		Assert.Equal(0, CarLevelExpDB.GetExp(3));
		// Racers run from 1 to Size(); GameUser.BuildRole relies on it.
		Assert.Equal(RoleDB.Size(), RoleDB.GetRole(RoleDB.Size()).id);
		// Chips: fitting one adds its stats under the CHIP_* keys and uses a development point,
		// on a copy; reading the keys back gives the bonuses the panels add.
		Dictionary<int, float> property = new Dictionary<int, float> { { 21, 1 }, { 1, 100 } };
		Dictionary<int, float> fitted = ChipDB.addChipToProperty(property, ChipDB.GetChip(201));
		Assert.Equal(2, property.Count);
		Assert.Equal(3f, fitted[(int)AccEnum.CHIP_JISU]);
		Assert.Equal(1f, fitted[(int)AccEnum.CHIP_KAIFAZHI]);
		Chip bonus = ChipDB.propertyToChip(fitted);
		Assert.Equal(3, bonus.jisu);
		Assert.Equal(1, bonus.cp);
		Assert.Equal(0, bonus.dianliang);
		Chip total = ChipDB.sum(new Chip[] { bonus, ChipDB.GetChip(202) });
		Assert.Equal(new int[] { 3, 3, 2, -1 }, new int[] { total.jisu, total.guowan, total.cp, total.zhongliang });
		Assert.Equal("huangtiao", ChipDB.GetSprintName(4));
		Assert.Equal(string.Empty, ChipDB.GetSprintName(0));
	}

	[Fact]
	public void BlueprintListsAndPiecesFollowTheTables()
	{
		List<Blueprint> cars = BlueprintDB.getBlueprintList(true, (int)Blueprint.BlueprintType.VEHICLE);
		Assert.Equal(new int[] { 401 }, cars.ConvertAll(b => b.id).ToArray());
		Assert.NotNull(StoreVehicleDB.GetVehicle(cars[0].itemId));
		Assert.NotNull(CarDB.GetCar(cars[0].itemId));
		// Blueprint 402 takes two of piece 302.
		Dictionary<int, int> designs = Singleton<GameUser>.Instance.m_item.designs;
		designs[302] = 1;
		Assert.False(BlueprintDB.HaveAllPieces(402, true));
		designs[302] = 2;
		Assert.True(BlueprintDB.HaveAllPieces(402, false));
		designs.Remove(302);
		Assert.False(BlueprintDB.HaveAllPieces(0, true));
	}

	[Fact]
	public void IdsOneTableNamesExistInTheOther()
	{
		foreach (JObject car in CarDB.data.ToArray())
		{
			foreach (string part in car["defParts"].ToString().Split('|'))
			{
				Assert.NotNull(CarPartDB.GetPart(int.Parse(part)));
			}
		}
		foreach (JObject role in RoleDB.data.ToArray())
		{
			foreach (string skill in role["skills"].ToString().Split('|'))
			{
				Assert.NotNull(SkillDB.GetSkill(int.Parse(skill)));
			}
			int bossid = (int)role["bossid"];
			if (bossid != -1)
			{
				Assert.NotNull(MapDB.GetMap(BossDialogDB.GetDialog(bossid).mapid));
			}
		}
		foreach (JObject map in AutoMapDB.data.ToArray())
		{
			Assert.NotNull(MapDB.GetMap((int)map["id"]));
		}
		for (uint effect = 1; effect <= 11; effect++)
		{
			Assert.NotEqual(string.Empty, AssetDB.GetAssetUrl(effect, EffectDB.GetEffect(effect).assetType));
		}
		foreach (JObject item in StoreDB.data.ToArray())
		{
			Assert.NotNull(CarPartDB.GetPart((int)item["id"]));
		}
		// Every AP store item lands on a page (the last of a type may be part-filled) of one
		// type, as ApStoreGrid.Build fills a page to its type's size; a type-11 page holds cars, a
		// type-13 page a car in cell 0 and parts with their detail in the others (setView).
		int shown = 0;
		foreach (List<ApStore> page in ApStoreDB.apStoreDataToList(true))
		{
			for (int cell = 0; cell < page.Count; cell++)
			{
				ApStore item = page[cell];
				shown++;
				Assert.Equal(page[0].mApStoreItem.itemType, item.mApStoreItem.itemType);
				if (item.mApStoreItem.itemType == 11 || (item.mApStoreItem.itemType == 13 && cell == 0))
				{
					Assert.Equal(4, item.mApStoreItem.group);
					Assert.NotNull(StoreVehicleDB.GetVehicle(item.mApStoreItem.itemId));
				}
				else
				{
					Assert.Equal(2, item.mApStoreItem.group);
					Assert.NotNull(item.mApStorePartDetail);
					Assert.NotNull(CarPartDB.GetPart(item.mApStoreItem.itemId));
				}
			}
		}
		Assert.Equal(ApStoreDB.apStoreItemData.ToArray().Count, shown);
	}

	[Fact]
	public void TextsAndRowsFitTheScreensThatReadThem()
	{
		// A code's text with the value its caller fills: the sign-in make-up question's price.
		Assert.Equal("花费15钻石补签？", ServerCodeDB.GetCodeInfo(114, 15));
		// The garage's parts filter keys its entry i as part type i.
		UnityEngine.GameObject view = TestGame.Root("filter");
		view.SetActive(false);
		view.AddComponent<UIScrollView>();
		itemgrid grid = TestGame.Child(view, "grid").AddComponent<itemgrid>();
		grid.typeList = view.AddComponent<UIPopupList>();
		view.SetActive(true);
		for (int type = (int)CarPartType.MOTOR; type <= (int)CarPartType.BATTERY; type++)
		{
			Assert.Equal(CarPartDB.GetPartType(type), grid.typeList.items[type]);
		}
		TestGame.CleanUp();
		// The league's screen reads the next phase up to key 8, its top.
		Assert.Equal(8, RankPhaseDB.GetRank(8).id);
	}
}

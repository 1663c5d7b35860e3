// Stand-in for the game server's shop: what a purchase costs (the price the request or the config
// names, or the one the game's screen shows for it), charged from the role's money, gems or AP, and
// refused with the game's code when the role lacks it. What is bought is kept (Give adds an award as
// the game adds it to the player: gold, gems, AP, stamina, exp, chips, pieces, parts, cars), as are
// the car's durability, power and capacity, the bag's slots and the racers' grades. A draw gives a
// part or car of the config at random; the client takes a draw's price itself, as its replies carry
// no balance, and keeps what it draws. No bill is ever paid here: there is
// no store on this machine, so a bill for the HuaWei store is refused and every check of a bill
// answers unpaid.
using System;
using System.Collections.Generic;
using System.Linq;
using GNET.IO;
using gnet;
using Newtonsoft.Json.Linq;

namespace GameServerStandIn
{
	public partial class GameServer
	{
		/// <summary>The game's codes for too little money, gems or AP, an unknown item, an unpaid bill.</summary>
		public const int NoMoney = 102;
		public const int NoGem = 104;
		public const int NoAp = 13012;
		public const int NoItem = 20001;
		public const int Unpaid = 12017;

		public partial class Account
		{
			/// <summary>The AP the AP store sells for.</summary>
			public int Ap;
			/// <summary>The gems bought, which make the VIP level.</summary>
			public int VipExp;
			/// <summary>When the last free draw was taken (unix seconds).</summary>
			public long FreeEggTime;
		}

		/// <summary>The reply to a shop request, or null when p is none.</summary>
		Protocol Shop(Account a, Protocol p, long now)
		{
			switch (p)
			{
				case RequestRepair r:
				{
					// The durability the car's parts lack, at the car's grade ratio.
					Vehicle car;
					if (!a.Garage.cars.TryGetValue(r.vid, out car))
						return new ReturnRepair { aid = r.vid, result = NoItem };
					float lost = car.accs.Values.Sum(acc => Part(acc.id, "maxEndure") - Property(acc, 2));
					int cost = (int)(lost * (float)config["grade_ratio"][car.level.ToString()]);
					int result = Charge(a, cost, 0);
					if (result == Success)
						foreach (Acc acc in car.accs.Values.Where(acc => Part(acc.id, "maxEndure") > 0))
							acc.property[2] = Part(acc.id, "maxEndure");
					return new ReturnRepair { aid = r.vid, result = result, money = -cost, timestamp = now };
				}
				case RequestChargeBattery r:
				{
					// The power the battery's car lacks, a gold a point.
					Vehicle car = a.Garage.cars.Values.FirstOrDefault(c => c.accs.ContainsKey(r.aid));
					if (car == null)
						return new ReturnChargeBattery { aid = r.aid, result = NoItem };
					float max = car.accs.Values.Sum(acc => Part(acc.id, "maxPower") + Property(acc, 7));
					int cost = (int)(max - car.accs.Values.Sum(acc => Property(acc, 1)));
					int result = Charge(a, cost, 0);
					if (result == Success)
						foreach (Acc acc in car.accs.Values.Where(acc => Part(acc.id, "maxPower") > 0))
							acc.property[1] = Part(acc.id, "maxPower") + Property(acc, 7);
					return new ReturnChargeBattery { aid = r.aid, result = result, money = -cost, timestamp = now };
				}
				case RequestBuyCp r:
				{
					// 20 gold times the capacity bought on the chassis so far plus one, a point at a
					// time, as the CP screen prices it; the reply names the capacity then bought.
					Vehicle car;
					Acc chassis = a.Garage.cars.TryGetValue(r.vid, out car) ? car.accs.Values.FirstOrDefault(acc => Part(acc.id, "partType") == 10) : null;
					if (chassis == null)
						return new ReturnBuyCp { vid = r.vid, result = NoItem };
					int bought = (int)Property(chassis, 3);
					int cost = Enumerable.Range(bought + 1, r.point).Sum() * 20;
					int result = Charge(a, cost, 0);
					if (result == Success)
						chassis.property[3] = bought += r.point;
					return new ReturnBuyCp { vid = r.vid, point = bought, money = cost, result = result };
				}
				case RequestBuyAccSlot r:
				{
					// As the bag screen prices the next slot: (bought + 1) x 100 gold below 20
					// bought, then bought - 10 gems.
					short bought;
					a.Garage.accslot.TryGetValue(1, out bought);
					int money = bought < 20 ? (bought + 1) * 100 : 0;
					int gem = bought < 20 ? 0 : bought + 1 - 11;
					int result = Charge(a, money, gem);
					if (result == Success)
					{
						a.Garage.accslot[0]++;
						a.Garage.accslot[1] = ++bought;
					}
					return new ReturnBuyAccSlot { result = result, accslot = bought, money = money, gem = gem };
				}
				case RequestChargeSp r:
					// Stamina costs the gems of system property 9.
					return new ReturnChargeSp { result = Charge(a, 0, int.Parse(SystemProperty(9))) };
				case RequestGetEnergy r:
				{
					// A meal (config "Eat"): its stamina, for its gems.
					JToken eat = Row(config["Eat"], r.id);
					if (eat == null)
						return new ReturnGetEnergy(NoItem);
					int result = Charge(a, 0, (int)eat["gem"]);
					if (result == Success)
						Give(a, (int)AwardType.Award_Sp, (int)eat["sp"]);
					return new ReturnGetEnergy(result);
				}
				case RequestBuyItem r:
				{
					// The store row's gold price, or else its gem price, for each one bought; each part
					// bought (an id below 10000) is kept, or the car (20000 on).
					JToken row = Row(config["storeitem"], r.goodid);
					if (row == null)
						return new ReturnBuyItem { goodid = r.goodid, result = NoItem };
					int price = (int)row["price"] * r.count;
					int gem = price > 0 ? 0 : (int)row["gem"] * r.count;
					int result = Charge(a, price, gem);
					if (result == Success && r.goodid / 10000 == 2)
						Give(a, (int)AwardType.Award_Vehicle, r.goodid);
					for (int i = 0; result == Success && r.goodid < 10000 && i < r.count; i++)
						Give(a, (int)AwardType.Award_Acc, r.goodid);
					return new ReturnBuyItem { goodid = r.goodid, count = r.count, paytype = (short)(price > 0 ? 0 : 1), price = price > 0 ? price : gem, result = result };
				}
				case RequestApStore r:
					return new ReturnApStore { ap = a.Ap };
				case RequestBuyApStore r:
				{
					// The AP store row's AP price; its group is the kind of item (2 a part, 4 a car).
					JToken row = Row(config["apStore"]["apStoreItem"], r.placeid);
					if (row == null)
						return new ReturnBuyApStore { id = r.placeid, result = NoItem };
					if (a.Ap < (int)row["apPrice"])
						return new ReturnBuyApStore { id = r.placeid, result = NoAp };
					a.Ap -= (int)row["apPrice"];
					int item = (int)row["itemId"];
					Acc acc = new Acc { id = item };
					Give(a, (int)row["group"], item, 1, acc);
					return new ReturnBuyApStore { id = r.placeid, item_type = (int)row["group"], item_id = item, acc = acc, result = Success };
				}
				case RequestEggsInfos r:
					return new ReturnEggsInfos { result = Success, eggs = config["eggs"].ToObject<List<EggsInfos>>() };
				case RequestFreeEggTime r:
					return new ReturnFreeEggTime { result = Success, time_nor = a.FreeEggTime, time_adv = a.FreeEggTime };
				case RequestEgg r:
				{
					// The draws of types 3 and 4 are the free ones (as the draw button has them):
					// the next is free a day after.
					if (r.egg_type == 3 || r.egg_type == 4)
						a.FreeEggTime = now;
					Acc acc = RandomPart();
					return new ReturnEgg { result = Success, egg_type = r.egg_type, item_type = (int)AwardType.Award_Acc, item = acc.id, acc = acc };
				}
				case RequestAccEgg r:
					return new ReturnAccEgg { result = Success, acc = RandomPart() };
				case RequestTenEggs r:
					// Ten draws and one more: the result screen has eleven places.
					return new ReturnTenEggs { result = Success, getacc = Enumerable.Range(0, 11).Select(i => RandomPart()).ToList() };
				case RequestGoldTenEggs r:
					return new ReturnGoldTenEggs { result = Success, getacc = Enumerable.Range(0, 11).Select(i => RandomPart()).ToList() };
				case RequestVehicleEgg r:
				{
					JArray cars = (JArray)config["car"];
					return new ReturnVehicleEgg { result = Success, item_type = (int)AwardType.Award_Vehicle, id = (int)cars[Random.Shared.Next(cars.Count)]["id"] };
				}
				case RequestGoldGem r:
				{
					// Gold at the gold shop's rate.
					int gold = r.gem * (int)config["goldshop"]["gold"] / (int)config["goldshop"]["gem"];
					int result = Charge(a, 0, r.gem);
					if (result == Success)
						Give(a, (int)AwardType.Award_Money, gold);
					return new ReturnGoldGem { gem = r.gem, gold = gold, result = result };
				}
				case RequestNeedGem r:
					return new ReturnNeedGem { gem = (int)config["goldshop"]["gem"], result = Success };
				case RequestGemBuyGold r:
				{
					int gem = (int)config["goldshop"]["gem"];
					int result = Charge(a, 0, gem);
					if (result == Success)
						Give(a, (int)AwardType.Award_Money, (int)config["goldshop"]["gold"]);
					return new ReturnGemBuyGold { gem = gem, gold = (int)config["goldshop"]["gold"], nextgem = gem, result = result };
				}
				case RequestPromoteRole r:
				{
					// A racer bought (grade 1) costs its gold price, or else its gem price (config
					// "role"); a grade up costs grade x 200 - 300 gold, as the racer screen prices it.
					JToken role = Row(config["role"], r.rid);
					if (role == null)
						return new ReturnPromoteRole(r.rid, r.grade, NoItem);
					int money = r.grade > 1 ? r.grade * 200 - 300 : (int)role["price"];
					int gem = money > 0 ? 0 : (int)role["gem"];
					int result = Charge(a, money, gem);
					if (result == Success)
						a.Gifts.gifts[r.rid] = r.grade;
					return new ReturnPromoteRole(r.rid, r.grade, result);
				}
				case RequestGetVipLevel r:
				{
					// The highest VIP level whose gems the role has bought.
					int level = config["VIPDetail"].Where(v => (int)v["exp"] <= a.VipExp).Max(v => (int)v["level"]);
					return new ReturnGetVipLevel { level = level, gemnum = a.VipExp };
				}
				case RequestCreateBill r:
					// A bill is made, never paid.
					return new ReturnCreateBill { result = Success, cp_txid = Guid.NewGuid().ToString("N"), realm_id = ServerId, character_id = a.Role.id.ToString() };
				case RequestUzoneCreateBill r:
					return new ReturnUzoneCreateBill { result = Unpaid };
				case RequestGooglePlayVerify r:
					return new ReturnGooglePlayVerify { ret = Unpaid };
				case RequestCheckReceipt r:
					return new ReturnCheckReceipt { result = Unpaid };
				case RequestGetCurGem r:
					return new ReturnGetCurGem { result = Unpaid, cp_txid = r.cp_txid };
				case RequestUzoneGetBillGem r:
					return new ReturnUzoneGetBillGem { result = Unpaid, orderid = r.orderid };
			}
			return null;
		}

		/// <summary>Takes the money and gems from the role, or nothing when it lacks either.</summary>
		static int Charge(Account a, int money, int gem)
		{
			if (a.Role.money < money)
				return NoMoney;
			if (a.Role.gem < gem)
				return NoGem;
			a.Role.money -= money;
			a.Role.gem -= gem;
			return Success;
		}

		/// <summary>
		/// Adds an award (the game's AwardType) to the role as the game adds it: an amount of gold,
		/// gems, AP, stamina or exp (the car raced gets it, and its levels, config CarLevelExp), else
		/// count of the chip or blueprint piece, or the part (as given, else new, with its full power
		/// and endurance; none without a free slot) or car (with its default parts) of that id.
		/// </summary>
		void Give(Account a, int type, int value, int count = 1, Acc part = null)
		{
			switch ((AwardType)type)
			{
				case AwardType.Award_Money: a.Role.money += value; break;
				case AwardType.Award_Gem: a.Role.gem += value; break;
				case AwardType.Award_Ap: a.Ap += value; break;
				case AwardType.Award_Sp: a.Role.sp += value; break;
				case AwardType.Award_Chip: a.Items.chips[value] = a.Items.chips.GetValueOrDefault(value) + count; break;
				case AwardType.Award_Design: a.Items.designs[value] = a.Items.designs.GetValueOrDefault(value) + count; break;
				case AwardType.Award_Acc:
					if (a.Garage.accslot.GetValueOrDefault(0) <= 0)
						break;
					a.Garage.accs.Add(++a.Garage.maxid, NewPart(part ?? new Acc { id = value }));
					a.Garage.accslot[0]--;
					break;
				case AwardType.Award_Vehicle:
				{
					// Two of the default parts take no part slot, as the game counts them.
					string[] parts = ((string)Row(config["car"], value)["defParts"]).Split('|');
					Vehicle car = new Vehicle { id = value, level = 1 };
					foreach (string id in parts)
						car.accs.Add(++a.Garage.maxid, NewPart(new Acc { id = int.Parse(id) }));
					a.Garage.cars.Add(++a.Garage.maxid, car);
					a.Garage.accslot[0] -= (short)(parts.Length - 2);
					break;
				}
				case AwardType.Award_Exp:
				{
					Vehicle car;
					if (!a.Garage.cars.TryGetValue(a.RaceCar, out car))
						break;
					car.exp += value;
					int need;
					while ((need = (int?)config["CarLevelExp"].FirstOrDefault(l => (int)l["level"] == car.level)?["exp"] ?? 0) > 0 && car.exp >= need)
					{
						car.exp -= need;
						car.level++;
					}
					break;
				}
			}
		}

		/// <summary>A part with no properties gets its full power and endurance, as a new one has.</summary>
		Acc NewPart(Acc acc)
		{
			if (acc.property.Count > 0)
				return acc;
			if (Part(acc.id, "maxPower") > 0)
				acc.property[1] = Part(acc.id, "maxPower");
			if (Part(acc.id, "maxEndure") > 0)
				acc.property[2] = Part(acc.id, "maxEndure");
			return acc;
		}

		static JToken Row(JToken table, int id)
		{
			return table.FirstOrDefault(row => (int)row["id"] == id);
		}

		/// <summary>A value of the config's part; 0 for a part it lacks.</summary>
		float Part(int id, string field)
		{
			JToken part = Row(config["carpartconfig"]["CarPart"], id);
			return part == null ? 0 : (float)part[field];
		}

		static float Property(Acc acc, int key)
		{
			float value;
			acc.property.TryGetValue(key, out value);
			return value;
		}

		string SystemProperty(int id)
		{
			return (string)Row(config["SystemProperty"], id)["value"];
		}

		Acc RandomPart()
		{
			JArray parts = (JArray)config["carpartconfig"]["CarPart"];
			return new Acc { id = (int)parts[Random.Shared.Next(parts.Count)]["id"] };
		}
	}
}

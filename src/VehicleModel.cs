using System.Collections.Generic;
using UnityEngine;
using gnet;

/// <summary>
/// One car as the client holds it: the server's Vehicle, its fitted parts, its 3D model and its
/// stats. The stat fields (ExtraProp's) are the sums over the fitted parts; GameUser applies the
/// driver's bonuses on top. Part changes are queued and sent as one ModifyVehicle.
/// </summary>
public class VehicleModel : ExtraProp
{
	public int m_aid;
	public Vehicle m_vehicle;
	public string m_name;
	public int m_displayidx;
	public int m_grade;
	/// <summary>
	/// Part slots the car's parts take: all but two, as GameUser.InstallVehicle counts them.
	/// </summary>
	public short m_partCount;
	public GameObject m_holder;
	public InstallCarAnime m_installAnimation;
	public bool ModelLoaded;
	public Dictionary<int, CarPart> m_parts = new Dictionary<int, CarPart>();
	public Dictionary<int, List<AccChip>> m_chips = new Dictionary<int, List<AccChip>>();
	public Acc m_accChasis;

	private string m_nickname;
	private List<Operation> m_operations = new List<Operation>();

	/// <summary>
	/// Builds the car from the server's record. The holder stands 2 units per display index along x;
	/// the model itself is loaded now only when load is set (a shown or racing car), else by
	/// LoadChassis. The nickname names the team label on the model; the player's own by default.
	/// </summary>
	public void InstallCar(int aid, Vehicle vehicle, int displayidx, bool load, string nickname = "")
	{
		m_aid = aid;
		m_vehicle = vehicle;
		m_displayidx = displayidx;
		m_grade = vehicle.level;
		m_nickname = nickname == "" ? Singleton<GameUser>.Instance.m_br.nickname : nickname;
		Car car = CarDB.GetCar(vehicle.id);
		m_name = car == null ? string.Empty : car.name;

		Reset();
		m_parts.Clear();
		foreach (KeyValuePair<int, Acc> pair in vehicle.accs)
		{
			CarPart part = CarPartDB.GetPart(pair.Value.id);
			if (part != null)
			{
				AddPart(pair.Key, part, pair.Value);
			}
		}

		m_holder = new GameObject("vehicle_" + aid);
		m_holder.transform.localPosition = new Vector3(displayidx * -2f, 0, 0);
		if (load)
		{
			LoadChassis();
		}
	}

	/// <summary>
	/// Instantiates the part models: the chassis as the holder's first child (the car that races),
	/// the other parts under it.
	/// </summary>
	public void LoadChassis()
	{
		Transform body = null;
		List<GameObject> others = new List<GameObject>();
		foreach (KeyValuePair<int, CarPart> pair in m_parts)
		{
			GameObject go = CarPartDB.InstantiatePart(pair.Value.id, m_vehicle.id);
			if (go == null)
			{
				continue;
			}
			if (pair.Value.partType == (int)CarPartType.CHASSIS)
			{
				body = go.transform;
			}
			else
			{
				others.Add(go);
			}
		}
		if (body != null)
		{
			Place(body, m_holder.transform);
			m_installAnimation = body.GetComponent<InstallCarAnime>();
			ShowTeamName stn = body.GetComponentInChildren<ShowTeamName>();
			if (stn != null)
			{
				// Registered under the nickname so a team name arriving later (flushName) reaches it.
				stn.nickname = m_nickname;
				if (!ShowTeamName.cacheSTNMap.ContainsKey(m_nickname))
				{
					ShowTeamName.cacheSTNMap[m_nickname] = new List<ShowTeamName>();
				}
				ShowTeamName.cacheSTNMap[m_nickname].Add(stn);
			}
		}
		foreach (GameObject go in others)
		{
			Place(go.transform, body != null ? body : m_holder.transform);
		}
		ModelLoaded = true;
	}

	/// <summary>
	/// Fits the garage part aid on this car and queues it to be sent.
	/// </summary>
	public void InstallCarPart(int aid, CarPart part)
	{
		Singleton<GameUser>.Instance.ExchangeAcc(aid, m_vehicle);
		AddPart(aid, part, m_vehicle.accs[aid]);
		AddOperation(aid, 1);
		ReloadModel();
	}

	/// <summary>
	/// Takes the part aid off this car back to the garage and queues it to be sent.
	/// </summary>
	public void UninstallCarpart(int aid)
	{
		Acc acc = m_vehicle.accs[aid];
		CountPart(m_parts[aid], acc, -1);
		m_parts.Remove(aid);
		if (acc == m_accChasis)
		{
			m_accChasis = null;
		}
		m_partCount = (short)Mathf.Max(m_parts.Count - 2, 0);
		Singleton<GameUser>.Instance.ExchangeAcc(aid, m_vehicle);
		AddOperation(aid, 2);
		ReloadModel();
	}

	/// <summary>
	/// Queues a part change: op 1 fits the part aid, op 2 takes it off the car or, for a garage
	/// part, discards it.
	/// </summary>
	public void AddOperation(int aid, int op)
	{
		m_operations.Add(new Operation(aid, op));
	}

	/// <summary>
	/// Sends the queued changes as one ModifyVehicle (fitted parts in adds, the others in dels) and
	/// empties the queue; nothing is sent when nothing is queued.
	/// </summary>
	public void SendModification()
	{
		if (m_operations.Count == 0)
		{
			return;
		}
		ModifyVehicle mv = new ModifyVehicle();
		mv.vid = m_aid;
		foreach (Operation op in m_operations)
		{
			if (op.m_op == 1)
			{
				mv.adds.Add(op.m_aid);
			}
			else
			{
				mv.dels.Add(op.m_aid);
			}
		}
		m_operations.Clear();
		MainStart.manager.SendProtocol(mv);
	}

	/// <summary>
	/// Adds race experience; each full level's worth (CarLevelExpDB, 0 at the top level) raises the
	/// level and the rest carries over. The amount is kept for the result screen.
	/// </summary>
	public void upExp(int exp)
	{
		Singleton<GameUser>.Instance.lastUpExp = exp;
		m_vehicle.exp += exp;
		int need = CarLevelExpDB.GetExp(m_vehicle.level);
		while (need > 0 && m_vehicle.exp >= need)
		{
			m_vehicle.exp -= need;
			m_vehicle.level++;
			need = CarLevelExpDB.GetExp(m_vehicle.level);
		}
	}

	/// <summary>
	/// Power used in a race, taken from the car and from the parts holding it.
	/// </summary>
	public void DecPower(float used)
	{
		power -= used;
		Spend(AccEnum.PT_DIANLIANG, used);
	}

	/// <summary>
	/// Durability used in a race, taken from the car and from the parts holding it.
	/// </summary>
	public void DecDura(float used)
	{
		dura -= used;
		Spend(AccEnum.PT_SUNHAO, used);
	}

	private void AddPart(int aid, CarPart part, Acc acc)
	{
		m_parts[aid] = part;
		if (part.partType == (int)CarPartType.CHASSIS)
		{
			m_accChasis = acc;
		}
		CountPart(part, acc, 1);
		m_partCount = (short)Mathf.Max(m_parts.Count - 2, 0);
	}

	/// <summary>
	/// Adds (sign 1) or removes (sign -1) one part's share of the stats: its table values plus its
	/// chip and prefix bonuses, which are in shown units and so divided by the display ratios. Current
	/// power and durability are the part's properties PT_DIANLIANG and PT_SUNHAO; PT_MAXCP is the
	/// chassis capacity bought on top of the parts' maxCP.
	/// </summary>
	private void CountPart(CarPart part, Acc a, float sign)
	{
		Chip chip = ChipDB.propertyToChip(a.property);
		acc += sign * (part.acceleration + (chip.jiasu + Get(a, AccEnum.PT_ACC)) / Utils.ACC_RATIO);
		burst += sign * (part.topSpeed + (chip.jisu + Get(a, AccEnum.PT_MX)) / Utils.BURST_RATIO);
		wsta += sign * (part.curveStability + (chip.guowan + Get(a, AccEnum.PT_WSTA)) / Utils.STA_RATIO);
		zsta += sign * (part.linearStability + (chip.zhixian + Get(a, AccEnum.PT_ZSTA)) / Utils.STA_RATIO);
		psta += sign * (part.slopeStability + (chip.papo + Get(a, AccEnum.PT_PSTA)) / Utils.STA_RATIO);
		mass += sign * (part.mass + (chip.zhongliang + Get(a, AccEnum.PT_MASS)) / Utils.MASS_RATIO);
		greenpower += sign * Get(a, AccEnum.PT_JIEDIAN);
		greendura += sign * Get(a, AccEnum.PT_LOSS);
		maxcp += sign * (part.maxCP + Get(a, AccEnum.PT_MAXCP));
		spendcp += sign * (part.spendCP + Get(a, AccEnum.PT_CP) + chip.cp);
		power += sign * Get(a, AccEnum.PT_DIANLIANG);
		maxpower += sign * (part.maxPower + Get(a, AccEnum.PT_MAXPOWER));
		dura += sign * Get(a, AccEnum.PT_SUNHAO);
		maxdura += sign * part.maxEndure;
	}

	private static float Get(Acc a, AccEnum key)
	{
		float value;
		a.property.TryGetValue((int)key, out value);
		return value;
	}

	/// <summary>
	/// Takes used from the fitted parts' property key, part by part, none going below 0.
	/// </summary>
	private void Spend(AccEnum key, float used)
	{
		foreach (int aid in m_parts.Keys)
		{
			Acc a;
			float value;
			if (used > 0 && m_vehicle.accs.TryGetValue(aid, out a) && a.property.TryGetValue((int)key, out value) && value > 0)
			{
				float taken = Mathf.Min(value, used);
				a.property[(int)key] = value - taken;
				used -= taken;
			}
		}
	}

	/// <summary>
	/// A loaded model is rebuilt from the parts now fitted.
	/// </summary>
	private void ReloadModel()
	{
		if (!ModelLoaded)
		{
			return;
		}
		while (m_holder.transform.childCount > 0)
		{
			Transform t = m_holder.transform.GetChild(0);
			t.parent = null;
			Object.Destroy(t.gameObject);
		}
		LoadChassis();
	}

	private static void Place(Transform t, Transform parent)
	{
		t.parent = parent;
		t.localPosition = Vector3.zero;
		t.localEulerAngles = Vector3.zero;
	}
}

/*
 * Plain data holders for a race. MatchRecord keeps a player's match details, car stats as a
 * CarModel and a list of RecordData entries. Each entry holds a type, a position and euler angles
 * stored as strings, a progress value and skill ids. RacerCar groups a car transform with its
 * record, skill and replay counters.
 */
using UnityEngine;
using System.Collections.Generic;

public class MatchRecord : Model
{
    public string userName;
    public int carId;
    public int roleid;
    public int roleLv;
    public int roadIndex;
    public CarModel carModel;
    public string carInfo = string.Empty;
    public string skills = string.Empty;

    /// <summary>
    /// Created empty with each new record.
    /// </summary>
    public System.Collections.Generic.List<RecordData> datas = new System.Collections.Generic.List<RecordData>();
}

public class CarModel : Model
{
    public float Acc;
    public float Burst;
    public float Wsta;
    public float Zsta;
    public float Psta;
    public float Mass;
    public float GreenPower;
    public float GreenDura;
    public float MaxCp;
    public float SpendCp;
    public float Power;
    public float MaxPower;
    public float Dura;
    public float MaxDura;
}

public class RecordData
{
    public RecordType type;
    public string position;
    public string eulerAngle;
    public float progress;
    public List<int> skills = new List<int>();
    /// <summary>
    /// Defaults to 1 for each new entry.
    /// </summary>
    public int num = 1;
}

public class RacerCar
{
    public Transform car;
    public MatchRecord record;
    public Skill CarSkill;

    public float auto_cd_time_count;

    public Vector3 lastp = Vector3.zero;
    public Vector3 laste = Vector3.zero;
    public Vector3 nowp = Vector3.zero;
    public Vector3 nowe = Vector3.zero;

    public float replayTime;
    public int replayIndex;
    public bool replayDataRecord;
}

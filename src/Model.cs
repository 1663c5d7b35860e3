/*
 * Copies data by reflection from any source object into a model. FillData walks the target's
 * public fields and, for each source field of the same name, copies the value, rebuilds lists,
 * arrays and dictionaries, or fills nested objects recursively. The target defaults to the
 * instance itself, so a subclass can fill itself from a parsed source. The remaining classes are
 * flat field records; Chip adds a zero-stat check and ApStore a combined text form.
 */
using System;
using System.Collections;
using System.Reflection;

public class Model
{
	/// <summary>
	/// A null source leaves the target unchanged, which also ends recursion for null nested values.
	/// Target fields with no same-named source field keep their values. Element, key and nested
	/// types that are neither value types nor strings need a parameterless constructor, since
	/// copies are made with Activator.
	/// </summary>
	public void FillData(Object data, Object target = null)
	{
		if (data == null)
			return;
		
		if (target == null)
			target = this;
		
		Type typeSrc = target.GetType();
		FieldInfo[] tFields = typeSrc.GetFields();
		FieldInfo field;
		foreach (FieldInfo item in tFields)
		{
			// Looked up by name on the source's runtime type, so the source can be any type with
			// matching public fields.
			field = data.GetType().GetField(item.Name);
			if (field != null)
			{
				object value = field.GetValue(data);
				// The target list is created when null, otherwise cleared and refilled. Strings and
				// value types are copied as they are. Other element types get a new instance from
				// their parameterless constructor, filled recursively.
				if (value is IList && item.FieldType.IsGenericType)
				{
					// Arrays also implement IList, so a source array lands here only when the
					// target field is generic, such as a List<T>; otherwise it reaches the array
					// branch.
					IList vlist = (IList)value;
					IList flist = (IList)item.GetValue(target);
					if (flist == null)
					{
						flist = (IList)Activator.CreateInstance(item.FieldType);
						item.SetValue(target, flist);
					}
					// Example: a source list of two objects filling a List<Note> field clears the
					// list, then adds two new Note instances, each filled from one source item.
					Type type = flist.GetType().GetGenericArguments()[0];
					flist.Clear();
					foreach (object vitem in vlist)
					{
						object fitem = null;
						if (type.IsValueType || type == typeof(string))
						{
							fitem = vitem;
						}
						else
						{
							fitem = Activator.CreateInstance(type);
							FillData(vitem, fitem);
						}
						flist.Add(fitem);
					}
				}
				else if (value is Array && item.FieldType.IsArray)
				{
					// A new array replaces the target's, with the source's length. Example: a
					// source int array of three values into an int[] field yields a new int[3]
					// holding the same values.
					Array varray = (Array)value;
					Type type = item.FieldType.GetElementType();
					ArrayList arr = new ArrayList();
					foreach (object vitem in varray)
					{
						object fitem = vitem;
						if (!(type.IsValueType || type == typeof(string)))
						{
							fitem = Activator.CreateInstance(type);
							FillData(vitem, fitem);
						}
						arr.Add(fitem);
					}
					item.SetValue(target, arr.ToArray(type));
				}
				else if (value is Newtonsoft.Json.Linq.JToken && item.FieldType.IsInstanceOfType(value))
				{
					// The target field gets the same token reference; Role.prop is a field of this
					// kind.
					item.SetValue(target, value);
				}
				else if (value is IDictionary)
				{
					// The target dictionary must already exist, because its key and value types
					// are read from the instance. It is cleared and refilled, so entries missing
					// from the source are dropped.
					IDictionary vDic = (IDictionary)value;
					IDictionary fDic = (IDictionary)item.GetValue(target);
					Type keyType = fDic.GetType().GetGenericArguments()[0];
					Type valuetype = fDic.GetType().GetGenericArguments()[1];
					fDic.Clear();
					foreach (DictionaryEntry vitem in vDic)
					{
						object fkey;
						if (keyType.IsValueType || keyType == typeof(string))
						{
							fkey = vitem.Key;
						}
						else
						{
							fkey = Activator.CreateInstance(keyType);
							FillData(vitem.Key, fkey);
						}

						object fvalue;
						if (valuetype.IsValueType || valuetype == typeof(string))
						{
							fvalue = vitem.Value;
						}
						else
						{
							fvalue = Activator.CreateInstance(valuetype);
							FillData(vitem.Value, fvalue);
						}
							
						fDic.Add(fkey, fvalue);
					}
				}
				else if (value is ValueType || value is string)
				{
					if (field.FieldType.IsSubclassOf(typeof(Enum)))
					{
						// Convert throws OverflowException for enum values below 0 or above 65535.
						value = Convert.ToUInt16(value);
					}
					item.SetValue(target, value);
				}
				else	
				{
					// Nested objects are filled into the target's existing instance, which is
					// created when null.
					object nested = item.GetValue(target);
					// With a null source value, nested stays as it is and the recursive call
					// returns at once.
					if (nested == null && value != null)
					{
						nested = Activator.CreateInstance(item.FieldType);
						item.SetValue(target, nested);
					}
					FillData(value, nested);
				}
			}
		}
	}
}

/// <summary>
/// This and the classes below are flat records; FillData matches their public field names against
/// the source's.
/// </summary>
public class PrefixName : Model
{
	public int id;
	public string name;
	public string color;
}

public class Car : Model
{
	public int id;
	public string name;
	public string defParts;
}

public class VIPAuthority : Model
{
	public int VIPId;
	public int authorityId;
	public int value;
}
public class CarLevelExp : Model
{
	public int level;
	public int exp;
	public int upCp;
}

public class VIPDetail : Model
{
	public int id;
	public int level;
	public string note;
	public int exp;
}

public class AdditionalTeamziyuanPrize : Model
{
	public int id;
	public int num;
	public int percent;
}

public class TeamRankAwardAllType : Model
{
	public int id;
	public int order;
	public int awardType;
	public int tid;
	public int lv;
	public int num;
	public string note;
}

public class TeamStoreAll : Model
{
	public int id;
	public string name;
	public int money;
	public int gem;
	public int tp;
	public int itemType;
	public int itemId;
	public int dengjibiaoqian; // 1新，2热
	public string unlockNote;
	public int hotOnSale;
	public int unlockType;
	public int unlockMax;
}

public class TeamSale : Model
{
	public int id;
	public int sort;
}

public class TeamLevelExp : Model
{
	public int level;
	public int maxExp;
}

public class NoSale : Model
{
	public int index;
	public string unlockNote;
	public int gem;
	public int unlockType;
	public int unlockMax;
}

public class TeamRankAward : Model
{
	public int id;
	public int ap;
	public int gem;
	public int money;
	public string note;
}

public class HuaWeiProduce : Model
{
	public string id;
	public string name;
	public string yuanjia;
	public string xianjia;
	public string count;
}

public class AwardArchivement : Model
{
	public int id;
	public string text;
	public int awardType;
    public int awardId;
	public int awardCound;
	public int awardLevel;
	public string APic;
	public int ALevel;
	public int ACount;
}

public class SystemProperty : Model
{
	public int id;
	public string value;
	public string note;
}

public class Eat : Model
{
	public int id;
	public int gem;
	public int sp;
	public int sort;
}

public class BlueprintPieces : Model
{
	public int BlueprintId;
	public int PiecesId;		
	public int count;
}

public class ApStore : Model
{
	public ApStoreItem mApStoreItem;
	public ApStorePartDetail mApStorePartDetail;
	/// <summary>
	/// Members count up from 1: AWD_AP is 15 and AWD_VEHICLE_EGG is 18.
	/// </summary>
	public enum ApStoreItemGroudEnum
	{
		AWD_MONEY = 1,	        //钱币
		AWD_ACCESSORY,			//零件
		AWD_AVATAR,				//人物形象
		AWD_VEHICLE,			//车辆
		AWD_EXP,				//经验
		AWD_VEHICLE_EX,			//经验车辆
		AWD_GEM,    			//紫钻(宝石)
		AWD_CHIP,				//芯片
		AWD_DESIGN,				//设定
		AWD_BUFF,				//BUFF
		AWD_TASK,				//TASK
		AWD_NORMAL_EGG,			//初级蛋
		AWD_ADVANCE_EGG,		//高级蛋
		AWD_RARE_EGG,			//稀有蛋
        AWD_AP,                 //AP

		/** 以下为激情战车服专有 */
		AWD_CHIP_EGG,			//芯片蛋
		AWD_DESIGN_EGG,			//设定蛋
		AWD_VEHICLE_EGG			//车辆蛋
	}
	/// <summary>
	/// PART, CAR and CARD equal the itemType codes listed on ApStoreItem.itemId.
	/// </summary>
	public enum ApStoreItemTypeEnum
	{
		PART = 333,
		CAR = 11,
		CARD = 8,
		CARANDPART = 13,
	}

	public string ToString()
	{
		// Both mApStoreItem and mApStorePartDetail must be non-null.
		return mApStoreItem.ToString() + "\nmApStorePartDetail = " + mApStorePartDetail.ToString();
	}
}

public class ApStoreItem : Model
{
	public int id;
	public int itemId;	//itemType=11或itemType=8,就是CarId,itemType=333就是Part表中的partid
	public int itemType;
	public int group;
	public int apPrice;
}

public class ApStorePartDetail : Model
{
	public int id;
	public int partLevel;
	public string partType;
}

public class Role : Model
{
	public int id;
	public int bossid;
	public string name;
	public string skills;
	public int grade;
	public int price;
	public int gem; // 精英招募需要的紫钻数
	public int goodwill; // 精英招募获得的好感度
	public string imgasset;
	public string desc;
	public string headimg;
	/// <summary>
	/// Filled by FillData's JToken branch when the source field holds a compatible token.
	/// </summary>
	public Newtonsoft.Json.Linq.JObject prop;
}

public class Note : Model
{
	public int id;
	public string text;
}

public class Chip : Model
{
	public int id;
	public string name;
	public string image;
	public int levelSprite;
	public int jisu;
	public int zhixian;
	public int jiasu;
	public int guowan;
	public int naijiu;
	public int papo;
	public int dianliang;
	public int cp;
	public int zhongliang;
	/// <summary>
	/// True only when all nine stat fields are 0; id, name, image and levelSprite are not checked.
	/// </summary>
	public bool UpIsEmpty()
	{
		bool ret=true;
		if(jisu!=0) ret=false;
		if(zhixian!=0) ret=false;
		if(jiasu!=0) ret=false;
		if(guowan!=0) ret=false;
		if(naijiu!=0) ret=false;
		if(papo!=0) ret=false;
		if(dianliang!=0) ret=false;
		if(cp!=0) ret=false;
		if(zhongliang!=0) ret=false;
		return ret;
	}
}

public class Skill : Model
{
	public int id;
	public string name;
	public string sp;
	public string imgasset;
	public string desc;
	public string param;
	public string up;
	public int type;
	public int cd;
}

public class Map : Model
{
	public int sort_id;
	public int id;
	public int maptype;
	public string name;
	public string desc;
	public string imgasset;
	public string mapasset;
	public float difficulty;
	public string sound;	
	public float time;
	public string info;
}

public class Archive : Model
{
	public int id;
	public string imgasset;
	public string desc;
	public int max;
}

public class StoreItem : Model
{
	public int id;
	public string desc;
	public int price;
	public int gem;
}

public class Pieces : Model
{
	public int id;
	public string name;
	public string pic;
	public int level;
}

public class Blueprint : Model
{
	public int id;
	public string name;
	public int bpType;
	public int itemId;
	public int level;
	public int money;
	// bpType values, as BuildShowItemsGrid and EggCarSuccess read them.
	public enum BlueprintType
	{
		CAR_PART = 2,
		VEHICLE = 4,
	}
}

public class StoreVehicle : Model
{
	public int id;
	public string name;
	public int money;
	public int gem;
    public float jiasu;
    public float jisu;
    public float naimo;
    public float jiedian;
    public float zhixian;
    public float guowan;
    public float papo;
    public float mass;
	public string imgasset;
	public int storeType;
}

public class ServerInfo : Model
{
	public int id;
	public string name;
	public int status;
	public string statusName;	// 备用、推荐
	public string host;
	public int port;
}

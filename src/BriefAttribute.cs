/*
 * Fills a car stats panel that has three stacked sliders for each stat (top speed, acceleration,
 * handling), plus mass and CP labels. SetCurrentCar shows the car as it is and sets only the
 * yellow bars. SetChosenData compares the fitted part with a candidate part, works out the car's
 * values after the swap, and shows the gain or loss with yellow, green and red bars and colored
 * text. getValueWithData maps stat values to bar lengths, and DataPosition then moves each number
 * label to the end of the longest bar. Both entry points rebuild the car figures from the GameUser
 * singleton on every call.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// b=12cm 长度,2cm极速进度条 R=2
/// 极速 X=250   X=根号(14400-1000(80-X))/500-120/500 +(k(X-X)/50 mm)
/// </summary>
public class BriefAttribute : MonoBehaviour
{
	/// <summary>
	/// Coefficients of the quadratic in getValueWithData. A bar length x satisfies ts_a·x² + ts_b·x
	/// + ts_c = value, so a value of 80 gives 0 and a value of 250 + 120 + 80 = 450 gives exactly
	/// 1.
	/// </summary>
	public const float ts_a = 250f;
	public const float ts_b = 120f;
	public const float ts_c = 80f;

	/// <summary>
	/// NGUI color markup: text between a color tag and endTag is drawn in that color. DataContent
	/// and CPContent wrap gains in green and losses in red.
	/// </summary>
	public const string redTag = "[ff0000]";
	public const string greenTag = "[00ff00]";
	public const string endTag = "[-]";

	//极速进度条
	public UISlider ts_red;
	/// <summary>
	/// With ts_red, these bars stack for one stat. CalculateWithData puts the shorter of the before
	/// and after values on yellow and the longer one on green (gain) or red (loss), and sets the
	/// third bar to 0.
	/// </summary>
	public UISlider ts_green;
	public UISlider ts_yellow;

	//加速进度条
	public UISlider acc_red;
	public UISlider acc_green;
	public UISlider acc_yellow;

	//操控进度条
	public UISlider cont_red;
	public UISlider cont_green;
	public UISlider cont_yellow;

	//极速数值
	public UILabel ts_shuzhi;
	//加速数值
	public UILabel acc_shuzhi;
	//操控数值
	public UILabel cont_shuzhi;

	//质量
	public UILabel mass_label;
	//cp
	public UILabel cp_label;
	/// <summary>
	/// Fill is spent CP over max CP. SetChosenData turns its foreground red when a candidate fills
	/// it.
	/// </summary>
	public UISlider cp_slider;

	void Start () {}
	
	void Update () {}
	
	void OnEnable(){}

	/// <summary>
	/// 当前车辆数据
	/// </summary>
	public void SetCurrentCar()
	{
		// Shows the car without a comparison: the yellow bars carry the values and red and green
		// are zeroed, so GetLongest picks yellow when placing labels.
		BriefModel carModel = GetCurrentCarData();

		ts_yellow.value = getValueWithData(carModel.topSpeed);
		acc_yellow.value = getValueWithData(carModel.accelorate);
		cont_yellow.value = getValueWithData(carModel.control);

		ts_shuzhi.text = carModel.topSpeed.ToString();
		acc_shuzhi.text = carModel.accelorate.ToString();
		cont_shuzhi.text = carModel.control.ToString();

		ts_red.value = 0;
		acc_red.value = 0;
		cont_red.value = 0;

		ts_green.value = 0;
		acc_green.value = 0;
		cont_green.value = 0;

		mass_label.text = GetCurrentMass().ToString();
		cp_label.text = Singleton<GameUser>.Instance.SpendCp + "/" + Singleton<GameUser>.Instance.MaxCp;

        cp_slider.value = Singleton<GameUser>.Instance.SpendCp / Singleton<GameUser>.Instance.MaxCp;
		// Sets the bar back to light blue, which undoes the red that SetChosenData applies when CP
		// is full.
		cp_slider.foregroundWidget.color = new Color(0.228f,0.808f,1f);

		// Must run after the slider values are set, because label positions are read from the
		// current fills.
		DataPosition();
	}

	/// <summary>
	/// 设置数值间隔
	/// </summary>
	public void DataPosition()
	{
		GetDataPostion(ts_yellow,ts_red,ts_green,ts_shuzhi);
		GetDataPostion(acc_yellow,acc_red,acc_green,acc_shuzhi);
		GetDataPostion(cont_yellow,cont_red,cont_green,cont_shuzhi);
	}

    public void DataContent(UILabel shuzhi,string number,int diff)
    {
        // diff is the change caused by the swap, not the value itself. For example, number "220"
        // with diff 20 becomes [00ff00]220[-], and diff 0 leaves the text plain.
        if (diff > 0)
        {
            shuzhi.text = greenTag + number + endTag;
        }
        else if (diff < 0)
        {
            shuzhi.text = redTag + number + endTag;
        }
        else
        {
            shuzhi.text = number;
        }
    }

    /// <summary>
    /// Colors the same way as DataContent, but only the spent figure is colored and max CP is
    /// appended uncolored, e.g. "[ff0000]35[-]/50".
    /// </summary>
    private void CPContent(UILabel shuzhi, string number, int diff)
    {
        if (diff > 0)
        {
            shuzhi.text = greenTag + number + "[-]/" + Singleton<GameUser>.Instance.MaxCp;
        }
        else if (diff < 0)
        {
            shuzhi.text = redTag + number + "[-]/" + Singleton<GameUser>.Instance.MaxCp;
        }
        else
        {
            shuzhi.text = number + "/" + Singleton<GameUser>.Instance.MaxCp;
        }
    }

	/// <summary>
	/// 设置数值位置
	/// </summary>
	/// <param name="sliderYellow">滑动条.</param>
	/// <param name="label">标签.</param>
	private void GetDataPostion(UISlider sliderYellow,UISlider sliderRed,UISlider sliderGreen,UILabel label)
	{
		// Places the label just past the end of the longest bar: x = sprite width × fill + 10,
		// plus 10, 5 or 3 more when the fill is at most 0.1, 0.2 or 0.3. With width 200 and fill
		// 0.25 this gives 50 + 10 + 3 = 63. y and z stay 0, and a bar with no UISprite puts the
		// label at the local origin.
		Vector3 position = Vector3.zero;
		UISlider temp = GetLongest(sliderYellow,sliderRed,sliderGreen);
		UISprite sprite = temp.GetComponent<UISprite>();
		if(sprite != null)
		{
			position.x = sprite.width * temp.value + 10;
			if(temp.value <= 0.1)
			{
				position.x += 10;
			}else if(temp.value <= 0.2)
			{
				position.x += 5;
			}else if(temp.value <= 0.3)
			{
				position.x += 3;
			}
		}

		label.transform.localPosition = position;
	}

	private UISlider GetLongest(UISlider sliderYellow,UISlider sliderRed,UISlider sliderGreen)
	{
		// The label follows whichever of red or green is set when exactly one is non-zero, and
		// yellow otherwise. SetCurrentCar and CalculateWithData always leave at least one of red
		// and green at 0.
		if(sliderRed.value == 0 && sliderGreen.value == 0)
		{
			return sliderYellow;
		}else if(sliderRed.value == 0 && sliderGreen.value > 0)
		{
			return sliderGreen;
		}else if(sliderGreen.value == 0 && sliderRed.value > 0)
		{
			return sliderRed;
		}else{
			return sliderYellow;
		}
	}

	/// <summary>
	/// 获取当前车辆数据
	/// </summary>
	/// <returns>The current car data.</returns>
	private BriefModel GetCurrentCarData()
	{
		// Scales the user's raw stats by the Utils ratios and rounds each term on its own,
		// including each of the three stability terms.
		int topSpeed = Mathf.RoundToInt(Singleton<GameUser>.Instance.Burst * Utils.BURST_RATIO);
		int acc = Mathf.RoundToInt(Singleton<GameUser>.Instance.Acc * Utils.ACC_RATIO);
		int control = Mathf.RoundToInt(Singleton<GameUser>.Instance.Wsta * Utils.STA_RATIO) + 
			Mathf.RoundToInt(Singleton<GameUser>.Instance.Zsta * Utils.STA_RATIO) + 
				Mathf.RoundToInt(Singleton<GameUser>.Instance.Psta * Utils.STA_RATIO);

		Debug.Log("极速:" + topSpeed + "加速:" + acc + "操控:" + control);

		// Handling is the mean of the three stability values using integer division: 100 + 100 +
		// 101 = 301 gives 100.
		return new BriefModel(topSpeed,acc,control / 3);
	}

	/// <summary>
	/// 获取当前的车辆重量
	/// </summary>
	/// <returns>The current mass.</returns>
	private int GetCurrentMass()
	{
		return Mathf.RoundToInt(Singleton<GameUser>.Instance.Mass * Utils.MASS_RATIO);
	}

	/// <summary>
	/// 设置配件数值
	/// </summary>
	/// <param name="current">当前配件</param>
	/// <param name="choose">选中配件</param>
	public void SetChosenData(AccEntity current,AccEntity choose)
	{
		// Each after-swap figure is car − current part + chosen part. A null part counts as zeros,
		// so this also previews fitting an empty slot or leaving one empty.
		BriefModel carModel = GetCurrentCarData();
		BriefModel currentModel = GetBriefModel(current);
		BriefModel chooseModel = GetBriefModel(choose);

		// The bars are set before DataPosition so the labels follow the new lengths.
		CalculateProgressBar(carModel,currentModel,chooseModel);
		DataPosition();

		int mass = GetCurrentMass();
		int massCurrent = GetMassInAcc(current);
		int massChoose = GetMassInAcc(choose);
		// Example: mass 1200, current part 50, chosen part 70 gives "1220" in green with diff +20.
		DataContent(mass_label,(mass - massCurrent + massChoose).ToString(),massChoose - massCurrent);


		int cp = GetCPInAcc(current);
		int cpChoose = GetCPInAcc(choose);
        CPContent(cp_label, (Singleton<GameUser>.Instance.SpendCp - cp + cpChoose).ToString(), cpChoose - cp);

		// The red color is applied here only when the fill reads back as 1. SetCurrentCar sets the
		// blue color back.
		cp_slider.value = (Singleton<GameUser>.Instance.SpendCp - cp + cpChoose)/Singleton<GameUser>.Instance.MaxCp;
		if(cp_slider.value == 1){
			cp_slider.foregroundWidget.color = Color.red;
		}
	}

	/// <summary>
	/// 获取配件的极速,加速,操控数值
	/// </summary>
	/// <returns>The brief model.</returns>
	/// <param name="entity">配件.</param>
	private BriefModel GetBriefModel(AccEntity entity)
	{
		// Returning zeros lets callers subtract a missing part as contributing nothing.
		if(entity == null)
		{
			return new BriefModel(0,0,0);
		}

        // Each stat adds three sources: the chip bonus found from the part's property, the part's
        // base value scaled by the Utils ratio and rounded, and extra entries from
        // entity.property.
        Chip chip = ChipDB.propertyToChip(entity.m_realacc.property);
		int topSpeed = chip.jisu + Mathf.RoundToInt(entity.m_acc.topSpeed * Utils.BURST_RATIO);
		int acc = chip.jiasu + Mathf.RoundToInt(entity.m_acc.acceleration * Utils.ACC_RATIO);
		int sta = chip.guowan + Mathf.RoundToInt(entity.m_acc.curveStability * Utils.STA_RATIO)
			+ chip.zhixian + Mathf.RoundToInt(entity.m_acc.linearStability * Utils.STA_RATIO) 
				+ chip.papo + Mathf.RoundToInt(entity.m_acc.slopeStability * Utils.STA_RATIO);

		// Property values are truncated by the int cast, so 12.9 adds 12. Keys other than the five
		// listed are ignored. The three stability keys all add to sta, which is averaged by /3
		// like the car's handling.
		foreach(KeyValuePair<string,float> pair in entity.property)
		{
			switch(pair.Key)
			{
				case "极速":
					topSpeed += (int)pair.Value;
					break;
				case "加速":
					acc += (int)pair.Value;
					break;
				case "过弯":
					sta += (int)pair.Value;
					break;
				case "直线":
					sta += (int)pair.Value;
					break;
				case "爬坡":
					sta += (int)pair.Value;
					break;
			}
		}
		Debug.Log("极速:" + topSpeed + "加速:" + acc + "操控:" + sta);
		return new BriefModel(topSpeed,acc,sta / 3);
	}

	/// <summary>
	/// 配件对应车的重量
	/// </summary>
	/// <returns>The mass in acc.</returns>
	/// <param name="entity">配件.</param>
	private int GetMassInAcc(AccEntity entity)
	{
		if(entity == null)
		{
			return 0;
		}

        // Mass is chip weight plus scaled, rounded base mass plus any property entries keyed as
        // weight. A null part adds 0.
        Chip chip = ChipDB.propertyToChip(entity.m_realacc.property);
		int mass = chip.zhongliang + Mathf.RoundToInt(entity.m_acc.mass * Utils.MASS_RATIO);

		foreach (KeyValuePair<string,float> pair in entity.property)
		{
			if(pair.Key == "重量")
			{
				mass += (int)pair.Value;
			}
		}
		return mass;
	}

	/// <summary>
	/// 配件对应的车的CP值
	/// </summary>
	/// <returns>The CP in acc.</returns>
	/// <param name="entity">Entity.</param>
	private int GetCPInAcc(AccEntity entity)
	{
		if(entity == null)
		{
			return 0;
		}
        Chip chip = ChipDB.propertyToChip(entity.m_realacc.property);
		int daBingCP = chip.cp;

		// CP cost is the rounded base spendCP plus property entries keyed "CP", with the chip's cp
		// added at the end.
		int cp = Mathf.RoundToInt(entity.m_acc.spendCP);
		foreach(KeyValuePair<string,float> pair in entity.property)
		{
			if(pair.Key == "CP")
			{
				cp += (int)pair.Value;
			}
		}

		return cp + daBingCP;
	}

	/// <summary>
	/// 设置进度条
	/// </summary>
	private void SetProgressBar(float value, UISlider slider)
	{
		slider.value = value;
	}

	public float getValueWithData(int data)
	{
		// Values below ts_c return 0 before the square root is taken.
		if(data < BriefAttribute.ts_c)
		{
			return 0;
		}
		// This is the positive root of ts_a·x² + ts_b·x + (ts_c − data) = 0. For data 450:
		// sqrt(14400 + 370000) = 620, and (620 − 120) / 250 / 2 = 1. Values above 450 return more
		// than 1.
		float result = (-BriefAttribute.ts_b + Mathf.Sqrt(BriefAttribute.ts_b * BriefAttribute.ts_b - BriefAttribute.ts_a * 4 * (BriefAttribute.ts_c - data))) / BriefAttribute.ts_a / 2;
		return result;
	}

	/// <summary>
	/// 设置进度条
	/// </summary>
	/// <param name="car">车的数据</param>
	/// <param name="cur">当前选中配件的数据</param>
	/// <param name="cho">预选中配件的数据</param>
	private void CalculateProgressBar(BriefModel car,BriefModel cur,BriefModel cho)
	{
		CalculateWithData(car.topSpeed,cur.topSpeed,cho.topSpeed,DataType.topSpeed);

		CalculateWithData(car.accelorate,cur.accelorate,cho.accelorate,DataType.accelorate);

		CalculateWithData(car.control,cur.control,cho.control,DataType.control);
	}

	/// <summary>
	/// Example: car 200, current part 30, chosen 50 shows green 220, a yellow bar for 200, a green
	/// bar for 220 and red at 0. With chosen 10, it shows red 180, a red bar for 200, a yellow bar
	/// for 180 and green at 0. Equal parts take the else branch, where red and yellow get the same
	/// length.
	/// </summary>
	private void CalculateWithData(int car,int cur,int cho,DataType dataType)
	{
		DataContent(GetLabel(dataType),(car - cur + cho).ToString(),cho - cur);
		if(cur < cho)
		{
			SetProgressBar(getValueWithData(car),GetSlider(dataType,DataColor.yellow));
			SetProgressBar(getValueWithData(car - cur + cho),GetSlider(dataType,DataColor.green));
			SetProgressBar(0,GetSlider(dataType,DataColor.red));
		}else
		{
			SetProgressBar(getValueWithData(car),GetSlider(dataType,DataColor.red));
			SetProgressBar(getValueWithData(car - cur + cho),GetSlider(dataType,DataColor.yellow));
			SetProgressBar(0,GetSlider(dataType,DataColor.green));
		}
	}

	/// <summary>
	/// 获取相应的标签
	/// </summary>
	/// <returns>The label.</returns>
	/// <param name="dataType">Data type.</param>
	private UILabel GetLabel(DataType dataType)
	{
		// Any type other than topSpeed or accelorate falls to the handling label. GetSlider falls
		// back the same way, and any color other than yellow or red selects green.
		if(dataType == DataType.topSpeed)
		{
			return ts_shuzhi;
		}else if(dataType == DataType.accelorate)
		{
			return acc_shuzhi;
		}else
		{
			return cont_shuzhi;
		}
	}

	/// <summary>
	/// 获取相应的进度条
	/// </summary>
	/// <returns>The slider.</returns>
	/// <param name="dataType">Data type.</param>
	/// <param name="color">Color.</param>
	private UISlider GetSlider(DataType dataType,DataColor color)
	{
		if(dataType == DataType.topSpeed)
		{
			if(color == DataColor.yellow)
			{
				return ts_yellow;
			}else if(color == DataColor.red)
			{
				return ts_red;
			}else
			{
				return ts_green;
			}
		}else if(dataType == DataType.accelorate)
		{
			if(color == DataColor.yellow)
			{
				return acc_yellow;
			}else if(color == DataColor.red)
			{
				return acc_red;
			}else
			{
				return acc_green;
			}
		}else{
			if(color == DataColor.yellow)
			{
				return cont_yellow;
			}else if(color == DataColor.red)
			{
				return cont_red;
			}else
			{
				return cont_green;
			}
		}
	}

	
}

/// <summary>
/// 简略数据
/// </summary>
public class BriefModel
{
	/// <summary>
	/// control holds the averaged handling value, not the sum.
	/// </summary>
	public int topSpeed;
	public int accelorate;
	public int control;

	public BriefModel(int topSpeed,int accelorate,int control)
	{
		this.topSpeed = topSpeed;
		this.accelorate = accelorate;
		this.control = control;
	}
}

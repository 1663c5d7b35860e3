/*
 * Shows a monthly sign-in calendar of up to 31 day items and updates it after a sign-in reply.
 * SetData stores the server data in the static data field and redraws every item. ReturnQD changes
 * that same data and the player's balances, then calls SetData again. cur_award must already hold
 * the claimed award when ReturnQD runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class QianDaoPanel : MonoBehaviour
{
	public UIGrid grid;
	public UILabel title;
	public UILabel lqCount;
	private List<QDItem> items = new List<QDItem>();

	private SortedList<int, gnet.SignInAwards> awards = new SortedList<int, gnet.SignInAwards>();
	public static int buqianCount;

	void Init()
	{
		// The day items are looked up only once. Children list/1day through list/31day must exist
		// under grid.
		if (items.Count != 0)
			return;
		for (int i = 1; i <= 31; ++i)
		{
			items.Add(grid.transform.Find("list/" + i + "day").GetComponent<QDItem>());
		}
	}

	public static gnet.SignInAwards cur_award;
	public static gnet.ReturnGetSignInInfo data;
	bool bq_state = false;
	public void SetData(gnet.ReturnGetSignInInfo data)
	{
		Init();
		QianDaoPanel.data = data;
		bq_state = false;
		title.text = "" + data.month + NoteDB.GetNote(10390).text;
		lqCount.text = data.supplementday.ToString();
		awards.Clear();
		foreach(gnet.SignInAwards info in data.signinawards)
		{
			awards.Add(info.day, info);
		}
		// Day i uses the i-th award in day order. The states are 0 for signed, 1 for signable
		// today, 2 for the first day open to a make-up sign-in, and 3 for any other day.
		for (int i = 1; i <= 31; ++i)
		{
			if (i <= awards.Count)
			{
				items[i - 1].gameObject.SetActive(true);
				if (i <= data.signinday)//已经签到
				{
					items[i - 1].SetData(awards.Values[i-1],0);
				}
				else if(i == (data.signinday+1) && data.signinflag == 0)//可签到
				{
					items[i - 1].SetData(awards.Values[i-1],1);
				}
				else if(data.signinflag == 1 && data.supplementday>0 && !bq_state)//未签 可补签
				{
					bq_state = true;
					items[i - 1].SetData(awards.Values[i-1],2);
				}
				else
				{
					items[i - 1].SetData(awards.Values[i-1],3);
				}
			}
			else
				items[i - 1].gameObject.SetActive(false);
		}
	}
	
	public void ReturnQD(gnet.ReturnSignIn signin)
	{
		data.signinday ++;
		if(data.signinflag == 1 && data.supplementday > 0)
		{
			data.supplementday--;
			// A make-up sign-in costs 10 gems plus 5 per earlier make-up, so after two it costs
			// 20. The counter only grows when property 118 is "1".
			int tmp1 = 10;
			int tmp2 = buqianCount*5;
			int who_pay = tmp1+tmp2;
			Debug.LogError("123:"+who_pay);
			Singleton<GameUser>.Instance.FlushGem(- who_pay);
			if(SystemPropertyDB.getValue(118)== "1")
				++buqianCount;
		}
		if(data.signinflag == 0)
			data.signinflag = 1;
		// Flag 1 adds Money and flag 7 adds Gem, each by the amount in id. Flag 2 installs the
		// returned part unless no accessory slot is left. Flag 8 adds one of that chip.
		if (cur_award.flag == 1 || cur_award.flag == 7)
		{
			if(cur_award.flag == 1)
				Singleton<GameUser>.Instance.FlushMoney(cur_award.id);
			else
				Singleton<GameUser>.Instance.FlushGem(cur_award.id);
		}
		else if(cur_award.flag == 2)
		{
			if (Singleton<GameUser>.Instance.GetLeftAccSlot() == 0)
			{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(113));
			}
			else
			{
				gnet.Acc acc = signin.acc;
				Singleton<GameUser>.Instance.InstallPart(acc);
			}
		}
		if(cur_award.flag == 8)
		{
			Chip chip = ChipDB.GetChip(cur_award.id);
			Singleton<GameUser>.Instance.FlushChip(chip.id, 1);
		}
		
		SetData(data);
	}
}

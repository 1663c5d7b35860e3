/*
 * Fills the ziyuantab page of CDMPanel with resource and match figures. buildView writes a
 * resource info reply into labels, chooses between the ticket count and the gem price, and between
 * the PVP and PVE blocks, then loads the map picture. SetResourceRank turns a rank reply into a
 * percentage text and a reward text. getTeamResoucesInfo sends the four requests whose replies
 * feed these views; it needs myTeamInfo to be set.
 */
using UnityEngine;

public class Zhankuang : MonoBehaviour 
{
	public void buildView(gnet.ReturnGetResourceInfo resultInfo)
	{
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/dangqianzhankuan/bossziyuan").text = resultInfo.bossnum + "";
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/dangqianzhankuan/wodezuyuan").text = resultInfo.selfnum+ "";
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/cheduiziyuan/Label").text = resultInfo.teamnum + "";
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/wodeziyuan/Label").text = resultInfo.selfnum+ "";
		
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/PVP/dangqian").text = resultInfo.win + "";
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/PVP/zuijia").text = resultInfo.wincount + "";
		
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/zhankuan/cdzk/ziyuan").text = resultInfo.teamnum + "";
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/zhankuan/cdzk/paiming").text = resultInfo.rank + "";
		
		// With at least one ticket, the "cishu" count is shown; with none, the "jiage" gem price
		// is shown instead.
		if(resultInfo.ticketsnum >= 1)
		{
			NGUITools.SetActive(GameStart.CDMPanel.transform.Find("ziyuantab/kaishi/cishu").gameObject,true);
			NGUITools.SetActive(GameStart.CDMPanel.transform.Find("ziyuantab/kaishi/jiage").gameObject,false);
		}
		else
		{
			NGUITools.SetActive(GameStart.CDMPanel.transform.Find("ziyuantab/kaishi/cishu").gameObject,false);
			NGUITools.SetActive(GameStart.CDMPanel.transform.Find("ziyuantab/kaishi/jiage").gameObject,true);
		}
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/kaishi/cishu").text = resultInfo.ticketsnum + "";
		
		// The ticket gem price is also kept on GameUser, so other code can read it after this view
		// is built.
		Singleton<GameUser>.Instance.ticketsBuyGem = resultInfo.ticketsbuygem;
		FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/kaishi/jiage/Label").text = Singleton<GameUser>.Instance.ticketsBuyGem + "";
		
		bool pvp = false;
		bool pve = false;
		// PVE is shown only when matchflag is 1 and bossnum is above 0. Every other case shows
		// PVP, so exactly one block is active.
		if(resultInfo.matchflag == 1 && resultInfo.bossnum > 0)
		{
			pve = true;
		}
		else
		{
			pvp = true;
		}
		NGUITools.SetActive(GameStart.CDMPanel.transform.Find("ziyuantab/PVP").gameObject,pvp);
		NGUITools.SetActive(GameStart.CDMPanel.transform.Find("ziyuantab/PVE").gameObject,pve);
		
		Map m = MapDB.GetMap(resultInfo.mapid);
		// The name and texture stay unchanged when the map id is unknown or has an empty imgasset.
		// Otherwise the texture is loaded from Resources by that path.
		if(m != null && m.imgasset != string.Empty)
		{
			FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/dituxinxi/Label").text = m.name;
			GameStart.CDMPanel.transform.Find("ziyuantab/dituxinxi/map").GetComponent<UITexture>().mainTexture =  Resources.Load(m.imgasset) as Texture;
		}
	}
	
	public void SetResourceRank(gnet.ReturnResourceRank rrr)
	{
		Debug.LogError(rrr.num + ":" + rrr.rank);
		UILabel resuoceRank = FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/dangqianzhankuan/resuoceRank");
		UILabel jiesuan = FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/dangqianzhankuan/jiesuan");
		UILabel jiang = FuckUtils.FetchControl<UILabel>(GameStart.CDMPanel.transform,"ziyuantab/dangqianzhankuan/jiang");
		// The percentage band comes from the rank and member count in the reply.
		int percent = AdditionalTeamziyuanPrizeDB.GetPercent(rrr.rank,rrr.num);
		
		// A band of 0, or one above the table's maximum, shows note 10397 and blanks the other two
		// labels. Otherwise the band fills note 10394, and its spade count fills note 10396.
		if(percent > AdditionalTeamziyuanPrizeDB.GetMaxPercent() || percent == 0)
		{
			resuoceRank.text = NoteDB.GetNote(10397).text;
			jiesuan.text = string.Empty;
			jiang.text = string.Empty;
		}
		else
		{
			resuoceRank.text = string.Format(NoteDB.GetNote(10394).text,percent);
			jiesuan.text = NoteDB.GetNote(10395).text;
			int spadeNum = AdditionalTeamziyuanPrizeDB.GetSpadeNum(percent);
			jiang.text = string.Format(NoteDB.GetNote(10396).text,spadeNum);
		}
			
	}
	
	public void getTeamResoucesInfo()
	{
		// The first three requests read myTeamInfo.teamid directly, so a null myTeamInfo throws
		// before anything is sent.
		gnet.RequestResourceMemberRank proto = new gnet.RequestResourceMemberRank(
			Singleton<GameUser>.Instance.myTeamInfo.teamid );
	    MainStart.manager.SendProtocol(proto);
		gnet.RequestResourcemRank proto1 = new gnet.RequestResourcemRank(
			Singleton<GameUser>.Instance.myTeamInfo.teamid );
		MainStart.manager.SendProtocol(proto1);
		gnet.RequestGetResourceInfo requestai = new gnet.RequestGetResourceInfo(
			Singleton<GameUser>.Instance.myTeamInfo.teamid);
		MainStart.manager.SendProtocol(requestai);
		
	    gnet.RequestGetMatchList proto3 = new gnet.RequestGetMatchList();
	    MainStart.manager.SendProtocol(proto3);
	}
}

/*
 * When enabled while the CDM panel exists, looks up the rank award for id and shows its ap, gem
 * and money values in the three labels.
 */
using UnityEngine;
using gnet;

public class TRATools : MonoBehaviour {
	public int id;
	public UILabel ap;
	public UILabel gem;
	public UILabel money;
	private void OnEnable()
	{
		if(GameStart.CDMPanel != null) 
		{
			TeamRankAward trad = TeamRankAwardDB.Get(id);
			ap.text = trad.ap+string.Empty;
			gem.text = trad.gem+string.Empty;
			money.text = trad.money+string.Empty;
		}
	}
}

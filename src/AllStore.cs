/*
 * Each time it is enabled, has the store view under the CDM panel rebuild its full goods list.
 */
using UnityEngine;

public class AllStore : MonoBehaviour {
	private void OnEnable ()
	{
		TeamStoreView tsv = FuckUtils.FetchControl<TeamStoreView>(GameStart.CDMPanel.transform,@"cdscPanel");
		tsv.BulidAllGoods();
	}
}

/*
 * Each time it is enabled, has the store view under the CDM panel rebuild its no-sale goods list.
 */
using UnityEngine;

public class NoSaleStore : MonoBehaviour {
	private void OnEnable ()
	{
		TeamStoreView tsv = FuckUtils.FetchControl<TeamStoreView>(GameStart.CDMPanel.transform,@"cdscPanel");
		tsv.BulidNosale();        
	}
}

/*
 * InitPanel sets the part egg page's badges. Each of the six tejia labels is shown only while
 * eggsInfo reports its egg as on sale. The four up sprites follow eggsInfo.adv_prob together.
 */
using UnityEngine;

public class PartEggPanel : MonoBehaviour {
    public UILabel jidong_tejia;
    public UILabel dongli_tejia;
    public UILabel pingheng_tejia;
    public UILabel zonghe_tejia;

    public UILabel tenegg_tejia;
    public UILabel putong_tejia;

    public UISprite jidong_up;
    public UISprite dongli_up;
    public UISprite pingheng_up;
    public UISprite zonghe_up;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Label to egg mapping: jidong to eggAccWheel, dongli to eggAccPower, pingheng to
    /// eggAccBalance, zonghe to eggAllAdv, putong to eggAllNor, and tenegg to eggTen.
    /// </summary>
    public void InitPanel() {
        if (eggsInfo.isOnSale(eggsInfo.eggAccWheel))
        {
            jidong_tejia.gameObject.SetActive(true);
        }
        else {
            jidong_tejia.gameObject.SetActive(false);
        }
        if (eggsInfo.isOnSale(eggsInfo.eggAccPower))
        {
            dongli_tejia.gameObject.SetActive(true);
        }
        else
        {
            dongli_tejia.gameObject.SetActive(false);
        }
        if (eggsInfo.isOnSale(eggsInfo.eggAccBalance))
        {
            pingheng_tejia.gameObject.SetActive(true);
        }
        else
        {
            pingheng_tejia.gameObject.SetActive(false);
        }
        if (eggsInfo.isOnSale(eggsInfo.eggAllAdv))
        {
            zonghe_tejia.gameObject.SetActive(true);
        }
        else
        {
            zonghe_tejia.gameObject.SetActive(false);
        }
        if (eggsInfo.isOnSale(eggsInfo.eggAllNor))
        {
            putong_tejia.gameObject.SetActive(true);
        }
        else
        {
            putong_tejia.gameObject.SetActive(false);
        }
        if (eggsInfo.isOnSale(eggsInfo.eggTen))
        {
            tenegg_tejia.gameObject.SetActive(true);
        }
        else {
            tenegg_tejia.gameObject.SetActive(false);
        }

        // Zero hides all four up sprites and any other value shows them. The putong and tenegg
        // eggs have no up sprite field here.
        if (eggsInfo.adv_prob == 0)
        {            
            jidong_up.gameObject.SetActive(false);
            dongli_up.gameObject.SetActive(false);
            pingheng_up.gameObject.SetActive(false);
            zonghe_up.gameObject.SetActive(false);
        }
        else {     
            jidong_up.gameObject.SetActive(true);
            dongli_up.gameObject.SetActive(true);
            pingheng_up.gameObject.SetActive(true);
            zonghe_up.gameObject.SetActive(true);
        }
    }
}

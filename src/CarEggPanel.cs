/*
 * Sets up the car egg page each time InitPanel runs. Each of the four tejia labels is shown only
 * while eggsInfo reports its egg as on sale. Each group's car image is filled from a CarsInEgg
 * string. The four up sprites are shown together whenever eggsInfo.veh_prob is nonzero.
 */
using UnityEngine;

public class CarEggPanel : MonoBehaviour {
    public UILabel lieya_tejia;
    public UILabel baolie_tejia;
    public UILabel xunying_tejia;
    public UILabel fengmang_tejia;

    public UISprite lieyan_up;
    public UISprite baolie_up;
    public UISprite xunying_up;
    public UISprite fengmang_up;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Every badge is set both on and off, so calling this again refreshes the page instead of only
    /// adding badges.
    /// </summary>
    public void InitPanel() {
        if (eggsInfo.isOnSale(eggsInfo.eggVehFlame))
        {
            lieya_tejia.gameObject.SetActive(true);
        }
        else {
            lieya_tejia.gameObject.SetActive(false);
        }
        if (eggsInfo.isOnSale(eggsInfo.eggVehBurst))
        {
            baolie_tejia.gameObject.SetActive(true);
        }
        else
        {
            baolie_tejia.gameObject.SetActive(false);
        }
        if (eggsInfo.isOnSale(eggsInfo.eggVehGhost))
        {
            xunying_tejia.gameObject.SetActive(true);
        }
        else
        {
            xunying_tejia.gameObject.SetActive(false);
        }
        if (eggsInfo.isOnSale(eggsInfo.eggVehBlade))
        {
            fengmang_tejia.gameObject.SetActive(true);
        }
        else {
            fengmang_tejia.gameObject.SetActive(false);
        }

        UISprite baoliezu = transform.Find("baoliezu/carimg").GetComponent<UISprite>();

        SetCarImg(baoliezu, CarsInEgg.GetBaolie());


        UISprite xunyingzu = transform.Find("xunyingzu/carimg").GetComponent<UISprite>();
        SetCarImg(xunyingzu, CarsInEgg.GetXunying());

        UISprite fengmangzu = transform.Find("fengmangzu/carimg").GetComponent<UISprite>();
        SetCarImg(fengmangzu, CarsInEgg.GetFengmang());

        UISprite lieyanzu = transform.Find("lieyanzu/carimg").GetComponent<UISprite>();
        SetCarImg(lieyanzu, CarsInEgg.GetLieyan());

        // veh_prob works as one switch for all four up sprites: zero hides every one, and any
        // other value shows every one.
        if (eggsInfo.veh_prob == 0)
        {
            lieyan_up.gameObject.SetActive(false);
            baolie_up.gameObject.SetActive(false);
            xunying_up.gameObject.SetActive(false);
            fengmang_up.gameObject.SetActive(false);
        }
        else {
            lieyan_up.gameObject.SetActive(true);
            baolie_up.gameObject.SetActive(true);
            xunying_up.gameObject.SetActive(true);
            fengmang_up.gameObject.SetActive(true);
        }
    }

    //将图鉴车辆信息显示到UI控件上
    private void SetCarImg(UISprite carimg ,string str) {
        // The string is split on '|' into exactly six slots. Missing entries become empty sprite
        // names, and entries beyond six are ignored. For example, "a|b" gives a, b and four empty
        // names.
        string[] imgAsset = new string[6];
        string[] strArr = str.Split('|');
        for (int i = 0; i < imgAsset.Length; i++)
        {
            if (i < strArr.Length)
            {
                imgAsset[i] = strArr[i];
            }
            else {
                imgAsset[i] = string.Empty;
            }
            Debug.Log("car" + i + ":" + imgAsset[i]);
        }

        // Slot i goes to child Sprite(i+1), so the image needs children Sprite1 to Sprite6.
        int j = 0;
        foreach (string path in imgAsset)
        {
            j++;
            carimg.transform.Find("Sprite"+ j).GetComponent<UISprite>().spriteName = path;
            Debug.Log(j);
        }
    }

}

/*
 * Shows one Huawei product when enabled: the Gem label gets the product count and the Price label
 * gets the price that setPrice stored. On click, it stores its ProductId in the static
 * currentProductId, where HuaWeiSDKManager.returnplay later reads it, and then sends a
 * bill-creation request.
 */
using UnityEngine;
using gnet;

public class HuaWeiPlayItem : MonoBehaviour {
 	public string ProductId;
	public static string currentProductId;
    
	private void OnClick(){
        currentProductId = ProductId;
        RequestUzoneCreateBill rCreate = new RequestUzoneCreateBill();
		
		MainStart.manager.SendProtocol(rCreate);
		
	}
    public void OnEnable()
    {
        HuaWeiProduce p = HuaWeiProduceDB.Get(ProductId);
        this.transform.Find("Gem").GetComponent<UILabel>().text = p.count;
        string[] str = null;
        HuaWeiSDKManager.priceMap.TryGetValue(ProductId, out str);
        if (str == null)
        {
            // With no price stored for this id, the product's name is shown in the Price label.
            str = new string[2] { p.name, string.Empty};
        }
        this.transform.Find("Price").GetComponent<UILabel>().text = str[0];
    }
}

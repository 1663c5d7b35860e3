/*
 * Each click starts an OpenIAB purchase with an empty payload and shows the loading overlay until
 * a result arrives.
 */
using UnityEngine;

public class iapbuyclick : MonoBehaviour
{

    public UILabel lab;
    /// <summary>
    /// Used only when lab is null; otherwise the label's text is the product id.
    /// </summary>
    public string product = "gem60";
    public void OnClick()
    {
        if (lab == null)
        {
            OnePF.OpenIAB.purchaseProduct(product, string.Empty);
            MainStart.Loading(true, 150);
        }
        else
        {
            OnePF.OpenIAB.purchaseProduct(lab.text, string.Empty);
            MainStart.Loading(true, 150);
        }
    }

    public void OnClick(string _product)
    {
        OnePF.OpenIAB.purchaseProduct(_product, string.Empty);
        MainStart.Loading(true, 150);
    }
}

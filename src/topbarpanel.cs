/*
 * Keeps the top bar's red mark in step with the two static counters, which other code sets;
 * FlushMark shows the mark when their sum is positive and hides it at zero.
 */
using UnityEngine;

public class topbarpanel : MonoBehaviour
{
    
    public static int mailState = 0;
   void OnEnable()
    {
        // FlushMark looks the mark up through GameStart.topbar, so both calls wait until it
        // exists.
        if (GameStart.topbar != null )
        {
            GameUser.Instance.FlushTop();
            FlushMark();
        }
    }

    public static int HYDState = 0;
    
    public void FlushMark()
    {
        int a = mailState + HYDState;
        if (a > 0)
            FuckUtils.FetchControl<UISprite>(GameStart.topbar.gameObject, "bottom/menubutton/redmark").gameObject.SetActive(true);
        // A negative sum matches neither test and leaves the mark as it was.
        if (a == 0)
        { 
            FuckUtils.FetchControl<UISprite>(GameStart.topbar.gameObject, "bottom/menubutton/redmark").gameObject.SetActive(false);
        }
        Debug.Log("MarkState:" + a);
    }
}

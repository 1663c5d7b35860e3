/*
 * Handles a click on one flip card. If this card is unflipped and flips remain, it spends one flip
 * on the shared OnFanpaiInit counters and fills the card with the next prize. It also takes the
 * card out of the pool that the automatic flips draw from.
 */
using UnityEngine;

public class FanpaiClickEvent : MonoBehaviour
{
    public OnFanpaiInit fanpai;
    public int id;
    public bool clickFlag = false;
    public UIAtlas NGUIatlas;
    public void OnClick()
    {
        if (clickFlag == false && fanpai.cardNum < fanpai.starNumIn)
        {
            clickFlag = true;
            fanpai.cardNum++;
            fanpai.starNum--;
            UISprite cs = this.gameObject.GetComponent<UISprite>();
            fanpai.getData(cs);
            UIPlayTween[] uiplays = transform.GetComponentsInChildren<UIPlayTween>();
            if (uiplays != null)
            {
                foreach (UIPlayTween uiplay in uiplays)
                {
                    // For each group-890 tween on the card, the card is dropped from the pool and
                    // that tween is disabled.
                    if (uiplay.tweenGroup == 890)
                    {
                        fanpai.DeleteCard(cs);
                        uiplay.enabled = false;
                    }
                }
            }
            if (Utils.GetFx())
            {
                UIPlaySound uiplaysound = this.gameObject.GetComponentInChildren<UIPlaySound>();
                if (uiplaysound != null)
                {
                    uiplaysound.Play();
                }
            }
        }
    }
}

/*
 * Shows the player's invitation code and usage count, and handles entering someone else's code.
 * flushView sets the option panel's input controls from GameUser state. returnIC and returnIIC
 * take the server replies, update GameUser, and then call flushView so the panel matches the
 * stored state.
 */
using UnityEngine;
using gnet;

public class InvitationCode : MonoBehaviour
{

    public UILabel inviCode;
    public UILabel inviCount;
    public UILabel inputInviCodeLab;
    public UIButton inputInviCodeBut;
	public GameObject yaoqingGO;

    public void flushView()
    {
        // When system property 1 is anything other than "1", the entry button is hidden and the
        // labels are left untouched.
        if ("1" == SystemPropertyDB.getValue(1))
        {
            inviCode.text = Singleton<GameUser>.Instance.mInviCode.ToUpper();
            inviCount.text = Singleton<GameUser>.Instance.mInviCount;
			// The input field and confirm button stay visible only while alreadyInputInvi is
			// false.
			NGUITools.SetActive(GameStart.optionPanel.transform.Find("yaoqingduihuaninput/yaoqinginput").gameObject, !Singleton<GameUser>.Instance.alreadyInputInvi);
			NGUITools.SetActive(GameStart.optionPanel.transform.Find("yaoqingduihuaninput/queding").gameObject, !Singleton<GameUser>.Instance.alreadyInputInvi);
			NGUITools.SetActive(GameStart.optionPanel.transform.Find("center/Button_inputInviCode").gameObject, true);
        }
        else
        {
            NGUITools.SetActive(GameStart.optionPanel.transform.Find("center/Button_inputInviCode").gameObject, false);
        }
    }

    void OnEnable()
    {
        if (GameStart.optionPanel != null)
        {
            flushView();
        }
    }

    public void sendInputInviCode()
    {
        string text = inputInviCodeLab.text;
        // Input that is null or equal to the text of note 10142 is rejected here with error 98,
        // and no request is sent.
        if (text == null || text == NoteDB.GetNote(10142).text)
        {
			MainStart.ShowError(ServerCodeDB.GetCodeInfo(98),null);
        }
        else
        {
			MainStart.manager.SendProtocol(new RequestUseInvitationCode(text));
        }
    }

    public void returnIIC(ReturnUseInvitationCode ruic)
    {
        // Result 50000 takes the success branch in every handler here; any other code is shown as
        // its ServerCodeDB text.
        if (ruic.result == 50000)
        {
            MainStart.Loading(false, 0);
            flushView();
			NGUITools.SetActive(yaoqingGO,false);
			NGUITools.SetActive(GameStart.haoyouliwuPanel.gameObject,true);
			// The reward amount comes from system property 2. It is shown on the gift panel with
			// the gem icon and added to the gem balance.
			int num = int.Parse(SystemPropertyDB.getValue(2));

			Transform tran = GameStart.haoyouliwuPanel.transform;
			FuckUtils.FetchControl<UILabel>(tran,"jiangli/gemandgold").text = num+string.Empty;
            FuckUtils.FetchControl<UISprite>(tran,"jiangli/lvsebiaoqian").spriteName = string.Empty;
			NGUITools.SetActive(tran.Find("jiangli/gemandgold/gold").gameObject,false);
			NGUITools.SetActive(tran.Find("jiangli/gemandgold/gem").gameObject,true);
			Singleton<GameUser>.Instance.FlushGem(num);
			Singleton<GameUser>.Instance.alreadyInputInvi = true;
			UIPlayTween utween = tran.GetComponent<UIPlayTween>();
			if (utween != null)
            {
                utween.Play(true);
            }
        }
        else
        {
            MainStart.ShowError(ServerCodeDB.GetCodeInfo(ruic.result),null);
        }
        // This call runs after alreadyInputInvi has been set, so this refresh hides the input
        // field and confirm button. The earlier call in the success branch still saw the old flag.
        flushView();
    }

    public void returnIC(ReturnInvitationCode ric)
    {
        if (ric.result == 50000)
        {
			MainStart.Loading(false, 0);
            Singleton<GameUser>.Instance.mInviCode = ric.my_code;
            // The count is stored as text; for example, use_num 2 and max_num 5 give "2/5".
            Singleton<GameUser>.Instance.mInviCount = ric.use_num + "/" + ric.max_num;
			// Any nonzero use_flag counts as a code already entered.
			Singleton<GameUser>.Instance.alreadyInputInvi = ric.use_flag == 0 ? false:true;
            flushView();
			NGUITools.SetActive(yaoqingGO,false);
        }else{
				MainStart.ShowError(ServerCodeDB.GetCodeInfo(ric.result),null);  
			}
    }
}

/*
 * Fills and closes the myCard detail panel for one mail. SetPanel must run before GetGem, since it
 * computes the gemNum that GetGem credits to GameUser.
 */
using UnityEngine;

using gnet;

public class myCardEvent : MonoBehaviour
{
	public MH mail;
	public int status;
	public int gemNum;
	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	public void SetPanel()
	{

		// content is 'x:amount' and title 'x|code'; a nonzero status doubles the amount, e.g. 50
		// shows and credits 100. The code and gemNum fill SystemPropertyDB entry 58 or 57 to build
		// the text.
		string [] content = mail.content.Split(':');
		string [] _title = mail.title.Split('|');
		int _status = int.Parse(_title[1]);
		gemNum = int.Parse(content[1]);
		string _content = string.Empty;
		if(status==0)
		{
			_content = SystemPropertyDB.getValue(58, _status, gemNum);
		}
		else
		{
			gemNum = gemNum*2;
			_content = SystemPropertyDB.getValue(57, _status, gemNum);
		}

		FuckUtils.FetchControl<UILabel>(transform,"windows/youjianneirong").text = _content;
		FuckUtils.FetchControl<UILabel>(transform,"windows/youjianneirong/jiangli/gem/Label").text = gemNum.ToString();

		GameStart.TransmitDlg(GameStart.myCardxiangxiPanel);
	}

	public void GetGem()
	{
		if(mail!=null)
		{
			RequestReadMail _reqMail = new RequestReadMail();
			_reqMail.mailid = mail.id;
			MainStart.manager.SendProtocol(_reqMail);

		}

		Singleton<GameUser>.Instance.FlushGem(gemNum);
		UIPanel _uiPanel = NGUITools.FindInParents<UIPanel>(transform);
		if(_uiPanel!=null)
		{
			UIPlayTween _playTween = _uiPanel.GetComponent<UIPlayTween>();
			if(_playTween!=null)
			{
				_playTween.Play(false);
			}
		}
	}
}

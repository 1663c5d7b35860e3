/*
 * Runs the first guided tutorial bubbles and chooses what to show from GameUser.taskid. checkState
 * opens the first bubble for the current task. OnClickEP1 moves forward within that bubble or
 * hands over to the next panel, and transmit moves on from the panels OnClickEP1 opened. Child
 * panels are looked up by path under this transform on every call, and which one is active decides
 * transmit's branch. Calls therefore have to follow the order checkState, then OnClickEP1, then
 * transmit.
 */
using System;
using UnityEngine;

public class xinshouyindaoPanelEvents : MonoBehaviour 
{
	/// <summary>
	/// nb holds the last dialog loaded.
	/// </summary>
	private NewBee nb;
	/// <summary>
	/// dialog is the '|'-split list of lines used for taskid 0, and dialIndex is the line being
	/// shown. dialIndex starts at 0 and checkState does not reset it.
	/// </summary>
	private string[] dialog;
	private int dialIndex = 0;
	// Use this for initialization
	void Start () {
	}
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable()
	{
	}

	public void checkState()
	{
		Debug.Log ("taskid="+Singleton<GameUser>.Instance.taskid);
		if(Singleton<GameUser>.Instance.taskid == 0)
		{
			Debug.Log("task1");
			FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(true);
			nb = NewBeeDB.GetDialog(0);
			// Only this taskid 0 path fills dialog, which OnClickEP1 reads for taskid 0, so
			// checkState must run first.
			dialog = nb.value.Split('|');
			
			FuckUtils.FetchControl<UILabel>(transform, "EP1/txt").text = dialog[dialIndex];
		}
		else if(Singleton<GameUser>.Instance.taskid == 1)
		{
			Debug.Log("task2");
			FuckUtils.FetchControl<UIPanel>(transform, "EP9-1").gameObject.SetActive(false);
			FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(true);
			nb = NewBeeDB.GetDialog(1);
			FuckUtils.FetchControl<UILabel>(transform, "EP1/txt").text = nb.value;
		}else if(Singleton<GameUser>.Instance.taskid == 2)
		{
			FuckUtils.FetchControl<UIPanel>(transform, "EP9-1").gameObject.SetActive(false);
			FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(true);
			nb = NewBeeDB.GetDialog(2);
			FuckUtils.FetchControl<UILabel>(transform, "EP1/txt").text = nb.value;
		}else if(Singleton<GameUser>.Instance.taskid == 3){
			// The flag lets the taskid 3 bubble open once. Later calls with taskid 3 change
			// nothing while the flag stays set.
			if(!GameStart.showxinshouflag){
				GameStart.showxinshouflag = true;
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-1").gameObject.SetActive(false);
				FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(true);
				nb = NewBeeDB.GetDialog(14);
				FuckUtils.FetchControl<UILabel>(transform, "EP1/txt").text = nb.value;
			}
		}
	}
	
	/// <summary>
	/// 双击事件
	/// </summary>
	public void OnClickEP1()
	{
		if(Singleton<GameUser>.Instance.taskid == 0)
		{
			dialIndex ++;
			if(dialIndex < dialog.Length - 1){
				FuckUtils.FetchControl<UILabel>(transform, "EP1/txt").text = dialog[dialIndex];
			}
			else{
				dialIndex = dialog.Length-1;
				FuckUtils.FetchControl<UILabel>(transform, "EP3/txt").text = dialog[dialIndex];
				
				FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(false);//最后一句话的气泡
				// EP3's text and portrait are switched off before EP3 itself is activated.
				FuckUtils.FetchControl<UILabel>(transform, "EP3/txt").gameObject.SetActive(false);
				FuckUtils.FetchControl<UISprite>(transform, "EP3/juesetu").gameObject.SetActive(false);
				FuckUtils.FetchControl<UIPanel>(transform, "EP3").gameObject.SetActive(true);
			}
		}
		else if(Singleton<GameUser>.Instance.taskid == 1)
		{
			// For taskid 1, the next bubble depends on GameStart.curr. ZUCHEVIEW opens EP9-3 with
			// dialog 11, MAINVIEW opens EP9-2, and any other view leaves EP1 showing.
			if(GameStart.curr == ViewIndex.ZUCHEVIEW)
			{
				FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(false);
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-3").gameObject.SetActive(true);
				nb = NewBeeDB.GetDialog(11);
				FuckUtils.FetchControl<UILabel>(transform, "EP9-3/txt").text = nb.value;
			}else if(GameStart.curr == ViewIndex.MAINVIEW){
				FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(false);
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-2").gameObject.SetActive(true);
				nb = NewBeeDB.GetDialog(4);
				FuckUtils.FetchControl<UILabel>(transform, "EP9-2/txt").gameObject.SetActive(false);
				FuckUtils.FetchControl<UISprite>(transform, "EP9-2/juesetu").gameObject.SetActive(false);
			}
			
		}else if(Singleton<GameUser>.Instance.taskid == 2){
			// For taskid 2, EP1 gives way to EP9, whose text and portrait are hidden while dialog
			// 5 is written into the text.
			FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(false);
			FuckUtils.FetchControl<UIPanel>(transform, "EP9").gameObject.SetActive(true);	
			nb = NewBeeDB.GetDialog(5);
			FuckUtils.FetchControl<UILabel>(transform, "EP9/txt").gameObject.SetActive(false);
			FuckUtils.FetchControl<UISprite>(transform, "EP9/juesetu").gameObject.SetActive(false);
			
			FuckUtils.FetchControl<UILabel>(transform, "EP9/txt").text = nb.value;
		}else if(Singleton<GameUser>.Instance.taskid == 3){
			// For taskid 3, a click only closes the bubble.
			FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(false);
		}
	}
	public void transmit()
	{
		if(Singleton<GameUser>.Instance.taskid == 0)
		{
			// For taskid 0, this follows the EP3 panel opened by OnClickEP1 with EP4 and dialog 9.
			FuckUtils.FetchControl<UIPanel>(transform, "EP3").gameObject.SetActive(false);
			FuckUtils.FetchControl<UIPanel>(transform, "EP4").gameObject.SetActive(true);
			nb = NewBeeDB.GetDialog(9);
			FuckUtils.FetchControl<UILabel>(transform, "EP4/txt").gameObject.SetActive(false);
			FuckUtils.FetchControl<UISprite>(transform, "EP4/juesetu").gameObject.SetActive(false);
			FuckUtils.FetchControl<UILabel>(transform, "EP4/txt").text = nb.value;
		}
		else if(Singleton<GameUser>.Instance.taskid == 1){
			// For taskid 1, EP9-2 leads back to EP1 with dialog 4. EP9-3 opens EP9-4 with its
			// shitlist child shown and shitlistshuoming hidden. If neither is active, nothing
			// changes.
			if(FuckUtils.FetchControl<UIPanel>(transform, "EP9-2").gameObject.active){
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-2").gameObject.SetActive(false);
				FuckUtils.FetchControl<UIPanel>(transform, "EP1").gameObject.SetActive(true);
				nb = NewBeeDB.GetDialog(4);
				FuckUtils.FetchControl<UILabel>(transform, "EP1/txt").text = nb.value;
			}else if(FuckUtils.FetchControl<UIPanel>(transform, "EP9-3").gameObject.active){
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-3").gameObject.SetActive(false);
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-4").gameObject.SetActive(true);
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-4/shitlist").gameObject.SetActive(true);
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-4/shitlistshuoming").gameObject.SetActive(false);
			}
			
		}else if(Singleton<GameUser>.Instance.taskid == 2){
			// For taskid 2, EP9-4 is checked before EP9. Any other taskid makes no change here.
			if(FuckUtils.FetchControl<UIPanel>(transform, "EP9-4").gameObject.active){
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-4").gameObject.SetActive(false);
				FuckUtils.FetchControl<UIPanel>(transform, "EP9-1").gameObject.SetActive(true);
				nb = NewBeeDB.GetDialog(6);
				FuckUtils.FetchControl<UILabel>(transform, "EP9-1/txt").gameObject.SetActive(false);
				FuckUtils.FetchControl<UISprite>(transform, "EP9-1/juesetu").gameObject.SetActive(false);
			}else if(FuckUtils.FetchControl<UIPanel>(transform, "EP9").gameObject.active){
				FuckUtils.FetchControl<UIPanel>(transform, "EP9").gameObject.SetActive(false);
				FuckUtils.FetchControl<UIPanel>(transform, "EP9+1").gameObject.SetActive(true);
				nb = NewBeeDB.GetDialog(9);
				FuckUtils.FetchControl<UILabel>(transform, "EP9+1/txt").gameObject.SetActive(false);
				FuckUtils.FetchControl<UISprite>(transform, "EP9+1/juesetu").gameObject.SetActive(false);
			}
		}
	}
}

/*
 * Drives a step-by-step tutorial overlay as a state machine on GameUser.task_state. GetState maps
 * the user's taskid to a starting state, and ToNext moves forward one state. Both then call
 * CheckState, which hides the previous step's panel, shows the next one and loads dialog text by
 * id into that panel's "txt" label. Most states hide only the panel their predecessor opened, so
 * steps have to be entered in order.
 */
using UnityEngine;

public class xinshouHKEvents : MonoBehaviour {
	public UIPanel mainView;
	public UIPanel chooseWorldView;
	public UIPanel chooseHKView;
	public UIPanel chooseAutoMapView;
	public UIPanel chooseManuMapView;
	
	public UIPanel GaiZhuangButtonView;
	public UIPanel GaiZhuangChooseView;
	public UIPanel GaiZhuangOkView;
	public UIPanel backButtonView;

	private NewBeeHK nbhk;

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// taskid 0, 1 and 2 start at states 0, 6 and 11. Any other taskid keeps the stored task_state.
	/// </summary>
	public void GetState(){
		if(Singleton<GameUser>.Instance.taskid == 0){
			Singleton<GameUser>.Instance.task_state = 0;
		}else if(Singleton<GameUser>.Instance.taskid == 1){
			Singleton<GameUser>.Instance.task_state = 6;
		}else if(Singleton<GameUser>.Instance.taskid == 2){
			Singleton<GameUser>.Instance.task_state = 11;
		}
		CheckState ();
	}

	public void CheckState(){
		switch(Singleton<GameUser>.Instance.task_state){
		case 0:
			mainView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(0);
			// Dialog 0 holds several lines separated by '|'. State 0 shows the first line and
			// state 1 the second.
			FuckUtils.FetchControl<UILabel>(mainView.transform,"txt").text = nbhk.value.Split('|')[0];
			break;
		case 1:
			// nbhk is assigned only in the other cases, so state 0 must have run on this component
			// before state 1.
			FuckUtils.FetchControl<UILabel>(mainView.transform,"txt").text = nbhk.value.Split('|')[1];
			break;
		case 2:
			mainView.gameObject.SetActive(false);
			chooseWorldView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(1);
			FuckUtils.FetchControl<UILabel>(chooseWorldView.transform,"txt").text = nbhk.value;
			break;
		case 3:
			chooseWorldView.gameObject.SetActive(false);
			chooseHKView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(2);
			FuckUtils.FetchControl<UILabel>(chooseHKView.transform,"txt").text = nbhk.value;
			break;
		case 4:
			chooseHKView.gameObject.SetActive(false);
			chooseAutoMapView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(3);
			FuckUtils.FetchControl<UILabel>(chooseAutoMapView.transform,"txt").text = nbhk.value;
			break;
		case 5:
			//自动赛跑
			GameStart.xinshouHK.gameObject.SetActive(true);
			chooseAutoMapView.gameObject.SetActive(false);
			backButtonView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(14);
			FuckUtils.FetchControl<UILabel>(backButtonView.transform,"txt").text = nbhk.value;
			break;
		case 6:
			backButtonView.gameObject.SetActive(false);
			mainView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(5);
			FuckUtils.FetchControl<UILabel>(mainView.transform,"txt").text = nbhk.value;
			break;
		case 7:
			mainView.gameObject.SetActive(false);
			GaiZhuangButtonView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(6);
			FuckUtils.FetchControl<UILabel>(GaiZhuangButtonView.transform,"txt").text = nbhk.value;
			break;
		case 8:
			GaiZhuangButtonView.gameObject.SetActive(false);
			GaiZhuangChooseView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(7);
			FuckUtils.FetchControl<UILabel>(GaiZhuangChooseView.transform,"txt").text = nbhk.value;
			break;
		case 9:
			GaiZhuangChooseView.gameObject.SetActive(false);
			GaiZhuangOkView.gameObject.SetActive(true);
			// State 9 only swaps panels and loads no dialog text.
			break;
		case 10:
			GaiZhuangOkView.gameObject.SetActive(false);
			backButtonView.gameObject.SetActive(true);
			// States 5 and 10 both end on the back-button panel with dialog 14.
			nbhk = NewBeeHKDB.GetDialog(14);
			FuckUtils.FetchControl<UILabel>(backButtonView.transform,"txt").text = nbhk.value;
			break;
		case 11:
			//回到彩杰界面
			backButtonView.gameObject.SetActive(false);
			mainView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(8);
			FuckUtils.FetchControl<UILabel>(mainView.transform,"txt").text = nbhk.value;
			break;
		case 12:
			mainView.gameObject.SetActive(false);
			chooseWorldView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(15);
			FuckUtils.FetchControl<UILabel>(chooseWorldView.transform,"txt").text = nbhk.value;
			break;
		case 13:
			chooseWorldView.gameObject.SetActive(false);
			chooseHKView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(16);
			FuckUtils.FetchControl<UILabel>(chooseHKView.transform,"txt").text = nbhk.value;
			break;
		case 14:
			chooseHKView.gameObject.SetActive(false);
			chooseManuMapView.gameObject.SetActive(true);
			nbhk = NewBeeHKDB.GetDialog(9);
			FuckUtils.FetchControl<UILabel>(chooseManuMapView.transform,"txt").text = nbhk.value;
			break;
		// States 15 to 17 change nothing on screen, and ToNext still counts past them.
		case 15:
			break;
		case 16:
			break;
		case 17:
			break;
		}
	}
	
	
	public void ToNext(){
		// The increment comes before CheckState so the switch shows the new step.
		Singleton<GameUser>.Instance.task_state ++;
		Debug.LogError("task_state:"+Singleton<GameUser>.Instance.task_state);
		CheckState ();
	}
}

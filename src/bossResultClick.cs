/*
 * showResult fills the boss image and the win or lose text from the shared bossEvent.bd, and
 * toggles the two JiSu sprites. It also puts one note text into four labels and plays the matching
 * sound when effects are on. clickButton reads the challenge result's awards, takes the value
 * under key 1 as the match result, dispatches it as GAME_RESULT and hides itself.
 */
using UnityEngine;

public class bossResultClick : MonoBehaviour {

	public GameMatch gameMatch;


	public void showResult(){
		// bossEvent.bd is static and must already have been set by initBossUI before this runs.
		FuckUtils.FetchControl<UISprite> (this.transform, "img").spriteName = bossEvent.bd.img;
		if (gameMatch.rm.win) {
			FuckUtils.FetchControl<UILabel> (this.transform, "bosstxt").text = bossEvent.bd.win;
			FuckUtils.FetchControl<UISprite> (this.transform, "JiSu/g1").gameObject.SetActive (true);
			FuckUtils.FetchControl<UISprite> (this.transform, "JiSu/g2").gameObject.SetActive (true);

			FuckUtils.FetchControl<UILabel> (this.transform, "JiSu").text = NoteDB.GetNote (10010).text;
			FuckUtils.FetchControl<UILabel> (this.transform, "JiSu/txt1").text = NoteDB.GetNote (10010).text;
			FuckUtils.FetchControl<UILabel> (this.transform, "JiSu/txt2").text = NoteDB.GetNote (10010).text;
			FuckUtils.FetchControl<UILabel> (this.transform, "JiSu/txt3").text = NoteDB.GetNote (10010).text;
			
			
			if(Utils.GetFx())
			{
				UIPlaySound sound = FuckUtils.FetchControl<UIPlaySound>(this.transform,"sound/win");
				if(sound != null)
				{
					sound.Play();
				}
			}
		} else {
			FuckUtils.FetchControl<UILabel> (this.transform, "bosstxt").text = bossEvent.bd.lose;
			FuckUtils.FetchControl<UISprite> (this.transform, "JiSu/g1").gameObject.SetActive (false);
			FuckUtils.FetchControl<UISprite> (this.transform, "JiSu/g2").gameObject.SetActive (false);
			
			FuckUtils.FetchControl<UILabel> (this.transform, "JiSu").text = NoteDB.GetNote (10011).text;
			FuckUtils.FetchControl<UILabel> (this.transform, "JiSu/txt1").text = NoteDB.GetNote (10011).text;
			FuckUtils.FetchControl<UILabel> (this.transform, "JiSu/txt2").text = NoteDB.GetNote (10011).text;
			FuckUtils.FetchControl<UILabel> (this.transform, "JiSu/txt3").text = NoteDB.GetNote (10011).text;
			if(Utils.GetFx())
			{
				UIPlaySound sound = FuckUtils.FetchControl<UIPlaySound>(this.transform,"sound/lose");
				if(sound != null)
				{
					sound.Play();
				}
			}
		}
	}

	void OnEnable(){
	}


	public void clickButton(){
		Debug.Log ("click");
		int matchResult = 0;
		System.Collections.Generic.Dictionary<int,float> dic = gnet.ReturnChallengeBossResult.rcbr.awards;
		if(dic != null){
			foreach(System.Collections.Generic.KeyValuePair<int,float> kp in dic){
				Debug.Log("award:"+kp.Key + "|value:" + kp.Value );
			}
		}
		// awards must be non-null and contain key 1, or this line throws. The float is truncated
		// to int, so 2.0 becomes 2, and the second event argument is 0.
		matchResult = (int)dic[1];
		Messenger.DispatchEvent<int, int>(GameMatch.GAME_RESULT,matchResult,0);
		this.gameObject.SetActive (false);
	}
}

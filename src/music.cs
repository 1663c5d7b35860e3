using UnityEngine;

public class music : MonoBehaviour {
	public bool stat;
	public string tag = string.Empty;
	
	private void OnClick(){
		SetAll(stat, tag);
	}
	
	// static method to change the sound
	// @ _set - if set to false, will not change the option panel's on/off display
	// this method is called by game code level
	public static void SetAll(bool _stat, string _tag, bool _set = true){
		// set atlas
		if(_set){
			// The stat input here is the opposite of it's state
			GameStart.optionPanel.transform.Find("center/" + _tag + "on").gameObject.SetActive( !_stat );
			GameStart.optionPanel.transform.Find("center/" + _tag + "off").gameObject.SetActive( _stat );
		}
		
		// set state
		if(_tag == "music"){
			Camera c = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("Default"));
			if(c != null)
			{
				AudioController ac = c.GetComponent<AudioController>();
				// Without an AudioController, the sound setting is not saved either.
				if(ac == null)
					return;
				// _stat true means off: the music is paused and sound is saved as false.
				if(_stat){
					ac.source.Pause();
					Utils.SetSound( false );
				}else{
					ac.source.Play();
					Utils.SetSound( true );
				}
				
			}
		}
		else if(_tag == "fx"){
			Camera cm = GameObject.FindGameObjectWithTag("nguicamera").GetComponent<Camera>();
			if(cm != null){
				AudioSource s = cm.GetComponent<AudioSource>();
				// With no AudioSource on the camera, one is added beside its AudioListener so
				// there is something to mute.
				if(s == null){
					AudioListener l = cm.GetComponent<AudioListener>();
					if(l != null)
						s = l.gameObject.AddComponent<AudioSource>();
				}
				if(s != null){

					if(_stat){
						s.mute = true;
						Utils.SetFx(false);
					}
					else{
						s.mute = false;
						Utils.SetFx(true);
					}
				}
			}
		}
	}
	
}

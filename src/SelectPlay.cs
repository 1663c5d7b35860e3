/*
 * Switches the payment screen between channels. hideShowItem hides the six channel buttons, and
 * showItem then shows the Google and MyCard ones again. Each show method calls ConcealAll, which
 * hides this selector and all nine product lists and activates center; it then activates one list,
 * though showIos activates none. ToWebPlay starts the web payment flow in TaiPlay.
 */
using UnityEngine;

public class SelectPlay : MonoBehaviour {

	public GameObject center;
    public GameObject sv_ios;       
	public GameObject sv_ios_eng;
	public GameObject sv_google_hk;
	public GameObject sv_ios_hk;
	public GameObject sv_mycard;
	public GameObject sv_google_eng;
	public GameObject sv_inTouch;
	public GameObject sv_google_tai;
	public GameObject sv_ios_tai;
    public GameObject mycard;
    public GameObject google;
	public GameObject intouch;
    public GameObject ios;
	
	public GameObject google_tai;
    public GameObject webPlay_tai;
	
	public void showItem()
    {
		// Hiding everything first leaves only the Google and MyCard buttons visible.
		hideShowItem();
		NGUITools.SetActiveSelf(google, true);
		NGUITools.SetActiveSelf(mycard, true);
	}
	
	public void hideShowItem(){
		NGUITools.SetActiveSelf(mycard, false);
		NGUITools.SetActiveSelf(google, false);
		NGUITools.SetActiveSelf(intouch, false);
		NGUITools.SetActiveSelf(ios, false);
		NGUITools.SetActiveSelf(google_tai, false);
        NGUITools.SetActiveSelf(webPlay_tai, false);
	}
	public void PayListConceal()
    {
		// Hides every channel's product list so that at most one is visible after a show method.
		NGUITools.SetActiveSelf(sv_ios, false);
		NGUITools.SetActiveSelf(sv_google_hk, false);
		NGUITools.SetActiveSelf(sv_ios_hk, false);
		NGUITools.SetActiveSelf(sv_ios_eng, false);
		NGUITools.SetActiveSelf(sv_mycard, false);
		NGUITools.SetActiveSelf(sv_google_eng, false);
		NGUITools.SetActiveSelf(sv_inTouch, false);
		NGUITools.SetActiveSelf(sv_google_tai, false);
		NGUITools.SetActiveSelf(sv_ios_tai, false);
	}
	public void ConcealAll()
    {
		// The selector is hidden and center is activated, so only the list activated next is added
		// to the view.
		NGUITools.SetActiveSelf(gameObject, false);
		PayListConceal();
		NGUITools.SetActiveSelf(center,true);
	}
	public void showGoogle()
    {
		ConcealAll();
		NGUITools.SetActive(sv_google_hk,true);
	}
	public void showMycard()
    {
		ConcealAll();
		NGUITools.SetActive(sv_mycard,true);
	}
	public void showIos()
    {
		ConcealAll();
	}
	public void showInTouch()
    {
		ConcealAll();
		NGUITools.SetActive(sv_inTouch, true);
	}

    public void ToWebPlay()
    {
        TaiPlay.openPlayUrl();
    }
  


}

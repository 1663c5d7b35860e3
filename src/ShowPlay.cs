/*
 * On enable, shows the android object and hides the ios, iosHK and eng objects. The flags are
 * fixed local values, so the result is the same on every enable.
 */
using UnityEngine;

public class ShowPlay : MonoBehaviour
{
  public GameObject ios;
  public GameObject android;
  public GameObject iosHK;
  public GameObject eng;

  private void OnEnable()
  {
    bool status1 = false;
    bool status2 = false;
    bool status3 = false;
    bool flag = true;
    NGUITools.SetActive(this.ios, status1);
    NGUITools.SetActive(this.eng, status3);
    NGUITools.SetActive(this.android, flag);
    NGUITools.SetActive(this.iosHK, status2);
  }
}

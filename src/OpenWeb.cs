/*
 * On click, calls the static Java method StartWebView with the shared static url, which works only
 * on Android.
 */
using UnityEngine;

public class OpenWeb : MonoBehaviour
{
  public static string url = "https://www.baidu.com";

  private void OnClick()
  {
    ((AndroidJavaObject) new AndroidJavaClass("com.veltenex.openweb.UnityOpenWebActivity")).CallStatic("StartWebView", (object) OpenWeb.url);
  }
}

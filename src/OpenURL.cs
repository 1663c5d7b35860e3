/*
 * Opens a web page on click, from either the url field or a system property.
 */
using System;
using UnityEngine;

public class OpenURL : MonoBehaviour
{
  public string url = "https://www.baidu.com";
  public OpenURL.Type type = OpenURL.Type.useURL;

  private void OnClick()
  {
    switch (this.type)
    {
      case OpenURL.Type.useURL:
        Application.OpenURL(this.url);
        break;
      case OpenURL.Type.useSystemPreperty:
        // In this mode url must hold an integer property id; int.Parse throws on any other text.
        Application.OpenURL(SystemPropertyDB.getValue(int.Parse(this.url)));
        break;
      // This mode does nothing on click.
      case OpenURL.Type.TaiUrlPlay:
        break;
    }
  }

  public enum Type
  {
    useURL = 1,
    useSystemPreperty = 2,
    TaiUrlPlay = 3
  }
}

/*
 * On click, turns on every object in activate, then turns off every object in deactivate. Null
 * entries are skipped.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OnClickObjects : MonoBehaviour
{
  public List<GameObject> activate;
  public List<GameObject> deactivate;

  public void OnClick()
  {
    for (int index = 0; index < this.activate.Count; ++index)
      this.Set(this.activate[index], true);
    // Deactivation runs last, so an object in both lists ends up inactive.
    for (int index = 0; index < this.deactivate.Count; ++index)
      this.Set(this.deactivate[index], false);
  }

  private void Set(GameObject go, bool state)
  {
    if (!((UnityEngine.Object) go != (UnityEngine.Object) null))
      return;
    NGUITools.SetActive(go, state);
  }
}

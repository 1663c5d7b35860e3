/*
 * On click, sets one target and a list of extra targets to the configured active state. Each
 * target's UIPlayTween, if there is one, is played forward, even when active is false.
 */
using System;
using UnityEngine;

public class OnClickActive : MonoBehaviour
{
  public bool active;
  public GameObject activeGO;
  public GameObject[] activeGOs;

  private void OnClick()
  {
    NGUITools.SetActive(this.activeGO, this.active);
    UIPlayTween uiPlayTween = (UIPlayTween) null;
    // The single target's tween is read only when activeGO is set.
    if ((UnityEngine.Object) this.activeGO != (UnityEngine.Object) null)
      uiPlayTween = this.activeGO.GetComponent<UIPlayTween>();
    if ((UnityEngine.Object) uiPlayTween != (UnityEngine.Object) null)
    {
      uiPlayTween.playDirection = AnimationOrTween.Direction.Forward;
      uiPlayTween.Play(true);
    }
    // Entries of activeGOs are not null-checked here, unlike activeGO above.
    foreach (GameObject gameObject in this.activeGOs)
    {
      NGUITools.SetActive(gameObject, this.active);
      uiPlayTween = gameObject.GetComponent<UIPlayTween>();
      if ((UnityEngine.Object) uiPlayTween != (UnityEngine.Object) null)
      {
        uiPlayTween.playDirection = AnimationOrTween.Direction.Forward;
        uiPlayTween.Play(true);
      }
    }
  }
}

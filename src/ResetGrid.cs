/*
 * Asks a UIGrid on the same object, if any, to lay out again whenever the object is enabled.
 */
using System;
using UnityEngine;

public class ResetGrid : MonoBehaviour
{
  private void OnEnable()
  {
    UIGrid component = this.GetComponent<UIGrid>();
    if (!((UnityEngine.Object) component != (UnityEngine.Object) null))
      return;
    component.repositionNow = true;
  }
}

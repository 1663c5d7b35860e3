/*
 * Closes the current panel on click by calling GameStart.PopPanel.
 */
using UnityEngine;

public class Back : MonoBehaviour
{
  private void OnClick()
  {
    GameStart.PopPanel();
  }
}

/*
 * Shows or hides this object on enable, based on the system property with this id.
 */
using UnityEngine;

public class SPControlActive : MonoBehaviour
{
  public int id;

  private void OnEnable()
  {
    // An id of 0 skips the check; the value "0" hides the object, and any other value shows it.
    if (this.id == 0)
      return;
    if (SystemPropertyDB.getValue(this.id) == "0")
      NGUITools.SetActive(this.gameObject, false);
    else
      NGUITools.SetActive(this.gameObject, true);
  }
}

/*
 * Each time the object is enabled, shows the system property with this id in the UILabel on the
 * same object.
 */
using UnityEngine;

public class SPShowValueTools : MonoBehaviour
{
  public int id;

  private void OnEnable()
  {
    this.transform.GetComponent<UILabel>().text = SystemPropertyDB.getValue(this.id);
  }
}

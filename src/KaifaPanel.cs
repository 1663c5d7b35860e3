/*
 * Both click handlers only deactivate this panel's game object.
 */
using UnityEngine;

public class KaifaPanel : MonoBehaviour {

    public void OnClickHC()
    {
        this.gameObject.SetActive(false);
    }

    public void CloseKaifaPanel()
    {
        this.gameObject.SetActive(false);
    }
}

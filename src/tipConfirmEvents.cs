using UnityEngine;

public class tipConfirmEvents : MonoBehaviour
{
    public Callback callback;
    /// <summary>
    /// Closes the tip, then invokes the callback at most once (it may show the tip again); with no
    /// callback set, the click does nothing.
    /// </summary>
    public void OnClick()
    {
        if (callback != null)
        {
            Callback c = callback;
            callback = null;
            MainStart.tipPanel.gameObject.SetActive(false);
            c.Invoke();
        }
    }
}

using UnityEngine;

public class tipConfirmEvents : MonoBehaviour
{
    public Callback callback;
    /// <summary>
    /// Invokes the callback at most once, then closes the tip; with no callback set, the click does
    /// nothing.
    /// </summary>
    public void OnClick()
    {
        if (callback != null)
        {
            callback.Invoke();
            callback = null;
            MainStart.tipPanel.gameObject.SetActive(false);
        }
    }
}

// Stand-in for NGUI's SpringPanel: moves a panel towards a target local position a little each
// frame (the nearer, the slower), snaps once it is close, then stops and calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.enabled = true;
		return sp;
	}

	void Update()
	{
		Vector3 pos = Vector3.Lerp(transform.localPosition, target, Mathf.Clamp01(strength * Time.deltaTime));
		bool done = (pos - target).sqrMagnitude < 0.01f;
		if (done) pos = target;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.MoveTo(pos);
		else transform.localPosition = pos;
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}
}

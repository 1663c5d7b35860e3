/*
 * Orbits GameStart.vCamera around the displayed vehicle by touch: a press starts capture, drags
 * turn yaw and pitch, and on release the last drag step becomes a spin that Update eases toward.
 * Each placement puts the camera distance units from the vehicle holder along the rotated forward
 * axis, points it at the holder, then shifts it sideways and down in camera space.
 */
using UnityEngine;

public class jump2DisplayEvents : MonoBehaviour
{
	private bool locking = true;

	private float lockingtime;

	public Vector3 original = default(Vector3);

	private float xRot = 45f;

	private float yRot = 340f;

	private float distance = 2f;

	public bool capture;

	private float markDiff;

	public bool slerp;

	private float targetRot;

	private void OnEnable()
	{
		// Yaw 0 and pitch 340 at distance 2 match the start pose zuchepanelEvents computes for the
		// same camera.
		xRot = 0f;
		yRot = 340f;
		slerp = false;
		locking = true;
		lockingtime = Time.realtimeSinceStartup;
	}

	public void OnPress(bool bPressed)
	{
		if (bPressed)
		{
			// Pressing ends the panel's opening camera move and any running spin before capture
			// begins.
			GameStart.zuchePanel.GetComponent<zuchepanelEvents>().GotoEnd();
			slerp = false;
			if (!capture && Singleton<GameUser>.Instance.DisplayVehicle != null)
			{
				capture = true;
				markDiff = 0f;
			}
		}
		else if (capture)
		{
			capture = false;
			// Only the final drag step counts: a step of 5 gives a spin of -200, inside ±720, so
			// targetRot becomes xRot + 200.
			float spin = (0f - markDiff) * 40f;
			if (spin > 720f)
			{
				spin = 720f;
			}
			else if (spin < -720f)
			{
				spin = -720f;
			}
			targetRot = xRot - spin;
			slerp = true;
		}
	}

	public void OnDrag()
	{
		if (capture)
		{
			float yawStep = UICamera.currentTouch.delta.x * 0.4f;
			float pitchStep = UICamera.currentTouch.delta.y * 0.3f;
			if (Singleton<GameUser>.Instance.DisplayVehicle.m_holder != null)
			{
				markDiff = yawStep;
				xRot = Utils.Clamp(xRot + yawStep, -360f, 360f);
				yRot = Utils.Clamp(yRot + pitchStep, 300f, 345f);
				GameStart.vCamera.transform.position = Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform.position + Quaternion.Euler(new Vector3(yRot, xRot, 0f)) * Vector3.forward * distance;
				GameStart.vCamera.transform.LookAt(Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform.position);
				GameStart.vCamera.transform.Translate(new Vector3(0.3f, -0.12f, 0f));
			}
		}
	}

	private void Update()
	{
		if (locking && Time.realtimeSinceStartup - lockingtime > 0.5f)
		{
			locking = false;
		}
		if (slerp && Singleton<GameUser>.Instance.DisplayVehicle != null)
		{
			// Each frame covers deltaTime / 5 of the remaining angle, so the spin slows as it
			// nears targetRot.
			xRot = Mathf.Lerp(xRot, targetRot, Time.deltaTime / 5f);
			float yaw = Utils.Clamp(xRot, -360f, 360f);
			GameStart.vCamera.transform.position = Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform.position + Quaternion.Euler(new Vector3(yRot, yaw, 0f)) * Vector3.forward * distance;
			GameStart.vCamera.transform.LookAt(Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform);
			GameStart.vCamera.transform.Translate(new Vector3(0.3f, -0.12f, 0f));
			if (xRot == targetRot)
			{
				slerp = false;
			}
		}
	}
}

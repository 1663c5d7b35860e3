/*
 * Orbits the camera around the displayed vehicle. OnEnable sets starting angles and a target
 * position, and Update first eases the camera there; presses are ignored until the camera is
 * within 0.1 units of it. Dragging changes yaw and pitch directly. On release, the last drag step
 * sets a yaw target, and Update eases xRot toward it for a momentum spin.
 */
using UnityEngine;

public class ev_panel_op : MonoBehaviour {

	public bool capture = false;

	public Vector3 original = new Vector3();
	
	/// <summary>
	/// The x change from the most recent drag frame. Release scales it by 40 to set how far the
	/// momentum spin goes.
	/// </summary>
	private float markDiff = 0.0f;
	
	private float xRot = 45;
	private float yRot = 340;
	
	private float distance = 2;
	
	private bool slerp = false;
	private float targetRot = 0.0f;
	
	bool initslerp=false;

	Vector3 initposition;
	
	void OnEnable()
	{
		// Overrides the field initializer's yaw of 45 with 265 each time the panel opens.
		xRot = 265;
		yRot = 340;
		slerp = false;
		//隐藏侧边栏菜单选中项
		GameStart.topbar.transform.Find("bg/a/jinglizhibg").gameObject.SetActive(false);

		FuckUtils.FetchControl<UILabel>(GameStart.displayPanel.transform,"cheming").text = Singleton<GameUser>.Instance.m_currentDisplayVehicle.m_name;
		initslerp=true;
		// The camera offset is Vector3.forward rotated by pitch yRot and yaw xRot, times distance,
		// added to the vehicle holder's position.
		initposition=Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform.position+Quaternion.Euler(new Vector3(yRot,xRot,0)) * Vector3.forward * distance;;
	}
	
	void OnDisable()
	{
		//初始化的时候,界面是空的
		if(GameStart.topbar!=null)
			GameStart.topbar.transform.Find("bg/a/jinglizhibg").gameObject.SetActive(true);
	}
	
	public void OnPress(bool bPressed)
	{
		// Presses are ignored until the opening ease finishes.
		if(initslerp)return;
		if (bPressed)
		{  
			slerp = false;
			if (!capture && Singleton<GameUser>.Instance.DisplayVehicle != null)
			{
				capture = true;
				markDiff = 0;
			}
		}
		else
		{
			if (capture)
			{
				capture = false;
				// For example, a last delta.x of 5 gives markDiff 2 and diff -80, so targetRot
				// becomes xRot + 80. diff is clamped to plus or minus 720.
				float diff = -markDiff * 40;
				if (diff > 720) {
					diff = 720;
				}
				else if(diff < -720) {
					diff = -720;
				}
				targetRot = xRot - diff;
				slerp = true;
			}
		}
	}
	
	public void OnDrag()
	{
		if (capture)
		{
			
			float xdiff = UICamera.currentTouch.delta.x*0.4f;
			float ydiff = UICamera.currentTouch.delta.y*0.3f;
			if (Singleton<GameUser>.Instance.DisplayVehicle.m_holder != null) {
				markDiff = xdiff;
				// Yaw stays within -360 to 360 and pitch within 300 to 345 degrees.
				xRot = Utils.Clamp(xRot + xdiff, -360, 360);
				yRot = Utils.Clamp(yRot + ydiff, 300, 345);
				GameStart.vCamera.transform.position= Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform.position+Quaternion.Euler(new Vector3(yRot,xRot,0)) * Vector3.forward * distance;
				GameStart.vCamera.transform.LookAt(Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform.position);
			}
		}
		
	}
	
	void Update()
	{
		if(initslerp) {
			// Slerp by Time.deltaTime moves a frame-rate-dependent share of the remaining
			// distance. The ease ends once the camera is within 0.1 units.
			GameStart.vCamera.transform.position = Vector3.Slerp(GameStart.vCamera.transform.position, initposition, Time.deltaTime);
			GameStart.vCamera.transform.LookAt(Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform);
			if (Vector3.Distance(GameStart.vCamera.transform.position, initposition) < 0.1f)
				initslerp=false;

		} else if (slerp && Singleton<GameUser>.Instance.DisplayVehicle != null) {
			// Each frame moves xRot a fraction of deltaTime/5 toward targetRot. The spin stops
			// when they are exactly equal, or when a new press clears slerp.
			xRot = Mathf.Lerp(xRot, targetRot, Time.deltaTime /5);
			float final = Utils.Clamp(xRot, -360, 360);
			GameStart.vCamera.transform.position= Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform.position+Quaternion.Euler(new Vector3(yRot,final,0)) * Vector3.forward * distance;
			GameStart.vCamera.transform.LookAt(Singleton<GameUser>.Instance.DisplayVehicle.m_holder.transform);
			if (xRot == targetRot) {
				slerp = false;
			}
		}
	}	
}

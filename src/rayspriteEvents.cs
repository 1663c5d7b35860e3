/*
 * Handles input on the car preview: a tap hitting any collider opens the display view, a
 * horizontal drag picks the previous or next car, and Flush shows only GameUser's display vehicle
 * and clears the click lock.
 */
using UnityEngine;
using System.Collections.Generic;
public class rayspriteEvents : MonoBehaviour {
	public Vector2 m_delta = Vector2.zero;
	private bool lockingClick=false;

	public void OnClick()
	{
		Debug.Log ("click 111");
		if( GameStart.vCamera && ! lockingClick)
		{
			Ray ray = GameStart.vCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				GameObject go = hit.collider.gameObject;
				if (go)
				{
					GameStart.Transmit(ViewIndex.DISPLAYVIEW);
					GameStart.displayPanel.SendMessage("initDisplay");
				}
			}
		}
	}
	public void OnDrag(Vector2 delta)
	{
		m_delta += delta;
	}

	public void OnPress()
	{
		// Over 50 units right selects the previous car, over 50 left the next; e.g. drags of +30
		// and +25 sum to 55 and select the previous car.
		if(m_delta.x > 50)
		{
			Singleton<GameUser>.Instance.PreviewPreviousCar(gameObject);
		}
		else if(m_delta.x < -50)
		{
			Singleton<GameUser>.Instance.PreviewNextCar(gameObject);
		}
		else
		{

		}
		m_delta = Vector2.zero;
	}

	public void Flush()
	{
		foreach(KeyValuePair<int, VehicleModel> _model in Singleton<GameUser>.Instance.m_vehiclemodels)
		{
			if( _model.Value != Singleton<GameUser>.Instance.DisplayVehicle)
			{
				_model.Value.m_holder.SetActive(false);
			}
			else
			{
				_model.Value.m_holder.SetActive(true);
			}
		}
		lockingClick=false;
	}
}

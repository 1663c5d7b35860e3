/*
 * Plays the attached UITweener forward from OnClickPeijian and backward from OnClickXinpian; Start
 * and Update are empty.
 */
using UnityEngine;

public class toggleClick : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnClickPeijian()
	{
		base.transform.GetComponent<UITweener>().Play(forward: true);
	}

	public void OnClickXinpian()
	{
		base.transform.GetComponent<UITweener>().Play(forward: false);
	}
}

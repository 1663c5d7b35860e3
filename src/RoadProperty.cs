using UnityEngine;

/// <summary>
/// Set per piece in the editor and read by RoadInfo to classify it.
/// </summary>
public class RoadProperty : MonoBehaviour
{
	public RoadType type;
	public CurveFace curveFace;
	public CurveDirection curveDirection;
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}

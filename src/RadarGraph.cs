/*
 * Draws a radar chart as child triangle meshes: assigning data calls SetRadar, which places one
 * point per axis, then showGraph replaces every existing child with one triangle per neighbouring
 * pair of points, fanned from the origin. data must hold at least axisNum values.
 */
using UnityEngine;
using System.Collections.Generic;

public class RadarGraph : MonoBehaviour 
{
	public Material mater;
	List<Vector3> points = new List<Vector3>();
	public int axisNum = 6;
	public float span = 350;
	private List<float> _data;
	public List<float> data
	{
		get 
		{
			return _data;
		}
		set
		{
			_data = value;
			SetRadar();
		}
	}
	
	float angleNum;
	
	public string layer = "TopUI";
	
	private void SetRadar()
	{
		angleNum = 360f / axisNum;
		points.Clear();

        for (int i = 0; i < axisNum; i++)
        {
            // Value over span, scaled by 0.2: 175 with span 350 gives 0.1 local units.
            float leng = data[i] / span * 0.20f;
            // Axis 0 points along +Y and later axes turn clockwise by 360/axisNum degrees, 60 for
            // six axes.
            Vector3 v = new Vector3(Mathf.Sin(i * angleNum * Mathf.Deg2Rad) * leng, Mathf.Cos(i * angleNum * Mathf.Deg2Rad) * leng, 0f);
            points.Add(v);
        }
		
		showGraph();
	}
	
	
	void showGraph()
	{
		//to avoid a read-only exception
		List<GameObject> _child = new List<GameObject>();
		for( int i = 0; i < transform.childCount; i++ )
		{
			_child.Add(transform.GetChild(i).gameObject);
		}
		
		foreach (GameObject child in _child)
		{
			DestroyImmediate(child); 
		}
		
		for (int i = 0; i < points.Count; i++)
		{
			GameObject block = new GameObject("Block_" + (i+1));
			Mesh m = new Mesh();
			block.AddComponent<MeshFilter>();
			block.AddComponent<MeshRenderer>();
			
			int nextIndex = i + 1;
			// The last point pairs with the first so the shape closes.
			nextIndex = (nextIndex > (points.Count - 1)) ? 0 : nextIndex;	
			
			m.vertices = new[]{new Vector3(0,0,0),
				points[i], points[nextIndex]};
			m.uv = new[]{new Vector2(0,0),new Vector2(0,1),new Vector2(1,1)};
			m.triangles = new[]{0,1,2};
			m.RecalculateNormals();
			
			block.GetComponent<MeshFilter>().mesh = m;
			block.renderer.material = mater;
			block.transform.parent = this.gameObject.transform;
			block.transform.localPosition = Vector3.zero;
			block.transform.localEulerAngles = Vector3.zero;
			block.transform.localScale = Vector3.one;
			
		}
	}
}

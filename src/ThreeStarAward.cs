using UnityEngine;

/// <summary>
/// The static gemNum and threeStar carry a pending award; GameResult.FirstThreeStar shows it when
/// threeStar is 1 and then zeroes both.
/// </summary>
public class ThreeStarAward : MonoBehaviour {
    public static int gemNum;

    public static int threeStar = 0;

    void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
    
    public void setThreeStarUI()
    {
        if(threeStar == 0 || gemNum == 0)
        {
            return;
        }
    }
}

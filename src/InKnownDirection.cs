using UnityEngine;

/// <summary>
/// Marker component a race car carries beside RoadInfo and DirectFixed (CheckState requires it).
/// </summary>
public class InKnownDirection : MonoBehaviour
{
}

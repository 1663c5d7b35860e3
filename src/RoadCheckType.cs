/*
 * A component holding a single CheckType value, settable per object in the Inspector.
 */
using UnityEngine;

public class RoadCheckType : MonoBehaviour 
{
    public CheckType type;
}

/*
 * Declares an empty MonoBehaviour with no fields or behaviour.
 */
using UnityEngine;
using gnet;

public class dailytask : MonoBehaviour
{

}

/*
 * Holds in mApStore the ApStore entry that a store card stands for.
 */
using UnityEngine;

public class ApStoreCardOnClick : MonoBehaviour
{
    public ApStore mApStore;

    public void buy()
    {
    }
}

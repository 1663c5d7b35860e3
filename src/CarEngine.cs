/*
 * Car component built on BaseGame; FixedUpdate checks myCar but takes no action in either case.
 */
using UnityEngine;

public class CarEngine : BaseGame
{
    public float a;
    void Start()
    {
    }

    void FixedUpdate()
    {
        if (!myCar)
        {
        }
    }

}

/*
 * Holds a Transform and three int fields a, b and c.
 */
using UnityEngine;
public class TriangleModel
{
    public Transform tf;
    public int a;
    public int b;
    public int c;
}

/*
 * Forwards this object's Start and OnEnable to root by SendMessage, with a method name made from
 * the object's name and its own transform as the argument.
 */
using System;
using UnityEngine;

public class PanelInitialize : MonoBehaviour
{
  public GameObject root;

  private void Start()
  {
    // For an object named "Shop" this calls "ShopStart" on root; SendMessage requires a receiver
    // by default and logs an error if none is found.
    this.root.SendMessage(((UnityEngine.Object) this.gameObject).name + "Start", (object) this.transform);
  }

  private void OnEnable()
  {
    this.root.SendMessage(((UnityEngine.Object) this.gameObject).name + "OnEnable", (object) this.transform);
  }
}

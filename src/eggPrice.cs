/*
 * Price of one draw: price is text read with int.Parse, and type 0 pays Money while 1 pays Gem.
 */
using UnityEngine;

public class eggPrice {
    public string price;
    public int type;
}

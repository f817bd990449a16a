/*
 * A playable's price; unset, it is zero Gold.
 */
using UnityEngine;

public class ShopData : MonoBehaviour {
    public enum ECurrency
    {
        Gold,
        Tap,
    }

    public ECurrency currency;
    public int amount;
}

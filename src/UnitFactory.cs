using UnityEngine;

public static class UnitFactory {
    /// <summary>
    /// A playable gets its price, and a Me unless it is only displayed in the shop.
    /// </summary>
    public static GameObject CreateUnit(Unit unit, Vector3 position, Quaternion rotation, bool display)
    {
        GameObject go = new GameObject(unit.ToString());
        go.transform.position = position;
        go.transform.rotation = rotation;

        if (unit < Unit.HenPlayable)
        {
            go.tag = unit.ToString();
            return go;
        }

        ShopData data = go.AddComponent<ShopData>();
        if (unit == Unit.ChickPlayable)
        {
            data.amount = 10;
        }
        else if (unit == Unit.RoosterPlayable)
        {
            data.currency = ShopData.ECurrency.Tap;
            data.amount = 100;
        }

        if (!display)
        {
            go.AddComponent<Me>();
        }
        return go;
    }
}

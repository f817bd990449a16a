/// <summary>
/// Chicks and eggs come first; the playables follow, in the order the shop lists them.
/// </summary>
public enum Unit
{
    Chick,
    ChickGold,
    Egg,
    EggGold,

    HenPlayable,
    ChickPlayable,
    RoosterPlayable,
}

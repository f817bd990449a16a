public static class Constants {
    // Each tag is the name of the unit that carries it.
    public const string TagChick = "Chick";
    public const string TagChickGold = "ChickGold";
    public const string TagEgg = "Egg";
    public const string TagEggGold = "EggGold";
}

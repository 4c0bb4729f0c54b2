/// <summary>
/// Shared enums for text colors, fish locations, mission requirements, item categories, and fish
/// parts and attributes. ItemType, FishAtributeType and FishPartType are int-backed and start at 0.
/// </summary>
public enum TextColorType{
    Blue, DarkBlue
}

public enum FishLocation{
    CentralSea, SEPoint, SouthShore, WestLake, NorthSea, EastRiver, RoyalClub, Japan, None
}

public enum RequireType{
    Fish, FishSize, Item, Boss, AllRarity, OneOfEach, Rod,
}

public enum ItemType: int {
    Furniture, Bed, Entmt, Other, Bait, Powerup, FishShip, None, Heli, Orb, Terrain, Building
}

public enum FishAtributeType: int {
    None, Pull, Agility, ForceMin, ForceMax, Resistance
}

public enum FishPartType: int {
    None, Body, Skin, Dorsal, Fin, Tail, Eye
}

/*
 * Every item the inventory counts. GrassCollectible casts a SeedsType to Item, so SeedsType.WheatSeed
 * takes the value of Item.WheatSeed.
 */
public enum Item
{
    Wood,
    Stone,
    Water,
    WheatSeed,
    Wheat,
    Meat,
    Leather,
    Gold
}

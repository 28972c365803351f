/*
 * Seeds that a grass tuft can drop, or NONE. Each seed type shares its value with its Item.
 */
public enum SeedsType
{
    NONE = -1,
    WheatSeed = Item.WheatSeed
}

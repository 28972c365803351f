/*
 * Tools that CraftManager crafts once from a Recipe; owning one unlocks an interaction.
 */
public enum KeyItem
{
    Pickaxe,
    Axe,
    Sword
}

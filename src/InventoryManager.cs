/*
 * Singleton holding a count for every Item value. The constructor sets each count to zero so that
 * dictionary lookups never miss a key. Every addition re-checks all key item recipes, and a recipe
 * met for the first time is marked available in CraftManager. Removal is all-or-nothing, and
 * selling turns a whole stack into the same number of gold.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InventoryManager : Singleton<InventoryManager>
{
    private Dictionary<Item, int> m_Inventory = new Dictionary<Item, int>();

    private readonly Item[] _itemTypes = (Item[])Enum.GetValues(typeof(Item));

    [HideInInspector] public List<KeyItem> keyItems = new List<KeyItem>();

    public InventoryManager()
    {
        foreach (Item item in Enum.GetValues(typeof(Item)))
        {
            m_Inventory[item] = 0;
        }
    }

    public void AddItem(Item type, int count = 1)
    {
        // Only the log depends on a positive count; zero or negative counts are still applied to
        // the stored value.
        if (count > 0)
        {
            Singleton<Logger>.Instance.LogInfo($"Gained {count} {type}{(count > 1 ? "s" : "")}");
        }

        m_Inventory[type] += count;

        foreach (KeyValuePair<KeyItem, Recipe> recipe in CraftManager.KeyItemsRecipes)
        {
            // The return value is discarded; IsFulfilled is called to update ValidFirstTime, which
            // is read on the next line.
            recipe.Value.IsFulfilled();
            if (recipe.Value.ValidFirstTime)
            {
                Singleton<CraftManager>.Instance.SetKeyItemsAsAvailable(recipe.Key);
            }
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.C))
        {
            Singleton<Logger>.Instance.LogInfo("Enabled cheat mode");
            EnableCheat();
        }
    }

    public bool RemoveItem(Item type, int count = 1)
    {
        // All-or-nothing: with 3 stone, removing 5 returns false and leaves 3.
        if (m_Inventory[type] >= count)
        {
            m_Inventory[type] -= count;
            return true;
        }
        
        return false;
    }

    public bool HasItem(Item type, int count = 1)
    {
        return m_Inventory[type] >= count;
    }

    public void DebugInventory()
    {
        String inventory = "";
        foreach (var item in m_Inventory.Keys)
        {
            if (m_Inventory[item] > 0)
            {
                inventory += $"{item}: {m_Inventory[item]}\n";
            }
        }

        Debug.Log(inventory);
    }

    public void Sell(Item type)
    {
        // Gold is added before the stack is removed, at one gold per unit; for example, 7 wood
        // become 7 gold.
        AddItem(Item.Gold, m_Inventory[type]);
        RemoveItem(type, m_Inventory[type]);
    }

    public int NumberOfItems(Item type)
    {
        return m_Inventory[type];
    }
    
    public void SellEverything()
    {
        foreach (var item in _itemTypes)
        {
            if (item != Item.Gold)
            {
                Sell(item);
            }            
        }
    }

    public void EnableCheat()
    {
        foreach (Item item in Enum.GetValues(typeof(Item)))
        {
            // Each call also re-runs the recipe checks, so cheat mode can unlock every key item
            // recipe at once.
            AddItem(item, 9999);
        }
    }
}

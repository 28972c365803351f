/*
 * Crafts the three key items from inventory resources. Start builds the recipes into a static
 * dictionary that CanCraft and Craft look up, so those methods need this component to have started
 * first. Each frame, pressing P, A or S for a key item not yet owned does one of two things. If
 * the recipe is fulfilled, it crafts the item, updates its label and logs what the item unlocks.
 * Otherwise it logs a warning.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static System.Linq.Enumerable;

public class CraftManager : Singleton<CraftManager>
{
    public static Dictionary<KeyItem, Recipe> KeyItemsRecipes;
    private static readonly Dictionary<KeyItem, string> KeyItemsCapabilities = new()
    {
        {KeyItem.Pickaxe, "You can now break rocks!"},
        {KeyItem.Axe, "You can now chop some trees!"},
        {KeyItem.Sword, "You can finally get rid of the cows!"}
    };

    private static readonly Dictionary<KeyCode, KeyItem> KeyCodeToKeyItem = new()
    {
        {KeyCode.P, KeyItem.Pickaxe},
        {KeyCode.A, KeyItem.Axe},
        {KeyCode.S, KeyItem.Sword}
    };
    [SerializeField] private TMP_Text pickaxeText;
    [SerializeField] private TMP_Text swordText;
    [SerializeField] private TMP_Text AxeText;
    
    void Start()
    {
        // The pickaxe costs 5 wood, the axe 5 wood and 5 stone, and the sword 10 wood and 15
        // stone.
        KeyItemsRecipes = new Dictionary<KeyItem, Recipe>
        {
            {KeyItem.Pickaxe, new Recipe() {{Item.Wood, 5}}},
            {KeyItem.Axe, new Recipe() {{Item.Wood, 5}, {Item.Stone, 5}}},
            {KeyItem.Sword, new Recipe() {{Item.Wood, 10}, {Item.Stone, 15}}}
        };
    }

    public static bool CanCraft(KeyItem keyItem)
    {
        return KeyItemsRecipes[keyItem].IsFulfilled();
    }

    public static void Craft(KeyItem keyItem)
    {
        // Update checks CanCraft before calling Craft, so this throw fires only for callers that
        // skip that check.
        if (!CanCraft(keyItem))
        {
            throw new Exception($"Trying to craft {keyItem} " +
                                $"but doesn't have the necessary item to fulfill the recipe");
        }
        
        KeyItemsRecipes[keyItem].Use();
        
        InventoryManager.Instance.keyItems.Add(keyItem);
    }
    
    void Update()
    {
        // The filter skips key items already in the inventory, so pressing the key for an owned
        // item does nothing, not even a warning.
        foreach (KeyValuePair<KeyCode, KeyItem> keyValuePair in KeyCodeToKeyItem.Where(kvp => Input.GetKeyDown(kvp.Key) && !InventoryManager.Instance.keyItems.Contains(kvp.Value)))
        {
            if (CanCraft(keyValuePair.Value))
            {
                Craft(keyValuePair.Value);
                SetKeyItemsAsGained(keyValuePair.Value);
                Logger.Instance.LogInfo($"Successfully crafted a {keyValuePair.Value.ToString().ToLower()}! {KeyItemsCapabilities[keyValuePair.Value]}");
            }
            else
            {
                Logger.Instance.LogWarning($"You don't have the necessary items to craft a {keyValuePair.Value.ToString().ToLower()}");
            }
        }
    }
    /// <summary>
    /// Black bold text marks a key item label as available.
    /// </summary>
    public void SetKeyItemsAsAvailable(KeyItem keyItem)
    {
        switch (keyItem)
        {
            case KeyItem.Pickaxe:
                pickaxeText.color = Color.black;
                pickaxeText.fontStyle = FontStyles.Bold;
                break;
            case KeyItem.Axe:
                AxeText.color = Color.black;
                AxeText.fontStyle = FontStyles.Bold;
                break;
            case KeyItem.Sword:
                swordText.color = Color.black;
                swordText.fontStyle = FontStyles.Bold;
                break;
        }
    }
    /// <summary>
    /// Gaining an item only resets the font style to normal; the colour set when the item became
    /// available stays.
    /// </summary>
    public void SetKeyItemsAsGained(KeyItem keyItem)
    {
        switch (keyItem)
        {
            case KeyItem.Pickaxe:
                pickaxeText.fontStyle = FontStyles.Normal;
                break;
            case KeyItem.Axe:
                AxeText.fontStyle = FontStyles.Normal;
                break;
            case KeyItem.Sword:
                swordText.fontStyle = FontStyles.Normal;
                break;
        }
    }
}

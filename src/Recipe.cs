/*
 * Map of required item counts. IsFulfilled sets ValidFirstTime only on the first successful check,
 * and Use removes each required count.
 */
using System.Collections.Generic;
using System.Linq;

public class Recipe : Dictionary<Item, int>
{
    public bool ValidFirstTime;
    public bool _validAll;

    public bool IsFulfilled()
    {
        if (!this.All(keyValuePair => Singleton<InventoryManager>.Instance.HasItem(keyValuePair.Key, keyValuePair.Value)))
        {
            return false;
        }

        // On the first success _validAll is still false, so ValidFirstTime becomes true; on later
        // successes it becomes false.
        ValidFirstTime = !_validAll;
        _validAll = true;
        return true;
    }

    public void Use()
    {
        foreach (KeyValuePair<Item, int> keyValuePair in this)
        {
            Singleton<InventoryManager>.Instance.RemoveItem(keyValuePair.Key, keyValuePair.Value);
        }
    }
}

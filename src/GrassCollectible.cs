/*
 * Grass that, when collected, gives one or two seeds of a randomly chosen type, or nothing for
 * NONE, and then destroys itself.
 */
using System;
using UnityEngine;

public class GrassCollectible : CollectibleObject
{
    private SeedsType seedType;
    public void Start()
    {
        base.Start();
        Array vals = Enum.GetValues(typeof(SeedsType));
        seedType = (SeedsType) vals.GetValue(UnityEngine.Random.Range(0, vals.Length));
        canBeInteracted = true;
    }

    public override void _Interact()
    {
        if (seedType != SeedsType.NONE)
        {
            int seedsAmount = UnityEngine.Random.Range(1, 3);
            // The cast relies on SeedsType values matching the Item values.
            InventoryManager.Instance.AddItem((Item)seedType, seedsAmount);
        }       
        
        Destroy(gameObject);
    }

}

/*
 * Well that gives water. It can be clicked while its water level is above zero; drawing gives that
 * much water, empties the well and starts the rise again.
 */
using UnityEngine;

public class WaterWell : InteractableObject
{
    private WaterWell_WaterLevel _waterLevel;

    public void Start()
    {
        base.Start();
        _waterLevel = GetComponentInChildren<WaterWell_WaterLevel>();
    }

    private void Update()
    {
        canBeInteracted = _waterLevel.currentLevel > 0;
    }

    public override void _Interact()
    {
        Singleton<InventoryManager>.Instance.AddItem(Item.Water, _waterLevel.currentLevel);
        _waterLevel.ResetLevel();
        _waterLevel.StopAllCoroutines();
        _waterLevel.StartCoroutine(_waterLevel.RiseWaterCoroutine());
    }
}

/*
 * Stone deposit that becomes clickable, checked every frame, once the Pickaxe key item is owned,
 * and yields random stone.
 */
using UnityEngine;

public class Rock : InteractableObject
{
    [SerializeField]
    private int minItem;

    [SerializeField]
    private int maxItem;

    // Start is called before the first frame update
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
        if (!canBeInteracted && Singleton<InventoryManager>.Instance.keyItems.Contains(KeyItem.Pickaxe))
        {
            canBeInteracted = true;
        }
    }

    public override void _Interact()
    {
        // The integer Random.Range excludes maxItem, so minItem 1 and maxItem 4 give 1 to 3 stone.
        Singleton<InventoryManager>.Instance.AddItem(Item.Stone, Random.Range(minItem, maxItem));
    }
}

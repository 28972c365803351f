/*
 * Tree whose scale drives its state. Start takes the initial scale as full size and assumes a WIN
 * state. With the Axe, an interaction shrinks the tree away and then gives five wood. Otherwise, a
 * sprout at or below SproutSize uses one water and grows in Update; at full size it becomes
 * clickable again and launches the decay timer. Harvesting at full size gives wood on WIN, starts
 * the shrink-and-destroy coroutine on LOSE, and then resets the tree to sprout size.
 */
using System.Collections;
using UnityEngine;

public class TreeCollectible : CollectibleObject
{
    [SerializeField]
    private int NumberOfDroppedItems;

    [SerializeField]
    private float GrowingSpeed;

    [SerializeField]
    private float UngrowingSpeed;

    [SerializeField]
    private float SproutSize;


    private bool CanGrow;
    private float CurrentSize;
    private float MaxSize;

    private bool _reduceCoroutineActive;

    // Start is called before the first frame update
    public void Start()
    {
        base.Start();

        canBeInteracted = true;

        // Only the x scale is read, and SetScale writes all three axes equally, so the tree is
        // treated as uniformly scaled.
        CurrentSize = MaxSize = transform.localScale.x;
        DecayState = DecayState.WIN;
    }

    // Update is called once per frame
    public void Update()
    {
        if (CanGrow && CurrentSize < MaxSize)
        {
            // Growth is frame-rate independent; for example, a GrowingSpeed of 0.5 adds 0.5 scale
            // per second, and the last frame may overshoot MaxSize slightly.
            SetScale(CurrentSize + GrowingSpeed * Time.deltaTime);
        }

        // Uses >= so an overshooting final step still ends growth, re-enables clicks and starts
        // decay exactly once, because CanGrow is cleared.
        if (CanGrow && CurrentSize >= MaxSize)
        {
            canBeInteracted = true;
            CanGrow = false;
            decayTimer.Launch();
        }

        if (_reduceCoroutineActive)
        {
            // Runs after the growth check, so while shrinking the tree stays unclickable even if
            // growth re-enabled it that frame.
            canBeInteracted = false;
        }
    }

    public void ResetToSprout()
    {
        SetScale(SproutSize);
    }

    private void SetScale(float scale)
    {
        CurrentSize = scale;
        transform.localScale = new Vector3(scale, scale, scale);
    }

    private void WaterSprout()
    {
        // The removal result is ignored; _Interact only calls this after HasItem has confirmed
        // water.
        Singleton<InventoryManager>.Instance.RemoveItem(Item.Water);
        CanGrow = true;
        canBeInteracted = false;
    }

    public override void _Interact()
    {
        // The tree is huge and can be chopped and yield wood
        if (Singleton<InventoryManager>.Instance.keyItems.Contains(KeyItem.Axe))
        {
            StartCoroutine(ChopChop());

            return;
        }


        // Players can water the tree to make it grow. It becomes a sprout and grows progressively.

        if (CurrentSize <= SproutSize && Singleton<InventoryManager>.Instance.HasItem(Item.Water))
        {
            WaterSprout();

            return;
        }

        // If the Tree has reached its highest size it grants the following reward

        if (CurrentSize >= MaxSize)
        {
            switch (DecayState)
            {
                case DecayState.WIN:
                    Singleton<InventoryManager>.Instance.AddItem(Item.Wood, NumberOfDroppedItems);

                    break;
                case DecayState.LOSE:
                    StartCoroutine(ReduceToNothingness());

                    break;
            }

            ResetToSprout();
        }
    }

    IEnumerator ReduceToNothingness()
    {
        // Shrinks a little every frame until at or below SproutSize, then destroys the tree 0.1
        // seconds later.
        _reduceCoroutineActive = true;
        while (CurrentSize > SproutSize)
        {
            SetScale(CurrentSize - UngrowingSpeed * Time.deltaTime);
            yield return null;
        }
        _reduceCoroutineActive = false;

        Destroy(gameObject, 0.1f);
    }

    IEnumerator ChopChop()
    {
        // Waits for the nested shrink coroutine, so the five wood are added only after the shrink
        // loop has ended.
        yield return ReduceToNothingness();

        Singleton<InventoryManager>.Instance.AddItem(Item.Wood, 5);
    }
}

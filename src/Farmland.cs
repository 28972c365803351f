/*
 * Models a crop plot that moves from empty, to seeded, to watered and growing, to harvestable.
 * Planting clones the wheat prefab at each seedsTransform. Watering sets IsWet, which repaints the
 * Farmland_cylinder children. While the plot is seeded and wet, the seeds scale up each frame.
 * Near full size the plot dries, becomes harvestable and launches the decay timer, and the timer's
 * state sets the wheat yield at harvest. Every instance registers in the static All list, which
 * animals scan to trample ripe crops.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = System.Object;

public class Farmland : InteractableObject
{
    
    private float _currentSize = 0;
    private float _maxSize = 0;
    [SerializeField] private float growingSpeed = 0.2f;
    [SerializeField] private List<Transform> seedsTransform;
    private List<GameObject> seeds = new();

    // True if there aren't seeds, false otherwise
    private bool _isEmpty = true;
    // Type of seed if there are seeds
    private SeedsType _seedType; 


    // Cylindres of farmland material
    private Farmland_cylinder[] _cylinders;

    private bool _isWet;
    /// <summary>
    /// The setter repaints the cylinders, so assigning IsWet rather than _isWet keeps their
    /// material in sync.
    /// </summary>
    private bool IsWet
    {
        get => _isWet;
        set
        {
            _isWet = value;
            UpdateCylinders();
        }
    }
    public void Start()
    {
        base.Start();
        All.Add(this);

        _cylinders = GetComponentsInChildren<Farmland_cylinder>();
        canBeInteracted = true;

        foreach (MeshRenderer renderer in GetComponentsInChildren<MeshRenderer>())
        {
            if (renderer.name == "Floor") break;
        }

        // A growAtStart plot plants and waters itself, stays non-interactable because Update's
        // last step forces that, and replants after trampling.
        if (growAtStart)
        {
            IsWet = true;
            PutSeeds();
        }
    }


    private void OnDestroy()
    {
        All.Remove(this);
    }

    void Update()
    {
        // The plot is interactable only when one of _Interact's branches could act: harvest, water
        // a dry plot when water is held, or plant an empty plot when a wheat seed is held.
        if (_canBeHarvested || (!IsWet && InventoryManager.Instance.HasItem(Item.Water, 1)) ||
            (_isEmpty && InventoryManager.Instance.HasItem(Item.WheatSeed, 1)))
        {
            canBeInteracted = true;
        }
        else
        {
            canBeInteracted = false;
        }    

        if (!_isEmpty && IsWet && !_seedsCanGrow)
        {
            _seedsCanGrow = true;
        }

        if (_seedsCanGrow)
        {
            SetScale(_currentSize + growingSpeed * Time.deltaTime);
        }

        if (growAtStart)
        {
            canBeInteracted = false;
        }
    }

    private void Water()
    {
        IsWet = true;
    }

    private void PutSeeds()
    {
        GameObject wheat = (GameObject) Resources.Load("Prefabs/Seeds/Wheat/Wheat");

        foreach (Transform loc_tr in seedsTransform)
        {
            GameObject go = Instantiate(wheat, this.transform, true);
            go.transform.localPosition = loc_tr.localPosition;
            var localScale = loc_tr.localScale;
            go.transform.localScale = localScale;

            // The growth baseline is the last seed transform's x scale. For example, 0.2 at
            // growingSpeed 0.2 passes the 0.9 threshold after about 3.5 seconds.
            _currentSize = localScale.x;

            seeds.Add(go);
        }

        _seedType = SeedsType.WheatSeed;
        _isEmpty = false;
    }

    private void Harvest()
    {
        foreach (GameObject seed in seeds)
        {
            Destroy(seed);
        }

        seeds.Clear();


        int bonusItems = 0;

        // WIN adds 2 wheat, DECAY adds 1, and any other state adds 0.
        switch (DecayState)
        {
            case DecayState.WIN:
                bonusItems = 2;
                break;
            case DecayState.DECAY:
                bonusItems = 1;
                break;
            default:
                bonusItems = 0;
                break;
        }


        if (_seedType == SeedsType.WheatSeed)
            InventoryManager.Instance.AddItem(Item.Wheat, bonusItems);
        else
            Debug.LogError("Not implemented error");

        _isEmpty = true;
        _canBeHarvested = false;
    }

    public override void _Interact()
    {
        if (_canBeHarvested)
        {
            Harvest();
            return;
        }

        // Because of short-circuiting, water is removed from the inventory only when the plot is
        // dry; likewise, a seed is removed only when the plot is empty.
        if (!IsWet && InventoryManager.Instance.RemoveItem(Item.Water, 1))
        {
            Water();
            return;
        }
        
        if (_isEmpty && InventoryManager.Instance.RemoveItem(Item.WheatSeed, 1))
        {
            PutSeeds();
        }
    }

    private void UpdateCylinders()
    {
        foreach (Farmland_cylinder t in _cylinders)
        {
            if (IsWet)
                t.Water();
            else
                t.Dry();
        }
    }

    public void TrampleOn()
    {
        // Only a ripe crop can be trampled; seeds that are still growing are unaffected.
        if (!_canBeHarvested) return;

        Logger.Instance.LogInfo("Oh no! A cow has trampled over your crop! You lost your wheat!");
        // Destroy grasses
        foreach (GameObject seed in seeds)
        {
            Destroy(seed);
        }
        seeds.Clear();

        _isEmpty = true;
        _canBeHarvested = false;
        
        if (growAtStart)
        {
            IsWet = true;
            PutSeeds();
        }
    }

    private bool _seedsCanGrow = false;
    private bool _canBeHarvested = false;
    

    void SetScale(float scale)
    {
        _currentSize = scale;
        foreach (GameObject seed in seeds)
        {
            seed.transform.localScale = new Vector3(scale, scale, scale);

            // A scale within 0.1 of 1 counts as grown. Drying the plot here also stops Update from
            // setting _seedsCanGrow again.
            if (Math.Abs(seed.transform.localScale.x - 1) < 0.1)
            {
                _seedsCanGrow = false;
                _canBeHarvested = true;
                IsWet = false;
                decayTimer.Launch();
            }
        }
    }

    static public List<Farmland> All = new();
    [SerializeField] private bool growAtStart;
}

/*
 * Singleton that moves the player through a NavMeshAgent with a small state machine. Clicks are
 * read only while not interacting: the nearest hit on an interactable starts WalkingToObject, and
 * a terrain hit starts Walking. Each frame, once within objectReach of the target's collider
 * bounds, the agent stops and the object's Interact begins. FinishInteract then grants the result,
 * clears decay and returns to Idle. Leaving Interacting destroys ActionTimerObject, and speed
 * drops over Slow-tagged ground.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class PlayerControl : Singleton<PlayerControl>
{
    public static Vector3 SpawnPosition = new Vector3(0, 0, 0);

    public static GameObject ActionTimerObject;
    public NavMeshAgent agent;

    public float walkingSpeed = 3.5f;
    public float slowWalkingSpeed = 1.5f;
    [SerializeField] private float objectReach = 1.0f;

    private Camera _camera;
    /// <summary>
    /// Clicks only set a walk destination when the first relevant hit lies on this layer index.
    /// </summary>
    private const int TerrainLayer = 3;

    private PlayerState _currentState = PlayerState.Idle;
    private InteractableObject _collectibleToCollect;

    private PlayerState CurrentState
    {
        get => _currentState;
        set => SetCurrentState(value); 
    }

    private void SetCurrentState(PlayerState value)
    {
        // The timer is destroyed only on a transition out of Interacting, not when Interacting is
        // set again.
        if (_currentState == PlayerState.Interacting && value != PlayerState.Interacting &&
            ActionTimerObject != null)
        {
            Destroy(ActionTimerObject);
        }

        _currentState = value;
    }

    private void Start()
    {
        agent = GetComponent<NavMeshAgent>();
        agent.speed = walkingSpeed;
        _camera = Camera.main;
        if (_camera != null)
        {
            _camera.GetComponent<CameraFollow>().StartFollow(transform);
        }
    }

    private void Update()
    {
        // While Interacting, input is ignored, so the player cannot walk away in the middle of an
        // action.
        switch (CurrentState)
        {
            case PlayerState.Idle:
            case PlayerState.Walking:
            case PlayerState.WalkingToObject:
                ProcessInput();
                break;
        }
        
        // canBeInteracted is checked again on arrival, so a target that became unavailable leaves
        // the player in WalkingToObject. Distance is measured to the closest point on the collider
        // bounds; for example, with objectReach 1 a wide tree is reached from any side within one
        // unit of its edge.
        if (_collectibleToCollect != null && CurrentState == PlayerState.WalkingToObject &&
            _collectibleToCollect.canBeInteracted &&
            Vector3.Distance(transform.position,
                _collectibleToCollect.GetComponent<Collider>().ClosestPointOnBounds(transform.position)) < objectReach)
        {
            StartInteract();
        }

        ProcessOnSwamp();
    }

    private void ProcessInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            List<RaycastHit> hits = new List<RaycastHit>(Physics.RaycastAll(_camera.ScreenPointToRay(Input.mousePosition)));
            // RaycastAll returns hits in no set order, so they are sorted nearest first.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));

            foreach (RaycastHit hit in hits)
            {
                // Slow ground is looked through, so a click on the swamp is resolved by the next
                // hit behind it.
                if (hit.collider.gameObject.CompareTag("Slow"))
                {
                    continue;
                }
                InteractableObject interactable = hit.collider.gameObject.GetComponentInParent<InteractableObject>();
                if (interactable != null && interactable.canBeInteracted)
                {
                    _collectibleToCollect = interactable;
                    CurrentState = PlayerState.WalkingToObject;
                    SetDestination(_collectibleToCollect.transform.position);
                    break;
                }
                // The first non-Slow hit that is neither interactable nor terrain ends the search,
                // and the click does nothing.
                if (hit.collider.gameObject.layer != TerrainLayer)
                {
                    break;
                }

                CurrentState = PlayerState.Walking;
                SetDestination(hit.point);
                break;
            }
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            Singleton<InventoryManager>.Instance.SellEverything();
        }

        if (Input.GetKeyDown(KeyCode.Tab))
        {
            Singleton<InventoryManager>.Instance.DebugInventory();
        }
    }

    private void ProcessOnSwamp()
    {
        var slow = false;
        foreach (var hit in Physics.RaycastAll(transform.position, Vector3.down))
        {
            if (hit.collider.gameObject.CompareTag("Slow"))
            {
                slow = true;
            }
        }

        // Reapplied every frame, so speed returns to walkingSpeed as soon as no Slow collider is
        // below.
        agent.speed = slow ? slowWalkingSpeed : walkingSpeed;
    }

    private void SetDestination(Vector3 destination)
    {
        agent.destination = destination;
    }

    private void StartInteract()
    {
        CurrentState = PlayerState.Interacting;
        // Setting the destination to the current position stops the agent where it stands.
        SetDestination(transform.position);
        _collectibleToCollect.Interact();
    }

    public void FinishInteract()
    {
        // Requires a target to be set, as it is while Interacting. Clearing IsDecaying afterwards
        // marks the decay as finished for this harvest.
        _collectibleToCollect._Interact();
        if (_collectibleToCollect.canDecay)
        {
            _collectibleToCollect.decayTimer.IsDecaying = false;
        }

        CurrentState = PlayerState.Idle;
        _collectibleToCollect = null;
    }

    private enum PlayerState
    {
        Idle,
        Walking,
        WalkingToObject,
        Interacting,
    }
}

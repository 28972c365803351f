/*
 * Base behaviour for clickable world objects. Start hides the outline, loads the action timer
 * prefab and, when decay is enabled, sets up the DecayTimer with the three serialized durations.
 * Hovering shows the outline only while the object can be interacted with. Interact stops a
 * running decay timer and stores the resulting DecayState. It then either spawns the timer prefab
 * or calls PlayerControl.FinishInteract at once, which calls the subclass's _Interact to grant the
 * result.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Object = System.Object;

public class InteractableObject : MonoBehaviour
{
    public bool canBeInteracted;
    private Outline _outlineComponent;
    private GameObject _timerGameObject;

    public bool canDecay;

    [SerializeField]
    private int winTime;

    [SerializeField]
    private int decayTime;

    [SerializeField]
    private int loseTime;

    [FormerlySerializedAs("DecayTimer")]
    public DecayTimer decayTimer;

    // default decay state
    protected DecayState DecayState;

    /// <summary>
    /// Protected so that subclasses can run it through base.Start(). When canDecay is set, a
    /// DecayTimer must sit on the same GameObject, because it is fetched with GetComponent.
    /// </summary>
    protected void Start()
    {
        _outlineComponent = GetComponent<Outline>();
        _outlineComponent.enabled = false;
        _timerGameObject = Resources.Load<GameObject>("Prefabs/ActionTimer");
        if (_timerGameObject == null)
        {
            Debug.LogError("Couldn't load ActionTimer");
        }

        if (canDecay)
        {
            decayTimer = GetComponent<DecayTimer>();
            decayTimer.Setup(winTime, decayTime, loseTime);
        }
    }

    private void OnMouseOver()
    {
        if (canBeInteracted)
        {
            _outlineComponent.enabled = true;
        }
    }

    private void OnMouseExit()
    {
        // Turned off unconditionally, so the outline also disappears for objects that became
        // uninteractable while hovered.
        _outlineComponent.enabled = false;
    }

    public void Interact()
    {
        if (decayTimer && decayTimer.IsDecaying)
        {
            DecayState = decayTimer.Stop();
        }

        if (Singleton<GameInfo>.Instance.enableActionTimer)
        {
            DisplayTimer();
        }
        else
        {
            Singleton<PlayerControl>.Instance.FinishInteract();
        }
    }

    /// <summary>
    /// Subclasses override this hook to apply the outcome. PlayerControl.FinishInteract calls it
    /// after Interact, not Interact itself.
    /// </summary>
    public virtual void _Interact()
    {
        Singleton<Logger>.Instance.LogError("Cannot interact with base class InteractableObject");
    }

    public void DisplayTimer()
    {
        Instantiate(_timerGameObject);
    }
}

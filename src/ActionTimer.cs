/*
 * Runs a one-shot timing minigame placed beside the player. Start registers the object with
 * PlayerControl, positions it, and colours the blocks so that a band around the middle uses the
 * win material. Each frame the cursor slides from startPos towards endPos. Pressing Space stops
 * it, and the result depends on whether the cursor's collider bounds overlap a win block. A hit or
 * a miss plays a sound through the player's AudioSource and schedules Finish; a miss also plays
 * particles and delays Finish by timePenaltyIfFailed seconds. Reaching endPos without a press also
 * finishes.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionTimer : MonoBehaviour
{
    public GameObject cursorObject;
    private float _cursorSpeed = 0f;


    [SerializeField] private List<GameObject> blocks;
    [SerializeField] private int timePenaltyIfFailed = 0;

    [SerializeField] private Transform startPos;
    [SerializeField] private Transform endPos;
    [SerializeField] private Material winMaterial;
    [SerializeField] private Material loseMaterial;
    
    [SerializeField] private AudioClip winSound;
    [SerializeField] private AudioClip loseSound;
    private ParticleSystem _particleSystem;
    private AudioSource _audioSource;
    
    /// <summary>
    /// Cleared as soon as a result is chosen, so Finish is scheduled only once and the cursor
    /// freezes.
    /// </summary>
    private bool _advancing = true;
    void Start()
    {
        PlayerControl.ActionTimerObject = gameObject;
        cursorObject.SetActive(true);
        cursorObject.transform.localPosition = startPos.localPosition;

        transform.position = Singleton<PlayerControl>.Instance.transform.position + new Vector3(-4.5f, 2.11f, 0);
        transform.rotation = Quaternion.Euler(0, 0, 0);
        _particleSystem = GetComponentInChildren<ParticleSystem>();
        _audioSource = GetComponent<AudioSource>();
        _cursorSpeed = Singleton<GameInfo>.Instance.actionTimerSpeed;
        int middle = blocks.Count / 2;
        for (int index = 0; index < blocks.Count; index++)
        {
            // A block is a win block when its offset from the middle is strictly inside the width.
            // With 9 blocks (middle 4) and width 2, offsets -1 to 1 give indices 3, 4 and 5.
            if (-Singleton<GameInfo>.Instance.actionTimerWinWidth < index - middle && index - middle < Singleton<GameInfo>.Instance.actionTimerWinWidth)
            {
                blocks[index].GetComponent<Renderer>().material = winMaterial;
            }
            else
            {
                blocks[index].GetComponent<Renderer>().material = loseMaterial;
            }
        }
    }

    void Update()
    {
        transform.rotation = Quaternion.Euler(0, 0, 0);
        if (_advancing)
        {
            cursorObject.transform.localPosition = Vector3.MoveTowards(cursorObject.transform.localPosition, endPos.localPosition, _cursorSpeed * Time.deltaTime);
        }

        if (_advancing && Input.GetKeyDown(KeyCode.Space))
        {
            _advancing = false;
            bool hasWon = false;

            Bounds cursorColliderBounds = cursorObject.GetComponent<MeshCollider>().bounds;

            foreach (GameObject block in blocks)
            {
                // Win blocks are recognised by their material name containing "Win", so the win
                // material's name must contain that text.
                if (block.GetComponent<Renderer>().material.name.Contains("Win"))
                {
                    MeshCollider targetCollider = block.GetComponent<MeshCollider>();
                    if (cursorColliderBounds.Intersects(targetCollider.bounds))
                    {
                        hasWon = true;
                        break;
                    }
                }
            }
            
            if (hasWon)
            {
                Singleton<PlayerControl>.Instance.GetComponent<AudioSource>().clip = winSound;
                Singleton<PlayerControl>.Instance.GetComponent<AudioSource>().Play();
                Invoke(nameof(Finish), 0f);
            }
            else
            {
                Singleton<PlayerControl>.Instance.GetComponent<AudioSource>().clip = loseSound;
                Singleton<PlayerControl>.Instance.GetComponent<AudioSource>().Play();
                _particleSystem.Play();
                Invoke(nameof(Finish), timePenaltyIfFailed);
            }
        }
        
        // This runs only when there was no press, because the Space branch has already cleared
        // _advancing this frame.
        if (_advancing && cursorObject.transform.localPosition == endPos.localPosition)
        {
            _advancing = false;
            Invoke(nameof(Finish), 0f);
        }
    }

    private void Finish()
    {
        Singleton<PlayerControl>.Instance.FinishInteract();
        // Control is returned to PlayerControl at once, and the timer object is removed a second
        // later.
        Destroy(gameObject,1f);
    }
}

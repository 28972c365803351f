/*
 * Provides a timing bar whose blocks Setup splits into win, decay and lose zones. Launch shows the
 * bar facing the main camera and restarts the cursor at startPos, and Update then slides the
 * cursor towards endPos. Stop freezes the cursor and maps the first block that overlaps it to a
 * DecayState.
 */
using System.Collections.Generic;
using UnityEngine;

public enum DecayState
{
    NOTHING,
    WIN,
    DECAY,
    LOSE
}

public class DecayTimer : MonoBehaviour
{

    private bool _isDecaying;
    public bool IsDecaying
    {
        get => _isDecaying;
        set
        {
            _isDecaying = value;
            decayObject.SetActive(value);
        }
    }
    [SerializeField] private GameObject decayObject;
    [SerializeField] private GameObject cursorObject;
    [SerializeField] private float cursorSpeed = 0f;

    [SerializeField] private List<GameObject> blocks;
    [SerializeField] private Material winMaterial;
    [SerializeField] private Material decayMaterial;
    [SerializeField] private Material loseMaterial;
    [SerializeField] private Transform startPos;
    [SerializeField] private Transform endPos;
    

    private int _winBlockStart;
    private int _decayBlockStart;
    private int _loseBlockStart;

    private bool _advancing = true;
    
    
    void Start()
    {
        IsDecaying = false;
        
    }

    void Update()
    {
        if (_advancing)
        {
            cursorObject.transform.localPosition = Vector3.MoveTowards(cursorObject.transform.localPosition, endPos.localPosition, cursorSpeed * Time.deltaTime);
        }
    }

    /// <summary>
    /// Zones are half-open index ranges. With 10 blocks, Setup(2, 5, 8) makes blocks 2-4 win, 5-7
    /// decay and 8-9 lose, while blocks 0-1 keep their material and report NOTHING in Stop.
    /// </summary>
    public void Setup(int winBlock, int decayBlock, int loseBlock)
    {
        _winBlockStart = winBlock;
        _decayBlockStart = decayBlock;
        _loseBlockStart = loseBlock;

        for (int i = winBlock; i < decayBlock; i++)
        {
            blocks[i].GetComponent<Renderer>().material = winMaterial;
        }
        for (int i = decayBlock; i < loseBlock; i++)
        {
            blocks[i].GetComponent<Renderer>().material = decayMaterial;
        }
        for (int i = loseBlock; i < blocks.Count; i++)
        {
            blocks[i].GetComponent<Renderer>().material = loseMaterial;
        }
    }

    public void Launch()
    {
        IsDecaying = true;
        // Resetting the cursor here lets the same bar be reused for each launch.
        cursorObject.transform.localPosition = startPos.localPosition;
        decayObject.transform.LookAt(Camera.main.transform);
        _advancing = true;
    }

    public DecayState Stop()
    {
        _advancing = false;
        Bounds cursorColliderBounds = cursorObject.GetComponent<MeshCollider>().bounds;
        // Blocks are scanned from index 0, so if the cursor overlaps two blocks, the lower index
        // decides the result.
        for (int index = 0; index < blocks.Count; index++)
        {
            MeshCollider targetCollider = blocks[index].GetComponent<MeshCollider>();
            if (cursorColliderBounds.Intersects(targetCollider.bounds))
            {
                if (index < _winBlockStart)
                {
                    return DecayState.NOTHING;
                }
                if (index >= _winBlockStart && index < _decayBlockStart)
                {
                    return DecayState.WIN;
                }
                if (index >= _decayBlockStart && index < _loseBlockStart)
                {
                    return DecayState.DECAY;
                }
                if (index >= _loseBlockStart)
                {
                    return DecayState.LOSE;
                }

                Debug.LogError("Should not happens.");
                return DecayState.NOTHING;
            }
        }
        
        // Reached when the cursor overlaps no block; NOTHING is returned.
        Debug.LogError("Should not happens.");
        return DecayState.NOTHING;
    }
}

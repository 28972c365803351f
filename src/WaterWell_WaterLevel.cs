/*
 * Well whose water level is its y scale. It rises by one unit per second from the starting level
 * up to MaxWaterLevel, and ResetLevel empties it to zero without starting a new rise.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterWell_WaterLevel : MonoBehaviour
{
    public int currentLevel;
    public int MaxWaterLevel = 4;

    // Start is called before the first frame update
    public void Start()
    {
        // The cast truncates, so a starting y scale of 2.7 gives level 2 while the scale stays
        // 2.7.
        currentLevel = (int)transform.localScale.y;
        StartCoroutine(RiseWaterCoroutine());
    }

    private void RiseOneLevel()
    {
        if (currentLevel < MaxWaterLevel)
        {
            currentLevel += 1;
            transform.localScale += Vector3.up;
        }
    }
    
    public IEnumerator RiseWaterCoroutine()
    {
        // The number of ticks is fixed at start: level 1 with a maximum of 4 gives three
        // one-second rises.
        for (int i = currentLevel; i < MaxWaterLevel; i++)
        {
            yield return new WaitForSeconds(1);
            RiseOneLevel();
        }
        
    }

    public void ResetLevel()
    {
        currentLevel = 0;
        transform.localScale = new Vector3(transform.localScale.x, 0 ,transform.localScale.z);
    }
}

/*
 * Slows the player's NavMeshAgent to slowWalkingSpeed when a Player-tagged object enters by
 * collision or by trigger. It restores walkingSpeed when the collision ends.
 */
using UnityEngine;

public class Puddle : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        Debug.Log("COLLISION");
        if (collision.gameObject.CompareTag("Player"))
        {
            Singleton<PlayerControl>.Instance.agent.speed = Singleton<PlayerControl>.Instance.slowWalkingSpeed;
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        Debug.Log("COLLISION");
        if (other.gameObject.CompareTag("Player"))
        {
            Singleton<PlayerControl>.Instance.agent.speed = Singleton<PlayerControl>.Instance.slowWalkingSpeed;
        }
    }

    /// <summary>
    /// Speed is restored only here, when the collision ends.
    /// </summary>
    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Singleton<PlayerControl>.Instance.agent.speed = Singleton<PlayerControl>.Instance.walkingSpeed;
        }
    }

    
}

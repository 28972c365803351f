/*
 * Drives a wandering animal that the player can hurt and kill once the sword is owned. A behaviour
 * coroutine waits a random time and then either walks the NavMeshAgent to a nearby point, plays
 * its sound if visible, or idles. Update restarts that coroutine whenever it ends. Each frame the
 * animal also tramples any farmland whose collider bounds overlap its own. Interaction lowers
 * health and flashes the hurt material on each non-fatal hit; at zero health the animal drops
 * meat, maybe leather, and is destroyed.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Random = UnityEngine.Random;

[RequireComponent(typeof(AudioSource))]
public class Animal : InteractableObject
{
    private NavMeshAgent _agent;
    private bool _behaviourCoroutineActive = false;

    [SerializeField] private int health;

    [SerializeField] private Material hurtMaterial;
    private bool _hurtCoroutineActive = false;
    private Renderer _renderer;
    private AudioSource _audioSource;
    
    [SerializeField] private float radius;
    [SerializeField] private float minTimeWait;
    [SerializeField] private float maxTimeWait;
    [Range(0f,1f)]
    [SerializeField] private float changeToGoToPlayer;

    public void Start()
    {
        base.Start();
        _agent = GetComponent<NavMeshAgent>();
        _audioSource = GetComponent<AudioSource>(); 
        _renderer = GetComponentInChildren<Renderer>();
        StartCoroutine(BehaviourCoroutine());
    }

    private void Update()
    {
        // Restarting here keeps the behaviour looping, since each coroutine run performs one
        // action and then ends.
        if (!_behaviourCoroutineActive)
        {
            StartCoroutine(BehaviourCoroutine());
        }
        Farmland farmland = IsWalkingOnFarmland();
        if (farmland != null)
        {
            farmland.TrampleOn();
        }

        // The sword check runs before the hurt check, so the last write leaves canBeInteracted
        // false while the flash plays. The first frame after it ends re-enables it.
        if (!canBeInteracted && InventoryManager.Instance.keyItems.Contains(KeyItem.Sword))
        {
            canBeInteracted = true;
        }
        if (_hurtCoroutineActive)
        {
            canBeInteracted = false;
        }
    }

    public override void _Interact()
    {
        if (InventoryManager.Instance.keyItems.Contains(KeyItem.Sword))
        {
            Attack();
        }
    }

    private void Attack()
    {
        health -= 1;
        // Only an exact hit of zero kills. With health 3, the third attack calls Kill instead of
        // flashing.
        if (health == 0)
        {
            Kill();
            return;
        }
        StartCoroutine(HurtAnimation());
    }

    private void Kill()
    {
        InventoryManager.Instance.AddItem(Item.Meat, 1);
        // Random.Range with ints excludes the upper bound, so this yields 0 or 1 and leather drops
        // half the time.
        if (Random.Range(0,2) == 1){
            InventoryManager.Instance.AddItem(Item.Leather, 1);
        }
        Destroy(gameObject);
    }

    private IEnumerator HurtAnimation()
    {
        _hurtCoroutineActive = true;
        Renderer[] rend = GetComponentsInChildren<Renderer>();
        // Materials are saved by renderer index, so each renderer gets its own material back after
        // the flashes.
        Material[] m = rend.Select(r => r.material).ToArray();
        foreach (Renderer r in rend)
        {
            r.material = hurtMaterial;
        }
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < rend.Length; i++)
        {
            rend[i].material = m[i];
        }
        yield return new WaitForSeconds(0.2f);

        foreach (Renderer r in rend)
        {
            r.material = hurtMaterial;
        }
        yield return new WaitForSeconds(0.2f);

        for (int i = 0; i < rend.Length; i++)
        {
            rend[i].material = m[i];
        }

        _hurtCoroutineActive = false;
    }

    private IEnumerator BehaviourCoroutine()
    {
        _behaviourCoroutineActive = true;
        float t = Random.Range(minTimeWait, maxTimeWait);
        yield return new WaitForSeconds(t);

        // Values run from 0 to 3. Cases 0 and 1 give a 50% chance of moving, case 2 a 25% chance
        // of a sound, and case 3 idles.
        int i = Random.Range(0, 4);

        switch (i)
        {
            case 0:
            case 1:
                _agent.SetDestination(GetRandomClosePosition());
                break;
            case 2:
                if (_renderer.isVisible)
                {
                    _audioSource.PlayOneShot(_audioSource.clip, 1);
                }
                break;
            case 3:
                break;
        }

        _behaviourCoroutineActive = false;
    }

    private Vector3 GetRandomClosePosition()
    {
        // With probability changeToGoToPlayer, the target lies exactly radius units towards the
        // player; for example, radius 5 gives a point 5 units along that line. Otherwise the
        // target is a random point within radius on the XZ plane.
        if (Random.Range(0f, 1f) < changeToGoToPlayer)
        {
            Vector3 dir = Singleton<PlayerControl>.Instance.transform.position - transform.position;
            dir = dir.normalized * radius;
            return transform.position + dir;
        }
        else
        {
            Vector2 v = Random.insideUnitCircle * radius;
            Vector3 v2 = new Vector3(v.x, 0, v.y);
            return transform.position + v2;
        }
    }

    private Farmland IsWalkingOnFarmland()
    {
        
        Bounds cowbounds = GetComponent<Collider>().bounds;
        Utils.DrawBounds(cowbounds, 0);
        // Returns the first overlapping farmland in All, so at most one plot is trampled per
        // frame.
        foreach (Farmland farmland in Farmland.All)
        {
            Utils.DrawBounds(farmland.GetComponent<Collider>().bounds, 0);
            if (farmland.GetComponent<Collider>().bounds.Intersects(cowbounds))
            {
                return farmland;
            }
        }
        return null;
    }
}

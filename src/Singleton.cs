/*
 * Base of the game's one-of-a-kind behaviours. Awake registers the instance, so scripts reach it as
 * Singleton<T>.Instance or T.Instance; a newly loaded scene's instance takes the place of the old one.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }
}

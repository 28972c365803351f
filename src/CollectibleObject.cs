/*
 * Adds nothing to InteractableObject; subclasses such as GrassCollectible supply the behaviour.
 */
using UnityEngine;

public class CollectibleObject : InteractableObject
{
}

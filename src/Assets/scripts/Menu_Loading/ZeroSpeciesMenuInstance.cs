/*
 * Exposes its game object statically; the last instance to wake overwrites it.
 */
using UnityEngine;

public class ZeroSpeciesMenuInstance : MonoBehaviour
{
    public static GameObject instance;

    void Awake()
    {
        instance = gameObject;
    }
}

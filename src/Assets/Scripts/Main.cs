/*
 * Publishes itself as the static Instance and caches the Web component from the same GameObject,
 * both in Start.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public static Main Instance;
    public Web Web;

    private void Start()
    {
        Instance = this;
        Web = GetComponent<Web>();
    }
}

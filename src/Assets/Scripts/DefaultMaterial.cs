using UnityEngine;

/// <summary>
/// Saves the renderer's material at Start so Restore can put it back later.
/// </summary>
public class DefaultMaterial : MonoBehaviour
{
    Material originalMat;

    void Start()
    {
        originalMat = gameObject.GetComponent<MeshRenderer>().material;
    }

    public void Restore()
    {
        // If called before Start, this assigns null.
        gameObject.GetComponent<MeshRenderer>().material = originalMat;
    }
}

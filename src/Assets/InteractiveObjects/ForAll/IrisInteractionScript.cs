using UnityEngine;

/// <summary>
/// Interact only logs; RestoreColor leaves the object untouched.
/// </summary>
public class IrisInteractionScript : MonoBehaviour, Iinteractable
{

    // Update is called once per frame
    public void Update()
    {
    }

    public void Interact()
    {

        Debug.Log("Iris");
    }
    public void RestoreColor()
    {
    }

}

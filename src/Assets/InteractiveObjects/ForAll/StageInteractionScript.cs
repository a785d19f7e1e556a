using UnityEngine;

/// <summary>
/// Interact only logs; RestoreColor leaves the object untouched.
/// </summary>
public class StageInteractionScript : MonoBehaviour, Iinteractable
{

    // Update is called once per frame
    public void Update()
    {
    }

    public void Interact()
    {
        Debug.Log("Stage");
    }
    public void RestoreColor()
    {
    }

}

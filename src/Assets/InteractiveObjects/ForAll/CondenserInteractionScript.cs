using UnityEngine;

/// <summary>
/// Interact only logs, and RestoreColor has nothing to restore.
/// </summary>
public class CondenserInteractionScript : MonoBehaviour, Iinteractable
{

    // Update is called once per frame
    public void Update()
    {
    }

    public void Interact()
    {

        Debug.Log("Condenser");
    }
    public void RestoreColor()
    {
    }

}

/*
 * Steps a MicroscopisiScript procedure from virtual buttons: Next and Back move stepCounter and
 * call EnableStep, and Interact passes its press and release to the current InteractionItem's
 * Iinteractable. The handlers are registered only in Start, so button presses before Start do
 * nothing here. Every handler also needs the MicroscopisiScript field to be set.
 */
using UnityEngine;
using Vuforia;

public class VBInteractions : MonoBehaviour
{
    public bool isOkToGoToNext;
    public bool rotate;
    public int stepCounter;
    public bool isNext;
    public bool isBack;
    /// <summary>
    /// Static, so one value is shared by every instance.
    /// </summary>
    public static bool isPressed;
    public MicroscopisiScript MicroscopisiScript;

    // Start is called before the first frame update
    void Start()
    {
        GameObject.Find("VBNext").GetComponent<VirtualButtonBehaviour>().RegisterOnButtonPressed(OnNextPressed);
        GameObject.Find("VBBack").GetComponent<VirtualButtonBehaviour>().RegisterOnButtonPressed(OnBackPressed);
        GameObject.Find("VBInteract").GetComponent<VirtualButtonBehaviour>().RegisterOnButtonPressed(OnInteractPressed);
        GameObject.Find("VBInteract").GetComponent<VirtualButtonBehaviour>().RegisterOnButtonReleased(OnInteractReleased);
    }

    public void OnNextPressed(VirtualButtonBehaviour vb)
    {
        // Advances only when isOkToGoToNext is set and this is not the last step; with 5 steps,
        // stepCounter stops at 4.
        if (isOkToGoToNext && stepCounter < MicroscopisiScript.MicroStepsList.Count - 1)
        {
            stepCounter++;
            isNext = true;
            isBack = false;
            MicroscopisiScript.EnableStep(stepCounter);
            Debug.Log("Next, step " + stepCounter);
        }
    }

    public void OnBackPressed(VirtualButtonBehaviour vb)
    {
        // Stops at step 0, and unlike Next it does not check isOkToGoToNext.
        if (stepCounter > 0)
        {
            stepCounter--;
            isBack = true;
            isNext = false;
            MicroscopisiScript.EnableStep(stepCounter);
            Debug.Log("Back, step " + stepCounter);
        }
    }

    public void OnInteractPressed(VirtualButtonBehaviour vb)
    {
        isPressed = true;
        MicroscopisiScript.InteractionItem.GetComponent<Iinteractable>().Interact();
    }

    public void OnInteractReleased(VirtualButtonBehaviour vb)
    {
        isPressed = false;
        rotate = false;
        MicroscopisiScript.InteractionItem.GetComponent<Iinteractable>().RestoreColor();
    }
}

using UnityEngine;
using TMPro;
/// <summary>
/// Toggles the knob between two positions on each Interact by turning it 90 degrees one way or
/// back, then updates its label and the shared go-to-next flag. Turning it on marks step 4 done,
/// but turning it off does not clear that step. RestoreColor puts back the plain outline material
/// that Interact replaced.
/// </summary>
public class ApertureKnobInteractionScript : MonoBehaviour, Iinteractable
{
    public Material outlineMatRotate;
    public Material outlineMate;
    public VBInteractions VBInteractions;
    public bool rotating;
    public GameObject Item;
    public bool isLeft;
    public TextMeshPro AKPosition;
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {

    }

    public void Interact()
    {
        if (isLeft == false)
        {
            Item.transform.Rotate(new Vector3(0, 90, 0));
            isLeft = true;
            AKPosition.text = "ON";
            VBInteractions.isOkToGoToNext = true;
            MicroscopisiScript.MicroStepsList[4].isCompleted = true;
        }
        else if (isLeft == true)
        {
            Item.transform.Rotate(new Vector3(0, -90, 0));
            isLeft = false;
            AKPosition.text = "OFF";
            // Turning the knob back off takes away permission to advance, even though step 4 stays
            // completed.
            VBInteractions.isOkToGoToNext = false;
        }

        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;

        Debug.Log("ApKnob");
    }
    public void RestoreColor()
    {

        Item.GetComponent<MeshRenderer>().material = outlineMate;
    }

}

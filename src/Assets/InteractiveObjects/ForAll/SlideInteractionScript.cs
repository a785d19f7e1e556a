using UnityEngine;
using TMPro;

/// <summary>
/// Places the sample slide: both slide meshes get the placed material, the label reads OK, step 9
/// is marked done and the lesson may advance. Repeating it gives the same result, and RestoreColor
/// does nothing, so the material stays.
/// </summary>
public class SlideInteractionScript : MonoBehaviour, Iinteractable
{
    public VBInteractions VBInteractions;
    public Material PlacedSlideMaterial;
    public GameObject SlideToChange;
    public GameObject SlideToChange2;
    public TextMeshPro PlaceSampleText;
    public MicroscopisiScript MicroscopisiScript;


    // Update is called once per frame
    public void Update()
    {
    }

    public void Interact()
    {
        SlideToChange.GetComponent<MeshRenderer>().material = PlacedSlideMaterial;
        SlideToChange2.GetComponent<MeshRenderer>().material = PlacedSlideMaterial;
        PlaceSampleText.text = "OK";
        VBInteractions.isOkToGoToNext = true;
        MicroscopisiScript.MicroStepsList[9].isCompleted = true;
        Debug.Log("Slide");
    }
    public void RestoreColor()
    {
    }

}

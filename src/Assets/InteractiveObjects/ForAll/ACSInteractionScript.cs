using UnityEngine;
using TMPro;

/// <summary>
/// Turns the lamp on the first time it is used: it rotates the switch, shows ON, gives the bulb the
/// glow material, marks step 0 done and lets the lesson advance. Later calls only highlight the
/// switch again. Interact and RestoreColor swap between two outline materials, so the highlight
/// follows the order of Iinteractable calls.
/// </summary>
public class ACSInteractionScript : MonoBehaviour, Iinteractable
{
    public Material outlineMatRotate;
    public Material outlineMate;
    public Material glowMat;
    public GameObject Item;
    public GameObject lightBalb;
    public bool acsInOn;
    public VBInteractions VBInteractions;
    public TextMeshPro ACSPosition;
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {
    }

    public void Interact()
    {
        // The switch only goes one way, because nothing in this class sets acsInOn back to false.
        if (acsInOn == false)
        {
            acsInOn = true;
            VBInteractions.isOkToGoToNext = true;
            MicroscopisiScript.MicroStepsList[0].isCompleted = true;
            Item.transform.Rotate(new Vector3(0, -32f, 0));
            ACSPosition.text = "ON";
            lightBalb.GetComponent<MeshRenderer>().material = glowMat;
            // The glowing material is handed to MicroscopisiScript so it knows the lamp's current
            // look.
            MicroscopisiScript.currentLampMaterial = lightBalb.GetComponent<MeshRenderer>().material;


        }
        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;
        Debug.Log("ACS");
    }
    public void RestoreColor()
    {

        Item.GetComponent<MeshRenderer>().material = outlineMate;
    }

}

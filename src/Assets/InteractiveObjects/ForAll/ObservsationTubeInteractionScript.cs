using UnityEngine;
using TMPro;

/// <summary>
/// Turns the two eyepiece parts in opposite directions at the same speed for a fixed number of
/// frames. Then it shows "Eyepieces OK", marks step 10 done and lets the lesson advance. Interact
/// and RestoreColor highlight or un-highlight both parts together, and RestoreColor also stops the
/// turning.
/// </summary>
public class ObservsationTubeInteractionScript : MonoBehaviour, Iinteractable
{
    public VBInteractions VBInteractions;
    public Material outlineMatRotate;
    public Material outlineMate;
    public bool rotating;
    public GameObject Item;
    public GameObject Item2;
    MeshRenderer[] childrenRend;
    /// <summary>
    /// Goes up by 0.5 per turning frame, so a run from 0 lasts 36 frames before the 37th frame
    /// finishes it. It keeps its value afterwards, so a repeat finishes immediately.
    /// </summary>
    public double OTcounter;
    public TextMeshPro CustomizeEyepieces;
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {
        if (rotating == true)
        {
            Item.transform.Rotate(new Vector3(0, Time.deltaTime * 100, 0));
            // The negated angle makes Item2 turn opposite to Item by the same amount each frame.
            Item2.transform.Rotate(new Vector3(0, -(Time.deltaTime * 100), 0));
            if (OTcounter < 18)
            {
                OTcounter = OTcounter + 0.5;
            }
            else
            {
                rotating = false;
                CustomizeEyepieces.text = "Eyepieces OK";
                MicroscopisiScript.MicroStepsList[10].isCompleted = true;
                VBInteractions.isOkToGoToNext = true;
            }
        }
    }

    public void Interact()
    {

        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;
        Item2.GetComponent<MeshRenderer>().material = outlineMatRotate;
        // As in the other knob scripts, rotating ends up as !VBInteractions.rotate.
        rotating = VBInteractions.rotate;
        rotating = !rotating;
        Debug.Log("OT");
    }
    public void RestoreColor()
    {
        rotating = false;
        Item.GetComponent<MeshRenderer>().material = outlineMate;
        Item2.GetComponent<MeshRenderer>().material = outlineMate;
    }

}

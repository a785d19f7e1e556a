using UnityEngine;

using TMPro;
using UnityEngine.EventSystems;

/// <summary>
/// Turns the intensity knob and counts up a displayed value, one unit per frame, until it reaches
/// 18. Then it marks step 2 done and lets the lesson advance. Interact looks up VBInteractions
/// itself before starting, and RestoreColor stops the turning and removes the highlight.
/// </summary>
public class LightIntensityInteractionScript : MonoBehaviour, Iinteractable
{
    public Material outlineMatRotate;
    public Material outlineMate;
    public bool rotating;
    public GameObject Item;
    MeshRenderer[] childrenRend;
    public TextMeshPro LIcounterText;
    /// <summary>
    /// This counter is public and not reset, so once it reaches 18 later runs end on their first
    /// frame.
    /// </summary>
    public double LIcounter;
    public VBInteractions VBInteractions;
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {
        if (rotating == true)
        {
            Item.transform.Rotate(new Vector3(0, -Time.deltaTime * 50, 0));
            if (LIcounter < 18)
            {
                LIcounter++;
                // Shows one decimal place, so the label runs "1.0", "2.0", … up to "18.0" over 18
                // frames.
                LIcounterText.text = LIcounter.ToString("0.0");
            }
            else
            {
                rotating = false;
                VBInteractions.isOkToGoToNext = true;
                MicroscopisiScript.MicroStepsList[2].isCompleted = true;
            }
        }
    }

    public void Interact()
    {
        // Replaces any VBInteractions assigned in the inspector with the one on the object named
        // ImageTarget. That object must exist and carry the component.
        VBInteractions = GameObject.Find("ImageTarget").GetComponent<VBInteractions>();
        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;
        rotating = VBInteractions.rotate;
        rotating = !rotating;
        Debug.Log("LI");
    }

    public void RestoreColor()
    {
        rotating = false;
        Item.GetComponent<MeshRenderer>().material = outlineMate;
    }

}

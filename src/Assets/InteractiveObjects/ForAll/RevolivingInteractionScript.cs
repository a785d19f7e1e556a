using UnityEngine;
using TMPro;

using UnityEngine.EventSystems;

/// <summary>
/// Rotates the objective turret once for each of three stages, picked from the shared step counter:
/// step 7 uses slot 0, step 14 slot 1 and step 16 slot 2. The first Interact in a slot sets its
/// label and step entries, records the slot as used and allows advancing. Later ones only toggle
/// the shared rotate flag and re-highlight. All siblings tagged "AnnObjects" are outlined together,
/// and RestoreColor reverses that.
/// </summary>
public class RevolivingInteractionScript : MonoBehaviour, Iinteractable
{
    public VBInteractions VBInteractions;
    public Material outlineMatRotate;
    public Material outlineMate;
    public bool rotating;
    public GameObject Item;
    MeshRenderer[] childrenRend;
    public Vector3 currentRotation;
    public Vector3 angleToRotate;
    public Vector3 angleToRotate2;
    /// <summary>
    /// The field keeps its value between calls, so at any step other than 7, 14 or 16 the last slot
    /// chosen is used again (0 at first).
    /// </summary>
    int RNisRotatedCounter;
    public TextMeshPro ActiveRNText;
    public TextMeshPro ActiveRNText2;
    public TextMeshPro ActiveRNText3;
    /// <summary>
    /// Holds one entry per slot. An entry becomes true after that slot's rotation has run, which
    /// blocks repeats.
    /// </summary>
    public bool[] RNrotationTimes = new bool[3];
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {
    }

    public void Interact()
    {
        if (VBInteractions.stepCounter == 7) //First Time
        {
            RNisRotatedCounter = 0;
        }
        else if (VBInteractions.stepCounter == 14)//SEcond Time
        {
            RNisRotatedCounter = 1;
        }
        else if (VBInteractions.stepCounter == 16)
        {
            RNisRotatedCounter = 2;
        }

        foreach (Transform child in Item.transform.parent)
        {
            if (child.tag == "AnnObjects")
            {
                child.gameObject.GetComponent<MeshRenderer>().material = outlineMatRotate;
                // Includes the child's own renderer as well as its descendants' renderers. They
                // are recoloured only when the child has children.
                childrenRend = child.gameObject.GetComponentsInChildren<MeshRenderer>();
                if (child.gameObject.transform.childCount > 0)
                {
                    foreach (MeshRenderer subChildRend in childrenRend)
                    {
                        subChildRend.material = outlineMatRotate;
                    }
                }
            }
        }
        // This class flips the shared flag that the knob scripts read in their own Interact.
        VBInteractions.rotate = !VBInteractions.rotate;
        rotating = VBInteractions.rotate;

        if (RNrotationTimes[RNisRotatedCounter] == false)
        {
            if (RNisRotatedCounter == 0)
            {
                ActiveRNText.text = "Correct Objective Lens: 4X";
            }

            // This line runs on the first use of every slot, not only slot 0.
            MicroscopisiScript.MicroStepsList[7].isCompleted = true;

            if (RNisRotatedCounter == 1)
            {
                // Example: with currentRotation at zero, slot 1 sets the angles to angleToRotate
                // and leaves currentRotation equal to it. Slot 2 then applies angleToRotate plus
                // angleToRotate2.
                currentRotation += angleToRotate;

                Item.transform.eulerAngles = currentRotation;
                currentRotation = angleToRotate;
                ActiveRNText2.text = "Active Objective Lens: 10X";
                MicroscopisiScript.MicroStepsList[14].isCompleted = true;
            }
            else if (RNisRotatedCounter == 2)
            {
                currentRotation += angleToRotate2;

                Item.transform.eulerAngles = currentRotation;
                currentRotation = angleToRotate;
                ActiveRNText3.text = "Active Objective Lens: 40X";
                MicroscopisiScript.MicroStepsList[16].isCompleted = true;
            }

            RNrotationTimes[RNisRotatedCounter] = true;
            VBInteractions.isOkToGoToNext = true;
        }


        Debug.Log("RN");
    }
    public void RestoreColor()
    {
        rotating = false;
        foreach (Transform child in Item.transform.parent)
        {
            if(child.tag == "AnnObjects")
            {
                child.gameObject.GetComponent<MeshRenderer>().material = outlineMate;
                // GetComponentInChildren<Transform> returns the child's own Transform, so this
                // loop walks its direct children. Each of those needs a MeshRenderer.
                foreach (Transform childBtn in child.gameObject.GetComponentInChildren<Transform>())
                {
                    childBtn.GetComponent<MeshRenderer>().material = outlineMate;
                  
                 }
            }
        }

    }
}

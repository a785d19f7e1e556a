using UnityEngine;
using TMPro;

/// <summary>
/// Turns the stage knob and slides ItemToMove along negative x at speed 1 for a fixed number of
/// frames. Then it shows OK, marks step 11 done and allows advancing. RestoreColor pauses the slide
/// and removes the highlight, and the counter keeps progress between pauses.
/// </summary>
public class XSTKInteractionScript : MonoBehaviour, Iinteractable
{
    public VBInteractions VBInteractions;
    public Material outlineMatRotate;
    public Material outlineMate;
    public bool rotating;
    public GameObject Item;
    MeshRenderer[] childrenRend;
    /// <summary>
    /// Each moving frame adds 0.5. From 0, the else branch runs on the 37th frame. It is not reset,
    /// so after one complete run any restart ends on its first frame.
    /// </summary>
    public double XSTKcounter;
    float speed = 1;
    public GameObject ItemToMove;
    public TextMeshPro MoveStageXSTKText;
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {
        if (rotating == true)
        {
            // The translation is per frame but scaled by deltaTime. The number of frames is fixed,
            // so the total distance depends on the frame rate.
            ItemToMove.transform.Translate(-Time.deltaTime * speed, 0, 0);
            Item.transform.Rotate(new Vector3(0, Time.deltaTime * 100, 0));
            if (XSTKcounter < 18)
            {
                XSTKcounter = XSTKcounter + 0.5;
            }
            else
            {
                rotating = false;
                MoveStageXSTKText.text = "OK";
                MicroscopisiScript.MicroStepsList[11].isCompleted = true;
                VBInteractions.isOkToGoToNext = true;
            }
        }
    }

    public void Interact()
    {

        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;
        // After the inversion below, motion starts only when the shared rotate flag is false.
        rotating = VBInteractions.rotate;
        rotating = !rotating;
        Debug.Log("XSTK");
    }
    public void RestoreColor()
    {
        rotating = false;
        Item.GetComponent<MeshRenderer>().material = outlineMate;
    }

}

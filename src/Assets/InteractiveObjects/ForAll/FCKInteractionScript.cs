using UnityEngine;
using TMPro;
/// <summary>
/// Spins the knob in reverse and raises ItemToMove at speed 0.4 for a fixed number of frames after
/// Interact. Then it shows OK, marks step 13 done and lets the lesson advance. RestoreColor halts
/// the motion part way and drops the highlight, and the counter keeps the progress made so far.
/// </summary>
public class FCKInteractionScript : MonoBehaviour, Iinteractable
{

    public VBInteractions VBInteractions;
    public Material outlineMatRotate;
    public Material outlineMate;
    public bool rotating;
    public GameObject Item;
    MeshRenderer[] childrenRend;
    public GameObject ItemToMove;
    /// <summary>
    /// Each rotating frame adds 0.5, so a full run from 0 takes 36 frames plus one frame to finish.
    /// The counter is never reset, so a repeat run ends almost at once.
    /// </summary>
    double FCKcounter;
    float speed = 0.4f;
    public TextMeshPro MoveStageFCKText;
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {
        if (rotating == true)
        {
            ItemToMove.transform.Translate(0, Time.deltaTime * speed, 0);
            Item.transform.Rotate(new Vector3(0, 0, -Time.deltaTime * 100));
            if (FCKcounter < 18)
            {
                FCKcounter = FCKcounter + 0.5;
            }
            else
            {
                rotating = false;
                MoveStageFCKText.text = "OK";
                MicroscopisiScript.MicroStepsList[13].isCompleted = true;
                VBInteractions.isOkToGoToNext = true;
            }
        }
    }

    public void Interact()
    {

        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;
        // After the next line, rotating is the inverse of VBInteractions.rotate. When that flag is
        // false, Interact starts motion.
        rotating = VBInteractions.rotate;
        rotating = !rotating;
        Debug.Log("FCK");
    }
    public void RestoreColor()
    {
        rotating = false;
        Item.GetComponent<MeshRenderer>().material = outlineMate;
    }

}

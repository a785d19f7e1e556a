using UnityEngine;
using TMPro;
/// <summary>
/// Runs a knob animation over several frames after Interact: the knob spins while ItemToMove slides
/// up. When the frame counter reaches its limit, step 6 and the shared go-to-next flag are set and
/// the label reads OK. RestoreColor stops the motion and removes the highlight.
/// </summary>
public class ConKnobInteractionScript : MonoBehaviour, Iinteractable
{

    public VBInteractions VBInteractions;
    public Material outlineMatRotate;
    public Material outlineMate;
    public bool rotating;
    public GameObject Item;
    MeshRenderer[] childrenRend;
    public GameObject ItemToMove;
    public TextMeshPro CKPosition;
    /// <summary>
    /// Counts frames, not seconds: it adds 0.5 per frame, so from 0 it reaches 18 after 36 frames
    /// and the run ends on the 37th. It is never reset, so any later run finishes after a single
    /// frame.
    /// </summary>
    double CKcounter;
    float speed = 0.2f;
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {
        if (rotating == true)
        {
            ItemToMove.transform.Translate(0, Time.deltaTime * speed, 0);
            Item.transform.Rotate(new Vector3(0, 0, Time.deltaTime * 100));
            if (CKcounter < 18)
            {
                CKcounter = CKcounter + 0.5;
            }
            else
            {
                rotating = false;
                VBInteractions.isOkToGoToNext = true;
                MicroscopisiScript.MicroStepsList[6].isCompleted = true;
                CKPosition.text = "Position: OK";
            }
        }
    }

    public void Interact()
    {

        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;
        // Together with the next line, this makes rotating the opposite of the shared rotate flag,
        // which this class never changes.
        rotating = VBInteractions.rotate;
        rotating = !rotating;
        Debug.Log("CK");
    }
    public void RestoreColor()
    {
        rotating = false;
        Item.GetComponent<MeshRenderer>().material = outlineMate;
    }

}

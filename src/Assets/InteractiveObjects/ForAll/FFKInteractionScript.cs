using UnityEngine;
using TMPro;
/// <summary>
/// Performs the fine adjustment: while rotating, the knob turns in reverse and ItemToMove rises
/// slowly (speed 0.1). After a fixed number of frames it shows OK, marks step 15 done and allows
/// advancing. RestoreColor stops the motion and clears the highlight.
/// </summary>
public class FFKInteractionScript : MonoBehaviour, Iinteractable
{

    public VBInteractions VBInteractions;
    public Material outlineMatRotate;
    public Material outlineMate;
    public bool rotating;
    public GameObject Item;
    MeshRenderer[] childrenRend;
    /// <summary>
    /// Goes up by 0.5 per rotating frame. From 0 it passes the limit of 18 after 36 frames.
    /// </summary>
    double FFKcounter;
    float speed = 0.1f;
    public GameObject ItemToMove;
    public TextMeshPro MoveStageFFKText;
    public MicroscopisiScript MicroscopisiScript;
    // Update is called once per frame
    public void Update()
    {
        if (rotating == true)
        {
            ItemToMove.transform.Translate(0, Time.deltaTime * speed, 0);
            Item.transform.Rotate(new Vector3(0, 0, -Time.deltaTime * 100));
            if (FFKcounter < 18)
            {
                FFKcounter = FFKcounter + 0.5;
            }
            else
            {
                rotating = false;
                MoveStageFFKText.text = "OK";
                MicroscopisiScript.MicroStepsList[15].isCompleted = true;
                VBInteractions.isOkToGoToNext = true;
                // The reset lets every later Interact replay the whole 36-frame movement, unlike
                // the other knob scripts, which keep their counters.
                FFKcounter = 0;
            }
        }
    }

    public void Interact()
    {

        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;
        // The value read here is inverted on the next line. The shared flag itself is left
        // unchanged.
        rotating = VBInteractions.rotate;
        rotating = !rotating;
        Debug.Log("FFK");
    }
    public void RestoreColor()
    {
        rotating = false;
        Item.GetComponent<MeshRenderer>().material = outlineMate;
    }

}

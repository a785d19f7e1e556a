/*
 * Animates one microscope part. Interact outlines Item and sets rotating. Each Update then slides
 * ItemsToMove and spins Item until a counter reaches 18. At that point it marks walkthrough step
 * 12 complete and lets VBInteractions move on. RestoreColor stops the motion and puts back the
 * plain outline.
 */
using UnityEngine;
using TMPro;

public class ZSTKInteractionScript : MonoBehaviour, Iinteractable
{
    public VBInteractions VBInteractions;

    public Material outlineMatRotate;

    public Material outlineMate;

    public bool rotating;

    public GameObject Item;
    private MeshRenderer[] childrenRend;
    public GameObject[] ItemsToMove;
    private float speed = 0.4f;

    public double ZSTKcounter;

    public TextMeshPro MoveStageZSTKText;

    public MicroscopisiScript MicroscopisiScript;

    public void Update()
    {
         if (rotating)
        {
            foreach(GameObject child in ItemsToMove)
            {
                // Translate uses each item's local space, so every item moves along its own left
                // axis at 0.4 units per second.
                child.transform.Translate(Vector3.left * Time.deltaTime * speed);
            }
            Item.transform.Rotate(new Vector3(0, Time.deltaTime * 100, 0));

            // The counter grows by 0.5 per frame, not per second, so the motion lasts 36 frames
            // from zero; e.g. about 1.2 s at 30 fps. It is never reset, so an Interact after
            // completion gives one frame of motion before finishing again.
            if (ZSTKcounter < 18)
            {
                ZSTKcounter += 0.5;
            } else {
                rotating = false;
                MoveStageZSTKText.text = "OK";
                // Index 12 ties this part to the thirteenth entry of MicroscopisiScript's step
                // list.
                MicroscopisiScript.MicroStepsList[12].isCompleted = true;
                VBInteractions.isOkToGoToNext = true;
            }    
        }
    }

    public void Interact()
    {
        Item.GetComponent<MeshRenderer>().material = outlineMatRotate;
                // rotating ends up as the opposite of VBInteractions.rotate, not of its own
                // earlier value.
                rotating = VBInteractions.rotate;
                rotating = !rotating;
                Debug.Log("ZSTK");

    }

    public void RestoreColor()
    {
        rotating = false;
        Item.GetComponent<MeshRenderer>().material = outlineMate;
    }
}

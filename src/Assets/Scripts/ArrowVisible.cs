using TMPro;
using UnityEngine;

public class ArrowVisible : MonoBehaviour
{
    public TextMeshPro TextToArrow;
    private SpriteRenderer arrowSpriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        arrowSpriteRenderer = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame the arrow copies the text renderer's enabled flag, so it shows and hides
        // together with the text.
        if(TextToArrow.GetComponent<MeshRenderer>().enabled == true)
        {
            arrowSpriteRenderer.enabled = true;
        }
        else
        {
            arrowSpriteRenderer.enabled = false;

        }
    }


}

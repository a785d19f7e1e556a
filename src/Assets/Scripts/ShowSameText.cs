using UnityEngine;
using TMPro;

public class ShowSameText : MonoBehaviour
{

    public TextMeshPro sameText;
    private TextMeshPro mText;


    // Start is called before the first frame update
    void Start()
    {
        // Copies the text once at start; later changes to sameText are not mirrored.
        mText = GetComponent<TextMeshPro>();
        mText.text = sameText.text;
    }

}

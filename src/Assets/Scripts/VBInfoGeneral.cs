/*
 * Shows a mesh while a Vuforia virtual button is held. Start finds the object named VBShowHIdeInfo
 * and registers press and release handlers on its VirtualButtonBehaviour. The handlers switch the
 * rend renderer on and off.
 */
using UnityEngine;
using Vuforia;


public class VBInfoGeneral : MonoBehaviour
{
    private GameObject vButton;

    private GameObject objectInfo;

    public MeshRenderer rend;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find needs active objects with these exact names when Start runs, or the
        // calls below throw.
        vButton = GameObject.Find("VBShowHIdeInfo");
        vButton.GetComponent<VirtualButtonBehaviour>().RegisterOnButtonPressed(OnButtonPressed);
        vButton.GetComponent<VirtualButtonBehaviour>().RegisterOnButtonReleased(OnButtonReleased);
        objectInfo = GameObject.Find("ObjectInfo");
        objectInfo.GetComponent<MeshRenderer>();

       
    }

     public void OnButtonPressed(VirtualButtonBehaviour vb)
    {
        // Affects only the rend renderer assigned in the inspector.
        rend.enabled = true;

    }

    public void OnButtonReleased(VirtualButtonBehaviour vb)
    {
      rend.enabled = false;

        Debug.Log("Button UP");
        

    }
}

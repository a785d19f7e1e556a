/*
 * Highlights the part on this object's forward ray and shows its labels, and undoes both each
 * frame. Update first puts defaultMaterial back on the part selected in the previous frame and on
 * its child renderers, and hides that part's SpotTexts and SpotArrows siblings. ShowTextBox then
 * casts a ray of up to 100 units. An AnnObjects hit gets outlineMat on itself and its renderers,
 * and its label siblings are shown with the text turned along the line from ray origin to text.
 */
using UnityEngine;

public class RayText : MonoBehaviour
{

    [SerializeField] private string selectableTag = "AnnObjects";

    /// <summary>
    /// A single material for every part; each part is reset to it, not to whatever it had before.
    /// </summary>
    [SerializeField] private Material defaultMaterial;

    private GameObject selected;

    public Material outlineMat;

    private Transform notSelect;

    public GameObject selectedObject;

    private RaycastHit hit;


    private GameObject[] texts;
    private GameObject[] annObjs;
    /// <summary>
    /// Filled by ShowTextBox and read by the next Update, so the renderers that were outlined are
    /// the ones reset.
    /// </summary>
    private MeshRenderer[] childrenRend;

    
    private void Start()
    {
        GameObject[] allspots = GameObject.FindGameObjectsWithTag("SpotTexts");
        GameObject[] allarrows = GameObject.FindGameObjectsWithTag("SpotArrows");
        
        foreach (GameObject spot in allspots) {
            spot.SetActive(false);
        }
        foreach (GameObject arr in allarrows) {
            arr.SetActive(false);
        }
    }

    private void Update()
     {

         if(selected != null){
             // The selected part must have a MeshRenderer of its own, or this throws.
             selected.GetComponent<MeshRenderer>().material = defaultMaterial;

                 if (selected.transform.childCount > 0)
                   {
                       // childrenRend also holds the part's own renderer, so that renderer is
                       // reset twice.
                       foreach (MeshRenderer rend in childrenRend)
                            {
                                rend.material = defaultMaterial;
                            }
                    }

            foreach(Transform child in selected.transform.parent){
                 if(child.tag == "SpotTexts" || child.tag == "SpotArrows")
                 {
                     child.gameObject.SetActive(false);
                 }
             }



            selected = null;
        }
     
         ShowTextBox();

     }

    public void ShowTextBox()
    {


        if (Physics.Raycast(transform.position, transform.forward, out hit, 100f))
        {
            
            selectedObject = hit.transform.gameObject;

            if (selectedObject.CompareTag(selectableTag))
            {

                // Requires a MeshRenderer on the hit part itself.
                selectedObject.GetComponent<MeshRenderer>().material = outlineMat;

                foreach(Transform child in selectedObject.transform.parent){
                    if (child.tag == "SpotTexts" || child.tag == "SpotArrows")
                    {
                       child.gameObject.SetActive(true);

                       if (child.tag == "SpotTexts")
                    { 
                        child.rotation = Quaternion.LookRotation(child.position - transform.position);
                        }

                    } 
                }

                

                    // GetComponentsInChildren includes the part itself. The loop only runs when
                    // the part has child transforms, so a part with no children keeps just the
                    // single outline above.
                    childrenRend = selectedObject.GetComponentsInChildren<MeshRenderer>();

                    if (selectedObject.transform.childCount > 0)
                    {
                        foreach (MeshRenderer rend in childrenRend)
                        {
                            rend.material = outlineMat;
                        }
                    }
                

                // Stored so that the next Update knows which part to reset.
                selected = selectedObject;

                

                Debug.Log(selected.name);
            }

              
        }





}

}

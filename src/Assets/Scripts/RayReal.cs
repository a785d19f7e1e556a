/*
 * Works the same way as the AnnObjects ray labeler, but for parts tagged RealAnnObjects with
 * RealSpotTexts and RealSpotArrows labels. Start hides those labels and every SpotShape. Each
 * Update hides last frame's labels, then raycasts up to 100 units and shows the label siblings of
 * a tagged hit. SpotShape is not a Real tag, so these scripts act on the same shape objects.
 */
using UnityEngine;
using Vuforia;

public class RayReal : MonoBehaviour
{
    [SerializeField] private string selectableTag = "RealAnnObjects";

    private GameObject selected;

    private Transform notSelect;

    private GameObject selectedObject;

    private RaycastHit hit;


    private GameObject[] texts;
    private GameObject[] annObjs;

    
    private void Start()
    {
        // FindGameObjectsWithTag only returns active objects, so labels that are inactive at this
        // point are not touched.
        GameObject[] textsToOff = GameObject.FindGameObjectsWithTag("RealSpotTexts");
        GameObject[] arrowsToOff = GameObject.FindGameObjectsWithTag("RealSpotArrows");
        GameObject[] shapesToOff = GameObject.FindGameObjectsWithTag("SpotShape");
        
        
        foreach (GameObject text in textsToOff) {
            text.SetActive(false);
        }
        foreach (GameObject arrow in arrowsToOff) {
            arrow.SetActive(false);
        }
        foreach (GameObject shape in shapesToOff) {
            shape.SetActive(false);
        }
    }

    private void Update()
     {

         // Clearing and reshowing every frame means labels stay up only while the ray keeps
         // hitting the same tagged part.
         if(selected != null){
             foreach(Transform child in selected.transform.parent){
                 if(child.tag == "RealSpotTexts" || child.tag == "RealSpotArrows" || child.tag == "SpotShape")
                 {
                     child.gameObject.SetActive(false);
                 }
             }
            selected = null;
        }
     
         ShowTextBox();

     }

    private void ShowTextBox()
    {


        // Only the first collider hit within 100 units counts; an untagged hit changes
        // selectedObject but shows nothing.
        if (Physics.Raycast(transform.position, transform.forward, out hit, 100f))
        {
            
            Debug.Log(hit.transform.name);

            selectedObject = hit.transform.gameObject;

            if (selectedObject.CompareTag(selectableTag))
            {


                    foreach(Transform child in selectedObject.transform.parent){

                       if (child.tag == "RealSpotTexts" || child.tag == "RealSpotArrows" || child.tag == "SpotShape")
                       {
                          child.gameObject.SetActive(true);

                          if (child.tag == "RealSpotTexts")
                           { 
                          // Points the text's forward axis along the line from the ray origin to
                          // the text.
                          child.rotation = Quaternion.LookRotation(child.position - transform.position);
                           }
                       }
                    }
                    

                selected = selectedObject;
            }

              
        }





}

}

/*
 * Each frame, while objTar's renderer is visible to any camera, shows only the SpotTexts label
 * nearest to this object. It outlines the AnnObjects parts that share that label's parent. Every
 * label renderer is first switched off and every part restored through DefaultMaterial. The
 * nearest label and its parts are then turned back on. While VBInteractions.isPressed is set they
 * all stay off and restored. Both tag lookups run every frame and only find active objects.
 */
using UnityEngine;
using Vuforia;

public class TextVisible : MonoBehaviour
{

    public GameObject objTar;

    private GameObject objectToClosestText;

    private GameObject newParent;

    public Material outlineMat;

    private MeshRenderer[] childrenRend;

    void Update()
    {
        ClosestTextBox();
    }

    private void ClosestTextBox()
    {

        GameObject[] texts = GameObject.FindGameObjectsWithTag("SpotTexts");
        GameObject[] annObjs = GameObject.FindGameObjectsWithTag("AnnObjects");
        GameObject tMin = null;
        float minDist = Mathf.Infinity;
        Vector3 currentPos = transform.position;

        
        // If objTar has no Renderer this throws; when it is not visible, labels and parts keep
        // whatever state they had last frame.
        if (objTar.GetComponent<Renderer>().isVisible) {
            foreach (GameObject t in texts)
           {
            Vector3 diff = t.transform.position - currentPos; 
            // Squared distance is enough for ranking; e.g. labels 2 and 3 units away compare as 4
            // and 9, and the first label wins a tie.
            float curDist = diff.sqrMagnitude;
            t.GetComponent<MeshRenderer>().enabled = false;
            if (curDist < minDist)
                {
                tMin = t;
                minDist = curDist;
                }

           }
            // With no active SpotTexts objects tMin stays null, and this line throws.
            Debug.Log(tMin.name);

            if(!VBInteractions.isPressed){
            tMin.GetComponent<MeshRenderer>().enabled = true;}

            foreach (GameObject a in annObjs) {

                // Every part, and each of its direct children, needs a DefaultMaterial component.
                // Parts are restored first so that only the nearest label's group is outlined.
                a.GetComponent<DefaultMaterial>().Restore();

                foreach (Transform comp in a.GetComponentInChildren<Transform>()) {
                           comp.GetComponent<DefaultMaterial>().Restore();
                        }
                

                // A part belongs to the nearest label when both share the same parent transform.
                if (a.transform.parent == tMin.transform.parent)
                {
                    Debug.Log(a.name);

                    if(!VBInteractions.isPressed){
                    a.GetComponent<MeshRenderer>().material = outlineMat;

                    childrenRend = a.GetComponentsInChildren<MeshRenderer>();

                    if (a.transform.childCount > 0) {
                        foreach (MeshRenderer rend in childrenRend) {
                            rend.material = outlineMat;
                            }
                        }}
                } 
            }
        }
    }
}

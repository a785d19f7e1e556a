/*
 * Moves a step-by-step microscope walkthrough forward or back. EnableStep takes a step index. When
 * VBInteractions reports a forward move, it shows that step's label and outlines the
 * AnnObjects-tagged siblings of the label. It then restores the previous step's parts to their
 * default materials. When VBInteractions reports a backward move, it undoes step stepNum+1 and
 * outlines step stepNum again. It also sets VBInteractions.isOkToGoToNext, either outright or from
 * the step's isCompleted flag; ZSTKInteractionScript is one script that sets that flag. The index
 * into SpotTextArrowsArray and MicroStepsList is the same step index.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class MicroscopisiScript : MonoBehaviour
{

    [Serializable] 
    public class MicroStep 
    {
        public GameObject step;
        public bool isCompleted;
    }
     
    public int stepNumber;
    public GameObject[] SpotTextArrowsArray;
    public GameObject InteractionItem;
    public VBInteractions VBInteractions;
    public List<MicroStep> MicroStepsList = new List<MicroStep>();

    public Material outlineMat;
    public Material slideMat;

    public Material slideMatGlass;
    private MeshRenderer[] childrenRend;

    public Material lampMat;
    /// <summary>
    /// Static, so its value outlives a scene reload until Start resets it. Restoring the lamp spot
    /// uses this material instead of DefaultMaterial.
    /// </summary>
    public static Material currentLampMaterial;
    public  ACSInteractionScript ACSInteractionScript;

    // Start is called before the first frame update
    void Start()
    {
       currentLampMaterial = lampMat;

        // Only direct children of each step object are checked. TextArrowTag children are hidden
        // on every step except the one named Spot1_ACS.
        foreach (MicroStep child in MicroStepsList) {
            foreach (Transform ins in child.step.transform) {
                
                    if ((child.step.name != "Spot1_ACS") && (ins.tag == "TextArrowTag") ) {
                        ins.gameObject.SetActive(false);
                    }
                
            }
        }
    }

    void GetInteractionItem(int stepNumber)
    {
        // GameObject.Find searches the scene by name and skips inactive objects. If the step
        // object is inactive it returns null, and the Debug.Log below then throws.
        InteractionItem = GameObject.Find(MicroStepsList[stepNumber].step.name);
        Debug.Log(InteractionItem.name);
    }

    public void EnableStep(int stepNum)
    {
        // If VBInteractions reports neither isNext nor isBack, the call changes nothing.
        if (VBInteractions.isNext)
        {

            // Step 0 has no earlier label, so the label swap only runs from step 1 on; at step 0
            // no label is switched on here.
            if (stepNum != 0)
            {
                SpotTextArrowsArray[stepNum-1].SetActive(false);
                SpotTextArrowsArray[stepNum].SetActive(true);
            }


            // Steps 1, 3, 5 and 8 always allow moving on. Every other step, step 0 included,
            // allows it only once MicroStepsList[stepNum].isCompleted is true; e.g. step 12 waits
            // for ZSTKInteractionScript.
            switch(stepNum)
            {
                case 1: //these steps need no interaction, so you can simply press next
                    VBInteractions.isOkToGoToNext = true;
                    break;
                                
                case 3:
                    VBInteractions.isOkToGoToNext = true;
                    break;
                                        
                case 5:
                    VBInteractions.isOkToGoToNext = true;
                    break;
                                            
                case 8:
                    VBInteractions.isOkToGoToNext = true;
                    break;
                                                

                default:
                    if (MicroStepsList[stepNum].isCompleted)
                    {
                        VBInteractions.isOkToGoToNext = true;
                        
                    } else 
                    {
                        VBInteractions.isOkToGoToNext = false;
                    }
                    break;
            }

        GetInteractionItem(stepNum);

            // The parts of a step are the siblings of its label (the children of the label's
            // parent) that are tagged AnnObjects.
            foreach (Transform child in SpotTextArrowsArray[stepNum].transform.parent)
            {
                if (child.tag == "AnnObjects")
                {
                    child.gameObject.GetComponent<MeshRenderer>().material = outlineMat;

                    // TestSlide is switched on and given slideMat. That overwrites the outline
                    // just assigned to the same renderer.
                    if(child.name == "TestSlide")
                    {
                        child.gameObject.SetActive(true);
                        child.gameObject.GetComponent<MeshRenderer>().material = slideMat;
                    }
                        // GetComponentsInChildren also returns the object's own renderer, so with
                        // children present the parent is painted again. For TestSlide every
                        // renderer ends up with slideMat.
                        childrenRend = child.gameObject.GetComponentsInChildren<MeshRenderer>();

                        if (child.gameObject.transform.childCount > 0)
                        {
                            foreach (MeshRenderer rend in childrenRend)
                            {
                                rend.material = outlineMat;

                                if(child.name == "TestSlide")
                                        {
                                            rend.material = slideMat;
                                        }
                            }
                        }
                }       
            }
            // Resets the previous step's parts. TestSlide skips Restore here, and both slide
            // objects get slideMatGlass instead.
            if (stepNum != 0)
            {
                foreach (Transform child in SpotTextArrowsArray[stepNum-1].transform.parent)
                {
                    if (child.tag == "AnnObjects" && child.name != "TestSlide")
                    {
                        // Each such part, and each of its direct children, must carry a
                        // DefaultMaterial component, or this line throws.
                        child.gameObject.GetComponent<DefaultMaterial>().Restore();

                        // GetComponentInChildren<Transform>() returns the object's own Transform,
                        // so this loop walks its direct children.
                        foreach (Transform ch in child.gameObject.GetComponentInChildren<Transform>()) {
                            
                            // The lamp spot's children get currentLampMaterial instead of a
                            // Restore. It is first reset to lampMat when
                            // ACSInteractionScript.acsInOn is false, so while that flag is true
                            // the lamp keeps its current material.
                            if (child.name == "Spot2_Light"){
                                Debug.Log("enter light spot");
                                if(!ACSInteractionScript.acsInOn ){
                                    currentLampMaterial = lampMat;
                                }
                                ch.gameObject.GetComponent<MeshRenderer>().material = currentLampMaterial;
                            } else {
                                
                                 ch.GetComponent<DefaultMaterial>().Restore();
                            }
                            
                        }
                    }
                        else if(child.name == "TestSlide")
                        {
                            // Both lookups are by name and need active objects named TestSlide and
                            // TestSlide2.
                            GameObject.Find("TestSlide").GetComponent<MeshRenderer>().material = slideMatGlass;
                            GameObject.Find("TestSlide2").GetComponent<MeshRenderer>().material = slideMatGlass;
                        }
                } 
            }
        }
        else if (VBInteractions.isBack)
        {
            // Moving back always allows Next, whatever the step's isCompleted flag says.
            VBInteractions.isOkToGoToNext = true;
            // stepNum is the step being returned to, so stepNum+1 is the step being left. Its
            // parts are restored as in the forward branch, except that TestSlide also goes through
            // DefaultMaterial here.
            SpotTextArrowsArray[stepNum+1].SetActive(false);
            
            foreach (Transform child in SpotTextArrowsArray[stepNum+1].transform.parent)
            {
                if (child.tag == "AnnObjects")
                {
                   
                    child.gameObject.GetComponent<DefaultMaterial>().Restore();

                        foreach (Transform ch in child.gameObject.GetComponentInChildren<Transform>()) {

                            if (child.name == "Spot2_Light"){
                                 Debug.Log("enter light spot");
                                if(!ACSInteractionScript.acsInOn ){
                                    currentLampMaterial = lampMat;
                                }
                                ch.gameObject.GetComponent<MeshRenderer>().material = currentLampMaterial;
                            } else {
                                 ch.GetComponent<DefaultMaterial>().Restore();
                            }
                            
                        }
                }    
            }

            // Shows the returned-to step's label again and repaints its parts: slideMat for
            // TestSlide, outlineMat for the rest.
            SpotTextArrowsArray[stepNum].SetActive(true);

            GetInteractionItem(stepNum);

            foreach (Transform child in SpotTextArrowsArray[stepNum].transform.parent)
            {
                if (child.tag == "AnnObjects")
                {
                    if(child.name == "TestSlide")
                        {
                             child.gameObject.GetComponent<MeshRenderer>().material = slideMat;
                        }
                        else 
                        {
                             child.gameObject.GetComponent<MeshRenderer>().material = outlineMat;
                        }

                    childrenRend = child.gameObject.GetComponentsInChildren<MeshRenderer>();

                    if (child.gameObject.transform.childCount > 0)
                    {
                        foreach (MeshRenderer rend in childrenRend)
                        {
                            if(child.name == "TestSlide")
                            {
                                rend.material = slideMat;
                            } else 
                            {
                                // When the stage is outlined again, both slide objects are set to
                                // slideMatGlass once for each renderer under the stage.
                                if(child.name == "stage")
                                {
                                    GameObject.Find("TestSlide").GetComponent<MeshRenderer>().material = slideMatGlass;
                                    GameObject.Find("TestSlide2").GetComponent<MeshRenderer>().material = slideMatGlass;
                                }

                              rend.material = outlineMat;  
                            }
                                
                        }
                    }
                }               
            }
        }



    }
}

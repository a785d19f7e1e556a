/*
 * Toggles a help panel. How it toggles depends on the scene name that Start reads once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpenPanel : MonoBehaviour
{

    public GameObject PanelToOpen;

    public Canvas ButtonsToHide;

    public Transform CanvasParent;

    public Transform MoveParent;

    private string sceneName;



    void Start()
    {

       Scene scene = SceneManager.GetActiveScene();
       sceneName = scene.name;

       // Outside 1_DataScene the panel starts hidden; inside it, the panel's starting state is
       // left as set in the scene.
       if (sceneName != "1_DataScene")
        {
            PanelToOpen.SetActive(false);
        }

    }

    public void OpenHelp()
    {
        if (PanelToOpen != null)
        {
         
         // In 1_DataScene the panel is never switched off. It moves between MoveParent and
         // CanvasParent and the ButtonsToHide canvas is flipped. If the panel's parent is neither
         // of the two, only the canvas flips.
         if (sceneName == "1_DataScene")
         {
             if (PanelToOpen.transform.parent == MoveParent){
                PanelToOpen.transform.SetParent(CanvasParent);
            } else if (PanelToOpen.transform.parent == CanvasParent) 
            {
                PanelToOpen.transform.SetParent(MoveParent);
            }

            ButtonsToHide.enabled = !ButtonsToHide.enabled;
         } else 
         {

        // In any other scene the panel's own active flag is flipped.
        bool isActive = PanelToOpen.activeSelf;

        PanelToOpen.SetActive(!isActive);

         }
        
        }
    }



}

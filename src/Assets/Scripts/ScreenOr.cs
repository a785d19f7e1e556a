using UnityEngine;

public class ScreenOr : MonoBehaviour
{
    
    /// <summary>
    /// Locks the screen to portrait when this object starts.
    /// </summary>
    void Start()
    {
         Screen.orientation = ScreenOrientation.Portrait;
    }

   
}

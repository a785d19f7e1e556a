/*
 * Sets the screen to portrait each time it is called; it sets no other orientation.
 */
using UnityEngine;

public class OrientationToggle : MonoBehaviour
{
    public void ToggleOrient()
    {
           Screen.orientation = ScreenOrientation.Portrait;
    }

       
}

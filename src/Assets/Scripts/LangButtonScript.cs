/*
 * Writes the name of the button passed in to the Unity console.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class LangButtonScript : MonoBehaviour
{
    public void buttonName(Button btn)
    {
        Debug.Log(btn.name);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;


public class SwitchScenes : MonoBehaviour
{
    

    /// <summary>
    /// SceneIndex is the build-settings index of the scene to load.
    /// </summary>
    public void SceenLoader(int SceneIndex)
    {
        SceneManager.LoadScene(SceneIndex);
           
    }
}

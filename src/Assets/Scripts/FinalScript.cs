using UnityEngine;

public class FinalScript : MonoBehaviour
{
    public GameObject menu;
    public GameObject backButton;
    // Start is called before the first frame update
    void Start()
    {
        // The menu starts hidden and the back button shown. Enable and Disable each change only
        // one of them.
        menu.SetActive(false);
        backButton.SetActive(true);

    }

    public void Enable()
    {
        menu.SetActive(true);
    }

    public void Disable()
    {
        backButton.SetActive(false);
    }

}

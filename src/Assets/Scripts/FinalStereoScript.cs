using UnityEngine;

public class FinalStereoScript : MonoBehaviour
{
    public GameObject message;
    // Start is called before the first frame update
    void Start()
    {
        // The message stays hidden until Enable is called.
        message.SetActive(false);

    }

    public void Enable()
    {
        message.SetActive(true);
    }

}

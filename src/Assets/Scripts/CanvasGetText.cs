using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;

/// <summary>
/// Fills a UI canvas with an object's name and description. It downloads JSON for objectID and the
/// data type chosen in the earlier scene. A failed request shows the alert, and a successful one
/// parses the body into Response and shows its first entry.
/// </summary>
public class CanvasGetText : MonoBehaviour
{
    protected string jsonText;
    public TextMeshProUGUI ObjectName;
    public TextMeshProUGUI ObjectDescription;
    public int objectID;
    public GameObject alert;

    // Start is called before the first frame update
    void Start()
    {
        // Hidden first so that it appears only when the request fails.
        alert.SetActive(false);
        StartCoroutine(GetText());
    }

    public IEnumerator GetText()
    {
        // The data type comes from the static field set by ButtonsManager before this scene
        // loaded.
        string uri = string.Format("http://www.microscope-lab.example/api/get_data.php?obj_id={0}&datatype_id={1}", objectID, Data4SecondScene.selected_datatype_id);
        using (UnityWebRequest www = UnityWebRequest.Get(uri))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                alert.SetActive(true);

            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                // Stored in a field so DisplayObjectText can parse it without a parameter.
                jsonText = www.downloadHandler.text;

                DisplayObjectText();
            }
        }
    }
        private void DisplayObjectText()
    {
       Response dataResponse = JsonUtility.FromJson<Response>(jsonText);
       // This expects at least one object with at least one text. Only element 0 of each array is
       // shown.
       ObjectName.text = dataResponse.objects[0].obj_texts[0].text_name;
       ObjectDescription.text = dataResponse.objects[0].obj_texts[0].text_description;
       Debug.Log(ObjectName.text);
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;
using Vuforia;





/// <summary>
/// Downloads JSON for objectID and the chosen data type and puts the matching text into a 3D label.
/// If the object's first text has spots, it shows the description of the spot whose id equals
/// spotID. Otherwise it shows the text's name. The serializable classes below mirror the response
/// for JsonUtility, so their field names must match the JSON keys.
/// </summary>
public class GetData : MonoBehaviour
{
    protected string jsonText;

    public TextMeshPro infoSpot;

    public int objectID;
    /// <summary>
    /// Compared as a string with each spot's spot_id from the response.
    /// </summary>
    public string spotID;
    /// <summary>
    /// Filled from the matching spot's title once a response arrives. Until then it holds the
    /// inspector value.
    /// </summary>
    public string spotname;
    // Start is called before the first frame update

    void Start()
    {
        StartCoroutine(GetText());
    }

    public IEnumerator GetText()
    {

        string uri = string.Format("http://www.microscope-lab.example/api/get_data.php?obj_id={0}&datatype_id={1}", objectID, Data4SecondScene.selected_datatype_id);
        using (UnityWebRequest www = UnityWebRequest.Get(uri))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                // The label is left as it was when the request fails.
                Debug.Log("can't reach internet");
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                jsonText = www.downloadHandler.text;

                DisplayObjectText();
                
            }
        }
    }



 

    private void DisplayObjectText()
    {
        Debug.Log(objectID);
        Response dataResponse = JsonUtility.FromJson<Response>(jsonText);
        
        // If the object has no text, neither the label nor spotname changes.
        if (dataResponse.objects[0].text_available == true)
        {
            //etsi wste na psaxnei ola ta spot gia na dwsei to swsto!
            if (dataResponse.objects[0].obj_texts[0].spots_available == true)
            {
                foreach (SpotList spot in dataResponse.objects[0].obj_texts[0].obj_spots)
                {
                    // Every spot is checked, so if several share the id the last one wins. If none
                    // match, the label keeps its earlier text.
                    if (spot.spot_id == spotID)
                    {
                        infoSpot.text = spot.spot_description;

                        spotname = spot.spot_title;
                    }
                }
            }
            else
            {
                // Without spots, the label shows the text's name rather than its description.
                infoSpot.text = dataResponse.objects[0].obj_texts[0].text_name;
            }
            Debug.Log(infoSpot.text);
        }
      

    }

}


/// <summary>
/// JsonUtility fills these arrays from the JSON arrays of the same name.
/// </summary>
[System.Serializable]
public class Response
{
    public int objectsTotal;
    public ObjectList[] objects;

}
[System.Serializable]
public class ObjectList
{
    public int id;
    public string obj_title;
    public ObjTextList[] obj_texts;
    public bool text_available;
}

[System.Serializable]
public class ObjTextList
{
    public int text_id;
    public string text_name;
    public string text_description;
    public int datatype_id;
    public SpotList[] obj_spots;
    public bool spots_available;
}
[System.Serializable]
public class SpotList
{
    public int id;
    public string spot_id;
    public string spot_title;
    public string spot_description;
    /// <summary>
    /// This is a string here, while the same key is an int in ObjTextList.
    /// </summary>
    public string datatype_id;
}

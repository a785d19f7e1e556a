using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Fetches screen texts for one language and shows the entry whose position_id equals posID in a UI
/// Text. The language comes from LoadButtons: English by default, or the name of the last language
/// button pressed.
/// </summary>
public class GetLangTexts : MonoBehaviour
{
    protected string jsonText;
    public Text textSpot;
    public int posID;
    private string langnameLowercase;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(LoadButtons.langButtonisPressed);
        // Only the values 0 and 1 start a request. Any other value leaves the text unchanged.
        if (LoadButtons.langButtonisPressed == 0)
        {
            StartCoroutine(GetLangText("EN"));
        }
        else if(LoadButtons.langButtonisPressed == 1)
        {
            StartCoroutine(GetLangText(LoadButtons.bPressedName));
        }
    }


    /// <summary>
    /// The btn argument is not used. The language is read from LoadButtons.bPressedName, so that
    /// must be set before this runs.
    /// </summary>
    public void buttonLangText(Button btn)
    {
      StartCoroutine(GetLangText(LoadButtons.bPressedName));
    }
    public IEnumerator GetLangText(string langname)
    {
        // Sent in lowercase, so "EN" becomes "en" in the query.
        langnameLowercase = langname.ToLower();
        Debug.Log(langnameLowercase);
        string uri = string.Format("http://www.microscope-lab.example/api/get_general_screen_texts.php?lang={0}", langnameLowercase);
        using (UnityWebRequest www = UnityWebRequest.Get(uri))
        {
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
                // The label keeps its previous text when the request fails.
                Debug.Log("cant reach internet");
            }
            else
            {
                jsonText = www.downloadHandler.text;

                DisplayLangText();
            }
        }
    }

    private void DisplayLangText()
    {
        Debug.Log("the button pressed is"+ LoadButtons.bPressedName);
        ResponseLangTexts dataResponse = JsonUtility.FromJson<ResponseLangTexts>(jsonText);
        Debug.Log("ENTERED DB");
        // Guards the loop against a response that has no datatypes array.
        if (dataResponse.datatypes != null)
        {
            foreach (Datatypes desc in dataResponse.datatypes)
            {
                // Every entry is scanned, so the last one with this position_id wins. If none
                // match, the text is not changed.
                if (desc.position_id == posID)
                {
                    textSpot.text = desc.screen_description;
                    Debug.Log(desc.screen_description);
                }

            }

        }
    }

}


/// <summary>
/// The field names must match the JSON keys for JsonUtility to fill them.
/// </summary>
[System.Serializable]
public class ResponseLangTexts
{
    public int recordsTotal;

    public Datatypes[] datatypes;


}
[System.Serializable]
public class Datatypes
{
    public int id;
    public int position_id;
    public string screen_title;
    public string screen_description;
    public string lang;
    public string user_id;
    

}

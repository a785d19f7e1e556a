/*
 * Fills a UI container with one button per datatype of the chosen language, taken from a JSON list
 * downloaded over HTTP. Start picks the language: "EN" the first time, or the stored name once a
 * language button has been pressed. The stored name is kept in static fields, so it outlives a
 * scene reload. buttonName destroys the current buttons, records the new language and reruns the
 * GetText coroutine. GetText counts the matching records, then clones the template btnDefault once
 * per match and passes the record's id and title to the clone's ButtonsManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.Collections;
using System.Collections.Generic;

public class LoadButtons : MonoBehaviour
{

    public Transform btnsParent;

    public GameObject btnDefault;

    /// <summary>
    /// Stays 0 until buttonName runs, then stays 1; Start reads it to choose between "EN" and
    /// bPressedName.
    /// </summary>
    public static int langButtonisPressed = 0;

    public static string  bPressedName  = "EN";

    public GameObject[] btns;

    [System.Serializable]
    public class ResData
    {
        public string recordsTotal;

        public DataTypes[] datatypes;
    }

    [System.Serializable]
   public class DataTypes
    {
        public string id;
        public string datatype_title;
        public string datatype_description;
        public string lang;
        public string user_id;
    }

    private void Start() {

        Debug.Log(langButtonisPressed);

        if (langButtonisPressed == 0) {
            StartCoroutine(GetText("EN"));
        } else if (langButtonisPressed == 1) {
            StartCoroutine(GetText(bPressedName));
        }

       
    }

    public void buttonName(Button btn)
    {
        Debug.Log(btn.name);

        // Destroys the buttons from the previous load, last to first; GetText replaces the array
        // itself later.
        for (int i = btns.Length-1 ; i >= 0  ; i--) {
            Destroy(btns[i].gameObject); 
        }

        bPressedName = btn.name;
        langButtonisPressed = 1;

        StartCoroutine(GetText(btn.name));


    }

    IEnumerator GetText(string langname) {

        // The template is switched on while it is cloned so the clones start active, and switched
        // off again once they are built.
        btnDefault.SetActive(true);
        

        UnityWebRequest www = UnityWebRequest.Get("http://data.example/api/get_datatypes.php");

        yield return www.SendWebRequest();

        if(www.isNetworkError || www.isHttpError){

            Debug.Log(www.error);

        }else {

            string jsonStr = www.downloadHandler.text;

            ResData response = JsonUtility.FromJson<ResData>(jsonStr);
            
            int count = 0;
            int btnIndex = 0;
            
            
            // The first pass only counts exact matches on lang, so the array can be sized; e.g. 5
            // records with 2 marked "EN" give a 2-slot array that the second pass fills in record
            // order.
            foreach (DataTypes datatype in response.datatypes) {
                if(datatype.lang == langname){
                   count ++;
                }
            }

            btns = new GameObject[count];

            foreach (DataTypes datatype in response.datatypes) {

                if(datatype.lang == langname){

                btns[btnIndex] = Instantiate(btnDefault);
                // Clones are named btn_0, btn_1 and so on, in match order, not by record id.
                btns[btnIndex].name = "btn_" + btnIndex;
                // Assigning parent directly keeps each clone's world position when it moves under
                // btnsParent.
                btns[btnIndex].transform.parent = btnsParent;

                btns[btnIndex].GetComponentInChildren<Text>().text = datatype.datatype_title;

                ButtonsManager newEventScript = btns[btnIndex].GetComponentInChildren<ButtonsManager>(); 

                // int.Parse throws on an id that isn't numeric, which ends the coroutine there:
                // later records get no button and the template stays active.
                newEventScript.set_datatype_id(int.Parse(datatype.id));

                newEventScript.set_datatype_title(datatype.datatype_title);

                btnIndex++;
                }
             }

            btnDefault.SetActive(false);

        }

    }

}

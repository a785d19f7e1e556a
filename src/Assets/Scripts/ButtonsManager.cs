using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds the chosen data type id and title, and passes them to the next scene through a
/// Data4SecondScene component added to dataObject at Start. Then it loads the mode-selection scene
/// by name.
/// </summary>
public class ButtonsManager : MonoBehaviour
{

    public int datatype_id;
    public string datatype_title;
    public GameObject dataObject;
    private Data4SecondScene d4ss;

    void Start()
    {        
        // Start must run before load_ar_scene, or d4ss is still null there.
        d4ss = dataObject.AddComponent<Data4SecondScene>();
    }

    public void load_ar_scene()
    {
        // These setters write static fields, so the values stay readable after the scene change,
        // whatever happens to dataObject.
        d4ss.set_selected_datatype_id( get_datatype_id() );

        d4ss.set_selected_datatype_title( get_datatype_title() );

        if (dataObject != null)
        {
            Object.Destroy(dataObject);
            
        }

        
        DontDestroyOnLoad(dataObject);

        // The id and title must be stored before this call, because the new scene reads them.
        SceneManager.LoadScene("3_ChooseMode");

        Debug.Log("load scene and pass variable. dataype id:" + get_datatype_id());
    }

    public void set_datatype_id(int id)
    {
        datatype_id = id;
    }

    public void set_datatype_title(string title)
    {
        datatype_title = title;
    }

    public int get_datatype_id()
    {
        return datatype_id;
    }

    public string get_datatype_title()
    {
        return datatype_title;
    }


}

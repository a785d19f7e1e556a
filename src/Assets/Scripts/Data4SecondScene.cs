using UnityEngine;

/// <summary>
/// Carries the selected data type id and title between scenes in static fields that every instance
/// shares. It logs both values every frame.
/// </summary>
public class Data4SecondScene : MonoBehaviour
{
    /// <summary>
    /// Static so the value outlives scene loads and can be read from Data4SecondScene without an
    /// instance.
    /// </summary>
    public static int selected_datatype_id;
    public static string selected_datatype_title;

    public void set_selected_datatype_id(int id)
    {
        selected_datatype_id = id;
    }

    public void set_selected_datatype_title(string title)
    {
        selected_datatype_title = title;
    }

    public int get_selected_datatype_id()
    {
        Debug.Log(selected_datatype_id);
        return selected_datatype_id;
    }

    public string get_selected_datatype_title()
    {
        return selected_datatype_title;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs each frame while an instance is active, and each call also logs the id a second
        // time through the getter.
        Debug.Log("id:" + get_selected_datatype_id() + ", title:" + get_selected_datatype_title());
    }
}

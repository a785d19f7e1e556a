/*
 * A coroutine posts the username and password as a form to the login endpoint. On success it logs
 * the reply and loads 1_DataScene, and on a network or HTTP error it only logs the error. It must
 * run through StartCoroutine, because calling Login alone only builds the iterator.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;

public class Web : MonoBehaviour
{
    public IEnumerator Login(string username, string password)
    {
        WWWForm form = new WWWForm();
        form.AddField("loginUser", username);
        form.AddField("loginPass", password);

        using (UnityWebRequest www = UnityWebRequest.Post("https://www.microscope-lab.example/api/login.php", form))
        {
            yield return www.SendWebRequest();

            if (www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                Debug.Log(www.downloadHandler.text);
                SceneManager.LoadScene("1_DataScene");
            }
        }
    }
}

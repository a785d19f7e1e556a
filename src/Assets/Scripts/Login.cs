/*
 * On click, starts the Web login coroutine through the Main singleton with the contents of the two
 * input fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class Login : MonoBehaviour
{
    public InputField UserNameInput;
    public InputField PasswordInput;
    public Button LoginButton;

    private void Start()
    {
        LoginButton.onClick.AddListener(delegate
        {
           // Only a button named GuestLoginButton gets guest handling. With no connectivity it
           // loads 1_DataScene; otherwise it fills both fields with "guest".
           if (LoginButton.name == "GuestLoginButton") 
           {
               if(Application.internetReachability == NetworkReachability.NotReachable){
                   Debug.Log("No Internet");
                   SceneManager.LoadScene ("1_DataScene");
               } else {
                 UserNameInput.text = "guest";
                  PasswordInput.text = "guest";  
               }

           }

            // Runs for every button, even after the offline scene load has been requested;
            // Main.Start must already have set Main.Instance.
            StartCoroutine(Main.Instance.Web.Login(UserNameInput.text, PasswordInput.text));

        });
    }
}

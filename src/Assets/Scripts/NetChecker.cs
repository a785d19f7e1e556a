/*
 * On Awake, hides the alert and shows it again only if Unity reports no internet reachability at
 * that moment.
 */
using UnityEngine;

public class NetChecker : MonoBehaviour
{
    public GameObject alert;

    private void Awake() {
        alert.SetActive(false);

        if(Application.internetReachability == NetworkReachability.NotReachable){
                   Debug.Log("No Internet");
                   alert.SetActive(true);
        }

        
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.XR;
 
/// <summary>
/// Switches the device to the XR mode named "cardboard" at Start if another one is loaded.
/// </summary>
public class CardboardYes : MonoBehaviour
 
{
    public void Start()
    {
        StartCoroutine(ActivateDevice("cardboard"));
    }
 
    public IEnumerator ActivateDevice(string VRSDKstring)
    {
        // The name match ignores case. If cardboard is already loaded, nothing changes.
        if (string.Compare(XRSettings.loadedDeviceName, VRSDKstring, true) != 0)
        {
            XRSettings.LoadDeviceByName(VRSDKstring);
            // The device load takes effect at the end of the frame, so enabling waits one frame.
            yield return null;
            XRSettings.enabled = true;
        }
    }
}

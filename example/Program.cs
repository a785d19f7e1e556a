// The host's part: starts the app at its login scene, as Unity's player would, runs its frames and plays the
// user: logs in, picks a data type, picks the procedure and works it through the virtual buttons.
// dotnet run --project example -- [user] [password] [data type title]
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

public static class Program
{
    /// <summary>
    /// LoadScene only queues a scene, so this turns true only after the frame that performs the
    /// load.
    /// </summary>
    static bool SceneIs(string name) => SceneManager.GetActiveScene().name == name;

    static void Click(GameObject button) => button.GetComponent<Button>().onClick.Invoke();

    public static int Main(string[] args)
    {
        Scenes.Setup();
        // Build index 0 is the login scene; frames must run before its objects can be found.
        SceneManager.LoadScene(0);
        Engine.Frame();
        Engine.Frame();
        // Without arguments, both fields fall back to "guest".
        GameObject.Find("UserNameInput").GetComponent<InputField>().text = args.Length > 0 ? args[0] : "guest";
        GameObject.Find("PasswordInput").GetComponent<InputField>().text = args.Length > 1 ? args[1] : "guest";
        Click(GameObject.Find("LoginButton"));
        // If RunUntil gives false, the data scene never became active, and the program exits with
        // code 1.
        if (!Engine.RunUntil(() => SceneIs("1_DataScene")))
        {
            Console.WriteLine("Login failed");
            return 1;
        }

        Engine.RunUntil(() => GameObject.Find("btn_0") != null);
        Engine.Frame();
        GameObject[] buttons = GameObject.Find("Buttons").GetComponentsInChildren<Button>().Select(b => b.gameObject).ToArray();
        Console.WriteLine("Data types: " + string.Join(", ", buttons.Select(b => b.GetComponentInChildren<Text>().text)));
        // Clicks the button whose label equals the third argument; with no such argument or no
        // match, it clicks the first button, which throws if the list is empty.
        Click(buttons.FirstOrDefault(b => args.Length > 2 && b.GetComponentInChildren<Text>().text == args[2]) ?? buttons[0]);
        Engine.RunUntil(() => SceneIs("3_ChooseMode"));
        Console.WriteLine("Chosen data type: " + Data4SecondScene.selected_datatype_title);
        Engine.Frame();
        Click(GameObject.Find("ProcedureButton"));
        Engine.RunUntil(() => SceneIs("4_ARProcedure"));
        Engine.Frame();

        MicroscopisiScript ms = GameObject.Find("Microscope").GetComponent<MicroscopisiScript>();
        VirtualButtonBehaviour next = GameObject.Find("VBNext").GetComponent<VirtualButtonBehaviour>();
        VirtualButtonBehaviour interact = GameObject.Find("VBInteract").GetComponent<VirtualButtonBehaviour>();
        // The loop index follows the app's step only while each Next press is accepted;
        // OnNextPressed refuses when isOkToGoToNext is false or the step is the last.
        for (int step = 0; step < ms.MicroStepsList.Count; step++)
        {
            Console.WriteLine($"Step {step}: {ms.SpotTextArrowsArray[step].GetComponent<TextMeshPro>().text}");
            interact.Press();
            // Interact stays pressed across 40 frames, so isPressed stays true for all of them
            // until the release.
            for (int frame = 0; frame < 40; frame++) Engine.Frame();
            interact.Release();
            Console.WriteLine($"  done: {ms.SpotTextArrowsArray[step].GetComponent<TextMeshPro>().text}");
            // Press and release happen in the same frame; only the press handler moves the step.
            next.Press();
            next.Release();
        }
        Console.WriteLine("Procedure ended at step " + ms.VBInteractions.stepCounter);
        return 0;
    }
}

// Log in, data types, language, object texts and the offline alert, through the lab's API stand-in.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AccountAndDataTests
{
    /// <summary>
    /// Compares only the active scene's name, so each check is a plain string match against the
    /// scene loaded last.
    /// </summary>
    static bool SceneIs(string name) => SceneManager.GetActiveScene().name == name;

    /// <summary>
    /// Loads the login scene and runs two frames before looking the fields up; Lab.Find calls
    /// GetComponent on whatever GameObject.Find returns, so a field not yet there would throw. The
    /// button name picks the normal or the guest log-in.
    /// </summary>
    static void LogIn(string button, string user, string password)
    {
        SceneManager.LoadScene("0_Login");
        Engine.Frame();
        Engine.Frame();
        Lab.Find<InputField>("UserNameInput").text = user;
        Lab.Find<InputField>("PasswordInput").text = password;
        Lab.Find<Button>(button).onClick.Invoke();
    }

    [Fact]
    public void LogIn_KnownUserLoadsDataScene_WrongPasswordStays()
    {
        Lab.Fresh();
        LogIn("LoginButton", "student", "lens2026");
        Assert.True(Engine.RunUntil(() => SceneIs("1_DataScene")));
        // Proxy notes every destination the app's HttpClient is sent to, so the first one shows
        // the log-in request went over https.
        Assert.Equal("https", Lab.proxy.Asked.First().Scheme);

        Lab.Fresh();
        LogIn("LoginButton", "student", "wrong");
        // The second RunUntil argument bounds the wait; false here means the data scene never
        // loaded in that time, and the login scene is still the active one.
        Assert.False(Engine.RunUntil(() => SceneIs("1_DataScene"), 300));
        Assert.True(SceneIs("0_Login"));
    }

    [Fact]
    public void GuestButton_LogsInAsGuest_OrGoesStraightOnWithNoNetwork()
    {
        Lab.Fresh();
        LogIn("GuestLoginButton", "", "");
        Assert.Equal("guest", Lab.Find<InputField>("UserNameInput").text);
        Assert.True(Engine.RunUntil(() => SceneIs("1_DataScene")));

        // Offline needs two settings: Fresh points the proxy at a port with nothing listening, and
        // internetReachability must be set after Fresh, which puts it back to reachable. The name
        // field then stays empty, and one frame reaches the data scene with no server answer
        // awaited.
        Lab.Fresh(serverReachable: false);
        Application.internetReachability = NetworkReachability.NotReachable;
        LogIn("GuestLoginButton", "", "");
        Assert.Equal("", Lab.Find<InputField>("UserNameInput").text);
        Engine.Frame();
        Assert.True(SceneIs("1_DataScene"));
    }

    static string[] DataTypeButtons()
    {
        // Waits until the first generated button, btn_0, exists, plus one frame, then reads every
        // Text under Buttons in child order.
        Engine.RunUntil(() => GameObject.Find("btn_0") != null);
        Engine.Frame();
        return GameObject.Find("Buttons").GetComponentsInChildren<Text>().Select(t => t.text).ToArray();
    }

    [Fact]
    public void DataTypeButton_KeepsItsIdAndTitle_AndLoadsChooseMode()
    {
        Lab.Fresh();
        Scenes.DataScene();
        Assert.Equal(new[] { "Parts", "Use" }, DataTypeButtons());
        Assert.Null(GameObject.Find("ButtonTemplate"));

        // btn_1 is the second button; the test expects it to store data type id 2 and title "Use",
        // and to load the choose-mode scene.
        GameObject.Find("btn_1").GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
        Assert.Equal(2, Data4SecondScene.selected_datatype_id);
        Assert.Equal("Use", Data4SecondScene.selected_datatype_title);
        Assert.True(SceneIs("3_ChooseMode"));
    }

    [Fact]
    public void LanguageButton_ReplacesButtonsAndScreenTexts()
    {
        Lab.Fresh();
        Scenes.DataScene();
        DataTypeButtons();
        Assert.True(Engine.RunUntil(() => Lab.Find<Text>("Title").text == "Choose a data type"));

        Lab.Find<Button>("EL").onClick.Invoke();
        Engine.Frame();
        Assert.Equal(new[] { "Μέρη", "Χρήση" }, DataTypeButtons());
        // The title is polled rather than read at once, since it need not change in the same frame
        // as the buttons.
        Assert.True(Engine.RunUntil(() => Lab.Find<Text>("Title").text == "Επιλέξτε τύπο δεδομένων"));
    }

    [Fact]
    public void ObjectTexts_SpotDescriptionOrTextName_AndCanvasNameAndDescription()
    {
        Lab.Fresh();
        Data4SecondScene.selected_datatype_id = 1;
        // Two GetData objects for data type 1: object 1 with spot "2" shows that spot's
        // description and keeps its name in spotname, while object 2 with spot "1" shows the text
        // "Mechanical stage".
        GetData spot = Scenes.Make("Spot").AddComponent<GetData>();
        spot.infoSpot = spot.gameObject.AddComponent<TextMeshPro>();
        spot.objectID = 1;
        spot.spotID = "2";
        GetData noSpots = Scenes.Make("NoSpots").AddComponent<GetData>();
        noSpots.infoSpot = noSpots.gameObject.AddComponent<TextMeshPro>();
        noSpots.objectID = 2;
        noSpots.spotID = "1";
        CanvasGetText canvas = NewCanvas();

        // TMP_Text.text starts null, so all three being non-null marks the answers as arrived.
        Assert.True(Engine.RunUntil(() => spot.infoSpot.text != null && noSpots.infoSpot.text != null && canvas.ObjectName.text != null));
        Assert.Equal("Corrects the focus for each eye", spot.infoSpot.text);
        Assert.Equal("Diopter ring", spot.spotname);
        Assert.Equal("Mechanical stage", noSpots.infoSpot.text);
        Assert.Equal("Eyepiece", canvas.ObjectName.text);
        Assert.Equal("The lens you look through; it magnifies the image ten times.", canvas.ObjectDescription.text);
        Assert.False(canvas.alert.activeSelf);
    }

    static CanvasGetText NewCanvas()
    {
        CanvasGetText canvas = Scenes.Make("Canvas").AddComponent<CanvasGetText>();
        canvas.ObjectName = Scenes.Make("Name", canvas.gameObject).AddComponent<TextMeshProUGUI>();
        canvas.ObjectDescription = Scenes.Make("Description", canvas.gameObject).AddComponent<TextMeshProUGUI>();
        canvas.objectID = 1;
        canvas.alert = Scenes.Make("Alert", canvas.gameObject);
        return canvas;
    }

    [Fact]
    public void CanvasAlert_ShowsWhenTheServerCantBeReached()
    {
        Lab.Fresh(serverReachable: false);
        CanvasGetText canvas = NewCanvas();
        // After one frame the alert is still hidden; it shows only later, and the name text stays
        // null.
        Engine.Frame();
        Assert.False(canvas.alert.activeSelf);
        Assert.True(Engine.RunUntil(() => canvas.alert.activeSelf));
        Assert.Null(canvas.ObjectName.text);
    }

    [Fact]
    public void NetChecker_AlertShowsOnlyWithNoNetwork()
    {
        foreach (NetworkReachability state in new[] { NetworkReachability.ReachableViaLocalAreaNetwork, NetworkReachability.NotReachable })
        {
            Lab.Fresh();
            Application.internetReachability = state;
            GameObject holder = Scenes.Make("NetChecker");
            // The holder is off while NetChecker is added, so alert is assigned before the object
            // turns on; GameObject.Find then tells whether Alert is still active.
            holder.SetActive(false);
            holder.AddComponent<NetChecker>().alert = Scenes.Make("Alert");
            holder.SetActive(true);
            Assert.Equal(state == NetworkReachability.NotReachable, GameObject.Find("Alert") != null);
        }
    }
}

// Moving between scenes and menus, the help panel, the screen and VR mode.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.XR;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void SwitchScenes_LoadsByBuildIndex_AndFinalMenusShowAndHide()
    {
        Lab.Fresh();
        SceneManager.sceneBuilder = null;
        // SceenLoader loads by build index, and index 3 is expected to be "3_ChooseMode".
        Scenes.Make("Switcher").AddComponent<SwitchScenes>().SceenLoader(3);
        Engine.Frame();
        Assert.Equal("3_ChooseMode", SceneManager.GetActiveScene().name);

        FinalScript final = Scenes.Make("Final").AddComponent<FinalScript>();
        final.menu = Scenes.Make("Menu");
        final.backButton = Scenes.Make("Back");
        final.backButton.SetActive(false);
        FinalStereoScript stereo = Scenes.Make("Stereo").AddComponent<FinalStereoScript>();
        stereo.message = Scenes.Make("Message");
        // After one frame both the menu and the message are hidden and the back button shows;
        // Enable shows menu and message, and the later Disable hides the back button while the
        // menu stays shown.
        Engine.Frame();
        Assert.False(final.menu.activeSelf || stereo.message.activeSelf);
        Assert.True(final.backButton.activeSelf);
        final.Enable();
        stereo.Enable();
        final.Disable();
        Assert.True(final.menu.activeSelf && stereo.message.activeSelf);
        Assert.False(final.backButton.activeSelf);
    }

    [Fact]
    public void HelpPanel_MovesInDataScene_ShowsAndHidesElsewhere()
    {
        foreach (string scene in new[] { "1_DataScene", "3_ChooseMode" })
        {
            Lab.Fresh();
            SceneManager.sceneBuilder = null;
            SceneManager.LoadScene(scene);
            Engine.Frame();
            OpenPanel help = Scenes.Make("Help").AddComponent<OpenPanel>();
            help.CanvasParent = Scenes.Make("CanvasParent").transform;
            help.MoveParent = Scenes.Make("MoveParent").transform;
            help.PanelToOpen = Scenes.Make("Panel", help.CanvasParent.gameObject);
            help.ButtonsToHide = Scenes.Make("Buttons").AddComponent<Canvas>();
            Engine.Frame();
            // In the data scene the panel starts shown and the first OpenHelp moves it under
            // MoveParent; elsewhere it stays under CanvasParent and the call leaves both the
            // Buttons canvas and the panel on.
            bool dataScene = scene == "1_DataScene";
            Assert.Equal(dataScene, help.PanelToOpen.activeSelf);

            help.OpenHelp();
            Assert.Same(dataScene ? help.MoveParent : help.CanvasParent, help.PanelToOpen.transform.parent);
            Assert.Equal(!dataScene, help.ButtonsToHide.enabled && help.PanelToOpen.activeSelf);
            // The second call puts the panel back under CanvasParent in both scenes and turns the
            // canvas-and-panel check the other way.
            help.OpenHelp();
            Assert.Same(help.CanvasParent, help.PanelToOpen.transform.parent);
            Assert.Equal(dataScene, help.ButtonsToHide.enabled && help.PanelToOpen.activeSelf);
        }
    }

    [Fact]
    public void Screen_TurnsPortrait_AndCardboardVrIsLoadedAndEnabled()
    {
        Lab.Fresh();
        // XR settings and orientation are set here because Fresh does not reset them.
        XRSettings.loadedDeviceName = "";
        XRSettings.enabled = false;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        GameObject holder = Scenes.Make("Setup");
        holder.AddComponent<ScreenOr>();
        holder.AddComponent<CardboardYes>();
        // After one frame the screen is portrait and the cardboard device is loaded; XR is enabled
        // only a frame later.
        Engine.Frame();
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
        Assert.Equal("cardboard", XRSettings.loadedDeviceName);
        Engine.Frame();
        Assert.True(XRSettings.enabled);

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        holder.AddComponent<OrientationToggle>().ToggleOrient();
        Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
    }
}

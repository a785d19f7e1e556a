// The app's scenes, built in code: just the objects that their scripts look up, wired as the scenes wire them.
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vuforia;

public static class Scenes
{
    /// <summary>
    /// Single shared material instances; every part that is not named Bulb receives Body, so all
    /// those parts share one material object.
    /// </summary>
    public static readonly Material Body = new Material("body");
    public static readonly Material Outline = new Material("outline");
    public static readonly Material OutlineRotate = new Material("outlineRotate");
    public static readonly Material Slide = new Material("slide");
    public static readonly Material SlideGlass = new Material("slideGlass");
    public static readonly Material PlacedSlide = new Material("placedSlide");
    public static readonly Material Lamp = new Material("lamp");
    public static readonly Material Glow = new Material("glow");

    // The build settings: scene 2 is the VR gaze scene, whose objects the example does not build.
    public static void Setup()
    {
        // The order sets each scene's build index, because LoadScene(int) looks a scene up by its
        // position in this list. So 3_ChooseMode is index 3 and 4_ARProcedure is index 4.
        SceneManager.scenesInBuild = new List<string> { "0_Login", "1_DataScene", "2_VRMode", "3_ChooseMode", "4_ARProcedure" };
        // The Engine calls this with the new scene's name after it has removed the old scene's
        // root objects. Any name without a branch below leaves the new scene with no objects.
        SceneManager.sceneBuilder = name =>
        {
            if (name == "0_Login") LoginScene();
            else if (name == "1_DataScene") DataScene();
            else if (name == "3_ChooseMode") ChooseModeScene();
            else if (name == "4_ARProcedure") Procedure();
        };
    }

    /// <summary>
    /// With no parent the object stays at the root, and the next scene load removes root objects
    /// unless they were kept with DontDestroyOnLoad.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        return go;
    }

    public static void LoginScene()
    {
        // Web and Main live on the same root object.
        Make("Main").AddComponent<Web>().gameObject.AddComponent<Main>();
        GameObject form = Make("LoginForm");
        InputField user = Make("UserNameInput", form).AddComponent<InputField>();
        InputField password = Make("PasswordInput", form).AddComponent<InputField>();
        // Each button gets its own Login component on the same form object. The form therefore
        // carries two Login scripts that read the same two input fields and differ only in the
        // button each is wired to.
        foreach (string button in new[] { "LoginButton", "GuestLoginButton" })
        {
            Login login = form.AddComponent<Login>();
            login.UserNameInput = user;
            login.PasswordInput = password;
            login.LoginButton = Make(button, form).AddComponent<Button>();
        }
    }

    public static void DataScene()
    {
        GameObject canvas = Make("Canvas");
        LoadButtons loader = canvas.AddComponent<LoadButtons>();
        loader.btnsParent = Make("Buttons", canvas).transform;
        // The template is a child of the canvas, not of Buttons. Its ButtonsManager points at a
        // separate root DataObject, and a click on the template's Button runs that manager's
        // load_ar_scene.
        loader.btnDefault = Make("ButtonTemplate", canvas);
        ButtonsManager manager = loader.btnDefault.AddComponent<ButtonsManager>();
        manager.dataObject = Make("DataObject");
        loader.btnDefault.AddComponent<Button>().onClick.AddListener(manager.load_ar_scene);
        Make("Text", loader.btnDefault).AddComponent<Text>();
        GetLangTexts title = Make("Title", canvas).AddComponent<GetLangTexts>();
        // textSpot points at a Text on the title's own object rather than on a child.
        title.textSpot = title.gameObject.AddComponent<Text>();
        title.posID = 1;
        foreach (string lang in new[] { "EN", "EL" })
        {
            Button button = Make(lang, canvas).AddComponent<Button>();
            // The foreach variable is fresh in each iteration, so the EN button passes itself and
            // the EL button passes itself to both handlers. A click runs the loader's handler
            // before the title's, in the order they were added.
            button.onClick.AddListener(() => loader.buttonName(button));
            button.onClick.AddListener(() => title.buttonLangText(button));
        }
    }

    public static void ChooseModeScene()
    {
        SwitchScenes switcher = Make("Modes").AddComponent<SwitchScenes>();
        // 4 is the index of 4_ARProcedure in the list that Setup sets.
        Make("ProcedureButton", switcher.gameObject).AddComponent<Button>().onClick.AddListener(() => switcher.SceenLoader(4));
    }

    // The AR procedure: the image target with the three virtual buttons, and the microscope's 17 steps,
    // each step object holding its text and arrow (TextArrowTag), its parts (AnnObjects) and its interaction script.
    public static MicroscopisiScript Procedure()
    {
        GameObject target = Make("ImageTarget");
        VBInteractions vb = target.AddComponent<VBInteractions>();
        foreach (string button in new[] { "VBNext", "VBBack", "VBInteract" }) Make(button, target).AddComponent<VirtualButtonBehaviour>();
        GameObject microscope = Make("Microscope", target);
        // The microscope script and VBInteractions reference each other, and both links are set
        // before any step exists.
        MicroscopisiScript ms = microscope.AddComponent<MicroscopisiScript>();
        ms.VBInteractions = vb;
        ms.outlineMat = Outline;
        ms.slideMat = Slide;
        ms.slideMatGlass = SlideGlass;
        ms.lampMat = Lamp;
        vb.MicroscopisiScript = ms;
        // Collects each step's TextArrow object in call order, and its count also numbers the
        // TextArrow names.
        var texts = new List<GameObject>();

        // Step reuses an active object already called name, or else makes one under the
        // microscope. It then adds a TextArrowTag child holding the text and an Arrow sprite, and
        // appends one MicroStep for that object. Spot8_Nosepiece is passed three times, so that
        // one object gets TextArrow7, TextArrow14 and TextArrow16 and appears in three MicroSteps.
        TextMeshPro Step(string name, string text)
        {
            GameObject step = GameObject.Find(name) ?? Make(name, microscope);
            GameObject textArrow = Make("TextArrow" + texts.Count, step, "TextArrowTag");
            TextMeshPro tmp = textArrow.AddComponent<TextMeshPro>();
            tmp.text = text;
            Make("Arrow", textArrow).AddComponent<SpriteRenderer>();
            texts.Add(textArrow);
            ms.MicroStepsList.Add(new MicroscopisiScript.MicroStep { step = step });
            return tmp;
        }

        // The step must exist already, because if Find returns null the part becomes a root
        // object. The part is tagged AnnObjects while its children keep the default tag. The part
        // and each child get a MeshRenderer, with Lamp for an object named Bulb and Body for all
        // others, plus a DefaultMaterial.
        GameObject Part(string step, string name, params string[] children)
        {
            GameObject part = Make(name, GameObject.Find(step), "AnnObjects");
            foreach (GameObject go in new[] { part }.Concat(children.Select(c => Make(c, part))))
            {
                go.AddComponent<MeshRenderer>().material = go.name == "Bulb" ? Lamp : Body;
                go.AddComponent<DefaultMaterial>();
            }
            return part;
        }

        // Adds T to the step found by name, so it too has to run after Step for that name, or the
        // call fails on a null object.
        T Script<T>(string step) where T : Component, new() => GameObject.Find(step).AddComponent<T>();

        // The order of these calls is the order of MicroStepsList and of SpotTextArrowsArray. Only
        // the text meshes that some script needs are kept in variables.
        TextMeshPro acsText = Step("Spot1_ACS", "Switch on the microscope");
        Step("Spot2_Light", "The light source");
        TextMeshPro liText = Step("Spot3_LightIntensity", "Turn up the light intensity");
        Step("Spot4_Condenser", "The condenser");
        TextMeshPro akText = Step("Spot5_ApertureKnob", "Open the aperture");
        Step("Spot6_Iris", "The iris diaphragm");
        TextMeshPro ckText = Step("Spot7_ConKnob", "Raise the condenser");
        TextMeshPro rn4Text = Step("Spot8_Nosepiece", "Turn the nosepiece to 4X");
        Step("Spot9_Stage", "The stage");
        TextMeshPro slideText = Step("Spot10_Slide", "Place the slide on the stage");
        TextMeshPro otText = Step("Spot11_ObservationTube", "Adjust the eyepieces");
        TextMeshPro xText = Step("Spot12_XSTK", "Move the stage with the X knob");
        TextMeshPro zText = Step("Spot13_ZSTK", "Move the stage with the Z knob");
        TextMeshPro fcText = Step("Spot14_FCK", "Focus with the coarse knob");
        TextMeshPro rn10Text = Step("Spot8_Nosepiece", "Turn the nosepiece to 10X");
        TextMeshPro ffText = Step("Spot15_FFK", "Focus with the fine knob");
        TextMeshPro rn40Text = Step("Spot8_Nosepiece", "Turn the nosepiece to 40X");
        ms.SpotTextArrowsArray = texts.ToArray();
        // The first step, Spot1_ACS, starts as the interaction item.
        ms.InteractionItem = GameObject.Find("Spot1_ACS");

        // This part has the same name as its step. Later lookups of Spot2_Light still reach the
        // step, because the step was created first and the Engine's Find returns the earliest
        // match.
        Part("Spot2_Light", "Spot2_Light", "Bulb");
        GameObject condenser = Part("Spot4_Condenser", "Condenser");
        GameObject stage = Part("Spot9_Stage", "stage", "Clamp");
        GameObject slide = Part("Spot10_Slide", "TestSlide", "TestSlide2");

        ACSInteractionScript acs = Script<ACSInteractionScript>("Spot1_ACS");
        acs.Item = Part("Spot1_ACS", "ACS");
        // Bulb exists only from the Spot2_Light part made above, so this lookup has to stay after
        // that call.
        acs.lightBalb = GameObject.Find("Bulb");
        acs.glowMat = Glow;
        acs.ACSPosition = acsText;
        ms.ACSInteractionScript = acs;
        Script<LightInteractionScript>("Spot2_Light");
        LightIntensityInteractionScript li = Script<LightIntensityInteractionScript>("Spot3_LightIntensity");
        li.Item = Part("Spot3_LightIntensity", "LightIntensityKnob");
        li.LIcounterText = liText;
        Script<CondenserInteractionScript>("Spot4_Condenser");
        ApertureKnobInteractionScript ak = Script<ApertureKnobInteractionScript>("Spot5_ApertureKnob");
        ak.Item = Part("Spot5_ApertureKnob", "ApertureKnob");
        ak.AKPosition = akText;
        Part("Spot6_Iris", "Iris");
        Script<IrisInteractionScript>("Spot6_Iris");
        ConKnobInteractionScript ck = Script<ConKnobInteractionScript>("Spot7_ConKnob");
        ck.Item = Part("Spot7_ConKnob", "CondenserKnob");
        ck.ItemToMove = condenser;
        ck.CKPosition = ckText;
        RevolivingInteractionScript rn = Script<RevolivingInteractionScript>("Spot8_Nosepiece");
        // One Nosepiece part with three objective children serves all three nosepiece steps.
        rn.Item = Part("Spot8_Nosepiece", "Nosepiece", "Objective4X", "Objective10X", "Objective40X");
        rn.angleToRotate = new Vector3(0, 120, 0);
        rn.angleToRotate2 = new Vector3(0, 120, 0);
        // These three texts come from the three Step calls on Spot8_Nosepiece, in 4X, 10X, 40X
        // order.
        rn.ActiveRNText = rn4Text;
        rn.ActiveRNText2 = rn10Text;
        rn.ActiveRNText3 = rn40Text;
        Script<StageInteractionScript>("Spot9_Stage");
        SlideInteractionScript sl = Script<SlideInteractionScript>("Spot10_Slide");
        sl.SlideToChange = slide;
        // TestSlide2 must be found before the next line hides its parent, since Find skips objects
        // that are not active in the hierarchy.
        sl.SlideToChange2 = GameObject.Find("TestSlide2");
        slide.SetActive(false);
        sl.PlacedSlideMaterial = PlacedSlide;
        sl.PlaceSampleText = slideText;
        ObservsationTubeInteractionScript ot = Script<ObservsationTubeInteractionScript>("Spot11_ObservationTube");
        ot.Item = Part("Spot11_ObservationTube", "LeftEyepiece");
        ot.Item2 = Part("Spot11_ObservationTube", "RightEyepiece");
        ot.CustomizeEyepieces = otText;
        XSTKInteractionScript x = Script<XSTKInteractionScript>("Spot12_XSTK");
        x.Item = Part("Spot12_XSTK", "XStageKnob");
        // The X knob, the Z knob and both focus knobs all move this same stage object, and the Z
        // script takes it as a one-element array.
        x.ItemToMove = stage;
        x.MoveStageXSTKText = xText;
        ZSTKInteractionScript z = Script<ZSTKInteractionScript>("Spot13_ZSTK");
        z.Item = Part("Spot13_ZSTK", "ZStageKnob");
        z.ItemsToMove = new[] { stage };
        z.MoveStageZSTKText = zText;
        FCKInteractionScript fc = Script<FCKInteractionScript>("Spot14_FCK");
        fc.Item = Part("Spot14_FCK", "CoarseFocusKnob");
        fc.ItemToMove = stage;
        fc.MoveStageFCKText = fcText;
        FFKInteractionScript ff = Script<FFKInteractionScript>("Spot15_FFK");
        ff.Item = Part("Spot15_FFK", "FineFocusKnob");
        ff.ItemToMove = stage;
        ff.MoveStageFFKText = ffText;

        // Each chain assigns the single value on its right to every script named in it, so they
        // all share one instance.
        acs.VBInteractions = ak.VBInteractions = ck.VBInteractions = rn.VBInteractions = sl.VBInteractions = vb;
        ot.VBInteractions = x.VBInteractions = z.VBInteractions = fc.VBInteractions = ff.VBInteractions = vb;
        acs.MicroscopisiScript = li.MicroscopisiScript = ak.MicroscopisiScript = ck.MicroscopisiScript = rn.MicroscopisiScript = ms;
        sl.MicroscopisiScript = ot.MicroscopisiScript = x.MicroscopisiScript = z.MicroscopisiScript = fc.MicroscopisiScript = ff.MicroscopisiScript = ms;
        acs.outlineMatRotate = li.outlineMatRotate = ak.outlineMatRotate = ck.outlineMatRotate = rn.outlineMatRotate = OutlineRotate;
        ot.outlineMatRotate = x.outlineMatRotate = z.outlineMatRotate = fc.outlineMatRotate = ff.outlineMatRotate = OutlineRotate;
        acs.outlineMate = li.outlineMate = ak.outlineMate = ck.outlineMate = rn.outlineMate = Outline;
        ot.outlineMate = x.outlineMate = z.outlineMate = fc.outlineMate = ff.outlineMate = Outline;
        // The returned script gives a caller a handle on the whole procedure built here.
        return ms;
    }
}

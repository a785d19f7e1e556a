// Gaze annotations, labels that follow the viewer, the AR nearest annotation and info button.
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using Vuforia;
using Xunit;

public class AnnotationTests
{
    /// <summary>
    /// RayText is the only one of the three given materials, by its public field and by reflection
    /// on its private defaultMaterial, so only its run checks outlines.
    /// </summary>
    [Fact]
    public void Gaze_ShowsTheLookedAtPartsTexts_AndHidesThemLookingAway()
    {
        Look<RayText>("", rayText =>
        {
            rayText.outlineMat = Scenes.Outline;
            typeof(RayText).GetField("defaultMaterial", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(rayText, Scenes.Body);
        });
        Look<RayInfo>("", null);
        Look<RayReal>("Real", null);
    }

    /// <summary>
    /// Builds one part group: a part with a sphere collider at z = 5, its text, arrow and shape,
    /// and a camera holding T; real picks the plain or the Real names passed to Scenes.Make.
    /// </summary>
    static void Look<T>(string real, Action<T> wire) where T : MonoBehaviour, new()
    {
        Lab.Fresh();
        GameObject group = Scenes.Make("Eyepiece");
        GameObject part = Scenes.Make("Lens", group, real + "AnnObjects");
        part.transform.position = new Vector3(0, 0, 5);
        part.AddComponent<SphereCollider>();
        part.AddComponent<MeshRenderer>().material = Scenes.Body;
        GameObject text = Scenes.Make("Text", group, real + "SpotTexts");
        text.transform.position = new Vector3(1, 1, 5);
        GameObject arrow = Scenes.Make("Arrow", group, real + "SpotArrows");
        GameObject shape = Scenes.Make("Shape", group, "SpotShape");
        GameObject camera = Scenes.Make("Camera");
        T ray = camera.AddComponent<T>();
        wire?.Invoke(ray);
        // wire is null for RayInfo and RayReal, so outlines is true only for RayText.
        bool outlines = wire != null;

        // The camera's ray meets the part's sphere (radius 0.5) ahead, so text, arrow and shape
        // show, the text turns so its forward runs along the line from the camera, and RayText
        // outlines the part.
        Engine.Frame();
        Assert.True(text.activeSelf && arrow.activeSelf && shape.activeSelf);
        Vector3 toText = (text.transform.position - camera.transform.position).normalized;
        Assert.True(Vector3.Dot(text.transform.forward, toText) > 0.999f);
        Assert.Same(outlines ? Scenes.Outline : Scenes.Body, part.GetComponent<MeshRenderer>().material);

        // With the camera at the origin turned 180°, the ray runs along -z: Raycast gets along =
        // -5 and miss = 0, then t = -5.5 and -4.5, both negative, so nothing is hit. Texts and
        // arrow hide, the shape stays on only for RayText, and the material returns to Body.
        camera.transform.Rotate(0, 180, 0);
        Engine.Frame();
        Assert.False(text.activeSelf || arrow.activeSelf);
        Assert.Equal(outlines, shape.activeSelf);
        Assert.Same(Scenes.Body, part.GetComponent<MeshRenderer>().material);
    }

    [Fact]
    public void Labels_FaceTheCameraUpright_ArrowFollowsItsText_TextCopiesAnother()
    {
        Lab.Fresh();
        // With the label at the origin and the camera at (3,2,4), the flat direction from camera
        // to label is (-3,0,-4)/5 = (-0.6,0,-0.8); the label's forward must match it, so it faces
        // away from the camera and stays upright.
        GameObject camera = Scenes.Make("Camera");
        camera.transform.position = new Vector3(3, 2, 4);
        FaceCamera label = Scenes.Make("Label").AddComponent<FaceCamera>();
        label.cameraToLookAt = camera.AddComponent<Camera>();
        TextMeshPro text = Scenes.Make("Text").AddComponent<TextMeshPro>();
        text.text = "Eyepiece";
        ArrowVisible arrow = Scenes.Make("Arrow").AddComponent<ArrowVisible>();
        SpriteRenderer sprite = arrow.gameObject.AddComponent<SpriteRenderer>();
        arrow.TextToArrow = text;
        ShowSameText copy = Scenes.Make("Copy").AddComponent<ShowSameText>();
        copy.gameObject.AddComponent<TextMeshPro>();
        copy.sameText = text;

        Engine.Frame();
        Vector3 away = label.transform.forward - new Vector3(-0.6f, 0, -0.8f);
        Assert.True(away.magnitude < 1e-4f);
        Assert.True(sprite.enabled);
        Assert.Equal("Eyepiece", copy.GetComponent<TextMeshPro>().text);
        // The arrow's sprite follows, one frame later, whether its text's MeshRenderer is enabled.
        text.GetComponent<MeshRenderer>().enabled = false;
        Engine.Frame();
        Assert.False(sprite.enabled);
    }

    [Fact]
    public void VisibleTarget_ShowsOnlyTheNearestSpotText_AndOutlinesItsPart_NoneWhileAButtonIsHeld()
    {
        Lab.Fresh();
        GameObject target = Scenes.Make("ImageTarget");
        target.AddComponent<MeshRenderer>();
        (GameObject part, MeshRenderer knob, MeshRenderer text) Spot(string name, float z)
        {
            // Each spot group sits under the target; its part has a knob child, and both get
            // DefaultMaterial and the Body material, so the outline can be put on and taken off.
            GameObject group = Scenes.Make(name, target);
            GameObject part = Scenes.Make(name + "Part", group, "AnnObjects");
            GameObject knob = Scenes.Make(name + "Knob", part);
            foreach (GameObject go in new[] { part, knob })
            {
                go.AddComponent<MeshRenderer>().material = Scenes.Body;
                go.AddComponent<DefaultMaterial>();
            }
            GameObject text = Scenes.Make(name + "Text", group, "SpotTexts");
            text.transform.position = new Vector3(0, 0, z);
            return (part, knob.GetComponent<MeshRenderer>(), text.AddComponent<TextMeshPro>().GetComponent<MeshRenderer>());
        }
        // Stage's text is at z = 1 and Lamp's at z = 5, so from the viewer's start the stage is
        // nearer, 1 against 5.
        var stage = Spot("Stage", 1);
        var lamp = Spot("Lamp", 5);
        TextVisible viewer = Scenes.Make("ARCamera").AddComponent<TextVisible>();
        viewer.objTar = target;
        viewer.outlineMat = Scenes.Outline;

        Engine.Frame();
        Assert.True(stage.text.enabled && !lamp.text.enabled);
        Assert.Same(Scenes.Outline, stage.knob.material);
        Assert.Same(Scenes.Body, lamp.part.GetComponent<MeshRenderer>().material);

        // At z = 6 the distances become 5 and 1, so the lamp takes over, and the stage's part and
        // its knob both go back to Body.
        viewer.transform.position = new Vector3(0, 0, 6);
        Engine.Frame();
        Assert.True(lamp.text.enabled && !stage.text.enabled);
        Assert.Same(Scenes.Outline, lamp.part.GetComponent<MeshRenderer>().material);
        Assert.Same(Scenes.Body, stage.part.GetComponent<MeshRenderer>().material);
        Assert.Same(Scenes.Body, stage.knob.material);

        // While the static isPressed is set, no text shows and no part is outlined; Fresh clears
        // the flag for the next test.
        VBInteractions.isPressed = true;
        Engine.Frame();
        Assert.False(lamp.text.enabled || stage.text.enabled);
        Assert.Same(Scenes.Body, lamp.part.GetComponent<MeshRenderer>().material);
    }

    [Fact]
    public void InfoButton_HeldShowsTheInfo_ReleasedHidesIt()
    {
        Lab.Fresh();
        VirtualButtonBehaviour button = Scenes.Make("VBShowHIdeInfo").AddComponent<VirtualButtonBehaviour>();
        MeshRenderer info = Scenes.Make("ObjectInfo").AddComponent<MeshRenderer>();
        // The info renderer starts off; pressing turns it on and releasing turns it off, with no
        // frame between.
        info.enabled = false;
        Scenes.Make("Info").AddComponent<VBInfoGeneral>().rend = info;
        Engine.Frame();
        button.Press();
        Assert.True(info.enabled);
        button.Release();
        Assert.False(info.enabled);
    }
}

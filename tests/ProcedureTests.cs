// The guided microscope procedure, worked through the image target's virtual buttons.
using TMPro;
using UnityEngine;
using Vuforia;
using Xunit;

public class ProcedureTests
{
    /// <summary>
    /// The text each step's spot shows once its interaction is done, indexed by step, one entry for
    /// each of the 17 steps.
    /// </summary>
    static readonly string[] doneTexts =
    {
        "ON", "The light source", "18.0", "The condenser", "ON", "The iris diaphragm", "Position: OK",
        "Correct Objective Lens: 4X", "The stage", "OK", "Eyepieces OK", "OK", "OK", "OK",
        "Active Objective Lens: 10X", "OK", "Active Objective Lens: 40X",
    };

    MicroscopisiScript ms;
    VirtualButtonBehaviour next, back, interact;

    /// <summary>
    /// Called at the top of each test rather than by xUnit; one frame runs before the virtual
    /// buttons are looked up.
    /// </summary>
    void Start()
    {
        Lab.Fresh();
        ms = Scenes.Procedure();
        Engine.Frame();
        next = Lab.Find<VirtualButtonBehaviour>("VBNext");
        back = Lab.Find<VirtualButtonBehaviour>("VBBack");
        interact = Lab.Find<VirtualButtonBehaviour>("VBInteract");
    }

    static void Tap(VirtualButtonBehaviour button)
    {
        button.Press();
        button.Release();
    }

    /// <summary>
    /// Keeps interact pressed for the given number of frames, so actions that advance per frame,
    /// such as a knob, move that far.
    /// </summary>
    void Hold(int frames)
    {
        interact.Press();
        for (int i = 0; i < frames; i++) Engine.Frame();
        interact.Release();
    }

    string Text(int step) => ms.SpotTextArrowsArray[step].GetComponent<TextMeshPro>().text;
    Material PartMaterial(string part) => Lab.Find<MeshRenderer>(part).material;

    [Fact]
    public void Procedure_GoesFromSwitchOnToNosepiece40X()
    {
        Start();
        // Each pass: the counter sits on the step, its spot shows and the previous one is hidden,
        // and InteractionItem is the step's object; 40 held frames finish it. At step 16 next sets
        // isNext but the counter stays 16.
        for (int step = 0; step < 17; step++)
        {
            Assert.Equal(step, ms.VBInteractions.stepCounter);
            Assert.True(ms.SpotTextArrowsArray[step].activeSelf);
            Assert.True(step == 0 || !ms.SpotTextArrowsArray[step - 1].activeSelf);
            Assert.Equal(GameObject.Find(ms.MicroStepsList[step].step.name), ms.InteractionItem);
            Hold(40);
            Assert.Equal(doneTexts[step], Text(step));
            // The nosepiece stands at 120° after step 14 (10X) and at 240° after step 16 (40X).
            if (step == 14 || step == 16) Assert.Equal(Quaternion.Euler(0, step == 14 ? 120 : 240, 0), Lab.Find<Transform>("Nosepiece").rotation);
            Assert.True(ms.VBInteractions.isOkToGoToNext);
            Tap(next);
            Assert.True(ms.VBInteractions.isNext);
        }
        Assert.Equal(16, ms.VBInteractions.stepCounter);
        Assert.True(ms.MicroStepsList[16].isCompleted);
    }

    [Fact]
    public void Next_WaitsUntilTheStepIsDone_AndOutlinesTheNextPart()
    {
        Start();
        // Next does nothing before step 0's interaction; one held frame is enough for it.
        Tap(next);
        Assert.Equal(0, ms.VBInteractions.stepCounter);

        Hold(1);
        Tap(next);
        Assert.Equal(1, ms.VBInteractions.stepCounter);
        Assert.Same(Scenes.Body, PartMaterial("ACS"));
        // Moving to step 1 returns ACS to Body and outlines the bulb's parent; step 1 moves on
        // with no hold, the bulb then glows, and step 2 blocks next again.
        Assert.Same(Scenes.Outline, Lab.Find<Transform>("Bulb").parent.GetComponent<MeshRenderer>().material);
        Tap(next);
        Assert.Equal(2, ms.VBInteractions.stepCounter);
        Assert.Same(Scenes.Glow, PartMaterial("Bulb"));
        Tap(next);
        Assert.Equal(2, ms.VBInteractions.stepCounter);
    }

    [Fact]
    public void ReleasingInteract_StopsTheKnob_AndBackReturnsAStep()
    {
        Start();
        Hold(1);
        Tap(next);
        Tap(next);
        // Five held frames then twenty idle ones leave the value at "5.0": it moves only while
        // interact is held, and the step is not done.
        Hold(5);
        for (int i = 0; i < 20; i++) Engine.Frame();
        Assert.Equal("5.0", Text(2));
        Tap(next);
        Assert.Equal(2, ms.VBInteractions.stepCounter);

        // Back lowers the counter, sets isBack and swaps the shown spots; two more taps stop at 0.
        Tap(back);
        Assert.Equal(1, ms.VBInteractions.stepCounter);
        Assert.True(ms.VBInteractions.isBack);
        Assert.True(ms.SpotTextArrowsArray[1].activeSelf);
        Assert.False(ms.SpotTextArrowsArray[2].activeSelf);
        Assert.Equal("Spot2_Light", ms.InteractionItem.name);
        Tap(back);
        Tap(back);
        Assert.Equal(0, ms.VBInteractions.stepCounter);
    }
}

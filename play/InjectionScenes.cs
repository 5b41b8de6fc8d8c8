// Stages 4 to 7 and the closing scene.
using UnityEngine;

static partial class Scenes
{
    /// <summary>
    /// Puts four inactive sprites named prefix4 to prefix7 under the holder, so child index stage -
    /// 4 belongs to stage 4 to 7.
    /// </summary>
    static GameObject PerStage(string name, string prefix, bool active)
    {
        GameObject holder = Obj(name, 0, 0, null, active);
        for (int stage = 4; stage <= 7; stage++) Sprite(prefix + stage, -2, -2, holder, false);
        return holder;
    }

    static void Injection()
    {
        InjectionScene scene = Obj("Injection").Add<InjectionScene>();
        scene.characters = new GameObject[4];
        // The empty array makes Stage build only an empty Patients parent. This scene's characters
        // are instead the four per-stage patient sprites made on the next line.
        scene.PopUp = Stage(scene, new GameObject[0], "ShowPopup", "PreviousScene");
        for (int stage = 4; stage <= 7; stage++) scene.characters[stage - 4] = Sprite("Stage" + stage + "Patient", 0, 0.5f, null, false);
        // Patient1 to Patient4 are placed only under the stage 4 patient, characters[0].
        for (int i = 1; i <= 4; i++) Sprite("Patient" + i, 0, 0, scene.characters[0], false);
        scene.Story = Sprite("Story");
        Button("StoryBtn", scene, "ShowAd", 0, -1, scene.Story);
        GameObject stars = Sprite("Stars", 0, 0, null, false);
        scene.Balloons = Sprite("Balloons", 0, 2, null, false);
        scene.nextButton = Button("NextBtn", scene, "NextScene", 2.5f, -3, null, false);
        scene.armPointer = Box("ArmPointer", 1.5f, 0, null, false, 0.5f, 0.5f);
        scene.gel = Gel().gameObject;
        scene.InjLiquid = PerStage("InjLiquid", "Liquid", false);
        scene.InjPerformLiquid = PerStage("InjPerformLiquid", "PerformLiquid", true);
        scene.InjBottles = PerStage("InjBottles", "Bottle", true);
        for (int i = 0; i < 4; i++)
        {
            // Child i is the liquid for stage i + 4. Once enabled, the liquid scales once over 1
            // second and calls moveInjectionOut. The matching bottle carries a disabled moveTo
            // that sends it out of the screen.
            ScaleUpDownNew shrink = Callback<ScaleUpDownNew>(scene.InjPerformLiquid.transform.GetChild(i).gameObject, scene, "moveInjectionOut");
            shrink.ScaleToOnceFlag = true;
            shrink.xScale = 1;
            shrink.time = 1f;
            shrink.enabled = false;
            moveTo away = scene.InjBottles.transform.GetChild(i).gameObject.Add<moveTo>();
            away.MoveOutOfScreen = true;
            away.enabled = false;
        }
        // The glow is added after the loop, so it is child 4 of InjBottles and is not one of the
        // bottles that GetChild(i) reaches.
        Sprite("BottleGlow", -2, -2, scene.InjBottles);
        GameObject bottleTarget = Box("BottleTarget", -2, -2, null, false, 0.5f, 0.5f);

        scene.injectionFilling = Sprite("InjectionFilling", -1.5f, -1.5f, null, false);
        // The filling clip lasts 2 seconds. It fires injectionInsertedInBottle at 0.5 seconds and
        // makeInjDrag at 2 seconds.
        scene.injectionFilling.Add<Animator>().AddClip("InjectionFilling", 2f, null, (0.5f, "injectionInsertedInBottle"), (2f, "makeInjDrag"));
        scene.injectionFilling.Add<InjAniMethods>().CheckUpScene_Objects = scene;
        // This DragAndColide is wired by hand instead of through Draggable. It starts disabled
        // with its collider off and sends InjectionCollidedWithPointer when it hits the arm
        // pointer.
        DragAndColide inject = scene.injectionFilling.Add<DragAndColide>();
        inject.targetObject = scene.gameObject;
        inject.collisionObject = scene.armPointer;
        inject.targetFunction = "InjectionCollidedWithPointer";
        inject.XPos_moveOnActive = -1.5f;
        inject.enabled = false;
        inject.GetComponent<BoxCollider>().enabled = false;
        scene.injectionPerform = Sprite("InjectionPerform", 2, 0.3f, null, false);
        scene.injectionPerform.Add<Animator>().AddClip("InjectionPerform", 1f, null, (0.5f, "ActivateInjApplyAni"));
        scene.injectionPerform.Add<InjAniMethods>().CheckUpScene_Objects = scene;
        // Once enabled, the injection slides to x -8 while keeping its y, then calls
        // callShowNextTool.
        moveToNew leave = Callback<moveToNew>(scene.injectionPerform, scene, "callShowNextTool");
        leave.MoveToFlag = leave.freezYpos = true;
        leave.xPos = -8;
        leave.time = 1f;
        leave.enabled = false;
        scene.bandage = Sprite("Bandage", 1.5f, 0, null, false);
        scene.bandage.Add<Animator>().AddClip("BandageOn", 1f, null, (1f, "ShowNextBtn"));
        scene.bandage.Add<InjAniMethods>().CheckUpScene_Objects = scene;

        // Index 0 is the cleaning kit and is the only tool active at the start. The gel kit at
        // index 1 is built inactive, and indices 2 and 3 are turned off below.
        scene.gpTools = new GameObject[4];
        scene.gpTools[0] = Obj("CleanKit");
        PickerDrag swab = CleanKit(scene.gpTools[0], stars);
        swab.MyScript1 = scene;
        // The swab reaches this scene through MyScript1, with isInjection set to true.
        swab.isInjection = true;
        scene.gpTools[1] = Obj("GelKit", 0, 0, null, false);
        // Here the cap is a plain box. Its CapScaleUpdown is given the picker, which is added
        // further down.
        scene.cap = Box("Cap", -1, -3.2f, scene.gpTools[1]);
        GameObject[] gelTools = GelKit<InjAniMethods>(scene.gpTools[1], scene, scene.armPointer);
        scene.picker = gelTools[0];
        scene.pickerDrag = gelTools[1];
        scene.cotton = gelTools[2];
        scene.gelBottle = gelTools[3];
        scene.cap.Add<CapScaleUpdown>().Picker = scene.picker;
        scene.injectionBtn = scene.gpTools[2] = Draggable("InjectionBtn", 0, -4.2f, null, scene, bottleTarget, "injectionBtnCWBottle").gameObject;
        scene.bandageBtn = scene.gpTools[3] = Draggable("BandageBtn", 0, -4.2f, null, scene, scene.armPointer, "BandageCollidedWithPointer", "ActivatePointerOnArm").gameObject;
        scene.gpTools[2].SetActive(false);
        scene.gpTools[3].SetActive(false);
    }

    static void Last()
    {
        LastScene last = Obj("Last").Add<LastScene>();
        last.characters = Patients();
        Button("MoreFunBtn", last, "MoreFun", -1.5f, -3);
        Button("NextPatientBtn", last, "NextPatient", 1.5f, -3);
    }
}

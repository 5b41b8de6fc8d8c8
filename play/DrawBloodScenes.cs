// Stage 2 and 3 scenes: drawing blood, the blood test and its report.
using UnityEngine;

static partial class Scenes
{
    /// <summary>
    /// Makes a draggable sprite. Its BoxCollider is resized to 0.8 by 0.8, and its starting x is
    /// also stored as XPos_moveOnActive. When the sprite hits collisionObject, targetFunction is
    /// sent to the target's object. The onClick name defaults to an empty string.
    /// </summary>
    static DragAndColide Draggable(string name, float x, float y, GameObject parent, Component target, GameObject collisionObject, string targetFunction, string onClick = "")
    {
        DragAndColide drag = Sprite(name, x, y, parent).Add<DragAndColide>();
        drag.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.8f, 1);
        drag.targetObject = target.gameObject;
        drag.collisionObject = collisionObject;
        drag.targetFunction = targetFunction;
        drag.targetFunctionOnClick = onClick;
        drag.XPos_moveOnActive = x;
        return drag;
    }

    /// <summary>
    /// Makes characters.Length patients and writes them into the caller's array in place, so the
    /// array must be allocated to the wanted size beforehand. An empty array makes only the parent.
    /// The back button calls back, and the inactive popup's yes button calls leave. The popup is
    /// returned.
    /// </summary>
    static GameObject Stage(Component scene, GameObject[] characters, string back, string leave)
    {
        GameObject patients = Patients(characters.Length);
        for (int i = 0; i < characters.Length; i++) characters[i] = patients.transform.GetChild(i).gameObject;
        Button("BackBtn", scene, back, -2.7f, 3.5f);
        GameObject popUp = Obj("PopUp", 0, 0, null, false);
        Button("YesBtn", scene, leave, 0, -1, popUp);
        return popUp;
    }

    // The swab kit: pick the cotton, dip it in the bottle, rub the arm until the bar is full.
    static PickerDrag CleanKit(GameObject kit, GameObject stars)
    {
        // The swab starts in the tray. Its "SwabDip" clip of 3 seconds stays off until something
        // turns it on.
        PickerDrag swab = Box("Swab", 2.5f, -3.95f, kit).Add<PickerDrag>();
        swab.gameObject.Add<AudioSource>();
        swab.gameObject.Add<ScaleTo>();
        swab.gameObject.Add<Animator>().AddClip("SwabDip", 3f, null).enabled = false;
        // Of the three looks, only the dry swab starts visible.
        Sprite("SwabDry", 0, 0, swab.gameObject);
        Sprite("SwabWithCotton", 0, 0, swab.gameObject, false);
        Sprite("SwabWet", 0, 0, swab.gameObject, false);
        swab.Cotton = Box("SwabCotton", 1, -2.2f, kit);
        swab.Bottel = Box("Dettol", -2.5f, -3.5f, kit);
        // The bottle and the cleaned patch start with their colliders off, so neither can be hit
        // until they are turned back on.
        swab.Bottel.GetComponent<BoxCollider>().enabled = false;
        swab.CottonEffect = Box("ArmClean", 1.5f, 0, kit);
        // The cleaned patch starts fully transparent (alpha 0).
        swab.CottonEffect.Add<tk2dSprite>().color = new Color(1, 1, 1, 0);
        swab.CottonEffect.GetComponent<BoxCollider>().enabled = false;
        swab.DetolPoint = Sprite("DettolPoint", 1.5f, 0, kit, false);
        swab.Pbar = Obj("SwabBar", 2.5f, 0, kit, false);
        Sprite("SwabFill", 0, 0, swab.Pbar);
        swab.StarParticles = stars;
        return swab;
    }

    // The gel kit's picker and rubbing tool, whose clips fire the animation methods T.
    static GameObject[] GelKit<T>(GameObject kit, Component scene, GameObject armPointer) where T : Component
    {
        // The index order of the returned array is picker, rub, cotton and gel bottle. Both
        // DrawBlood and Injection read the array by these indices.
        GameObject cotton = Box("Cotton", -1, -3.2f, kit);
        Pulse(cotton);
        GameObject gelBottle = Box("GelBottle", -2.3f, -3.2f, kit);
        DragAndColide picker = Draggable("Picker", 1, -4.2f, kit, scene, cotton, "pickerCollidedWithCotton");
        // The picker starts with its collider, pulse, ScaleTo and Animator all off. Nothing can
        // touch it until these are switched on.
        picker.GetComponent<BoxCollider>().enabled = false;
        Pulse(picker.gameObject);
        picker.gameObject.Add<ScaleTo>().enabled = false;
        // The "PickGel" clip lasts 1.5 seconds. It fires cottonIsColliding at 0.5 seconds,
        // changeCottonImage at 1 second and PickerIsInTray at 1.5 seconds.
        picker.gameObject.Add<Animator>().AddClip("PickGel", 1.5f, null, (0.5f, "cottonIsColliding"), (1f, "changeCottonImage"), (1.5f, "PickerIsInTray")).enabled = false;
        // T must declare a public field named "CheckUpScene_Objects". Otherwise GetField returns
        // null and this line throws.
        typeof(T).GetField("CheckUpScene_Objects").SetValue(picker.gameObject.Add<T>(), scene);
        DragAndColide rub = Draggable("PickerDrag", 0.5f, -4.2f, kit, scene, armPointer, "PickerCollidedWithPointer", "ActivatePointerOnArm");
        // The rubbing tool starts inactive. Its "RubGel" clip lasts 2 seconds and fires
        // StopRubSound at 1.5 seconds and ShowNextTool at 2 seconds.
        rub.gameObject.SetActive(false);
        rub.gameObject.Add<Animator>().AddClip("RubGel", 2f, null, (1.5f, "StopRubSound"), (2f, "ShowNextTool")).enabled = false;
        typeof(T).GetField("CheckUpScene_Objects").SetValue(rub.gameObject.Add<T>(), scene);
        gelBottle.Add<moveTo>();
        return new[] { picker.gameObject, rub.gameObject, cotton, gelBottle };
    }

    // A ScaleUpDown filled as the inspector would, off until the cap comes off.
    static void Pulse(GameObject go)
    {
        // The pulse grows to 1.1 on both axes over a time of 0.5.
        ScaleUpDown pulse = go.Add<ScaleUpDown>();
        pulse.xScale = 1.1f;
        pulse.yScale = 1.1f;
        pulse.time = 0.5f;
        pulse.enabled = false;
    }

    static FadeOut Gel()
    {
        // The gel starts inactive at (1.5, 0). That is the same spot as the arm pointer in
        // DrawBlood and Injection, so it shows on the arm as it fades in at an alpha rate of 0.02.
        GameObject gel = Sprite("Gel", 1.5f, 0, null, false);
        FadeOut fade = gel.Add<FadeOut>();
        fade.FadingIn = true;
        fade.alphaRate = 0.02f;
        return fade;
    }

    /// <summary>
    /// Makes a disabled moveTo that carries the object to (x, -4.2), the tray row, in 1 second once
    /// it is enabled.
    /// </summary>
    static moveTo ToTray(GameObject go, float x)
    {
        moveTo move = go.Add<moveTo>();
        move.MoveToFlag = true;
        move.xPos = x;
        move.yPos = -4.2f;
        move.time = 1f;
        move.enabled = false;
        return move;
    }

    /// <summary>
    /// gpTools lists the tools in the order they are used, indices 0 to 5. Only the sleeve button
    /// at index 0 starts active, because the loop at the end deactivates indices 1 to 5. The scene
    /// then brings up each later tool itself.
    /// </summary>
    static void DrawBlood()
    {
        BoneCheckUpScene scene = Obj("DrawBlood").Add<BoneCheckUpScene>();
        scene.characters = new GameObject[4];
        // The back button opens the popup, and the popup's yes button leads to PreviousScene.
        scene.PopUp = Stage(scene, scene.characters, "ShowPopup", "PreviousScene");
        scene.Story = Sprite("Story");
        Button("StoryBtn", scene, "ShowAd", 0, -1, scene.Story);
        GameObject stars = Sprite("Stars", 0, 0, null, false);
        scene.sadFace = Sprite("SadFace", 0, 1.5f, null, false);
        scene.Balloons = Sprite("Balloons", 0, 2, null, false);
        scene.nextButton = Button("NextBtn", scene, "NextScene", 2.5f, -3, null, false);
        scene.slevePointer = Box("ArmPointer", 1.5f, 0, null, false, 0.5f, 0.5f);
        scene.BandOnArm = Sprite("BandOnArm", 1.5f, 0.5f, null, false);
        scene.gel = Gel().gameObject;
        scene.NeedleOnArm = Sprite("NeedleOnArm", 1.7f, 0, null, false);
        // The needle goes back to the tray at x -2.3 and the bottle at x -1.5.
        ToTray(scene.NeedleOnArm, -2.3f);
        scene.bloodBottleOnArm = Sprite("BottleOnArm", 1.9f, -0.3f, null, false);
        ToTray(scene.bloodBottleOnArm, -1.5f);
        // The fill clip calls ShowNextBtn when it ends at 3 seconds. It reaches the scene through
        // the BCUAnimationMethods added on the next line, which holds a reference to the scene.
        scene.bloodBottleOnArm.Add<Animator>().AddClip("BottleFill", 3f, null, (3f, "ShowNextBtn"));
        scene.bloodBottleOnArm.Add<BCUAnimationMethods>().CheckUpScene_Objects = scene;
        scene.bloodBottlePointer = Box("BottlePointer", 1.9f, -0.8f, null, false, 0.5f, 0.5f);

        scene.gpTools = new GameObject[6];
        scene.gpTools[0] = Button("SleeveBtn", scene, "SleveBtnPressed", 2, -4.2f);
        scene.Band = scene.gpTools[1] = Draggable("Band", 0, -4.2f, null, scene, scene.slevePointer, "BandCollidedWithPointer", "ActivatePointerOnArm").gameObject;
        scene.gpTools[2] = Obj("CleanKit");
        // This scene sets the swab's MyScript. Injection sets MyScript1 instead.
        CleanKit(scene.gpTools[2], stars).MyScript = scene;
        scene.gpTools[3] = Obj("GelKit");
        // Here the cap is a button that calls CapPressed. Injection makes it a plain box with a
        // CapScaleUpdown instead.
        scene.cap = Button("Cap", scene, "CapPressed", -1, -3.2f, scene.gpTools[3]);
        GameObject[] gelTools = GelKit<BCUAnimationMethods>(scene.gpTools[3], scene, scene.slevePointer);
        scene.picker = gelTools[0];
        scene.pickerDrag = gelTools[1];
        scene.cotton = gelTools[2];
        scene.gelBottle = gelTools[3];
        scene.Needle = scene.gpTools[4] = Draggable("Needle", 0, -4.2f, null, scene, scene.slevePointer, "NeedleCollidedWithPointer", "ActivatePointerOnArm").gameObject;
        scene.bloodBottle = scene.gpTools[5] = Draggable("BloodBottle", 1, -4.2f, null, scene, scene.bloodBottlePointer, "BottleCollidedWithPointer", "BottleBtnPressed").gameObject;
        for (int i = 1; i < 6; i++) scene.gpTools[i].SetActive(false);
    }
}

static partial class Scenes
{
    /// <summary>
    /// Sets T's public fields callFuncOnEnd, targetObject and targetFunction by reflection, so that
    /// T calls function on the target's object when it finishes. This is used for moveToNew and
    /// ScaleUpDownNew, and T must declare all three fields.
    /// </summary>
    static T Callback<T>(GameObject go, Component target, string function) where T : Component
    {
        T script = go.Add<T>();
        typeof(T).GetField("callFuncOnEnd").SetValue(script, true);
        typeof(T).GetField("targetObject").SetValue(script, target.gameObject);
        typeof(T).GetField("targetFunction").SetValue(script, function);
        return script;
    }

    /// <summary>
    /// Sets the scale to 0 first. The object then grows once to full size over 0.5 and calls
    /// function when done.
    /// </summary>
    static ScaleUpDownNew Grow(GameObject go, Component target, string function)
    {
        go.transform.localScale = new Vector3(0, 0, 1);
        ScaleUpDownNew grow = Callback<ScaleUpDownNew>(go, target, function);
        grow.ScaleToOnceFlag = true;
        grow.xScale = grow.yScale = 1;
        grow.time = 0.5f;
        return grow;
    }

    static void BloodTest()
    {
        // Build has just made the "Main Camera" object, so this lookup by name finds it. Each add
        // step finds the camera again.
        GameObject.Find("Main Camera").Add<tk2dCamera>();
        ZoomCamera zoom = GameObject.Find("Main Camera").Add<ZoomCamera>();
        zoom.maxZoom = 1.5f;
        zoom.Zooming = Zoom.zoomIn;
        BloodTestScene scene = Obj("BloodTest").Add<BloodTestScene>();
        scene.characters = new GameObject[4];
        // Back and leave both lead to PreviousScene. The popup is not kept.
        Stage(scene, scene.characters, "PreviousScene", "PreviousScene");
        scene.Balloons = Sprite("Balloons", 0, 2, null, false);
        scene.nextButton = Button("NextBtn", scene, "NextScene", 2.5f, -3, null, false);

        // The sample starts at x 5 and slides to x 1.5 while keeping its y. Then
        // ActivatePointerOnBloodBottle is called.
        scene.bloodBottle = Sprite("BloodSample", 5, -1.5f);
        moveToNew slide = Callback<moveToNew>(scene.bloodBottle, scene, "ActivatePointerOnBloodBottle");
        slide.MoveToFlag = slide.freezYpos = true;
        slide.xPos = 1.5f;
        slide.time = 1f;
        Box("SamplePointer", 0, 0.5f, scene.bloodBottle, false, 0.5f, 0.5f);
        // The sample's blood shrinks once, to a y scale of 0.5, after a script enables it.
        ScaleUpDown drain = Sprite("SampleBlood", 0, 0, scene.bloodBottle).Add<ScaleUpDown>();
        drain.ScaleToOnceFlag = true;
        drain.xScale = 1;
        drain.yScale = 0.5f;
        drain.time = 0.5f;
        drain.enabled = false;

        scene.Dropper = Draggable("Dropper", -1, -4.2f, null, scene, scene.bloodBottle.transform.GetChild(0).gameObject, "dropperCWBloodBottlePointer").gameObject;
        // The blood in the dropper grows in and then calls MoveBloodBottleOut.
        Grow(Sprite("DropperBlood", 0, 0, scene.Dropper, false), scene, "MoveBloodBottleOut");
        // Once enabled, the dropper moves to (0.5, -1.5) in 1 second and then calls
        // activateGlassPlate.
        moveToNew carry = Callback<moveToNew>(scene.Dropper, scene, "activateGlassPlate");
        carry.MoveToFlag = true;
        carry.xPos = 0.5f;
        carry.yPos = -1.5f;
        carry.time = 1f;
        carry.enabled = false;

        scene.Microscope = Sprite("Microscope", -1.5f, 1, null, false);
        scene.Microscope.Add<AudioSource>();
        GameObject target = Box("MicroscopeTarget", 0, 0, scene.Microscope, true, 0.5f, 0.5f);
        // The glass plate starts inactive with its collider off, so it cannot be dragged until the
        // scene brings it in.
        scene.glassPlate = Draggable("GlassPlate", 1.4f, -3, null, scene, target, "GlassPlateCWMicroscope").gameObject;
        scene.glassPlate.SetActive(false);
        scene.glassPlate.GetComponent<BoxCollider>().enabled = false;
        ScaleUpDownNew pulse = scene.glassPlate.Add<ScaleUpDownNew>();
        pulse.ScaleToFlag = true;
        pulse.xScale = pulse.yScale = 1.1f;
        pulse.time = 0.5f;
        pulse.enabled = false;
        // The smear grows in and then calls MoveDropperOut.
        Grow(Sprite("Smear", 0, 0, scene.glassPlate, false), scene, "MoveDropperOut");
        Box("PlateTarget", 0, 0, scene.glassPlate, true, 0.5f, 0.5f);
        scene.hand = Sprite("Hand", -1, 0, null, false);
        scene.hand.Add<FadeInOutNew>().alphaRate = 0.02f;
    }

    static void BloodReport()
    {
        BloodReportController report = Obj("BloodReport").Add<BloodReportController>();
        // DoneBtn starts hidden, while the recommend popup starts active because Obj defaults to
        // active.
        report.doneButton = Button("DoneBtn", report, "Done", 0, -3, null, false);
        report.recommendInjectionPopUp = Obj("RecommendPopUp");
        Button("OkBtn", report, "Ok", 0, -1, report.recommendInjectionPopUp);
    }
}

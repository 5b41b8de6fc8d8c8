// Stage 1 scenes: the 2D Toolkit check-up and the canvas check-up.
using UnityEngine;

static partial class Scenes
{
    /// <summary>
    /// Builds an inactive, unparented object at (x, y) with a 0.5 by 0.5 BoxCollider. Each tool in
    /// CheckUp gets one as its Pointer field.
    /// </summary>
    static GameObject Pointer(string name, float x = 0, float y = 0)
    {
        return Box(name, x, y, null, false, 0.5f, 0.5f);
    }

    /// <summary>
    /// Puts a sprite on the tray row at y -4.2 and adds a MeshRenderer, an AudioSource and a
    /// ScaleTo that pulses between 0.9 and 1.1 at speed 0.004. The drag script T is added last and
    /// returned, so the caller can fill in its fields.
    /// </summary>
    static T Tool<T>(string name, float x = 0, float y = -4.2f) where T : Component
    {
        GameObject go = Sprite(name, x, y);
        go.Add<MeshRenderer>();
        go.Add<AudioSource>();
        ScaleTo pulse = go.Add<ScaleTo>();
        pulse.ScaleUp = 1.1f;
        pulse.ScaleDown = 0.9f;
        pulse.Speed = 0.004f;
        return go.Add<T>();
    }

    /// <summary>
    /// Child i-1 of the returned "Patients" parent is "Patient" + i. Stage and CheckUpCanvas depend
    /// on this order when they use GetChild. Every patient starts inactive, with an active "Sleeve"
    /// child and an inactive "Busy" child. A count of 0 leaves only the empty parent.
    /// </summary>
    static GameObject Patients(int count = 4)
    {
        GameObject patients = Obj("Patients", 0, 0.5f);
        for (int i = 1; i <= count; i++)
        {
            GameObject patient = Sprite("Patient" + i, 0, 0, patients, false);
            Sprite("Sleeve", 0, 0, patient);
            Sprite("Busy", 0, 0, patient, false);
        }
        return patients;
    }

    /// <summary>
    /// The tools form a chain in which each tool's field holds the next tool's object: thermometer
    /// to cuff, cuff to spray, spray to syringe, syringe to mask, mask to oximeter. A tool must
    /// already exist before the one before it can point to it. All tools share one stars object and
    /// one sad face.
    /// </summary>
    static void CheckUp()
    {
        CheckUpScript scene = Obj("CheckUp").Add<CheckUpScript>();
        // Chracters holds the Patients parent itself, not an array. The mask and the oximeter are
        // later given this same object.
        scene.Chracters = Patients();
        scene.HappyFace = Sprite("HappyFace", 0, 1.5f, null, false);
        GameObject sad = Sprite("SadFace", 0, 1.5f, null, false);
        GameObject stars = Sprite("Stars", 0, 0, null, false);
        scene.Masks = Obj("Masks", 0, 1);
        Box("Mask1", -0.5f, 0, scene.Masks);
        Box("Mask2", 0.5f, 0, scene.Masks);
        scene.Story = Sprite("Story");
        Button("StoryBtn", scene, "ShowAd", 0, -1, scene.Story);
        Button("BackBtn", scene, "ShowPopup", -2.7f, 3.5f);
        scene.PopUp = Obj("PopUp", 0, 0, null, false);
        Button("YesBtn", scene, "onBackClick", 0, -1, scene.PopUp);

        DragThermometer thermometer = Tool<DragThermometer>("Thermometer");
        // Text takes no active flag, so the reading is turned off after it has been built.
        Text("Reading", "", 0, 0.5f, thermometer.gameObject).gameObject.SetActive(false);
        Sprite("Mercury", 0, 0, thermometer.gameObject, false);
        Sprite("ThermometerHeld", 0, 0, thermometer.gameObject, false);
        thermometer.Pointer = Pointer("ThermoPointer", -1.08f, 0.82f);
        thermometer.StarParticle = stars;
        thermometer.SadFace = sad;
        thermometer.HappyFace = scene.HappyFace;

        // The cuff starts at x 5, like every tool after the thermometer, instead of at the
        // thermometer's x of 0.
        DragBpMachine cuff = Tool<DragBpMachine>("BpCuff", 5);
        thermometer.StethoScop = cuff.gameObject;
        cuff.BpMachine = Sprite("BpGauge", 1.5f, 1.5f, null, false);
        Sprite("BpNeedle", 0, 0, cuff.BpMachine);
        Button("BpPump", cuff, "ShowBpAnim", 0, -1, cuff.BpMachine);
        cuff.Pointer = Pointer("BpPointer");
        cuff.StarParticle = stars;

        DragSpray spray = Tool<DragSpray>("Spray", 5);
        cuff.Cotton = spray.gameObject;
        spray.SprayAfterPick = Box("SprayHeld", 0, 0, spray.gameObject, false);
        spray.SprayAfterPick.Add<AudioSource>();
        spray.SprayEffect = Box("SprayMist", -2.84f, -1.56f);
        spray.SprayEffect.Add<tk2dSprite>().color = new Color(1, 1, 1, 0);
        spray.Pointer = Pointer("SprayPointer");
        spray.SprayBar = Obj("SprayBar", 2.5f, 0, null, false);
        // The fill's y scale starts at 0, so the spray bar starts empty.
        Sprite("SprayFill", 0, 0, spray.SprayBar).transform.localScale = new Vector3(1, 0, 1);
        spray.StarParticle = stars;

        DragInjection syringe = Tool<DragInjection>("Syringe", 5);
        spray.Injection = syringe.gameObject;
        syringe.InjectionCollider = Box("SyringeTip", 0, 0, syringe.gameObject, true, 0.3f, 0.3f);
        syringe.Pullar = Sprite("Plunger", 0.3f, 0, syringe.gameObject);
        syringe.Filler = Sprite("Fill", 0, 0, syringe.gameObject);
        syringe.Pointer = Pointer("SyringePointer");
        syringe.DetEffect = spray.SprayEffect;
        syringe.HappyFace = scene.HappyFace;
        syringe.SadFace = sad;
        syringe.StarParticle = stars;

        DragMask mask = Tool<DragMask>("OxyMask", 5);
        syringe.Mask = mask.gameObject;
        mask.MaskCollider = Box("MaskEdge", 0, 0, mask.gameObject, true, 0.3f, 0.3f);
        mask.Pointer = Pointer("MaskPointer");
        mask.Steam = Sprite("Steam", 0, 0.5f, null, false);
        mask.StarParticle = stars;
        mask.Characters = scene.Chracters;
        mask.HappyFace = scene.HappyFace;
        mask.SadFace = sad;

        OxiScript oximeter = Tool<OxiScript>("Oximeter", 5);
        mask.OxyMachine = oximeter.gameObject;
        oximeter.OxiScreen = Obj("OxiScreen", -1.76f, -2.5f);
        Sprite("OxiReading", 0, 0, oximeter.OxiScreen, false);
        Sprite("OxiFrame", 0, 0, oximeter.OxiScreen);
        Sprite("OxiGlow", 0, 0, oximeter.OxiScreen, false);
        oximeter.OxiMask = mask.gameObject;
        oximeter.Baloons = Sprite("Balloons", 0, 2, null, false);
        // NextBtn sends onNextClick to the scene object, not to the oximeter. The oximeter only
        // keeps the button so it can show it.
        oximeter.NextButton = Button("NextBtn", scene, "onNextClick", 5, -3);
        oximeter.HappyFace = scene.HappyFace;
        oximeter.Characters = scene.Chracters;
        oximeter.SadFace = sad;
        oximeter.Steam = mask.Steam;
        oximeter.StarParticles = stars;
    }
}

static partial class Scenes
{
    // A UI Button whose onClick calls the controller's method, as a persistent listener would.
    static GameObject UIButton(string name, Behaviour target, string method, float x, float y, GameObject parent, bool active = true)
    {
        GameObject go = Obj(name, x, y, parent, active);
        // Each click passes null as the value, where a tk2dButton passes itself. The method is
        // looked up by name through Engine.Call.
        go.Add<UnityEngine.UI.Button>().onClick.AddListener(() => Engine.Call(target, method, null));
        return go;
    }

    /// <summary>
    /// Adds a clip named state of the given length that leads on to next. When next is given, a
    /// clip of 1 second by that name is also added. For example, "Temperature" runs for 2 seconds,
    /// then "finishThermaAni" for 1 second. Passing enabled as false leaves the Animator off until
    /// a script turns it on.
    /// </summary>
    static Animator Animated(GameObject go, bool enabled, string state, float length, string next)
    {
        Animator animator = go.Add<Animator>().AddClip(state, length, next);
        if (next != null) animator.AddClip(next, 1f, null);
        animator.enabled = enabled;
        return animator;
    }

    /// <summary>
    /// Adds a BoxCollider2D and the script T, then sets T's public field "checkupSceneObjects" to
    /// the controller by reflection. If T has no field by that name, GetField returns null and the
    /// SetValue call throws.
    /// </summary>
    static T Touching<T>(GameObject go, checkupController controller) where T : Component
    {
        go.Add<BoxCollider2D>();
        T script = go.Add<T>();
        typeof(T).GetField("checkupSceneObjects").SetValue(script, controller);
        return script;
    }

    /// <summary>
    /// Gives a 0.5 by 0.5 BoxCollider2D to the positions that the tools are dragged onto.
    /// </summary>
    static GameObject Target2D(string name, float x, float y, GameObject parent, bool active)
    {
        GameObject go = Obj(name, x, y, parent, active);
        go.Add<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        return go;
    }

    /// <summary>
    /// This is the canvas version of the check-up. It uses checkupController, UI Buttons and 2D
    /// colliders instead of tk2d buttons, and every button calls a method of c by name. Of the tool
    /// buttons, only the thermometer starts active; the others are built inactive for the
    /// controller to reveal.
    /// </summary>
    static void CheckUpCanvas()
    {
        // The RectTransform is passed to the constructor, so the object gets one instead of a
        // plain Transform.
        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        canvas.Add<Canvas>().worldCamera = Camera.main;
        checkupController c = canvas.Add<checkupController>();
        c.myCanvas = canvas.GetComponent<Canvas>();
        GameObject patients = Patients();
        // The size is fixed at 4 to match the default count in Patients(). A smaller patient count
        // would make GetChild(i) fail.
        c.characters = new GameObject[4];
        for (int i = 0; i < 4; i++) c.characters[i] = patients.transform.GetChild(i).gameObject;
        c.nextBtn = UIButton("NextBtn", c, "changeScene", 2.5f, -3, canvas, false);
        UIButton("BackBtn", c, "PreviousScene", -2.7f, 3.5f, canvas);
        c.balloons = Sprite("Balloons", 0, 2, canvas, false);
        c.StarParticles = Sprite("Stars", 0, 0, canvas, false);
        c.ToolPosition = Obj("ToolPosition", 0, -3, canvas);
        GameObject mouth = Target2D("Mouth", 0, 1, canvas, true);
        // The thermometer and the oxygen tool share the mouth as their target, and it is tagged
        // "termaC".
        mouth.tag = "termaC";
        c.thermaPosition = c.oxyPosition = mouth;

        // thermaAnimator holds the button's GameObject. Animated and Touching then add the
        // Animator and the collider script to that same object.
        c.thermaAnimator = UIButton("Thermometer", c, "termaButton", -2, -4.2f, canvas);
        Animated(c.thermaAnimator, true, "ThermometerIdle", 1f, null);
        Touching<thermaColider>(c.thermaAnimator, c);
        c.temprature = Sprite("Temperature", 1, 1, canvas, false);
        Animated(c.temprature, true, "Temperature", 2f, "finishThermaAni");
        // This is set so that the first tool can be pressed as soon as the scene starts.
        c.thermaPressable = true;

        c.stethoBtn = UIButton("StethoBtn", c, "stethoButton", -1, -4.2f, canvas, false);
        c.stethoWire = Sprite("Stethoscope", 0, -3, canvas, false);
        Touching<stethoColider>(c.stethoWire, c);
        c.stethoPosition = Target2D("stethoPointer", 0, 0, canvas, false);
        c.ecgMachine = Sprite("EcgMachine", 2, 2, canvas, false);
        c.ecgMachineBack = Sprite("EcgMachineBack", 2, 2, canvas, false);
        c.ecgCurrent = Sprite("EcgCurrent", 2, 2, canvas, false);
        c.ecgCurrent.Add<AudioSource>();
        Animated(c.ecgCurrent, false, "EcgCurrent", 3f, "currentFinish");

        c.bpBtn = UIButton("BpBtn", c, "bpButton", 0, -4.2f, canvas, false);
        c.bpMachine = Sprite("BpMachine", 1.5f, 1, canvas, false);
        c.bpNeedle = Sprite("BpNeedle", 0, 0, c.bpMachine);
        Animated(c.bpNeedle, false, "BpNeedle", 2f, "needleAniFinish");
        c.bpPump = UIButton("BpPump", c, "bpPumpButton", 0, -1, c.bpMachine);
        Animated(c.bpPump, false, "BpPump", 2f, null);
        Sprite("BpDial", 0, 0, c.bpMachine);
        Sprite("PumpHint", 0, -1, c.bpMachine);

        c.dripBtn = UIButton("DripBtn", c, "dripButton", 1, -4.2f, canvas, false);
        Animated(c.dripBtn, true, "DripIdle", 1f, null);
        Touching<dripColider>(c.dripBtn, c);
        // One object serves as both the drip pointer and the drip position.
        c.dripPointer = c.dripPosition = Target2D("dripPointer", -2, 1, canvas, false);
        c.dripBottleStand = Sprite("DripStand", -2, 1, canvas, false);

        c.oxyBtn = UIButton("OxyBtn", c, "oxyButton", 2, -4.2f, canvas, false);
        Animated(c.oxyBtn, true, "OxyIdle", 1f, null);
        Touching<oxyColider>(c.oxyBtn, c);
        c.oxyCylinder = Sprite("OxyCylinder", 2, 0, canvas, false);
        c.CylinderNeedle = Sprite("CylinderNeedle", 0, 0.5f, c.oxyCylinder);
        Animated(c.CylinderNeedle, false, "CylinderNeedle", 1f, null);
        c.oxySteam = Sprite("OxySteam", 0, 0.5f, canvas, false);
        Animated(c.oxySteam, true, "OxySteam", 3f, "OxyAniFinish");

        c.injBtn = UIButton("InjBtn", c, "injButton", 0, -4.2f, canvas, false);
        c.injection = UIButton("Syringe", c, "injectionGpTool", 0, -2, canvas, false);
        c.injection.Add<AudioSource>();
        // The syringe carries two separate 2-second clips, "injectionFilling" and
        // "injectionPerforming", and neither leads on to another clip.
        Animated(c.injection, false, "injectionFilling", 2f, null).AddClip("injectionPerforming", 2f, null);
        Touching<InjectionColider>(c.injection, c);
        c.fluidBottle = Sprite("FluidBottle", 1, -2, canvas, false);
        c.fluidInBottle = Sprite("FluidInBottle", 0, 0, c.fluidBottle);
        Animated(c.fluidInBottle, false, "FluidInBottle", 2f, "injAniFinish");
        c.injPointer = Target2D("injectionPointer", 1, 0, canvas, false);
    }
}

// Stage 1 scenes: the 2D Toolkit check-up and the canvas check-up.
using UnityEngine;

static partial class Scenes
{
    static GameObject Pointer(string name, float x = 0, float y = 0)
    {
        return Box(name, x, y, null, false, 0.5f, 0.5f);
    }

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

    static void CheckUp()
    {
        CheckUpScript scene = Obj("CheckUp").Add<CheckUpScript>();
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
        Text("Reading", "", 0, 0.5f, thermometer.gameObject).gameObject.SetActive(false);
        Sprite("Mercury", 0, 0, thermometer.gameObject, false);
        Sprite("ThermometerHeld", 0, 0, thermometer.gameObject, false);
        thermometer.Pointer = Pointer("ThermoPointer", -1.08f, 0.82f);
        thermometer.StethoScop = Sprite("Stethoscope", 5, -4.2f);
        thermometer.StarParticle = stars;
        thermometer.SadFace = sad;
        thermometer.HappyFace = scene.HappyFace;

        DragBpMachine cuff = Tool<DragBpMachine>("BpCuff");
        cuff.BpMachine = Sprite("BpGauge", 1.5f, 1.5f, null, false);
        Sprite("BpNeedle", 0, 0, cuff.BpMachine);
        Button("BpPump", cuff, "ShowBpAnim", 0, -1, cuff.BpMachine);
        cuff.Cotton = Sprite("Cotton", 5, -4.2f);
        cuff.Pointer = Pointer("BpPointer");
        cuff.StarParticle = stars;

        DragSpray spray = Tool<DragSpray>("Spray");
        spray.SprayAfterPick = Box("SprayHeld", 0, 0, spray.gameObject, false);
        spray.SprayAfterPick.Add<AudioSource>();
        spray.SprayEffect = Box("SprayMist", -2.84f, -1.56f);
        spray.SprayEffect.Add<tk2dSprite>().color = new Color(1, 1, 1, 0);
        spray.Pointer = Pointer("SprayPointer");
        spray.SprayBar = Obj("SprayBar", 2.5f, 0, null, false);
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
        oximeter.NextButton = Button("NextBtn", scene, "onNextClick", 5, -3);
        oximeter.HappyFace = scene.HappyFace;
        oximeter.Characters = scene.Chracters;
        oximeter.SadFace = sad;
        oximeter.Steam = mask.Steam;
        oximeter.StarParticles = stars;
    }
}

// The build's scene list and each scene's objects, built in code as the scene files would hold
// them: names, positions, fields filled as the inspector would, buttons wired to their methods.
using System;
using UnityEngine;

static partial class Scenes
{
    /// <summary>
    /// A scene's index in this array is its build index, so Engine.RequestLoad(0) opens
    /// PrivacyPolicy. Each name must match a static non-public method of Scenes, because Build
    /// looks the method up by name.
    /// </summary>
    internal static readonly string[] Order = { "PrivacyPolicy", "MainMenu", "CharSelection", "StageSelection", "CheckUp", "DrawBlood", "BloodTest", "BloodReport", "Injection", "Last", "CheckUpCanvas" };

    /// <summary>
    /// Every scene starts with a fresh "Main Camera" tagged "MainCamera", so Camera.main and
    /// GameObject.Find("Main Camera") work in the scene method. If no method has the scene's name,
    /// GetMethod returns null and Invoke throws.
    /// </summary>
    internal static void Build(string scene)
    {
        GameObject camera = Obj("Main Camera");
        camera.tag = "MainCamera";
        camera.Add<Camera>();
        typeof(Scenes).GetMethod(scene, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
    }

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the local position, so x and y are measured from the parent.
        // The active state is applied last.
        if (parent != null) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static T Add<T>(this GameObject go) where T : Component { return go.AddComponent<T>(); }

    static GameObject Sprite(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true, string sprite = "")
    {
        GameObject go = Obj(name, x, y, parent, active);
        // The sprite name defaults to an empty string, and Show leaves an empty name out.
        go.Add<tk2dSprite>().spriteName = sprite;
        return go;
    }

    static tk2dTextMesh Text(string name, string text, float x = 0, float y = 0, GameObject parent = null)
    {
        tk2dTextMesh mesh = Obj(name, x, y, parent).Add<tk2dTextMesh>();
        mesh.text = text;
        return mesh;
    }

    static GameObject Box(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true, float w = 1, float h = 1)
    {
        GameObject go = Obj(name, x, y, parent, active);
        // The collider is w by h on screen and 1 deep. It is what makes the object pressable for
        // Program.
        go.Add<BoxCollider>().size = new Vector3(w, h, 1);
        return go;
    }

    // A tk2dButton sending its message to the controller's object, with itself as the value.
    static GameObject Button(string name, Component target, string method, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        GameObject go = Box(name, x, y, parent, active);
        tk2dButton button = go.Add<tk2dButton>();
        button.targetObject = target.gameObject;
        button.messageName = method;
        return go;
    }

    /// <summary>
    /// Makes sprites named prefix1 to prefix + count, all inactive unless active is passed as true.
    /// </summary>
    static GameObject[] Children(GameObject parent, string prefix, int count, bool active = false)
    {
        GameObject[] children = new GameObject[count];
        for (int i = 0; i < count; i++) children[i] = Sprite(prefix + (i + 1), 0, 0, parent, active);
        return children;
    }

    static void PrivacyPolicy()
    {
        PrivacyPolicyScript policy = Obj("PrivacyPolicy").Add<PrivacyPolicyScript>();
        policy.Panel = Obj("Panel");
        Button("AcceptBtn", policy, "AcceptPolicy", 0, -2, policy.Panel);
        Button("ReadMoreBtn", policy, "readMore", 0, -3, policy.Panel);
    }

    static void MainMenu()
    {
        MainMenu menu = Obj("MainMenu").Add<MainMenu>();
        Button("PlayBtn", menu, "Play", 0, 0);
        Button("RateUsBtn", menu, "RateUs", -1.5f, -2);
        Button("MoreFunBtn", menu, "MoreFun", 1.5f, -2);
        // The hint sprite is named "tapToPlay" and blinks through BlinkEffect.
        Sprite("Hint", 0, 1, null, true, "tapToPlay").Add<BlinkEffect>();
        menu.exitMenu = Obj("ExitMenu", 0, 0, null, false);
        Button("YesBtn", menu, "YesExit", -1, -1, menu.exitMenu);
        Button("NoBtn", menu, "NoExit", 1, -1, menu.exitMenu);
        // Only MainMenu builds the kept objects.
        KeptObjects();
    }

    // The banner and the rank and profile bar that stay across scenes.
    static void KeptObjects()
    {
        GameObject box = Obj("SceneBox", 0, 3.8f);
        box.Add<DontDestoryObjectPopUp>();
        box.Add<Animator>().AddClip("BannerAnim", 1f, null);
        Text("Title", "", 0, 0, box);

        GameObject bar = Obj("Tk2dMenuFinal");
        bar.Add<DontDestoryObject>();
        AvatarandLevelScript rank = bar.Add<AvatarandLevelScript>();
        AvatarLevelScript profile = bar.Add<AvatarLevelScript>();
        rank.Rank = Text("Rank", "Rookie", 1, 4.6f, bar);
        rank.LevelAchieved = Text("LevelAchieved", "1", 2, 4.6f, bar);
        rank.TargetLevel = Text("TargetLevel", "32", 2.6f, 4.6f, bar);
        Button("RankBtn", rank, "ShowRankingPopup", 1.5f, 4.2f, bar);
        rank.PopUp = Obj("RankingPopUp", 0, 0, bar, false);
        rank.Contents = Obj("Contents", 0, 0, rank.PopUp);
        rank.Badges = Obj("Badges", 0, 0, rank.Contents);
        // The nine badges start hidden. The nine grey backgrounds start shown and are stored on
        // the rank script.
        Children(rank.Badges, "Badge", 9);
        rank.GreyBackGrounds = Children(rank.Contents, "GreyBackGround", 9, true);
        Button("CrossBtn", rank, "onCrossClick", 2.5f, 3, rank.PopUp);
        rank.LevelUp = Obj("LevelUp", 0, 0, bar, false);
        rank.LevelBadges = Obj("LevelBadges", 0, 0, rank.LevelUp);
        Children(rank.LevelBadges, "LevelBadge", 9);

        profile.DP_inGame = Sprite("DP", -2.7f, 4.6f, bar, true, "avatar");
        profile.Name_InGame = Text("PlayerName", "Doctor", -1.6f, 4.6f, bar);
        Button("ProfileBtn", profile, "ShowPopUp", -2.2f, 4.2f, bar);
        profile.PopUp = Obj("ProfilePopUp", 0, 0, bar, false);
        // The rank script is given the profile popup as well.
        rank.Profile = profile.PopUp;
        Obj("ProfilePanel", 0, 0, profile.PopUp).Add<Animator>().AddClip("PopUpAnim", 0.3f, null);
        profile.Dp_Preview = Sprite("DPPreview", 0, 2.5f, profile.PopUp, true, "avatar");
        profile.Name_Preview = Text("NamePreview", "Doctor", 0, 1.5f, profile.PopUp);
        profile.Avatars = Obj("Avatars", 0, 0, profile.PopUp);
        // The six avatar slots form a 3 by 2 grid: i % 3 - 1 gives x values of -1, 0 and 1, and
        // -(i / 3) gives y values of 0 and -1. For example, slot 4 is at (0, -1). Each slot is a
        // box named by its index that sends ChangeDP to the bar.
        for (int i = 0; i < 6; i++)
        {
            Sprite("Marker" + i, i % 3 - 1, -(i / 3), profile.Avatars, false);
            tk2dUIItem item = Box(i.ToString(), i % 3 - 1, -(i / 3), profile.PopUp).Add<tk2dUIItem>();
            item.targetObject = bar;
            item.messageName = "ChangeDP";
        }
        Button("EditNameBtn", profile, "EditName", 1.5f, 1.5f, profile.PopUp);
        Button("DoneBtn", profile, "HidePopUp", 0, -2.5f, profile.PopUp);
        profile.PopUp_Wall = Obj("ProfileWall", 0, 0, bar, false);
        profile.RewardPopUp = Obj("RewardPopUp", 0, 0, bar, false);
        profile.LevelUpPopUp = Obj("LevelUpPopUp", 0, 0, bar, false);
    }

    static void CharSelection()
    {
        charSelection select = Obj("CharSelection").Add<charSelection>();
        select.MyScroller = Obj("Scroller");
        // The buttons are named "1" to "4" and are placed 1.5 apart at x -2.25, -0.75, 0.75 and
        // 2.25.
        for (int i = 1; i <= 4; i++) Button(i.ToString(), select, "onCharacterClick", -2.25f + 1.5f * (i - 1), 0, select.MyScroller);
        Button("BackBtn", select, "ShowPopup", -2.5f, -4.3f);
        select.PopUp = Obj("PopUp", 0, 0, null, false);
        Button("YesBtn", select, "onBackClick", 0, -1, select.PopUp);
    }

    static void StageSelection()
    {
        StageSelection map = Obj("StageSelection").Add<StageSelection>();
        map.levels = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // The seven levels are laid out three per row: x = -2 + (i % 3) * 2 and y = 2.5 - (i /
            // 3) * 2. For example, level 5 (i = 4) is at (0, 0.5) and level 7 is at (-2, -1.5).
            // Each level gets its own tk2dSprite and hidden Open and Lock children.
            map.levels[i] = Button((i + 1).ToString(), map, "StartMission", -2 + i % 3 * 2, 2.5f - i / 3 * 2);
            map.levels[i].Add<tk2dSprite>();
            Sprite("Open", 0, 0, map.levels[i], false);
            Sprite("Lock", 0, 0, map.levels[i], false);
        }
        Button("BackBtn", map, "ShowPopup", -2.5f, -4.3f);
        map.PopUp = Obj("PopUp", 0, 0, null, false);
        Button("YesBtn", map, "changeScene", 0, -1, map.PopUp);
    }
}

// The scenes that the scripts load by name, built in code as the engine would load them. Each script
// sits on the object its fields suggest, its public fields are wired to objects named after them,
// and the art is a blank placeholder.
using LHToolkit;
using LHToolkit.Misc;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // Keys are the names a script passes to Application.LoadLevel; a name missing here makes
        // LoadScene throw KeyNotFoundException at the end of that frame.
        Engine.Scenes["StartMenu"] = BuildStartMenu;
        Engine.Scenes["StartSceneAnimation"] = BuildStartSceneAnimation;
        Engine.Scenes["main"] = BuildMain;
        Engine.Scenes["CaughtScene"] = BuildCaughtScene;
        Engine.Scenes["GameEndScene"] = BuildGameEndScene;
    }

    static void BuildStartMenu()
    {
        MakeCamera("Main Camera", 0, 1, -10);
        GameObject ads = MakeObject("Adds");
        ads.AddComponent<Adds>();
        ads.AddComponent<StartAppBackPlugin>();
        MakeObject("StartMenu").AddComponent<StartMenu>();
        // The two rects, y 320 to 380 and 220 to 280, do not overlap, so a press at either centre,
        // (400, 350) or (400, 250), lies in that button's rect only.
        MakeButton("StartBTN", 320, "StartBTN");
        MakeButton("ExitBTN", 220, "ExitBTN");
    }

    static void BuildStartSceneAnimation()
    {
        MakeCamera("Main Camera", 0, 1, -10);
        var menu = MakeObject("CallMainMenu").AddComponent<CallMainMenu>();
        menu.UpperImage = MakeShape("UpperImage", -0.45f, 0, 1.5f);
        menu.LowerImage = MakeShape("LowerImage", -0.38f, 0, 1.5f);
        menu.Stbutton = MakeButton("Stbutton", 320);
        menu.Exitbtn = MakeButton("Exitbtn", 220);
        // Set to Loading... so Printout lists it from the first frame; a text left empty is
        // skipped.
        menu.t = MakeText("t", "Loading...");
        GameObject soldier = MakeShape("ArmyMen", -12, 0, 8);
        soldier.AddComponent<Animation>();
        // AnimatedArmy is pointed at the very object it sits on, which also carries the Animation.
        soldier.AddComponent<AnimatedArmy>().ArmyMen = soldier;
    }

    static void BuildMain()
    {
        // All four cameras are tagged MainCamera by MakeCamera; the three wire cameras share one
        // position at (-12, 3, 2).
        Camera mainCamera = MakeCamera("cameraObject1", 0, 1, 0.6f);
        Camera easyCamera = MakeCamera("EasyWireCamera", -12, 3, 2);
        Camera mediumCamera = MakeCamera("MediumWireCamera", -12, 3, 2);
        Camera hardCamera = MakeCamera("HardWireCamera", -12, 3, 2);
        GameObject player = MakeShape("Player", 0, 1, 2);
        player.AddComponent<Animation>();
        GameObject cage = MakeShape("Cage", 0, 1, 2);
        cage.AddComponent<Animation>();
        // One door object, handed to both ControllButton and MoveLocker, so both scripts hold the
        // same door.
        GameObject door = MakeShape("LockDoor1", -14, 2, 6);
        door.AddComponent<Animation>();

        // He starts just past where he can see the cage, walking away from it.
        GameObject soldier = MakeShape("ArmyMen", 3.2f, 0, 8);
        soldier.AddComponent<Animation>();
        soldier.AddComponent<AudioSource>();
        var army = soldier.AddComponent<MoveArmy>();
        army.ArmyMen = soldier;
        army.ArmyMenspeed = 0.8f;
        army.yrotat = 1;
        army.aClip = new AnimationClip { name = "Take 001" };
        army.LifeLine1 = MakeObject("LifeLine1").AddComponent<Image>();
        army.LightRed = MakeObject("LightRed").AddComponent<Image>();
        army.Health1 = MakeMaterial("Health1");
        army.Health2 = MakeMaterial("Health2");
        army.Health3 = MakeMaterial("Health3");
        army.t = MakeText("t");
        army.Displaytime = MakeText("Displaytime");

        var controls = MakeObject("ControllButton").AddComponent<ControllButton>();
        controls.Player = player;
        controls.Cage = cage;
        controls.ArmyMen = soldier;
        controls.LockDoor1 = door;
        controls.scbar = MakeObject("scbar").AddComponent<Scrollbar>();
        controls.PopUptext = MakeText("PopUptext");
        // The three panels are made alike at (-14, 3, 6); any active one solves itself on a press,
        // so two active together both solve on one tap.
        controls.LHEasyLook = MakePanel("LHEasyLook");
        controls.LHMediamLock = MakePanel("LHMediamLock");
        controls.LHHardLock = MakePanel("LHHardLock");
        controls.cameraObject1 = mainCamera;
        controls.EasyWireCamera = easyCamera;
        controls.MediumWireCamera = mediumCamera;
        controls.HardWireCamera = hardCamera;

        var locker = MakeObject("MoveLocker").AddComponent<MoveLocker>();
        // Four rings in a row along x from -4 to -1, all at y 5 and z -20, and turned 90 degrees
        // about z by MakeRing.
        locker.Lock1 = MakeRing("Lock1", -4);
        locker.Lock2 = MakeRing("Lock2", -3);
        locker.Lock3 = MakeRing("Lock3", -2);
        locker.Lock4 = MakeRing("Lock4", -1);
        locker.LockDoor1 = door;
        locker.LockBar = MakeShape("LockBar", -12.8f, 5, -20);
        // A second object named Displaytime; Game.Find returns MoveArmy's, made first, so this one
        // shows only in Printout.
        locker.Displaytime = MakeText("Displaytime");
        locker.WarnText = MakeText("WarnText");
        locker.PopupText = MakeText("PopupText");
        locker.EasyWireCamera = easyCamera;
        locker.MediumWireCamera = mediumCamera;
        locker.HardWireCamera = hardCamera;

        // Sits two units along x from the door at (-14, 2, 6).
        MakeShape("LHPlayer", -12, 2, 6).AddComponent<LHPlayer>();
    }

    static void BuildCaughtScene()
    {
        MakeCamera("Main Camera", 0, 0, -10);
        var images = MakeObject("MoveImages").AddComponent<MoveImages>();
        images.MidImage = MakeShape("MidImage", 0, 0.9f, 1);
        images.MidImage.AddComponent<AudioSource>();
        images.nextback2 = MakeMaterial("nextback2");
        images.lastmat = MakeMaterial("lastmat");
        // The upper and lower images start 12 units above and below the middle image, at z -0.5,
        // nearer the camera at z -10 than the middle image at z 1.
        images.UpperImage = MakeShape("UpperImage", 0, 12, -0.5f);
        images.LowerImage = MakeShape("LowerImage", 0, -12, -0.5f);
        images.Line = MakeShape("Line");
        // Scaled to a strip 30 wide and 0.1 high.
        images.Line.transform.localScale = new Vector3(30, 0.1f, 1);
        images.Armor = MakeShape("Armor");
        images.redArmor = MakeMaterial("redArmor");
        images.Health = MakeShape("Health");
        images.redhealth = MakeMaterial("redhealth");
        images.time = MakeShape("time");
        images.redtime = MakeMaterial("redtime");
        images.target = MakeShape("target");
        images.redtarget = MakeMaterial("redtarget");
        // This scene has two objects named t, this one and EndCaught's, both showing Loading... so
        // Printout lists both.
        images.t = MakeText("t", "Loading...");

        var end = MakeObject("EndCaught").AddComponent<EndCaught>();
        end.btnPlayagain = MakeButton("btnPlayagain", 320);
        end.btnMainmenu = MakeButton("btnMainmenu", 220);
        end.health = MakeShape("health");
        end.map = MakeShape("map");
        end.t = MakeText("t", "Loading...");

        // Only moveSpeed is set on the splat; its shape sits at the origin.
        MakeShape("LHSplat").AddComponent<LHSplat>().moveSpeed = new Vector3(0, -0.5f, 0);
    }

    static void BuildGameEndScene()
    {
        MakeCamera("Main Camera", 0, 0, -10);
        // The same wiring as EndCaught in CaughtScene, on a script of its own, without the images.
        var end = MakeObject("endGameSuccessfully").AddComponent<endGameSuccessfully>();
        end.btnPlayagain = MakeButton("btnPlayagain", 320);
        end.btnMainmenu = MakeButton("btnMainmenu", 220);
        end.health = MakeShape("health");
        end.map = MakeShape("map");
        end.t = MakeText("t", "Loading...");
    }

    /// <summary>
    /// Position defaults to the origin; the name is what Game.Find and the printouts go by.
    /// </summary>
    static GameObject MakeObject(string name, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static Material MakeMaterial(string name) => new Material { name = name };

    /// <summary>
    /// A fresh material per shape, named like it, so no two shapes share one and Look can tell them
    /// apart.
    /// </summary>
    static GameObject MakeShape(string name, float x = 0, float y = 0, float z = 0)
    {
        GameObject o = MakeObject(name, x, y, z);
        o.AddComponent<Renderer>().material = MakeMaterial(name);
        return o;
    }

    // A button covers a part of the 800 x 600 screen, where a tap hits it.
    static GameObject MakeButton(string name, float screenY, string tag = "Untagged")
    {
        GameObject o = MakeShape(name);
        o.tag = tag;
        // Always 200 wide, from x 300 to 500, and 60 high from screenY; Game.Hold presses at (400,
        // screenY + 30).
        o.AddComponent<Collider>().rect = new Rect(300, screenY, 200, 60);
        return o;
    }

    static Text MakeText(string name, string text = "")
    {
        // Text defaults to empty, which Printout skips until a script fills it.
        var t = MakeObject(name).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Camera MakeCamera(string name, float x, float y, float z)
    {
        GameObject o = MakeObject(name, x, y, z);
        o.tag = "MainCamera";
        return o.AddComponent<Camera>();
    }

    static GameObject MakePanel(string name)
    {
        GameObject o = MakeShape(name, -14, 3, 6);
        o.AddComponent<LHPanelLock>();
        return o;
    }

    static GameObject MakeRing(string name, float x)
    {
        GameObject o = MakeShape(name, x, 5, -20);
        // Turned 90 degrees about z, which Look reports back as the euler angles.
        o.transform.eulerAngles = new Vector3(0, 0, 90);
        return o;
    }
}

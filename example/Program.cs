// Plays the engine's part for the scripts in src/: builds each scene of the build with the scripts' public
// fields set as the scene sets them, sends Awake, Start, Update and triggers, runs Invoke calls and scene
// loads, and reads one command a line from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // Game time of one frame at timeScale 1.
    const float Step = 0.1f;

    public static void Main() => Run(Console.In);

    /// <summary>
    /// Resets the build list, the quit flag and the time scale; PlayerPrefs and Time.now carry over
    /// from an earlier run.
    /// </summary>
    public static void Run(TextReader input)
    {
        // The position in this array is the build index: LoadScene(5) asks for Level1.2.
        SceneManager.scenes = new[] { "Preload", "NewMainMenu", "Loading", "World1", "Level1.1", "Level1.2", "Level1.3", "Level1.4", "Level1.5", "Level1.6" };
        Application.quit = false;
        Time.timeScale = 1f;
        SceneManager.LoadScene(0);
        Settle();
        // Settle, as the loop step, runs after every command, even one that failed; the loop stops
        // at end of input or after a script calls Application.Quit.
        for (string line; !Application.quit && (line = input.ReadLine()) != null; Settle())
        {
            // Catches errors of the command handling itself, such as an unknown command, a missing
            // argument or an inactive object name; a script's own exception is printed by Send
            // instead.
            try
            {
                Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot run \"" + line + "\": " + e.Message);
            }
        }
    }

    static void Execute(string[] words)
    {
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "frames":
                // A count of zero or less runs no frame.
                for (int n = int.Parse(words[1]); n > 0; n--)
                    Frame();
                return;
            case "enter":
            case "exit":
                string message = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                GameObject first = Active(words[1]), second = Active(words[2]);
                // For enter Car0 Finish, Car0's scripts get OnTriggerEnter with Finish's Collider,
                // then Finish's scripts get Car0's; an object without a Collider passes null.
                foreach ((GameObject self, GameObject other) in new[] { (first, second), (second, first) })
                    foreach (MonoBehaviour script in self.components.OfType<MonoBehaviour>())
                        Send(script, message, other.GetComponent<Collider>());
                return;
            case "show":
                // Lists inactive objects too; prefabs are outside the scene list and never appear.
                foreach (GameObject g in GameObject.scene)
                    Console.WriteLine(g.name + " [" + g.tag + "] " + (g.activeSelf ? "active" : "inactive") + (g.GetComponent<Text>() is Text t ? " \"" + t.text + "\"" : ""));
                foreach (KeyValuePair<string, object> pref in PlayerPrefs.values)
                    Console.WriteLine(pref.Key + " = " + pref.Value);
                return;
        }
        // A button: <Script>.<method> [argument]
        string[] call = words[0].Split('.');
        MonoBehaviour target = Scripts().FirstOrDefault(s => s.GetType().Name == call[0]);
        // GetMethod without flags finds public methods only; with no dot, the one word serves as
        // both script and method name, and the length check rejects it.
        MethodInfo method = target?.GetType().GetMethod(call[call.Length - 1]);
        if (call.Length != 2 || method == null)
            throw new ArgumentException("no such command, or no such script or method in this scene");
        // Every parameter gets the same word converted to its type; a method with parameters but
        // no argument throws here, and extra words are ignored.
        Send(target, method.Name, method.GetParameters().Select(p => Convert.ChangeType(words[1], p.ParameterType)).ToArray());
    }

    static GameObject Active(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    static MonoBehaviour[] Scripts() => UnityEngine.Object.FindObjectsOfType<MonoBehaviour>();

    // Calls a script's method by name, if it has one; what the method throws is printed, as the console shows it.
    static void Send(MonoBehaviour script, string name, params object[] arguments)
    {
        try
        {
            // The flags find private Awake, Start, Update and trigger methods too; a script
            // without the method is skipped.
            script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, arguments);
        }
        catch (TargetInvocationException e)
        {
            Exception thrown = e.InnerException;
            // Unwraps the reflection exception and cuts the stack trace at its first reflection
            // frame, so only the script's frames print; the run goes on.
            Console.WriteLine(thrown.GetType().Name + ": " + thrown.Message + "\n" + string.Join("\n", thrown.StackTrace.Split('\n').TakeWhile(l => !l.Contains(" System.Reflection."))));
        }
    }

    // Loads the scene asked for, then runs Awake and Start for the scripts of active objects that have not had them.
    static void Settle()
    {
        // Repeats because Awake and Start can activate objects, add scripts or ask for a scene; a
        // pass with no fresh script and no pending load ends it.
        for (bool busy = true; busy;)
        {
            if (SceneManager.pending is int index)
                Load(index);
            List<MonoBehaviour> fresh = Scripts().Where(s => !s.started).ToList();
            // awoken is set before the call, so an Awake that throws is not run again.
            foreach (MonoBehaviour script in fresh.Where(s => !s.awoken))
            {
                script.awoken = true;
                Send(script, "Awake");
            }
            // Skips scripts whose object an Awake of this pass deactivated; they get Start at a
            // later settle once they are active again.
            foreach (MonoBehaviour script in fresh.Where(s => s.gameObject.activeSelf))
            {
                script.started = true;
                Send(script, "Start");
            }
            busy = fresh.Count > 0 || SceneManager.pending != null;
        }
    }

    static void Frame()
    {
        Settle();
        Time.deltaTime = Step * Time.timeScale;
        // An Invoke(m, 1) made at time 0 is due at 1.0 and runs in the tenth frame at timeScale 1.
        Time.now += Time.deltaTime;
        foreach (MonoBehaviour script in Scripts())
            Send(script, "Update");
        // ToList takes a snapshot, so an Invoke made in a callback waits a frame; a load asked for
        // in Update happens only at the next Settle, so invokes due now still run on the old
        // scene's scripts.
        foreach (var due in MonoBehaviour.invokes.Where(i => i.time <= Time.now).ToList())
        {
            MonoBehaviour.invokes.Remove(due);
            // Skips an invoke whose object was destroyed.
            if (due.script)
                Send(due.script, due.method);
        }
    }

    static void Load(int index)
    {
        SceneManager.pending = null;
        // LoadLevel with an unknown name passes -1 and lands here; the current scene stays.
        if (index < 0 || index >= SceneManager.scenes.Length)
        {
            Console.WriteLine("no such scene in the build");
            return;
        }
        // Marked so that any reference still held to an old object or its components tests false.
        foreach (GameObject g in GameObject.scene)
            g.destroyed = true;
        GameObject.scene.Clear();
        // Invokes of the old scene never reach the new one.
        MonoBehaviour.invokes.Clear();
        SceneManager.current = index;
        Console.WriteLine("scene " + SceneManager.scenes[index] + " loaded");
        switch (SceneManager.scenes[index])
        {
            case "Preload":
                Add<PreloadScript>("Preload");
                break;
            case "Loading":
                Add<prelevel1>("Loading");
                break;
            case "NewMainMenu":
                BuildMenu();
                break;
            case "World1":
                Add<LevelSelectScript>("LevelSelect").loading = Add("Loading");
                for (int level = 2; level <= 6; level++)
                    Add("LockedLevel" + level);
                break;
            default:
                BuildLevel();
                break;
        }
    }

    static void BuildMenu()
    {
        CarSpawner garage = Add<CarSpawner>("Garage");
        Shop(garage, "Garage");
        garage.selectableVehicles = Enumerable.Range(0, 5).Select(i => Prefab("Car" + i)).ToArray();
        garage.enginespec = Add<Text>("EngineSpec");
        garage.gearspec = Add<Text>("GearSpec");
        garage.speedspec = Add<Text>("SpeedSpec");
        garage.garagbtn = Add("GarageButton");
        garage.spawner = Add("Spawner").transform;
        garage.spawner.position = new Vector3(0, 0, 5);
        // (0, 1, 0, 0) as x, y, z, w is a half turn about the vertical axis.
        garage.spawner.rotation = new Quaternion { y = 1 };
        Add<RCC_Camera>("Camera");
        Shop(Add<rims>("RimsShop"), "Rims").selectableRims = Items("Rims");
        Shop(Add<engine>("EngineShop"), "Engine").selectableRims = Items("Engine");
        TiresSelection tires = Add<TiresSelection>("Tires");
        tires.RightFront = Items("RightFront", false);
        tires.RightBack = Items("RightBack", false);
        tires.LeftFront = Items("LeftFront", false);
        tires.LeftBack = Items("LeftBack", false);
        Add<rimslistener>("RimsListener").tireselection = new[] { tires };
        Add<Purchaser>("Purchaser");
        Add<ShowAds>("Ads");
        Add<ItemLoader>("ItemLoader");
    }

    // The garage and both shops have these fields under the same names.
    static dynamic Shop(dynamic shop, string prefix)
    {
        shop.price = Add<Text>(prefix + "Price");
        shop.cash = Add<Text>(prefix + "Cash");
        shop.name = Add<Text>(prefix + "Name");
        shop.right = Add(prefix + "Right");
        shop.left = Add(prefix + "Left");
        shop.select = Add(prefix + "Select");
        shop.buy = Add(prefix + "Buy");
        shop.popup = Add(prefix + "Popup", active: false);
        return shop;
    }

    static void BuildLevel()
    {
        startingscript finish = Body("Finish", "Finish").AddComponent<startingscript>();
        finish.levelcomplete = Add("LevelComplete", active: false);
        finish.gameover = Add("GameOver", active: false);
        // Five player cars, all inactive, handed to spawntruck.
        GameObject[] cars = Enumerable.Range(0, 5).Select(i => Car("Car" + i, "Player", false)).ToArray();
        foreach (GameObject car in cars)
        {
            car.AddComponent<collisiondetectionPlayer>();
            car.AddComponent<autobrake>();
        }
        Add<spawntruck>("Spawn").truck = cars;
        Car("Enemy", "Untagged", true).AddComponent<collisiondetectionEnemy>().startscript = finish;
        Body("Zone").AddComponent<completiondetection>().timer = Add<Text>("Timer");
        Body("BrakeZone").AddComponent<RCC_AIBrakeZone>();
        Add<restarter>("Restart");
        Add<LevelSelectScript>("LevelMenu").loading = Add("Loading");
        Add<ShowAds>("Ads");
    }

    static GameObject Add(string name, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        // The constructor has already listed the object in the scene, so an inactive one still
        // shows but Find misses it.
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name) where T : Component, new() => Add(name).AddComponent<T>();

    static GameObject[] Items(string prefix, bool active = true) => Enumerable.Range(0, 4).Select(i => Add(prefix + i, active: active)).ToArray();

    // An object that takes part in triggers.
    static GameObject Body(string name, string tag = "Untagged", bool active = true)
    {
        GameObject g = Add(name, tag, active);
        g.AddComponent<Collider>();
        return g;
    }

    static GameObject Car(string name, string tag, bool active)
    {
        GameObject car = Body(name, tag, active);
        car.AddComponent<RCC_CarControllerV3>();
        car.AddComponent<Rigidbody>();
        return car;
    }

    // A car of the garage: an asset, not an object of the scene.
    static RCC_CarControllerV3 Prefab(string name)
    {
        RCC_CarControllerV3 car = Car(name, "Player", true).GetComponent<RCC_CarControllerV3>();
        // Out of the scene list, Find, FindObjectsOfType and show miss it and a load never marks
        // it destroyed; Instantiate copies it back in.
        GameObject.scene.Remove(car.gameObject);
        return car;
    }
}

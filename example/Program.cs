// The host's part: builds one scene's objects on the Unity engine stand-in (stubs/) as the Unity
// scene holds them, runs its frames and has the Player touch the animal or the frog.
// dotnet run --project example -- SCENE [ITEMS]    SCENE: menu, palang, kalagh or frog
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Array.IndexOf gives -1 for any other name, so an unknown or missing scene prints usage and exits
// with 1.
if (args.Length == 0 || Array.IndexOf(new[] { "menu", "palang", "kalagh", "frog" }, args[0]) < 0)
{
    Console.WriteLine("usage: dotnet run --project example -- menu|palang|kalagh|frog [ITEMS]");
    return 1;
}
// ITEMS defaults to 3; a value that isn't a whole number makes int.Parse throw before anything
// runs.
Scene.Play(args[0], args.Length > 1 ? int.Parse(args[1]) : 3);
// Engine.objects lists every object Load made, in creation order, inactive ones too.
foreach (GameObject obj in Engine.objects)
{
    Vector3 p = obj.transform.position;
    SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
    // "none" when there is no renderer, "hidden" when it is disabled, otherwise the sprite's name.
    string sprite = renderer == null ? "none" : renderer.enabled ? renderer.sprite?.name : "hidden";
    Console.WriteLine($"{obj.name}: position ({p.x:0.##}, {p.y:0.##}) z {obj.transform.eulerAngles.z} sprite {sprite} tag {obj.tag} active {obj.activeSelf}");
}
// Find skips inactive objects, and only the menu scene makes a Logo, so other scenes print no fill
// line.
Image logo = GameObject.Find("Logo")?.GetComponent<Image>();
if (logo != null)
{
    Console.WriteLine($"Logo fill {logo.fillAmount}");
}
return 0;

public static class Scene
{
    /// <summary>
    /// Shared by Load and Run; touchAt 0 means no touch is pending.
    /// </summary>
    private static GameObject player, touched;
    private static float touchAt;

    // Runs the scene until it loads another or until game time reaches until.
    public static void Play(string scene, int items, float until = 20)
    {
        Load(scene, items);
        Run(until);
    }

    public static void Run(float until)
    {
        // Engine.Reset in Load sets lastLoaded to -1, and LoadScene sets it to a build index of 0
        // or more, so the loop ends on the first load; each frame adds 0.02 s of game time.
        while (Time.time < until && SceneManager.lastLoaded < 0)
        {
            Engine.Frame();
            // Fires on the first frame whose time reaches touchAt, e.g. 3 s is about frame 150,
            // then clears touchAt so the touch happens once.
            if (touchAt > 0 && Time.time >= touchAt)
            {
                touchAt = 0;
                Engine.Touch(player, touched);
            }
        }
    }

    public static void Load(string scene, int items)
    {
        // Clears the objects, log and coroutines and restarts game time at 0, so each Load starts
        // from an empty scene.
        Engine.Reset();
        touchAt = 0;
        if (scene == "menu")
        {
            Menu menu = new GameObject("Menu").AddComponent<Menu>();
            menu.selvavio = new GameObject("Logo").AddComponent<Image>();
            menu.initalDelay = 1;
            menu.showLogoTime = 2;
            menu.totalTimeInScene = 3;
            return;
        }
        // AddComponent runs Awake at once, so SoundManager.instance is set before the animal
        // behaviours are added.
        setInspectorFields(new GameObject("SoundManager").AddComponent<SoundManager>());
        player = make("Player", "gorbeSprite", 0);
        player.tag = "Player";
        // Set after Awake but before Start, which only runs on the first Engine.Frame.
        player.AddComponent<Player>().numOfEquipment = items;
        GameObject dialog = new GameObject("Dialog");
        // In the frog scene the dialog stays active, the touch comes at 1 s, and the crow and
        // leopard are plain sprites with no behaviour.
        if (scene == "frog")
        {
            touched = make("Frog", "frogSprite", 2);
            touched.tag = "Frog";
            Frog frog = touched.AddComponent<Frog>();
            setInspectorFields(frog);
            frog.kalagh = make("Kalagh", "kalaghSprite", 14);
            frog.palang = make("Palang", "palangSprite", 15);
            touchAt = 1;
            return;
        }
        // In the crow and leopard scenes the dialog starts hidden and the touch comes at 3 s.
        dialog.SetActive(false);
        touchAt = 3;
        if (scene == "kalagh")
        {
            touched = make("Kalagh", "kalaghSprite", 3);
            Kalagh kalagh = touched.AddComponent<Kalagh>();
            setInspectorFields(kalagh);
            kalagh.dialog = dialog;
            kalagh.changeFaceInterval = .5f;
            return;
        }
        // Any name other than menu, frog or kalagh builds this leopard scene.
        touched = make("Palang", "PalangSprite", 3);
        Palang palang = touched.AddComponent<Palang>();
        setInspectorFields(palang);
        palang.dialog = dialog;
        palang.changeFaceInterval = .5f;
    }

    /// <summary>
    /// Every object sits at y -4.21, z 1; setting the sprite already writes one log line.
    /// </summary>
    private static GameObject make(string name, string sprite, float x)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, -4.21f, 1);
        obj.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        return obj;
    }

    // Blank placeholder sprites and one-second clips, each named after the field it fills.
    private static void setInspectorFields(MonoBehaviour behaviour)
    {
        // Each Sprite field gets a sprite named after the field, and each AudioSource field gets
        // its own AudioSource on the same object with a one-second clip, so isPlaying stays true
        // for one second after Play.
        foreach (FieldInfo field in behaviour.GetType().GetFields())
        {
            if (field.FieldType == typeof(Sprite))
            {
                field.SetValue(behaviour, new Sprite { name = field.Name });
            }
            else if (field.FieldType == typeof(AudioSource))
            {
                AudioSource source = behaviour.gameObject.AddComponent<AudioSource>();
                source.clip = new AudioClip { name = field.Name, length = 1 };
                field.SetValue(behaviour, source);
            }
        }
    }
}

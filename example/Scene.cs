/*
 * Load clears what the engine holds and builds the whole hierarchy under an inactive root. It
 * fills the GameManager and CharacterSelectionController fields with the objects they drive, and
 * only then activates the root. The returned Scene keeps those references, so Program can call the
 * handlers and read back what is shown. Characters and FramesAnimations are indexed by character
 * id minus one.
 */
using UnityEngine;

/// <summary>
/// The game's scene, built in code as Unity loads it: everything is made under one root that is
/// activated last, so every field is set before any Awake or OnEnable runs. Art and sound are blank
/// named placeholders.
/// </summary>
public class Scene
{
    public GameObject TitleScreen;
    public GameObject Logo;
    public GameObject CharacterSelectionScreen;
    public GameObject PlayAreScreen;
    public GameObject WebCamTexureQuad;
    public GameObject UI_LoadingScreen;
    public GameObject[] Characters = new GameObject[10];
    public MonoBehaviour[] FramesAnimations = new MonoBehaviour[10];
    public GameManager Game;
    public CharacterSelectionController Selection;

    public static Scene Load()
    {
        // Drops earlier objects and their queued Invoke calls and resets time to zero; objects
        // kept by DontDestroyOnLoad survive.
        Engine.Unload();
        var scene = new Scene();
        var root = new GameObject("Scene");
        // While the root is inactive, nothing below it is active in the hierarchy, so adding
        // components and activating children wakes no script yet.
        root.SetActive(false);

        scene.TitleScreen = Child("TitleScreen", root, true);
        scene.Logo = Child("Logo", scene.TitleScreen, true);
        scene.Logo.AddComponent<AutoRotate>();
        scene.CharacterSelectionScreen = Child("CharacterSelectionScreen", root, false);
        scene.PlayAreScreen = Child("PlayAreScreen", root, false);
        scene.WebCamTexureQuad = Child("WebCamTexureQuad", scene.PlayAreScreen, true);
        scene.WebCamTexureQuad.AddComponent<Renderer>().sharedMaterial = new Material { name = "WebCam" };
        scene.WebCamTexureQuad.AddComponent<WebCamManager>();
        scene.UI_LoadingScreen = Child("UI_LoadingScreen", root, false);

        // The characters share one material, as clones of one prefab do.
        var characterMaterial = new Material { name = "Character" };
        for( int id = 1; id <= 10; id++ )
        {
            var character = Child("Character" + id, root, false);
            var renderer = character.AddComponent<Renderer>();
            renderer.sharedMaterial = characterMaterial;
            // Each character gets the class FramesAnimation1 to FramesAnimation10, found by name
            // in the game's assembly. dynamic reaches their fields, which share names but no
            // common type. A name that is not found gives null, and AddComponent then throws.
            dynamic animation = character.AddComponent(typeof(GameManager).Assembly.GetType("FramesAnimation" + id));
            animation.rendererDelegate = renderer;
            animation.textureArray = new Texture2D[12];
            for( int i = 0; i < 12; i++ )
            {
                // For example, id 3, frame 7 is named character3_07.
                animation.textureArray[i] = new Texture2D(1, 1) { name = "character" + id + "_" + i.ToString("00") };
            }
            animation.AnimationSpeed = 1f;
            animation.delayBetweenLoop = 0.5f;
            character.AddComponent<rotateObject>();
            scene.Characters[id - 1] = character;
            scene.FramesAnimations[id - 1] = animation;
        }

        scene.Selection = scene.CharacterSelectionScreen.AddComponent<CharacterSelectionController>();
        scene.Selection.Characters = scene.Characters;
        scene.Selection.WebCamQuad = scene.WebCamTexureQuad.transform;

        var manager = Child("GameManager", root, true);
        scene.Game = manager.AddComponent<GameManager>();
        scene.Game.TitleScreen = scene.TitleScreen;
        scene.Game.CharacterSelectionScreen = scene.CharacterSelectionScreen;
        scene.Game.PlayAreScreen = scene.PlayAreScreen;
        scene.Game.UI_LoadingScreen = scene.UI_LoadingScreen;
        scene.Game._audioSource = manager.AddComponent<AudioSource>();
        for( int id = 1; id <= 10; id++ )
        {
            // Sets the fields Animation_Sound_1 to Animation_Sound_10 by name; a name that is not
            // found makes GetField return null and SetValue throw.
            typeof(GameManager).GetField("Animation_Sound_" + id).SetValue(scene.Game, new AudioClip { name = "character" + id });
        }
        Child("Ads", root, true).AddComponent<GoogleMobileAdsDemoScript>();

        // Activation walks down in parenting order, so each script on an active object gets Awake
        // and OnEnable with its fields already set. The characters and the selection and play
        // screens are still inactive. Their scripts, CharacterSelectionController and its Instance
        // included, wake only when first shown.
        root.SetActive(true);
        return scene;
    }

    static GameObject Child( string name, GameObject parent, bool active )
    {
        var child = new GameObject(name);
        // The child is parented before SetActive, so its activity is judged under the inactive
        // root.
        child.transform.SetParent(parent.transform);
        child.SetActive(active);
        return child;
    }
}

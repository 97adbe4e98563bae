/*
 * Builds the scene, steps one frame, then loops: read a line, split it on spaces, hand the words
 * to Run, print Describe. Run maps the first word onto a GameManager or
 * CharacterSelectionController handler or onto an Engine call. An exception thrown from parsing or
 * from a handler is printed as its type and message, and the loop goes on. scene is shared by all
 * three parts. The loop stops once isRunning is cleared or ReadLine returns null.
 */
using System;
using System.Globalization;
using UnityEngine;

// The start: does the engine's part for the game. It loads the scene, shows its first frame, then
// passes each typed command to the handler that the game's button of that name calls, and prints
// what a player would see, until exit or the end of the input.
const string Commands = "commands: start, screen N, select N, animate, back, more, privacy, link1, link2, link3, rate, exit, wait S, drag DX DY, turn DEG";
const float FrameTime = 1f / 30;

var scene = Scene.Load();
bool isRunning = true;
// Whatever raises Application.quitting during a command clears the flag. That command's state line
// still prints, and the while test then ends the loop before another line is read.
Application.quitting += () => isRunning = false;
// Runs the first frame's pending Start and Update calls, so the first printed state is what that
// frame shows.
Engine.Step(FrameTime);
Console.WriteLine(Commands);
Console.WriteLine(Describe());

string line;
while( isRunning && (line = Console.ReadLine()) != null )
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A blank line runs nothing and prints nothing, not even the state.
    if( words.Length == 0 )
    {
        continue;
    }
    try
    {
        // A missing argument throws IndexOutOfRangeException and a malformed number throws
        // FormatException; the catch below prints both.
        Run(words);
    }
    catch( Exception e )
    {
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
    Console.WriteLine(Describe());
}

void Run( string[] words )
{
    switch( words[0] )
    {
        case "start": scene.Game.Action_StartButton(); break;
        case "screen": scene.Game.ActiveScreen(int.Parse(words[1])); break;
        case "select": scene.Selection.Action_SelectCharacter(int.Parse(words[1])); break;
        case "animate": scene.Game.Action_StartAnimationButton(); break;
        case "back": scene.Game.Action_CharacterSelectionFromPlay(); break;
        case "more": scene.Game.Action_MoreButton(); break;
        case "privacy": scene.Game.Action_Privacypolicy(); break;
        case "link1": scene.Game.Action_Link1(); break;
        case "link2": scene.Game.Action_Link2(); break;
        case "link3": scene.Game.Action_Link3(); break;
        case "rate": scene.Game.Action_RatingButton(); break;
        case "exit": scene.Game.Action_ExitButton(); break;
        case "wait":
            // S seconds of game time, in frames of about a thirtieth of a second.
            float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
            // The small subtraction keeps float rounding from adding a frame, and Max gives at
            // least one. For example, wait 1 gives 30 frames of a thirtieth, and wait 0.05 gives
            // 1.5, so 2 frames of 0.025 s. The frames always add up to S.
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-3));
            for( int i = 0; i < frames; i++ )
            {
                Engine.Step(seconds / frames);
            }
            break;
        case "drag":
            // Takes the first active character in array order; when none is shown, the drag does
            // nothing.
            var shown = Array.Find(scene.Characters, c => c.activeInHierarchy);
            if( shown != null )
            {
                Engine.Drag(shown, float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
            }
            break;
        case "turn":
            // Until the camera texture exists, turn changes nothing.
            if( WebCamManager._webCamTexture != null )
            {
                WebCamManager._webCamTexture.videoRotationAngle = int.Parse(words[1]);
            }
            break;
        default: Console.WriteLine(Commands); break;
    }
}

// One line of what a player would see.
string Describe()
{
    // Names the first of the three screens whose own active flag is set, checked in this order.
    string screen = scene.TitleScreen.activeSelf ? "title" : scene.CharacterSelectionScreen.activeSelf ? "selection" : scene.PlayAreScreen.activeSelf ? "play" : "none";
    var shown = Array.Find(scene.Characters, c => c.activeInHierarchy);
    string character = shown == null ? "none" : shown.name + " showing " + shown.GetComponent<Renderer>().sharedMaterial.mainTexture.name + " turned " + shown.transform.rotation.eulerAngles;
    var audio = scene.Game._audioSource;
    var camera = WebCamManager._webCamTexture;
    // The camera counts only while playing and only when it is the very texture on the quad's
    // material.
    bool isCameraShown = camera != null && camera.isPlaying && scene.WebCamTexureQuad.GetComponent<Renderer>().sharedMaterial.mainTexture == camera;
    return "[screen " + screen + (scene.UI_LoadingScreen.activeSelf ? ", loading" : "") + "] character " + character
        + " | sound " + (audio.isPlaying ? audio.clip.name : "none")
        + " | camera " + (isCameraShown ? "on the quad" : "off") + ", quad turned " + scene.WebCamTexureQuad.transform.rotation.eulerAngles
        + " | logo turned " + scene.Logo.transform.rotation.eulerAngles;
}

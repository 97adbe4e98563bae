/*
 * Drives the game only through its public handlers against a freshly loaded scene, advancing the
 * engine clock with Engine.Step so timers and per-frame updates run between actions. Checks cover
 * screen visibility, ad log lines, character frames, sound, the webcam quad, the logo spin and
 * drag rotation. The helpers capture console output so log lines can be asserted, compare
 * quaternions component by component, and read a character's current frame from its material's
 * texture name. Most tests start from AtSelection, which loads the scene, steps 0.1 s and presses
 * start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game through its handlers, each test on a freshly loaded scene, as the start loads it.
public class GameTests
{
    /// <summary>
    /// Console output is redirected to a new writer and is not restored, so the writer collects
    /// everything written after this call. Capture before the actions whose output is checked, and
    /// after any you want excluded.
    /// </summary>
    static StringWriter CaptureLog()
    {
        var log = new StringWriter();
        Console.SetOut(log);
        return log;
    }

    /// <summary>
    /// Each component must match to four decimal places.
    /// </summary>
    static void AssertNear(Quaternion expected, Quaternion actual)
    {
        Assert.Equal(expected.x, actual.x, 4);
        Assert.Equal(expected.y, actual.y, 4);
        Assert.Equal(expected.z, actual.z, 4);
        Assert.Equal(expected.w, actual.w, 4);
    }

    /// <summary>
    /// The name has the form "character3_01": the character id, then a two-digit frame index.
    /// </summary>
    static string Frame(GameObject character)
    {
        return character.GetComponent<Renderer>().sharedMaterial.mainTexture.name;
    }

    // A scene on its first frame, past the start button: the selection screen is shown.
    static Scene AtSelection()
    {
        var scene = Scene.Load();
        Engine.Step(0.1f);
        scene.Game.Action_StartButton();
        return scene;
    }

    /// <summary>
    /// Runs once with a reachable network and once without.
    /// </summary>
    [Theory]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork)]
    [InlineData(NetworkReachability.NotReachable)]
    public void LaunchAndStartButton(NetworkReachability reachability)
    {
        var log = CaptureLog();
        Application.internetReachability = reachability;
        var scene = Scene.Load();
        Engine.Step(0.1f);
        Assert.Same(scene.Game, GameManager.Instance);
        // Both ad requests are logged by the first step after loading, before any button is
        // pressed.
        Assert.Contains("Ads: banner requested", log.ToString());
        Assert.Contains("Ads: interstitial requested", log.ToString());

        scene.Game.Action_StartButton();
        // Any reachability other than NotReachable counts as reachable.
        bool isReachable = reachability != NetworkReachability.NotReachable;
        Assert.Equal(isReachable, scene.UI_LoadingScreen.activeSelf);
        Assert.Contains("Ads: interstitial shown", log.ToString());
        Assert.True(scene.CharacterSelectionScreen.activeSelf);
        Assert.False(scene.TitleScreen.activeSelf);
        // The loading screen is still up 0.9 s after the start button and gone at 1.0 s, which
        // pins its hide time between the two.
        Engine.Step(0.9f);
        Assert.Equal(isReachable, scene.UI_LoadingScreen.activeSelf);
        Engine.Step(0.1f);
        Assert.False(scene.UI_LoadingScreen.activeSelf);
    }

    [Fact]
    public void ActiveScreenShowsExactlyOne()
    {
        var scene = Scene.Load();
        var screens = new[] { scene.TitleScreen, scene.CharacterSelectionScreen, scene.PlayAreScreen };
        // Id 4 matches no screen, so all three are expected hidden.
        for( int id = 1; id <= 4; id++ )
        {
            scene.Game.ActiveScreen(id);
            Assert.Equal(new[] { id == 1, id == 2, id == 3 }, screens.Select(s => s.activeSelf));
        }
    }

    [Theory]
    [InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)]
    [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)] [InlineData(10)]
    public void SelectThenAnimate(int id)
    {
        var scene = AtSelection();
        var character = scene.Characters[id - 1];
        scene.Selection.Action_SelectCharacter(id);
        // Exactly one character is active: the one whose index is id - 1.
        Assert.Equal(new[] { character }, scene.Characters.Where(c => c.activeSelf));
        Assert.Equal("character" + id + "_00", Frame(character));
        Assert.True(WebCamManager._webCamTexture.isPlaying);
        Assert.Same(WebCamManager._webCamTexture, scene.WebCamTexureQuad.GetComponent<Renderer>().sharedMaterial.mainTexture);
        Assert.True(scene.PlayAreScreen.activeSelf);

        var audio = scene.Game._audioSource;
        scene.Game.Action_StartAnimationButton();
        Assert.True(audio.isPlaying);
        Assert.Equal("character" + id, audio.clip.name);
        // One second of animation moves the frame from _00 to _01.
        Engine.Step(1f);
        Assert.Equal("character" + id + "_01", Frame(character));

        // A second press stops the sound and returns to frame _00, which stays unchanged through
        // the following second.
        scene.Game.Action_StartAnimationButton();
        Assert.False(audio.isPlaying);
        Assert.Equal("character" + id + "_00", Frame(character));
        Engine.Step(1f);
        Assert.Equal("character" + id + "_00", Frame(character));
    }

    [Fact]
    public void AnIdOutsideOneToTenShowsAndStartsNothing()
    {
        var scene = AtSelection();
        // 11 is past the last character, so nothing is shown, and the animation button then starts
        // neither sound nor any AnimationProcess invoke.
        scene.Selection.Action_SelectCharacter(11);
        Assert.DoesNotContain(scene.Characters, c => c.activeSelf);
        scene.Game.Action_StartAnimationButton();
        Assert.False(scene.Game._audioSource.isPlaying);
        Assert.DoesNotContain(scene.FramesAnimations, a => a.IsInvoking("AnimationProcess"));
    }

    [Fact]
    public void BackFromPlayStopsTheAnimationAndSound()
    {
        var scene = AtSelection();
        scene.Selection.Action_SelectCharacter(4);
        scene.Game.Action_StartAnimationButton();
        Engine.Step(1f);
        scene.Game.Action_CharacterSelectionFromPlay();
        Assert.True(scene.CharacterSelectionScreen.activeSelf);
        Assert.False(scene.PlayAreScreen.activeSelf);
        Assert.False(scene.Game._audioSource.isPlaying);
        // Leaving play resets the animation state to NONE and cancels its repeating invoke, not
        // only the sound.
        Assert.Equal(FramesAnimation4.AnimationState.NONE, FramesAnimation4.Instance.currentAnimationState);
        Assert.False(FramesAnimation4.Instance.IsInvoking("AnimationProcess"));
    }

    [Fact]
    public void LinksOpenTheirOwnAddressAndExitQuits()
    {
        var scene = Scene.Load();
        // Capture starts after loading, so the ad lines written during load are not counted.
        var log = CaptureLog();
        scene.Game.Action_MoreButton();
        scene.Game.Action_Privacypolicy();
        scene.Game.Action_Link1();
        scene.Game.Action_Link2();
        scene.Game.Action_Link3();
        scene.Game.Action_RatingButton();
        var addresses = log.ToString().Split('\n').Where(l => l.StartsWith("OpenURL https://")).ToArray();
        // Six handlers must log six different https addresses, so no two links share an address.
        Assert.Equal(6, addresses.Distinct().Count());

        bool hasQuit = false;
        // Exit is observed through Application.quitting; the handler is removed afterwards so
        // later tests do not set this flag.
        Action onQuit = () => hasQuit = true;
        Application.quitting += onQuit;
        scene.Game.Action_ExitButton();
        Application.quitting -= onQuit;
        Assert.True(hasQuit);
    }

    [Fact]
    public void QuadFollowsTheCameraRotation()
    {
        var scene = AtSelection();
        scene.Selection.Action_SelectCharacter(1);
        // The texture is static, so the angle is set back to 0 at the end to keep it from leaking
        // into later tests.
        WebCamManager._webCamTexture.videoRotationAngle = 90;
        Engine.Step(0.1f);
        var manager = scene.WebCamTexureQuad.GetComponent<WebCamManager>();
        // Turned clockwise in its own plane, still facing the view.
        AssertNear(manager.baseRotation * Quaternion.Euler(0, 0, -90), scene.WebCamTexureQuad.transform.rotation);
        WebCamManager._webCamTexture.videoRotationAngle = 0;
    }

    [Fact]
    public void LogoSpinsOnEachEnabledAxis()
    {
        var scene = Scene.Load();
        var spin = scene.Logo.GetComponent<AutoRotate>();
        // With Y off, one second turns x and z by Speed degrees each while y stays 0, so Speed is
        // degrees per second per axis.
        spin.RotateOnY = false;
        Engine.Step(1f);
        var angles = scene.Logo.transform.rotation.eulerAngles;
        Assert.Equal(spin.Speed, angles.x, 3);
        Assert.Equal(0, angles.y, 3);
        Assert.Equal(spin.Speed, angles.z, 3);
    }

    [Fact]
    public void DragTurnsTheCharacter()
    {
        var scene = AtSelection();
        scene.Selection.Action_SelectCharacter(2);
        var character = scene.Characters[1];
        character.GetComponent<rotateObject>().rotationSpeed = 2;
        Engine.Drag(character, 10, 5);
        // With rotationSpeed 2, the drag of 10 and 5 is expected to give -20 degrees about up and
        // 10 degrees about right, each value being a drag component times 2.
        AssertNear(Quaternion.AngleAxis(10, Vector3.right) * Quaternion.AngleAxis(-20, Vector3.up), character.transform.rotation);
    }
}

/*
 * Checks the scene's frame animations by advancing game time with Engine.Step and reading the
 * shown frame back from the renderer. Character loads a scene and shows one character, each test
 * calls that animation's controls, and Frame gives the last two characters of the shown texture's
 * name. Animations are reached through dynamic, so one test body serves each FramesAnimationN
 * class.
 */
using UnityEngine;
using Xunit;

// The game keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The frame animation controls, on FramesAnimation1 and FramesAnimation3.
public class FramesAnimationTests
{
    // Character id of the game's scene, shown: twelve blank textures at one frame each half second.
    static dynamic Character(int id)
    {
        var scene = Scene.Load();
        scene.Characters[id - 1].SetActive(true);
        return scene.FramesAnimations[id - 1];
    }

    static string Frame(dynamic animation)
    {
        // Reading sharedMaterial also works with useSharedMaterial off, because the renderer's own
        // copy then stands as its sharedMaterial.
        string name = ((Renderer)animation.rendererDelegate).sharedMaterial.mainTexture.name;
        return name.Substring(name.Length - 2);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void StartPauseResumeStop(int id)
    {
        var animation = Character(id);
        animation.StartAnimation();
        Assert.Equal("00", Frame(animation));
        // StartAnimation shows frame 00, and its first tick half a second later shows 00 again, so
        // 01 appears only after a full second.
        Engine.Step(0.5f);
        Assert.Equal("00", Frame(animation));
        Engine.Step(0.5f);
        Assert.Equal("01", Frame(animation));
        Engine.Step(0.5f);
        Assert.Equal("02", Frame(animation));

        animation.PauseAnimation();
        Engine.Step(2f);
        Assert.Equal("02", Frame(animation));
        animation.ResumeAnimation();
        // Resume waits a full half second counted from now, so 0.4 s shows no change and the
        // further 0.1 s brings frame 03.
        Engine.Step(0.4f);
        Assert.Equal("02", Frame(animation));
        Engine.Step(0.1f);
        Assert.Equal("03", Frame(animation));

        animation.StopAnimation();
        Engine.Step(2f);
        Assert.Equal("03", Frame(animation));
        // The state is compared by name because each animation class declares its own
        // AnimationState enum.
        Assert.Equal("NONE", animation.currentAnimationState.ToString());
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(1, false)]
    [InlineData(3, true)]
    [InlineData(3, false)]
    [InlineData(2, false)] [InlineData(4, false)] [InlineData(5, false)] [InlineData(6, false)]
    [InlineData(7, false)] [InlineData(8, false)] [InlineData(9, false)] [InlineData(10, false)]
    public void AfterTheLastFrame(int id, bool doLoopAnimation)
    {
        var animation = Character(id);
        animation.doLoopAnimation = doLoopAnimation;
        animation.StartAnimation();
        for (int i = 0; i < 12; i++)
        {
            Engine.Step(0.5f);
        }
        Assert.Equal("11", Frame(animation));

        // The next pass waits one frame delay and delayBetweenLoop; without looping none comes.
        Engine.Step(0.5f);
        Assert.Equal("11", Frame(animation));
        Engine.Step(animation.delayBetweenLoop);
        Assert.Equal(doLoopAnimation ? "00" : "11", Frame(animation));
        // Within one Step every due call runs, and each reschedules from its own due time, so 5 s
        // gives ten ticks, from 00 on to 10.
        Engine.Step(5f);
        Assert.Equal(doLoopAnimation ? "10" : "11", Frame(animation));

        if (!doLoopAnimation)
        {
            // The pass has ended, so it can be started again.
            animation.StartAnimation();
            // The restart shows 00 again on its first tick at 0.5 s and 01 at 1 s, both within
            // this one step.
            Engine.Step(1f);
            Assert.Equal("01", Frame(animation));
        }
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(3, false)]
    [InlineData(1, true)] [InlineData(2, true)] [InlineData(3, true)] [InlineData(4, true)] [InlineData(5, true)]
    [InlineData(6, true)] [InlineData(7, true)] [InlineData(8, true)] [InlineData(9, true)] [InlineData(10, true)]
    public void SharedMaterialReachesTheOtherRenderersOnlyWhenOn(int id, bool useSharedMaterial)
    {
        // id % 10 picks the following character, so id 3 checks character 4 and id 10 wraps round
        // to character 1.
        var scene = Scene.Load();
        // The next character shares the material; hidden, it never took a copy of its own.
        var other = scene.Characters[id % 10].GetComponent<Renderer>();
        dynamic animation = scene.FramesAnimations[id - 1];
        animation.useSharedMaterial = useSharedMaterial;
        scene.Characters[id - 1].SetActive(true);
        animation.StartAnimation();
        Engine.Step(1f);
        Assert.Equal("01", Frame(animation));
        // With sharing off, the first texture set reads material, which gives the shown renderer
        // its own copy, so the other renderer's material is left as it was.
        Assert.Equal(useSharedMaterial ? animation.textureArray[1] : null, other.sharedMaterial.mainTexture);
    }
}

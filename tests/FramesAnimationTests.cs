using UnityEngine;
using Xunit;

// The game keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Job 7: the frame animation controls, on a class written here (1) and one of the first commit's (3).
public class FramesAnimationTests
{
    // A character made as the game makes it: a Renderer on a shared material, and FramesAnimationN
    // with twelve blank textures at one frame each half second.
    static dynamic Character(int id, Material material)
    {
        Engine.Unload();
        var go = new GameObject("Character" + id);
        go.SetActive(false);
        var renderer = go.AddComponent<Renderer>();
        renderer.sharedMaterial = material;
        dynamic animation = go.AddComponent(typeof(GameManager).Assembly.GetType("FramesAnimation" + id));
        animation.rendererDelegate = renderer;
        animation.textureArray = new Texture2D[12];
        for (int i = 0; i < 12; i++)
        {
            animation.textureArray[i] = new Texture2D(1, 1) { name = "frame" + i };
        }
        animation.AnimationSpeed = 1f;
        animation.delayBetweenLoop = 0.25f;
        go.SetActive(true);
        return animation;
    }

    static string Frame(dynamic animation)
    {
        return ((Renderer)animation.rendererDelegate).sharedMaterial.mainTexture.name;
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void StartPauseResumeStop(int id)
    {
        var animation = Character(id, new Material());
        animation.StartAnimation();
        Assert.Equal("frame0", Frame(animation));
        Engine.Step(0.5f);
        Assert.Equal("frame0", Frame(animation));
        Engine.Step(0.5f);
        Assert.Equal("frame1", Frame(animation));
        Engine.Step(0.5f);
        Assert.Equal("frame2", Frame(animation));

        animation.PauseAnimation();
        Engine.Step(2f);
        Assert.Equal("frame2", Frame(animation));
        animation.ResumeAnimation();
        Engine.Step(0.4f);
        Assert.Equal("frame2", Frame(animation));
        Engine.Step(0.1f);
        Assert.Equal("frame3", Frame(animation));

        animation.StopAnimation();
        Engine.Step(2f);
        Assert.Equal("frame3", Frame(animation));
        Assert.Equal("NONE", animation.currentAnimationState.ToString());
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(1, false)]
    [InlineData(3, true)]
    [InlineData(3, false)]
    public void AfterTheLastFrame(int id, bool doLoopAnimation)
    {
        var animation = Character(id, new Material());
        animation.doLoopAnimation = doLoopAnimation;
        animation.StartAnimation();
        for (int i = 0; i < 12; i++)
        {
            Engine.Step(0.5f);
        }
        Assert.Equal("frame11", Frame(animation));

        // The next pass waits one frame delay and delayBetweenLoop; without looping none comes.
        Engine.Step(0.5f);
        Assert.Equal("frame11", Frame(animation));
        Engine.Step(0.25f);
        Assert.Equal(doLoopAnimation ? "frame0" : "frame11", Frame(animation));
        Engine.Step(5f);
        Assert.Equal(doLoopAnimation ? "frame10" : "frame11", Frame(animation));
    }

    [Theory]
    [InlineData(1)]
    [InlineData(3)]
    public void WithoutSharedMaterialOnlyThisRendererChanges(int id)
    {
        var shared = new Material();
        var animation = Character(id, shared);
        var other = new GameObject("Other").AddComponent<Renderer>();
        other.sharedMaterial = shared;
        animation.useSharedMaterial = false;
        animation.StartAnimation();
        Engine.Step(1f);
        Assert.Equal("frame1", ((Renderer)animation.rendererDelegate).material.mainTexture.name);
        Assert.Null(other.sharedMaterial.mainTexture);
        Assert.Null(shared.mainTexture);
    }
}

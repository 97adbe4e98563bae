/*
 * Plays textureArray as a frame animation by swapping the main texture of a renderer's material.
 * StartAnimation sets a per-frame delay and queues AnimationProcess with Invoke. Each call shows
 * one frame and queues the next, so the single pending Invoke is what keeps playback going. Pause
 * and Stop cancel it, Resume queues it again, and currentAnimationState gates which of them may
 * act. Enabling shows frame 0; disabling stops playback and clears a GameManager flag.
 */
using UnityEngine;

public class FramesAnimation4 : MonoBehaviour
{
    #region Variables
    /// <summary>
    /// Holds whichever instance ran Awake first; later instances do not replace it.
    /// </summary>
    public static FramesAnimation4 Instance;

    public UnityEngine.Texture2D[] textureArray;
    public UnityEngine.Renderer rendererDelegate;
    [HideInInspector]
    public AnimationState currentAnimationState;

    private int indexOfTexture;
    private float idealFrameRate = 1.0f / 24.0f;
    private float delayBetweenAnimation;
    public float AnimationSpeed;

    public float delayBetweenLoop;


    //该参数为 true 则所有使用了该Material 的元素都会被影响,比如同一个prefab克隆出来的
    public bool useSharedMaterial = true;
    public bool doLoopAnimation = true;

    public enum AnimationState
    {
        NONE,
        PLAYING,
        PAUSED
    }

    #endregion

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }
    void OnEnable()
    {
        RevertToInitialState();
    }
    void OnDisable()
    {
        StopAnimation();
        // Writes through renderer.material whatever useSharedMaterial says, which in Unity gives
        // this renderer its own material copy.
        rendererDelegate.material.mainTexture = textureArray[0];

        GameManager.Instance.isAnimationStart = false;
    }
    private void AnimationProcess()
    {
        SetTextureOfIndex();
        indexOfTexture++;

        // After the last frame the index wraps to 0. With looping off nothing is scheduled, the
        // last frame stays shown and the state goes back to NONE, so StartAnimation can replay it.
        if (indexOfTexture == textureArray.Length)
        {
            // animation finished
            indexOfTexture = 0;

            // do a new loop?
            if (doLoopAnimation)
                Invoke("AnimationProcess", delayBetweenAnimation + delayBetweenLoop);
            else
                currentAnimationState = AnimationState.NONE;
        }
        else
        {
            // do a new animation
            Invoke("AnimationProcess", delayBetweenAnimation);
        }
    }
    public void StartAnimation()
    {
        if (currentAnimationState == AnimationState.NONE)
        {
            // Shows frame 0 at once; the first tick sets frame 0 again before advancing, so frame
            // 0 lasts two delays.
            RevertToInitialState();

            // 12 frames at AnimationSpeed 1 give (1/24)*12/1 = 0.5 s per frame; more frames mean a
            // longer delay per frame.
            delayBetweenAnimation = idealFrameRate * textureArray.Length / AnimationSpeed;

            currentAnimationState = AnimationState.PLAYING;
            // Invoke looks the method up by name, so renaming AnimationProcess silently stops
            // playback.
            Invoke("AnimationProcess", delayBetweenAnimation);
        }
    }
    public void PauseAnimation()
    {
        if (currentAnimationState == AnimationState.PLAYING)
        {
            CancelInvoke("AnimationProcess");

            currentAnimationState = AnimationState.PAUSED;
        }
    }
    public void ResumeAnimation()
    {
        // Keeps a second AnimationProcess from being queued; play resumes at the saved index after
        // one full delay.
        if (currentAnimationState == AnimationState.PAUSED &&
        !IsInvoking("AnimationProcess"))
        {
            Invoke("AnimationProcess", delayBetweenAnimation);

            currentAnimationState = AnimationState.PLAYING;
        }
    }
    public void StopAnimation()
    {
        if (currentAnimationState != AnimationState.NONE)
        {
            CancelInvoke("AnimationProcess");

            currentAnimationState = AnimationState.NONE;
        }
    }

    public void RevertToInitialState()
    {
        indexOfTexture = 0;
        SetTextureOfIndex();

    }
    private void SetTextureOfIndex()
    {
        if (useSharedMaterial)
        {
            rendererDelegate.sharedMaterial.mainTexture = textureArray[indexOfTexture];
        }
        else
        {
            rendererDelegate.material.mainTexture = textureArray[indexOfTexture];
        }
    }
}

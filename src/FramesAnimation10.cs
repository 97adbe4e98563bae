/*
 * Animates a renderer by swapping its main texture through textureArray, with each next frame
 * scheduled by Unity's Invoke of AnimationProcess, which reschedules itself. StartAnimation,
 * PauseAnimation, ResumeAnimation and StopAnimation move currentAnimationState between NONE,
 * PLAYING and PAUSED and queue or cancel that pending call, while indexOfTexture tracks the next
 * frame to show. Disabling stops playback and clears GameManager's isAnimationStart flag.
 */
using UnityEngine;

public class FramesAnimation10 : MonoBehaviour
{
	/// <summary>
	/// Holds the first instance whose Awake runs; later instances leave it unchanged.
	/// </summary>
	public static FramesAnimation10 Instance;

	public Texture2D[] textureArray;

	public Renderer rendererDelegate;

	[HideInInspector]
	public FramesAnimation10.AnimationState currentAnimationState;

	private int indexOfTexture;

	private float delayBetweenAnimation;

	public float AnimationSpeed;

	public float delayBetweenLoop;

	public bool useSharedMaterial = true;

	public bool doLoopAnimation = true;

	private float idealFrameRate = 1.0f / 24.0f;

	public enum AnimationState
	{
		NONE,
		PLAYING,
		PAUSED
	}

	private void Awake()
	{
		if (FramesAnimation10.Instance == null)
		{
			FramesAnimation10.Instance = this;
		}
	}

	private void OnEnable()
	{
		this.RevertToInitialState();
	}

	private void OnDisable()
	{
		Debug.Log("Frame 1");
		this.rendererDelegate.material.mainTexture = this.textureArray[0];
		this.StopAnimation();
		GameManager.Instance.isAnimationStart = false;
	}

	/// <summary>
	/// Shows the frame at indexOfTexture, then advances it. With 4 textures, the call that shows
	/// index 3 moves the index to 4, wraps it to 0, and waits delayBetweenAnimation plus
	/// delayBetweenLoop before frame 0.
	/// </summary>
	private void AnimationProcess()
	{
		this.SetTextureOfIndex();
		this.indexOfTexture++;
		if (this.indexOfTexture == this.textureArray.Length)
		{
			this.indexOfTexture = 0;
			if (!this.doLoopAnimation)
			{
				// Without looping, no further call is scheduled and the state goes back to NONE,
				// so StartAnimation can play the pass again.
				this.currentAnimationState = FramesAnimation10.AnimationState.NONE;
				return;
			}
			base.Invoke("AnimationProcess", this.delayBetweenAnimation + this.delayBetweenLoop);
		}
		else
		{
			base.Invoke("AnimationProcess", this.delayBetweenAnimation);
		}
	}

	public void StartAnimation()
	{
		// This resets even outside NONE, so a call during playback makes the next scheduled call
		// show frame 0 without queuing another call.
		this.indexOfTexture = 0;
		if (this.currentAnimationState == FramesAnimation10.AnimationState.NONE)
		{
			this.RevertToInitialState();
			// Seconds per frame rise with frame count and fall with AnimationSpeed: 24 frames at
			// speed 2 give 1/24 * 24 / 2 = 0.5 s. A speed of 0 makes the delay infinite.
			this.delayBetweenAnimation = this.idealFrameRate * this.textureArray.Length / this.AnimationSpeed;
			this.currentAnimationState = FramesAnimation10.AnimationState.PLAYING;
			base.Invoke("AnimationProcess", this.delayBetweenAnimation);
		}
	}

	public void PauseAnimation()
	{
		if (this.currentAnimationState == FramesAnimation10.AnimationState.PLAYING)
		{
			base.CancelInvoke("AnimationProcess");
			this.currentAnimationState = FramesAnimation10.AnimationState.PAUSED;
		}
	}

	public void ResumeAnimation()
	{
		// The IsInvoking check keeps a second call from being queued. Pausing keeps the index, so
		// playback continues from the paused frame after one full delay.
		if (this.currentAnimationState == FramesAnimation10.AnimationState.PAUSED && !base.IsInvoking("AnimationProcess"))
		{
			base.Invoke("AnimationProcess", this.delayBetweenAnimation);
			this.currentAnimationState = FramesAnimation10.AnimationState.PLAYING;
		}
	}

	public void StopAnimation()
	{
		if (this.currentAnimationState != FramesAnimation10.AnimationState.NONE)
		{
			base.CancelInvoke("AnimationProcess");
			this.currentAnimationState = FramesAnimation10.AnimationState.NONE;
		}
	}

	public void RevertToInitialState()
	{
		this.indexOfTexture = 0;
		this.SetTextureOfIndex();
	}

	private void SetTextureOfIndex()
	{
		if (this.useSharedMaterial)
		{
			this.rendererDelegate.sharedMaterial.mainTexture = this.textureArray[this.indexOfTexture];
		}
		else
		{
			this.rendererDelegate.material.mainTexture = this.textureArray[this.indexOfTexture];
		}
	}
}

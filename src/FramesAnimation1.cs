/*
 * Flips a renderer's main texture through textureArray frame by frame. AnimationProcess shows the
 * current frame, advances the index and reschedules itself with Invoke. currentAnimationState
 * decides which of Start, Pause, Resume and Stop take effect. Disabling the object stops playback
 * and clears GameManager.Instance.isAnimationStart, so a GameManager must have woken first.
 */
using UnityEngine;

public class FramesAnimation1 : MonoBehaviour
{
	public static FramesAnimation1 Instance;

	public Texture2D[] textureArray;

	public Renderer rendererDelegate;

	[HideInInspector]
	public FramesAnimation1.AnimationState currentAnimationState;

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
		if (FramesAnimation1.Instance == null)
		{
			FramesAnimation1.Instance = this;
		}
	}

	private void OnEnable()
	{
		this.RevertToInitialState();
	}

	private void OnDisable()
	{
		this.StopAnimation();
		// Reading material gives the renderer its own copy, and sharedMaterial is that copy from
		// then on, so later frames reach only this renderer.
		this.rendererDelegate.material.mainTexture = this.textureArray[0];
		GameManager.Instance.isAnimationStart = false;
	}

	private void AnimationProcess()
	{
		this.SetTextureOfIndex();
		// After a frame is shown, the index names the next frame to show.
		this.indexOfTexture++;
		if (this.indexOfTexture == this.textureArray.Length)
		{
			this.indexOfTexture = 0;
			if (!this.doLoopAnimation)
			{
				this.currentAnimationState = FramesAnimation1.AnimationState.NONE;
				return;
			}
			// For example, with 12 frames, a 0.5 s frame delay and delayBetweenLoop 0.5, the last
			// frame stays up 1 s before frame 0 returns.
			base.Invoke("AnimationProcess", this.delayBetweenAnimation + this.delayBetweenLoop);
		}
		else
		{
			base.Invoke("AnimationProcess", this.delayBetweenAnimation);
		}
	}

	public void StartAnimation()
	{
		// Works only from NONE; a paused animation ignores this call and must be resumed or
		// stopped first.
		if (this.currentAnimationState == FramesAnimation1.AnimationState.NONE)
		{
			// Frame 0 shows now and again at the first AnimationProcess, so it stays up for two
			// frame delays.
			this.RevertToInitialState();
			// Seconds per frame are idealFrameRate times frame count over AnimationSpeed. For
			// example, 1/24 * 12 / 1 = 0.5 s. AnimationSpeed must be nonzero.
			this.delayBetweenAnimation = this.idealFrameRate * this.textureArray.Length / this.AnimationSpeed;
			this.currentAnimationState = FramesAnimation1.AnimationState.PLAYING;
			base.Invoke("AnimationProcess", this.delayBetweenAnimation);
		}
	}

	public void PauseAnimation()
	{
		if (this.currentAnimationState == FramesAnimation1.AnimationState.PLAYING)
		{
			// The part of the delay already waited is lost; Resume waits a full delay.
			base.CancelInvoke("AnimationProcess");
			this.currentAnimationState = FramesAnimation1.AnimationState.PAUSED;
		}
	}

	public void ResumeAnimation()
	{
		if (this.currentAnimationState == FramesAnimation1.AnimationState.PAUSED && !base.IsInvoking("AnimationProcess"))
		{
			base.Invoke("AnimationProcess", this.delayBetweenAnimation);
			this.currentAnimationState = FramesAnimation1.AnimationState.PLAYING;
		}
	}

	public void StopAnimation()
	{
		if (this.currentAnimationState != FramesAnimation1.AnimationState.NONE)
		{
			base.CancelInvoke("AnimationProcess");
			this.currentAnimationState = FramesAnimation1.AnimationState.NONE;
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

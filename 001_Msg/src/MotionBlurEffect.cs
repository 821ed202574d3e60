/*
 * Applies accumulation motion blur to a camera for a set time. StartEffect adds or reuses the
 * component, and doEffect resets progress, enables it and stores a callback. Each frame, the new
 * source is blended into a persistent full-size history texture, which is then shown, so earlier
 * frames fade out gradually. Once curPercent passes 1, the component disables itself, OnDisable
 * frees the history texture, and the callback runs once.
 */
using System;
using UnityEngine;

public class MotionBlurEffect : MonoBehaviour
{
	private RenderTexture accumTexture;

	[Range(0f, 0.92f)]
	public float blurAmount = 0.8f;

	public bool extraBlur = false;

	[SerializeField]
	private float curPercent = 0f;
	
	[SerializeField]
	private float totalTime = 0.3f;

	private Action onComplete;

	private Material mMat;

	private Material material
	{
		get
		{
			if (this.mMat == null)
			{
				this.mMat = new Material(Resources.Load<Shader>("Shader/MotionBlur"));
			}
			return this.mMat;
		}
	}

	public static void StartEffect(Camera _camera, float totalTime, Action _onComplete = null)
	{
		if (_camera == null)
		{
			return;
		}
		MotionBlurEffect orAddComponent = TweenHelper.GetOrAddComponent<MotionBlurEffect>(_camera.gameObject);
		orAddComponent.doEffect(_camera, totalTime, _onComplete);
	}

	public void doEffect(Camera camera, float totalTime, Action _onComplete)
	{
		this.totalTime = totalTime;
		base.enabled = true;
		this.curPercent = 0f;
		this.onComplete = _onComplete;
	}

	private void OnDisable()
	{
		UnityEngine.Object.DestroyImmediate(this.accumTexture);
		this.accumTexture = null;
	}

	public void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		// The texture is rebuilt on first use or on a resolution change, and seeded with the
		// current frame so the first blend has real content.
		if (this.accumTexture == null || this.accumTexture.width != source.width || this.accumTexture.height != source.height)
		{
			UnityEngine.Object.DestroyImmediate(this.accumTexture);
			this.accumTexture = new RenderTexture(source.width, source.height, 0);
			Graphics.Blit(source, this.accumTexture);
		}
		if (this.extraBlur)
		{
			// A round trip through a quarter-size texture drops detail from the history, softening
			// it further.
			RenderTexture temporary = RenderTexture.GetTemporary(source.width / 4, source.height / 4, 0);
			this.accumTexture.MarkRestoreExpected();
			Graphics.Blit(this.accumTexture, temporary);
			Graphics.Blit(temporary, this.accumTexture);
			RenderTexture.ReleaseTemporary(temporary);
		}
		this.blurAmount = Mathf.Clamp(this.blurAmount, 0f, 0.92f);
		this.material.SetTexture("_MainTex", this.accumTexture);
		// The clamp keeps this weight at no less than 0.08; with the default 0.8 it is 0.2.
		this.material.SetFloat("_AccumOrig", 1f - this.blurAmount);
		this.accumTexture.MarkRestoreExpected();
		Graphics.Blit(source, this.accumTexture, this.material);
		Graphics.Blit(this.accumTexture, destination);
		// With totalTime 0.3 at 60 fps, it takes roughly 18 frames to pass 1.
		this.curPercent += Time.deltaTime / this.totalTime;
		if (this.curPercent > 1f)
		{
			// Disabling runs OnDisable, which destroys accumTexture before the callback, so the
			// next run starts from a fresh history.
			base.enabled = false;
			this.curPercent = 0f;
			if (this.onComplete != null)
			{
				Action callback = this.onComplete;
				this.onComplete = null;
				callback();
			}
		}
	}
}

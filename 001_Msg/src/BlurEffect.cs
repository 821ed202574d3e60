/*
 * Animates a full-screen Gaussian blur on a camera that fades in and then back out. StartEffect
 * attaches the component or reuses an existing one, and doEffect resets progress, enables it and
 * stores a callback. Each rendered frame, OnRenderImage raises curPercent by deltaTime/totalTime
 * until it reaches 1, then lowers it back below 0, and scales the blur radius by it. The whole
 * effect therefore lasts about twice totalTime. When the ramp ends, the component disables itself
 * and runs the callback once. Rendering downsamples the source first, then applies blurIterations
 * pairs of shader passes using pooled temporary textures.
 */
using System;
using UnityEngine;

public class BlurEffect : MonoBehaviour
{
	public enum BlurType
	{
		StandardGauss,
		SgxGauss
	}
	[SerializeField]
	private float curBlurSize = 0f;
	public BlurEffect.BlurType blurType = BlurEffect.BlurType.StandardGauss;
	[SerializeField]
	private float curPercent = 0f;
	private bool forward = false;
	private Action onComplete;
	private Material mMat;
	[Range(0f, 10f)]
	public float blurSize = 2f;
	[Range(0f, 2f)]
	public int downsample = 1;
	[Range(0f, 4f)]
	public int blurIterations = 1;
	[SerializeField]
	private float totalTime = 0.3f;
	private Material mat
	{
		get
		{
			if (this.mMat == null)
			{
				this.mMat = new Material(Resources.Load<Shader>("Shader/MobileBlur"));
			}
			return this.mMat;
		}
	}
	private void Start()
	{
	}
	public static void StartEffect(Camera _camera, float totalTime, Action _onComplete = null)
	{
		if (_camera == null)
		{
			return;
		}
		BlurEffect orAddComponent = TweenHelper.GetOrAddComponent<BlurEffect>(_camera.gameObject);
		orAddComponent.doEffect(_camera, totalTime, _onComplete);
	}
	public void doEffect(Camera camera, float totalTime, Action _onComplete)
	{
		this.totalTime = totalTime;
		base.enabled = true;
		this.curPercent = 0f;
		this.onComplete = _onComplete;
		this.forward = true;
	}
	public void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (this.forward)
		{
			// The check comes before the increment, so curPercent can pass 1 by up to one step
			// before the descent starts on the next frame.
			if (this.curPercent >= 1f)
			{
				this.forward = false;
			}
			// totalTime of zero jumps straight to the peak; the ramp then ends within a frame or two.
			this.curPercent = (this.totalTime > 0f) ? this.curPercent + Time.deltaTime / this.totalTime : 1f;
		}
		else
		{
			// With totalTime zero, -1 ends the fade-out on this frame.
			this.curPercent = (this.totalTime > 0f) ? this.curPercent - Time.deltaTime / this.totalTime : -1f;
			if (this.curPercent < 0f)
			{
				base.enabled = false;
				this.forward = true;
				this.curPercent = 0f;
				if (this.onComplete != null)
				{
					Action callback = this.onComplete;
					// Cleared before the call so a later disable cannot fire it twice.
					this.onComplete = null;
					callback();
				}
			}
		}
		// LerpUnclamped lets a small overshoot carry through: with blurSize 2 and curPercent 1.05,
		// the radius is 2.1.
		this.curBlurSize = Mathf.LerpUnclamped(0f, this.blurSize, this.curPercent);
		// Scales offsets to the reduced texture: downsample 1 gives 1/2, so 0.5.
		float num = 1f / (1f * (float)(1 << this.downsample));
		this.mat.SetVector("_Parameter", new Vector4(this.curBlurSize * num, -this.curBlurSize * num, 0f, 0f));
		source.filterMode = FilterMode.Bilinear;
		// Each shift halves a dimension, so a width of 1920 with downsample 1 becomes 960.
		int width = source.width >> this.downsample;
		int height = source.height >> this.downsample;
		RenderTexture renderTexture = RenderTexture.GetTemporary(width, height, 0, source.format);
		renderTexture.filterMode = FilterMode.Bilinear;
		// Pass 0 does the downsample.
		Graphics.Blit(source, renderTexture, this.mat, 0);
		// StandardGauss uses passes 1 and 2, and SgxGauss uses passes 3 and 4.
		int num2 = (this.blurType == BlurEffect.BlurType.StandardGauss) ? 0 : 2;
		for (int i = 0; i < this.blurIterations; i++)
		{
			float num3 = i;
			// Each iteration widens the offset by its index: iteration 0 adds 0 and iteration 1
			// adds 1.
			this.mat.SetVector("_Parameter", new Vector4(this.curBlurSize * num + num3, -this.curBlurSize * num - num3, 0f, 0f));
			RenderTexture dest = RenderTexture.GetTemporary(width, height, 0, source.format);
			dest.filterMode = FilterMode.Bilinear;
			Graphics.Blit(renderTexture, dest, this.mat, 1 + num2);
			// Each input is released as soon as it has been read, so only the last temporary
			// remains, and it is released after the final blit.
			RenderTexture.ReleaseTemporary(renderTexture);
			renderTexture = dest;
			dest = RenderTexture.GetTemporary(width, height, 0, source.format);
			dest.filterMode = FilterMode.Bilinear;
			Graphics.Blit(renderTexture, dest, this.mat, 2 + num2);
			RenderTexture.ReleaseTemporary(renderTexture);
			renderTexture = dest;
		}
		Graphics.Blit(renderTexture, destination);
		RenderTexture.ReleaseTemporary(renderTexture);
	}
}

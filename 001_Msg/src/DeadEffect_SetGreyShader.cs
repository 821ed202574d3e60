/*
 * Applies a grayscale screen effect. Start disables the component when image effects, or the
 * assigned shader, are unsupported. Each frame, OnRenderImage passes grayScaleAmount to a lazily
 * created material and blits through it, or copies the frame unchanged when no shader is set.
 * OnDisable destroys the material, and the property rebuilds it on next use.
 */
using System;
using UnityEngine;

public class DeadEffect_SetGreyShader : MonoBehaviour
{
	public Shader curShader;
	private Material curMaterial;
	public float grayScaleAmount = 1f;
	public Material material
	{
		get
		{
			if (this.curMaterial == null)
			{
				this.curMaterial = new Material(this.curShader);
			}
			return this.curMaterial;
		}
	}
	private void Start()
	{
		if (!SystemInfo.supportsImageEffects)
		{
			base.enabled = false;
			return;
		}
		if (this.curShader != null && !this.curShader.isSupported)
		{
			base.enabled = false;
		}
	}
	private void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
	{
		if (this.curShader != null)
		{
			this.material.SetFloat("_LuminosityAmount", this.grayScaleAmount);
			Graphics.Blit(sourceTexture, destTexture, this.material);
		}
		else
		{
			Graphics.Blit(sourceTexture, destTexture);
		}
	}
	private void OnDisable()
	{
		if (this.curMaterial != null)
		{
			UnityEngine.Object.DestroyImmediate(this.curMaterial);
		}
	}
}

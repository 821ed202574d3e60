using System;
using UnityEngine;

/// <summary>
/// Full-screen swirl used as a transition: the picture twists up to angle over totalTime, onMiddle
/// runs at the full twist (while nothing can be seen, e.g. the player is moved), then it untwists
/// over totalTime, disables itself and calls onComplete once.
/// </summary>
public class SwirlEffect : MonoBehaviour
{
	[Range(0f, 720f)]
	public float angle = 360f;
	[Range(0f, 1f)]
	public float radius = 0.6f;
	[SerializeField]
	private float curPercent = 0f;
	[SerializeField]
	private float totalTime = 0.5f;
	private bool forward = false;
	private Action onMiddle;
	private Action onComplete;
	private Material mMat;
	private Material mat
	{
		get
		{
			if (this.mMat == null)
			{
				this.mMat = new Material(Resources.Load<Shader>("Shader/Swirl"));
			}
			return this.mMat;
		}
	}

	/// <summary>
	/// Null camera is ignored; otherwise reuses or adds the component, so a repeated call restarts
	/// the transition and replaces both pending callbacks.
	/// </summary>
	public static void SetTransition(Camera _camera, Action _onMiddle, Action _onComplete)
	{
		if (_camera == null)
		{
			return;
		}
		SwirlEffect orAddComponent = TweenHelper.GetOrAddComponent<SwirlEffect>(_camera.gameObject);
		orAddComponent.doEffect(_onMiddle, _onComplete);
	}

	public void doEffect(Action _onMiddle, Action _onComplete)
	{
		base.enabled = true;
		this.curPercent = 0f;
		this.forward = true;
		this.onMiddle = _onMiddle;
		this.onComplete = _onComplete;
	}

	public void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if (this.forward)
		{
			this.curPercent += Time.deltaTime / this.totalTime;
			if (this.curPercent >= 1f)
			{
				this.curPercent = 1f;
				this.forward = false;
				if (this.onMiddle != null)
				{
					Action callback = this.onMiddle;
					this.onMiddle = null;
					callback();
				}
			}
		}
		else
		{
			this.curPercent -= Time.deltaTime / this.totalTime;
			if (this.curPercent <= 0f)
			{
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
		this.mat.SetFloat("_Angle", this.angle * this.curPercent * Mathf.Deg2Rad);
		this.mat.SetVector("_CenterRadius", new Vector4(0.5f, 0.5f, this.radius, this.radius));
		Graphics.Blit(source, destination, this.mat);
	}
}

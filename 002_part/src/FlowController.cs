/*
 * Animates a flow-map shader by advancing two phase offsets each frame and writing them, with a
 * blend weight, into the material's _FlowMapOffset. Start picks the material by index and disables
 * the component unless that material carries FlowTag. With useSpecial the offsets move together,
 * alpha follows alphaCurve, and the component disables itself once the phase wraps to zero.
 */
using UnityEngine;

[ExecuteInEditMode]
public sealed class FlowController : MonoBehaviour
{
	string flowTag = "FlowTag";
	
	public float speed = 0.1f;
	public float phaseLength = 0.5f;
	public int materialIndex = 0;
	public AnimationCurve alphaCurve = AnimationCurve.Linear(0f,1f,1f,1f);
	public bool useSpecial = false;

	Material material;
	float delta1, delta2;
	Vector4 flowMapOffset;
	Color color;

	void Reset()
	{
		speed = 0.1f;
		phaseLength = 0.5f;
	}
	
	void Start()
	{
		material = GetComponent<Renderer>().materials[materialIndex];		
		if (material.GetTag(flowTag, false, "nothing") == "nothing")
			{
				Debug.LogWarning("Flow controller warning: Material index - " + materialIndex + " is not flow shader.", this);
				enabled = false;
				return;
			}
		
		
			color = material.GetColor("_FlowColor");
			InvokeRepeating("CheckLicense", 0, 10);

			
	}
	
	void Update()
	{
		if (speed > 0)
		{
			delta1 += Time.deltaTime * speed;
			// Wrapping resets to zero rather than subtracting, so each cycle restarts exactly at
			// phase start.
			if (delta1 > phaseLength || delta1 < -phaseLength)
			{
				delta1 = 0;
			}
			if (useSpecial)
			{
				if (delta1 == 0)
				{
					enabled = false;
					return;
				}				
				delta2 = delta1;
				color.a = alphaCurve.Evaluate(delta1);
			}
			else
			{
				// Keeps the second offset half a phase ahead; with phaseLength 0.5 and delta1 0.4,
				// delta2 is 0.65, wrapped to 0.15.
				delta2 = (delta1 + phaseLength * 0.5f);
				if (delta2 > phaseLength) delta2-=phaseLength;
			}
		}
		else
		{
			delta2 += Time.deltaTime * speed;
			if (delta2 > phaseLength || delta2 < -phaseLength)
			{
				delta2 = 0;
			}
			if (useSpecial)
			{
				if (delta2 == 0)
				{
					enabled = false;
					return;
				}				
				delta1 = delta2;
				float alpha = delta2 < 0 ? delta2 * -1 : delta2;
				color.a = alphaCurve.Evaluate(alpha);
			}
			else
			{
				delta1 = (delta2 - phaseLength * 0.5f);
				if (delta1 < -phaseLength) delta1+=phaseLength;
			}
		}

		flowMapOffset.x = delta1;
		flowMapOffset.y = delta2;
		
		if (flowMapOffset.x < 0)
		{
			flowMapOffset.z = -flowMapOffset.x;
		}
		else
		{
			flowMapOffset.z = flowMapOffset.x;
		}

		// The blend weight falls linearly from 1 at phase start or end to 0 mid-phase; with
		// phaseLength 0.5 and offset 0.1, power is 0.15/0.25 = 0.6.
		float power = Mathf.Abs(phaseLength * 0.5f - flowMapOffset.z) / (phaseLength * 0.5f);
		power = Mathf.Max(0, power);
		flowMapOffset.z = power;

			material.SetVector("_FlowMapOffset", flowMapOffset);

		if (useSpecial)
			{
				material.SetColor("_FlowColor", color);
			}
	}

	private void CheckLicense()
	{
		// Adds a FlowLicense to each camera that lacks one.
		var cams = FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach (var cam in cams)
			{
				if (cam.gameObject.GetComponent<FlowLicense>() == null)
				{
					cam.gameObject.AddComponent<FlowLicense>();	
				}
			}
	}
}

using UnityEngine;

/// <summary>
/// The shine shown when a treatment step ends.
/// </summary>
[RequireComponent(typeof(ParticleEmitter))]
public class EmitShineParticles : Singleton<EmitShineParticles>
{
	public void EmitTheParticles()
	{
		this.GetComponent<ParticleEmitter>().Emit();
	}
}

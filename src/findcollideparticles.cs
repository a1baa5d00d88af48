/*
 * Each LateUpdate removes from the legacy particle emitter every live particle whose energy is
 * above burstEnergy. When explosionObject is assigned, one copy of it is spawned at each removed
 * particle's position. The kept particles are copied to a new array in their original order and
 * written back. For example, with burstEnergy 10, a particle at energy 12 is removed and spawns an
 * explosion, while one at 8 stays.
 */
using System;
using UnityEngine;

[Serializable]
public class findcollideparticles : MonoBehaviour
{
    public float burstEnergy = 10f;
    public Transform explosionObject;
    public virtual void LateUpdate()
    {
        var particles = this.particleEmitter.particles;
        var keptIndices = new int[particles.Length];
        var keptCount = 0;
        for (var index = 0; index < this.particleEmitter.particleCount; index++)
        {
            if (particles[index].energy <= this.burstEnergy)
            {
                keptIndices[keptCount++] = index;
            }
            else
            {
                particles[index].color = Color.yellow;
                if (this.explosionObject)
                    UnityEngine.Object.Instantiate(this.explosionObject, particles[index].position, Quaternion.identity);
            }
        }

        var keptParticles = new Particle[keptCount];
        for (var kept = 0; kept < keptCount; kept++)
            keptParticles[kept] = particles[keptIndices[kept]];
        this.particleEmitter.particles = keptParticles;
    }

    public virtual void Main()
    {
    }
}

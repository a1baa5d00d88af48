using System;
using UnityEngine;

/// <summary>
/// Each frame keeps particles whose energy is at most burstEnergy and drops the rest, spawning
/// explosionObject at each dropped particle's position.
/// </summary>
[Serializable]
public class findcollideparticles : MonoBehaviour
{
    public float burstEnergy = 10f;
    public Transform explosionObject;
    public virtual void LateUpdate()
    {
        var particles = this.particleEmitter.particles;
        var numRunner = new int[particles.Length];
        var i = 0;
        int num;
        for (num = 0; num < this.particleEmitter.particleCount; num++)
        {
            // A particle above burstEnergy is removed this frame, so setting its colour has no
            // visible effect afterwards.
            if (particles[num].energy <= this.burstEnergy)
            {
                var index = i++;
                numRunner[index] = num;
            }
            else
            {
                particles[num].color = Color.yellow;
                if (this.explosionObject)
                    UnityEngine.Object.Instantiate(this.explosionObject, particles[num].position, Quaternion.identity);
            }
        }

        // Sized to the survivor count, so writing this array back shrinks the emitter to exactly
        // the kept particles.
        var numArray = new Particle[i];
        for (var c = 0; c < i; c++)
            numArray[c] = particles[numRunner[c]];
        this.particleEmitter.particles = numArray;
    }

    public virtual void Main()
    {
    }
}

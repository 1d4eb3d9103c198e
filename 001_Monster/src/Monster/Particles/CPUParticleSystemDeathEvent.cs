using System;

namespace Monster.Particles
{
    /// <summary>
    /// Delegate of the CPU Particle System's death event.
    /// </summary>
    /// <param name="index">Index of the particle in the iterating loop.</param>
    /// <seealso cref="CPUParticleSystem.eventDeath"/>
    public delegate void CPUParticleSystemDeathEvent(int index);
}

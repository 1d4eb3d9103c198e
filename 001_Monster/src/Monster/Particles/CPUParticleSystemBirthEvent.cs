using System;

namespace Monster.Particles
{
    /// <summary>
    /// Delegate of the CPU Particle System's birth event.
    /// </summary>
    /// <param name="index">Index of the particle in the iterating loop.</param>
    /// <seealso cref="CPUParticleSystem.eventBirth"/>
    public delegate void CPUParticleSystemBirthEvent(int index);
}

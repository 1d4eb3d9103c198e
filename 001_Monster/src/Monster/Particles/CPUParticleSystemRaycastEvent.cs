using System;
using System.Collections.Generic;

namespace Monster.Particles
{
    /// <summary>
    /// Delegate of the CPU Particle System's raycast event.
    /// </summary>
    /// <param name="index">Index of the particle in the iterating loop.</param>
    /// <param name="results">Collection of results</param>
    /// <seealso cref="CPUParticleSystem.eventDeath"/>
    public delegate void CPUParticleSystemRaycastEvent(int index, List<Physics.RaycastResult> results);
}

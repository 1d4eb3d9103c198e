	/*
	 * Plays a collision sound chosen by impact speed, with a TimeTracker set to 0.1 acting as a
	 * cooldown so a burst of contacts yields one sound. The constructors either resolve sound
	 * descriptions by name or take them directly, and all of them go through Initialize. The two
	 * shorter TryPlayImpact overloads compute or zero the velocity and defer to the full one.
	 * Sounds go through the AI sound system with a configurable AISoundType for each strength,
	 * both defaulting to ENVIRONMENT.
	 */
	using System;
	using Microsoft.Xna.Framework;
	using Monster.Common;
	using Monster.Engine;
	using Monster.Physics.Bodies;
	using Monster.Sounds;

	namespace Monster.Gameplay.Objects.Components
	{
		public class ImpactSound
		{
			private GameSystem system;
			private SoundDescription normalImpact;
			private SoundDescription strongImpact;
			private TimeTracker impactTime;

			public AISoundType weakSoundType = AISoundType.ENVIRONMENT;
			public AISoundType strongSoundType = AISoundType.ENVIRONMENT;

			public ImpactSound(GameSystem system, SoundDescription normalImpact, SoundDescription strongImpact)
			{
				Initialize(system, normalImpact, strongImpact);
			}

			public ImpactSound(GameSystem system, string normalImpact)
			{
				Initialize(system, system.SoundSystem.FindSoundDescription(normalImpact));
			}

			public ImpactSound(GameSystem system, string normalImpact, string strongImpact)
			{
				Initialize(system, system.SoundSystem.FindSoundDescription(normalImpact), system.SoundSystem.FindSoundDescription(strongImpact));
			}

			private void Initialize(GameSystem system, SoundDescription normalImpact, SoundDescription strongImpact = null)
			{
				this.system = system;

				ChangeImpactSounds(normalImpact, strongImpact);

				impactTime = new TimeTracker(system.Engine, 0.1f);
			}

			public void ChangeImpactSounds(SoundDescription normalImpact, SoundDescription strongImpact = null)
			{
				this.normalImpact = normalImpact;
				this.strongImpact = strongImpact;
			}

			public bool TryPlayImpact(Body other, Vector2 position, Vector2 velocity)
			{
				var speed = velocity.Length();

				return TryPlayImpact(other, position, velocity, speed);
			}

			public bool TryPlayImpact(Body other, Vector2 position, float speed)
			{
				return TryPlayImpact(other, position, Vector2.Zero, speed);
			}

			public bool TryPlayImpact(Body other, Vector2 position, Vector2 velocity, float speed)
			{
				if (impactTime.IsFinished)
				{
					// Water contacts never play a sound and do not start the cooldown.
					if (other is WaterBody)
						return false;

					// Above speed 12, the strong sound's volume rises from 0.75 to 1 at speed 17;
					// speed 14 gives 0.85. Without a strong sound, fast impacts fall through to
					// the normal branch.
					if (speed > 12 && strongImpact != null)
					{
						system.AISoundSystem.PlayOneShot(position, velocity, 0.75f + 0.25f * Math.Min(1, (speed - 12) * 0.2f),
														1, strongImpact, strongSoundType, false);
						impactTime.Set();
						return true;
					}
					// Volume rises linearly from 0.25 at speed 3.4 to 0.75 at 12, so speed 7.7
					// gives 0.5. Used for fast impacts with no strong sound, it keeps growing past
					// 0.75; speed 20 gives about 1.22.
					if (speed > 3.4f)
					{
						system.AISoundSystem.PlayOneShot(position, velocity, 0.25f + 0.5f * (speed - 3.4f) / (12 - 3.4f),
														0.5f, normalImpact, weakSoundType, false);
						impactTime.Set();
						return true;
					}
				}

				// Reached during the cooldown or at speeds of 3.4 or below.
				return false;
			}
		}
	}

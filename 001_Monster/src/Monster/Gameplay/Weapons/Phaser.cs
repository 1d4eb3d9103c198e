/*
 * Implements a charging beam weapon. Shoot arms a charge only when idle and otherwise just updates
 * muzzle, aim and shooter. Update then raycasts 1000 units along the aim each tick, counts the
 * charge down, and steps beamLevel up every attackPerBeamLevel ticks, spawning particles along the
 * ray above level 1. Draw records the muzzle and drawn aim that DrawBeam uses, and DrawAdditive
 * draws the beam and its lights.
 */
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using static Monster.Scene.Lighting;
using Monster.Sounds;

namespace Monster.Gameplay.Weapons;

class Phaser : Weapon
{
	public const string name = "phaser";
	SpriteCollection pistolSprite;
	readonly SoundDescription shootSound;
	Vector2 muzzle;
	Vector2 weaponAim, drawnAim;

	/// <summary>
	/// DrawBeam interpolates between the previous and latest hit points; on a miss beamTarget keeps
	/// its last value.
	/// </summary>
	Vector2 oldBeamTarget, beamTarget;

	/// <summary>
	/// 600 charge ticks in steps of 120 allow up to five level-ups.
	/// </summary>
	const int maxGunAttack = 120 * 5;
	const int attackPerBeamLevel = 120;

	int attack;
	/// <summary>
	/// -1 marks an armed charge that has not started yet; only values 0 to beam.Count-1 are drawn.
	/// </summary>
	int beamLevel;
	int gunAttack;

	readonly TimeTracker beamTimer;
	readonly TimeTracker beamFireTimer;
	readonly SpriteCollection beam, beamEnd;
	readonly Light beamLight;

	Handle shooter;

	public Phaser(GameSystem system)
		: base(system, name, 3)
	{
		shootSound = system.SoundSystem.FindSoundDescription("sounds/weapons/pistol");
		BaseProjectileSpeed = 2000;

		beamLight = game.Lighting.CreateLight(Vector2.Zero, 2000, 32, new Color(0.16f, 1, 0.72f), false, 5, 96);

		beam = game.Engine.Sprites["Objects/missile_tank_beam"];
		beamEnd = game.Engine.Sprites["Objects/missile_tank_beam_end"];
		beamTimer = new(game.Engine, 0.5f);
		beamFireTimer = new(game.Engine, 2);
		CockDuration = 0;
		Recoil = EngineMath.AngleToVector2(-15.0f / 180.0f * (float)System.Math.PI);

		muzzleFlash = new Light(system, system.Lighting, Vector2.Zero, 160, 32, new Color(0.9f, 0.7f, 0.4f), true, 1, 300, LightCreateMode.UPDATE_MESH_ON_INIT);
		maxRoundReloadFrames = 30;
		IsShort = false;
	}

	public override void SetBaseSpritesheet(Spritesheet baseSprite)
	{
		pistolSprite = baseSprite["weapon_pistol"];
		maxPostShootFrames = 0;
	}

	public override void Draw(BatchManager batches, Vector2 position, Vector2 aim, float scaleX, float scaleY)
	{
		if (pistolSprite != null)
		{
			var maxFrames = pistolSprite[postShootFrames >> 1];
			aim = aim.SafeNormalize();

			drawnAim = aim;
			muzzle = position + aim * 6 + new Vector2(aim.Y, -aim.X) * 3 * scaleY;

			maxFrames.DrawRotated(position, aim, maxFrames.GetMultichannelColor(), scaleX, scaleY);

			DrawMuzzleFlash();
		}
	}

	public override void DrawAdditive(BatchManager batches)
	{
		if (beamLevel >= 0 && beamLevel < beam.Count)
		{
			DrawBeam(batches);

			// Ambient illumination
			if (beamLevel > 1)
			{
				// Each level-up restarts the idle 0.5-second beamTimer, so the second term flares
				// the light by up to 5 and fades out, on top of a base that grows with the level.
				beamLight.intensity = System.Math.Max(-1, (beamLevel + 1) / (float)beam.Count + 5 * (1 - beamTimer.Progress));
				game.Camera.CurrentChamber.AddAmbientColor(Color.White, -beamLevel * 0.1f);
				game.Lighting.DrawLight(beamLight);
			}
		}

		// Ambient illumination
		if (!beamFireTimer.IsFinished)
		{
			// After the last level, the 2-second beamFireTimer fades the light from 5 to 0 and the
			// ambient white from 1 to 0.
			beamLight.intensity = 5 * (1 - beamFireTimer.Progress);
			game.Lighting.DrawLight(beamLight);
			game.Camera.CurrentChamber.AddAmbientColor(Color.White, 1f - beamFireTimer.Progress);
		}
	}

	public void DrawBeam(BatchManager batches)
	{
		var start = muzzle + drawnAim * 32;
		var end = Vector2.Lerp(oldBeamTarget, beamTarget, batches.lerp);

		var dispvector = end - start;

		var length = dispvector.Length();
		var normalized = dispvector / length;

		// A zero-length beam divides by zero here, so it falls back to +X.
		if (!float.IsFinite(normalized.X) || !float.IsFinite(normalized.Y))
		{
			normalized = Vector2.UnitX;
		}

		var beamSprite = beam[beamLevel];
		var beamEndSprite = beamEnd[beamLevel];

		// Fades each level in: gunAttack 0 gives black, 60 gives mid-gray, and a value near 120
		// gives almost white.
		var levelBonus = 1 - gunAttack / (float)attackPerBeamLevel;

		var beamSpriteColor = Color.Lerp(Color.White, Color.Black, levelBonus);

		beamSprite.DrawRotated(start, normalized, beamSpriteColor, length * beamSprite.InvWidth, 1.0f);
		beamEndSprite.DrawRotated(end, normalized, beamSpriteColor);
		// The negative x scale mirrors the end cap onto the start.
		beamEndSprite.DrawRotated(start, normalized, beamSpriteColor, -1, 1);
	}

	public override void Update()
	{
		base.Update();

		if (attack > 0)
		{
			RaycastResult raycast;
			var seg = new Segment(muzzle, muzzle + weaponAim * 1000);

			bool hit = false;
			oldBeamTarget = beamTarget;
			if (game.Physics.Raycast(seg, CollisionMask.SOLID | CollisionMask.DAMAGABLE, out raycast))
			{
				beamTarget = raycast.point;
				seg.end = raycast.point;
				hit = true;
			}

			if (attack <= maxGunAttack || !hit)
			{
				if (beamLevel < 0)
				{
					beamLevel = 0;
				}

				attack--;
				gunAttack++;
			}

			if (gunAttack == attackPerBeamLevel && beamLevel < beam.Count)
			{
				gunAttack = 0;

				if (beamTimer.IsFinished)
					beamTimer.Set();

				beamLevel++;

				// Reaching beam.Count leaves the drawable range, so the flash from beamFireTimer
				// replaces the beam.
				if (beamLevel == beam.Count)
				{
					beamFireTimer.Set();
					game.Camera.Shake(100, 5);
				}
				else
				{
					game.Camera.Shake(10, 5);
				}

				if (beamLevel > 1)
				{
					// seg was cut to the hit point, so spawns stop at the target: a 200-unit beam
					// gives 13 smoke and 50 discharge spawns.
					var length = seg.Direction.Length();
					var normalized = seg.Direction.SafeNormalize();
					
					var particleSystem = game.AllParticles;
					
					// Beam Itself
					for (int k = 0; k < 5 * beamLevel; k++)
					{
						// Level 3 emits 15 bullet particles from the muzzle along the ray.
						particleSystem.Bullets.AddParticle(muzzle, normalized * BaseProjectileSpeed, 0, shooter.Value, 1);
					}

					// Few smoke
					for (float t = 0; t < length; t += 16)
					{
						var pos = muzzle + normalized * t;

						particleSystem.Smoke.AddParticle(pos, normalized * 0.5f, game.Random.NextFloatRange(0, MathHelper.TwoPi), null, 1);
					}

					for (float t = 0; t < length; t += 4)
					{
						var pos = muzzle + normalized * t;

						particleSystem.Discharge.Explode(pos, 4, 2, normalized * 0.5f, 5, 1.0f);
					}
				}
			}

			if (beamLevel > 0 && beamLevel < beam.Count)
			{
				game.Camera.Shake(2 * beamLevel, 0.2f);
			}
		}
	}

	public override void Shoot(GameObject shooter, Vector2 position, Vector2 aim, WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT)
	{
		var normalized = aim.SafeNormalize();

		muzzle = position;
		weaponAim = normalized;
		// When idle (attack 0), both beam targets start 1000 units along the aim so the first
		// interpolation has no stale endpoint, and then the charge is armed.
		this.shooter = new(shooter);

		if (attack == 0)
			oldBeamTarget = beamTarget = muzzle + normalized * 1000;

		if (attack == 0)
		{
			attack = maxGunAttack;
			gunAttack = 0;
			beamLevel = -1;
		}
	}
}

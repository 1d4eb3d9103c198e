/*
 * Implements a shotgun. Shoot is gated by IsCocked; it fires six buckshot pellets with random
 * spread and speed, adds smoke, sparks, sound, flash, vibration and recoil, and arms a 23-update
 * countdown. Update counts it down and ejects a shell at zero. Draw picks the frame and stores the
 * muzzle and aim that both Shoot and the delayed ejection read, so the shell leaves from wherever
 * the gun is drawn at that moment.
 */
using Microsoft.Xna.Framework;

using Monster.Graphics;
using Monster.Engine;
using System;
using Monster.Sounds;

namespace Monster.Gameplay.Weapons;

class Shotgun : Weapon
{
	public const string name = "shotgun";

	Vector2 weaponAim;
	/// <summary>
	/// Updates left until the spent shell is ejected; 0 means no ejection is pending.
	/// </summary>
	int shellEject;
	SpriteCollection shotgunSprite;
	readonly SoundDescription shootSound;
	readonly SoundDescription cockSound;
	Vector2 muzzle;

	const float casingEjectionAngleRadians = -0.3f;
	static readonly Vector2 casingEjectionAngle = new Vector2(System.MathF.Cos(casingEjectionAngleRadians), System.MathF.Sin(casingEjectionAngleRadians));

	public Shotgun(GameSystem game) : base(game, name, 3)
	{
		shootSound = game.SoundSystem.FindSoundDescription("sounds/weapons/shotgun");
		cockSound = game.SoundSystem.FindSoundDescription("sounds/weapons/shotgun_cock");

		Recoil = EngineMath.AngleToVector2(-20f / 180.0f * (float)System.Math.PI);

		muzzleFlash = new Scene.Lighting.Light(game, game.Lighting, Vector2.Zero, 160, 32, new Color(0.9f, 0.7f, 0.4f), true, 1, 300, Scene.Lighting.LightCreateMode.UPDATE_MESH_ON_INIT);

		ShootingDuration = 3;
		CockDuration = 0.5f;

		BaseProjectileSpeed = 30;

		maxRoundReloadFrames = 50;
		IsShort = false;
	}

	public override void SetBaseSpritesheet(Spritesheet baseSprite)
	{
		shotgunSprite = baseSprite["weapon_shotgun"];
		// Draw uses postShootFrames >> 2, so 12 maps to frame 3 and each frame holds for four
		// counts.
		maxPostShootFrames = 12;
	}

	public override void Update()
	{
		base.Update();

		if (shellEject > 0)
		{
			shellEject--;

			if (shellEject == 0)
			{
				// The sign of weaponAim.X mirrors the ejection for left and right aim, and the
				// launch speed is random between 1 and 2.
				var signX = weaponAim.X < 0 ? -1 : 1;

				game.AllParticles.ShotgunShells.AddParticle(muzzle - weaponAim * 9.0f,
					new Vector2(weaponAim.Y, -weaponAim.X).ComplexMul(new(casingEjectionAngle.X, Math.Sign(weaponAim.X) * casingEjectionAngle.Y))
					.SafeNormalize() * signX * game.Random.NextFloatRange(1, 2));
			}
		}
	}

	public override void Draw(BatchManager batches, Vector2 position, Vector2 aim, float scaleX, float scaleY)
	{
		if (shotgunSprite != null)
		{
			var maxFrames = shotgunSprite[postShootFrames >> 2];
			
			aim = aim.SafeNormalize();
			weaponAim = aim;
			muzzle = position + aim * 6 + new Vector2(aim.Y, -aim.X) * 3 * scaleY;
			maxFrames.DrawRotated(position, aim, maxFrames.GetMultichannelColor(), scaleX, scaleY);

			DrawMuzzleFlash();
		}
	}

	public override void Shoot(GameObject shooter, Vector2 position, Vector2 aim, WeaponBehaviorMode behaviorMode = WeaponBehaviorMode.DEFAULT)
	{
		if (!IsCocked(position, cockSound, behaviorMode))
		{
			return;
		}

		var normalized = aim.SafeNormalize();
		var particleSystem = game.AllParticles;

		particleSystem.MachineGunFlameCone.AddParticle(muzzle, Vector2.Zero, MathF.Atan2(aim.Y, aim.X));

		for (var i = 0; i < 6; i++)
		{
			// Squaring a uniform value in [0, 2) and subtracting 1 gives t in [-1, 3), half of it
			// below 0; a draw of 1.5 gives 1.25.
			var t = game.Random.NextFloatRange(0, 2);
			t *= t;
			t -= 1;

			var r = game.Random.NextFloatRange(0, 2);
			r *= r;
			r -= 1;

			// The sideways component 0.04 * t spans -0.04 to 0.12 before it is combined with the
			// aim.
			var delta = new Vector2(1, 0.04f * t).ComplexMul(normalized).SafeNormalize();

			// r uses the same skewed draw, so pellet speed runs from 0.8 to 1.6 times base, and
			// the smoke puff gets speed 0.2 to 0.6 and scale 0.7 to 1.9.
			particleSystem.Buckshot.AddParticle(position, delta * BaseProjectileSpeed * (1 + 0.2f * r), Color.White, 0, shooter);
			particleSystem.BulletImpactSmoke.AddParticle(muzzle, delta * (0.3f + 0.1f * r), new Color(0.2f, 0.2f, 0.2f), MathF.Atan2(delta.Y, delta.X), null, 1+0.3f*r);
		}

		shellEject = 23;

		for (var i = 0; i < 4; i++)
			particleSystem.Sparks.AddParticle(muzzle, normalized * BaseProjectileSpeed * 0.12f + game.Random.InsideUnitCircle() * 1.5f, 0, null, 0.8f * 0.25f);

		game.AISoundSystem.PlayOneShot(position, 1, 0.1f, shootSound, AISoundType.ENVIRONMENT);
		postShootFrames = maxPostShootFrames;
		muzzleFlashStart = game.Engine.time;
		muzzleFlashEnd = muzzleFlashStart + 0.05;
		muzzleFlash.Position = muzzle;
		Vibrate(global::Monster.Engine.Input.VibrationCurves.shoot, muzzle);
		ReloadRound();
		recoilTracker.Set();

		if (game.Camera.CurrentChamber.AABB.Contains(position))
		{
			game.Camera.DirectionalShake(normalized * 40, 0.1f);
			game.Camera.Shake(50, 0.2f);
		}
	}
}

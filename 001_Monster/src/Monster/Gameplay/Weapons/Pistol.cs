/*
 * Implements a single-shot sidearm. Draw renders the current frame and derives the muzzle point.
 * Shoot reads that muzzle, so Draw must run before it. Once the base IsCocked check passes, Shoot
 * fires a bullet from the hand position, adds flame, casing and spark effects, and triggers the
 * sound, flash, vibration, recoil and round reload.
 */
using Microsoft.Xna.Framework;

using System;
using Monster.Graphics;
using Monster.Engine;
using Monster.Sounds;
using static Monster.Scene.Lighting;

namespace Monster.Gameplay.Weapons;

class Pistol : Weapon
{
	public const string name = "pistol";
	SpriteCollection pistolSprite;
	readonly SoundDescription shootSound;
	readonly SoundDescription cockSound;
	Vector2 muzzle;

	const float casingEjectionAngleRadians = -0.3f;
	/// <summary>
	/// Unit vector for the -0.3 radian tilt applied to casing ejection.
	/// </summary>
	static readonly Vector2 casingEjectionAngle = new Vector2(System.MathF.Cos(casingEjectionAngleRadians), System.MathF.Sin(casingEjectionAngleRadians));

	public Pistol(GameSystem game) : base(game, name, 1)
	{
		shootSound = game.SoundSystem.FindSoundDescription("sounds/weapons/pistol");
		cockSound = game.SoundSystem.FindSoundDescription("sounds/weapons/pistol_cock");

		Recoil = EngineMath.AngleToVector2(-15.0f / 180.0f * (float)System.Math.PI);

		muzzleFlash = new Light(game, game.Lighting, Vector2.Zero, 160, 32, new Color(0.9f, 0.7f, 0.4f), true, 1, 300, LightCreateMode.UPDATE_MESH_ON_INIT);

		ShootingDuration = 3;
		CockDuration = 0.2f;
		maxRoundReloadFrames = 30;
		IsShort = true;
	}

	public override void SetBaseSpritesheet(Spritesheet baseSprite)
	{
		pistolSprite = baseSprite["weapon_pistol"];
		// Draw uses postShootFrames >> 1, so a count of 6 shows frame 3 and counts of 0 or 1 show
		// frame 0.
		maxPostShootFrames = 6;
	}

	public override void Draw(BatchManager batches, Vector2 position, Vector2 aim, float scaleX, float scaleY)
	{
		if (pistolSprite != null)
		{
			var maxFrames = pistolSprite[postShootFrames >> 1];

			aim = aim.SafeNormalize();
			// 6 units along the aim plus 3 units along the perpendicular (aim.Y, -aim.X), scaled
			// by scaleY so the side offset follows the vertical scale.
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

		particleSystem.Bullets.AddParticle(position, normalized * BaseProjectileSpeed, 0, shooter, 1);
		particleSystem.PistolFlameCone.AddParticle(muzzle, Vector2.Zero, MathF.Atan2(aim.Y, aim.X));
		var signX = aim.X < 0 ? -1 : 1;

		// Starts from the perpendicular to the aim. Flipping the tilt's Y by the sign of aim.X and
		// scaling by signX mirrors the ejection for leftward aim, at a random speed of 1 to 2.
		particleSystem.Casings.AddParticle(position + normalized * 9.0f,
			new Vector2(aim.Y, -aim.X).ComplexMul(new(casingEjectionAngle.X, Math.Sign(aim.X) * casingEjectionAngle.Y))
			.SafeNormalize() * signX * game.Random.NextFloatRange(1, 2));

		for (var i = 0; i < 4; i++)
			particleSystem.Sparks.AddParticle(muzzle, normalized * BaseProjectileSpeed * 0.12f + game.Random.InsideUnitCircle() * 1.5f, 0, null, 0.8f * 0.25f);

		game.AISoundSystem.PlayOneShot(position, 1, 0.1f, shootSound, Sounds.AISoundType.ENVIRONMENT);
		postShootFrames = maxPostShootFrames;
		muzzleFlashStart = game.Engine.time;
		// The flash lasts 0.05 seconds of engine time.
		muzzleFlashEnd = muzzleFlashStart + 0.05;
		muzzleFlash.Position = muzzle;
		Vibrate(global::Monster.Engine.Input.VibrationCurves.shoot, muzzle);
		ReloadRound();
		recoilTracker.Set();

		// Shake only for shots fired inside the chamber the camera shows.
		if (game.Camera.CurrentChamber.AABB.Contains(position))
		{
			game.Camera.DirectionalShake(normalized * 40, 0.1f);
			game.Camera.Shake(50, 0.2f);
		}
	}
}

/*
 * Holds the state and setup of a skill with up to 20 target slots. The constructor allocates every
 * per-slot array once at maxBowelTargets entries, so slot i of previousPoints, oldTargets,
 * targets, stopped, bodies, nodes, retractTime and retractDuration all describe the same target.
 * It also loads the skill's sprites and sound.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Input;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
	public partial class Monster
	{
		public partial class TentacleVortexSkill : MonsterSkill
		{
			/// <summary>
			/// Combines three collision categories into one mask: props, ragdolls and characters.
			/// </summary>
			const Physics.Bodies.CollisionMask enemyMask = Physics.Bodies.CollisionMask.PROP |
													Physics.Bodies.CollisionMask.RAGDOLL |
													Physics.Bodies.CollisionMask.CHARACTER;

			const int maxChargeFrames = 10;
			const int maxDurationFrames = 51;
			const int retractFrames = 50;
			const int maxBowelTargets = 20;
			Vector2 aim;

			public override bool MustPreventSizeReduction { get { return isBeingUsed; } }

			public TentacleVortexSkill(GameSystem game, Monster parent) : base(game, parent, SkillUpgradeType.EXTERMINATOR_OFFENSIVE, true)
			{
				this.unlockedSprite = game.Engine.Sprites["Menu/skill_tentacle_vortex"];
				this.tentacleSound = game.SoundSystem.FindSoundDescription("sounds/monster/tentacle_vortex");

				this.previousPoints = new Vector2[maxBowelTargets];
				this.oldTargets = new Vector2[maxBowelTargets];
				this.targets = new Vector2[maxBowelTargets];
				this.stopped = new bool[maxBowelTargets];
				this.bodies = new BodyObjectHandle[maxBowelTargets];
				this.nodes = new Engine.Handle<MonsterNode>[maxBowelTargets];
				this.retractTime = new double[maxBowelTargets];
				this.retractDuration = new double[maxBowelTargets];

				this.feedback = game.Engine.Sprites["Monsters/tentacle_vortex_feedback"].Sprite;
				this.harpoon = game.Engine.Sprites["Monsters/tentacle_vortex_harpoon"];
				this.bowelSprites = game.Engine.Sprites["Monsters/tentacle_vortex_tentacle_single"];
			}


			readonly List<ObjectToDamage> objectsToDamage = new List<ObjectToDamage>(64);
			/// <summary>
			/// Orders entries by their body's uniqueID, ascending. An entry whose handle has no
			/// body counts as ID 0, so it sorts with the lowest; for example, IDs 7, null, 3 sort
			/// as null, 3, 7.
			/// </summary>
			static int CompareObjectsToDamage(ObjectToDamage a, ObjectToDamage b)
			{
				var ba = a.handle.Body;
				var bb = b.handle.Body;

				uint ua = ba != null ? ba.uniqueID : 0;
				uint ub = bb != null ? bb.uniqueID : 0;

				return ua.CompareTo(ub);
			}

			readonly Vector2[] previousPoints;
			readonly Vector2[] oldTargets;
			readonly Vector2[] targets;
			readonly Engine.Handle<MonsterNode>[] nodes;

			readonly bool[] stopped;

			readonly BodyObjectHandle[] bodies;
			readonly double[] retractTime;
			readonly double[] retractDuration;

			bool isTriggered;
			int chargeFrames;
			int durationFrames;

			readonly SpriteCollection bowelSprites;
			readonly SoundDescription tentacleSound;
			readonly Sprite feedback;
			readonly SpriteCollection harpoon;
		}
	}
}

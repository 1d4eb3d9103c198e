/*
 * Sets up one human's look and voice, and describes how its animation sprites are split into
 * layered body parts. Configure picks a model variant from the armor type's spritesheet table,
 * loads that sheet's body-part sprites and the variant's voice sounds, then binds every entry in
 * the per-instance animation dictionary to the chosen sheet. The static PartsConfig instances name
 * the layers each animation draws, listing normal layers first and any "_reversed" copies after
 * them. SpriteSkinConfig stores a layer index for the normal and the reversed direction, with one
 * side filling in for the other when it is unset.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;
using System;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
	/// <summary>
	/// Per-human animation and sound state; all fields except the animation dictionary and the part
	/// configs are filled by Configure.
	/// </summary>
	public class HumanAnimationClass
	{
		public bool multichannel;
		public bool isArmored;

		public SoundDescription terrifiedSound;
		public SoundDescription screamSound;
		public SoundDescription hystericalSound;
		public SoundDescription corpseFlingSound;
		public SoundDescription deathSound;
		public SoundDescription drownSound;
		public SoundDescription corpseScreamSound;
		public SoundDescription corpseDeathSound;
		public SoundDescription corpseImpact;
		public SoundDescription headImpact;

		public Sprite antennaSprite;
		public Spritesheet baseSpritesheet;

		public SpriteCollection pistol;
		public SpriteCollection assaultRifle;
		public SpriteCollection flamethrower;

		/// <summary>
		/// Replaced by the sheet's "severed_head" collection when Configure runs.
		/// </summary>
		public SpriteCollection head = new SpriteCollection();
		public SpriteCollection severedHead = new SpriteCollection();

		public Sprite bellyIntestines;
		public Sprite pelvisIntestines;
		public Sprite spine;

		public Sprite impersonationEndTorso;
		public Sprite impersonationEndLegs;
		public Sprite impersonationEndBackArm;

		public SpriteCollection standingToWalking = new SpriteCollection();

		/// <summary>
		/// Created per instance, so each human's animations bind to its own spritesheet in
		/// Configure. The numeric third arguments are passed to MutableSpriteAnimation as given.
		/// The static PartsConfig fields below are already initialized when this instance
		/// initializer runs.
		/// </summary>
		public Dictionary<string, MutableSpriteAnimation> mutableAnimations = new Dictionary<string, MutableSpriteAnimation> {
			{ "standingUp", new MutableSpriteAnimation("standing_up", platformerParts, 8) },
			{ "layingSitting", new MutableSpriteAnimation("laying_sitting", platformerPartsArmed, 11) },
			{ "gettingUp", new MutableSpriteAnimation("laying_to_laying_sitting", platformerParts, 10) },
			{ "turningBackArmed", new MutableSpriteAnimation("pistol_turning_back", platformerPartsArmed, 1536+1) },
			{ "standingArmed", new MutableSpriteAnimation("pistol_idle", platformerPartsArmed, 1) },
			{ "walkingArmed", new MutableSpriteAnimation("pistol_walking", platformerPartsArmedReversed, 20+1) },
			{ "runningArmed", new MutableSpriteAnimation("pistol_running", platformerPartsArmedReversed, 276+1) },
			{ "standingToFalling", new MutableSpriteAnimation("idle_to_falling", platformerParts, 8) },
			{ "runningToFalling", new MutableSpriteAnimation("running_to_falling", platformerParts, 8) },
			{ "runningToStop", new MutableSpriteAnimation("running_to_stop", platformerParts, 8) },
			{ "startRunning", new MutableSpriteAnimation("start_running", platformerParts, 256) },

			{ "falling", new MutableSpriteAnimation("falling", platformerParts, 8) },
			{ "landing", new MutableSpriteAnimation("landing", platformerParts, 8) },
			{ "landingToStanding", new MutableSpriteAnimation("landing_to_idle", platformerParts, 8) },
			{ "standing", new MutableSpriteAnimation("idle", platformerParts, 0) },
			{ "turningBack", new MutableSpriteAnimation("turning_back", platformerParts, 512) },
			{ "turningBackRunning", new MutableSpriteAnimation("turning_back_running", platformerParts, 512) },
			{ "walking", new MutableSpriteAnimation("walking", platformerPartsReversed, 20) },
			{ "running", new MutableSpriteAnimation("running", platformerPartsReversed, 276) },
			{ "climbing", new MutableSpriteAnimation("climbing", platformerParts, 10240) },
			{ "interactionOpen", new MutableSpriteAnimation("opening", platformerParts, 1073741896) },
			{ "interactionPull", new MutableSpriteAnimation("pulling", platformerParts, 1073750088) },
			{ "interactionPickUp", new MutableSpriteAnimation("picking_up", platformerParts, 1073741896) },
			{ "interactionPlace", new MutableSpriteAnimation("placing", platformerParts, 1073741896) },
			{ "interactionExamine", new MutableSpriteAnimation("texting", platformerParts, 1073741896) },
			{ "noting", new MutableSpriteAnimation("texting", platformerParts, 1073741864) },
			{ "standingToTerrified", new MutableSpriteAnimation("standing_to_terrified", platformerParts, 8) },
			{ "terrified", new MutableSpriteAnimation("terrified", platformerParts, 8) },
			{ "terrifiedToStanding", new MutableSpriteAnimation("terrified_to_standing", platformerParts, 8) },
			{ "deadRagdoll", new MutableSpriteAnimation("dead", ragdollParts, 0) },
			{ "wigglingRagdoll", new MutableSpriteAnimation("ragdoll", ragdollParts, 0) },
			{ "sittingAtComputer", new MutableSpriteAnimation("typing", platformerParts, 268443784) },
			{ "sittingOnToilet", new MutableSpriteAnimation("sitting", platformerParts, 268451976) },
			{ "impersonation", new MutableSpriteAnimation("impersonation", platformerParts, 1342181384) }
		};

		/// <summary>
		/// Returns the variant actually used, so passing it back later with the same armor type
		/// gives the same spritesheet and voice.
		/// </summary>
		public int Configure(GameSystem game, ArmorType armorType, int modelVariant = -1)
		{
			HumanSpritesheets s = HumanSpritesheets.armorConfigurations[(int)armorType];
			int arrayLength = s.sprites.Length;
			// A value of -1 picks a random variant from 0 up to the table length. Any other value
			// is clamped into range, so with 3 sheets a request for 5 becomes 2.
			modelVariant = EngineMath.Clamp(modelVariant == -1 ? game.Random.Next(0, arrayLength) : modelVariant, 0, arrayLength - 1);

			baseSpritesheet = game.Engine.Sprites.GetSpritesheet(s.sprites[modelVariant]);
			multichannel = s.multichannel;
			isArmored = s.isArmored;
			// These flags come from the armor configuration and overwrite the field defaults of
			// true.
			isSittingAnimated = s.isSittingAnimated;
			isRagdollLyingSupported = s.isRagdollLayingSupported;

			severedHead = baseSpritesheet["severed_head"];
			pelvisIntestines = baseSpritesheet["human_intestines_pelvis"].Sprite;
			bellyIntestines = baseSpritesheet["human_intestines_belly"].Sprite;
			antennaSprite = baseSpritesheet["human_antenna"].Sprite;
			impersonationEndBackArm = baseSpritesheet["impersonation_end_back_arm"].Sprite;
			impersonationEndTorso = baseSpritesheet["impersonation_end_torso"].Sprite;
			impersonationEndLegs = baseSpritesheet["impersonation_end_legs"].Sprite;

			// The voice table is clamped separately and may be shorter than the sprite table. With
			// 3 sheets and 2 voices, variant 2 uses voice 1.
			int v = EngineMath.Clamp(modelVariant, 0, s.voices.Length - 1);

			string voice = s.voices[v];
			// Each voice entry is a prefix; the event name is that prefix followed by a fixed
			// suffix.
			terrifiedSound = game.SoundSystem.FindSoundDescription(voice + "panic_breath");
			screamSound = game.SoundSystem.FindSoundDescription(voice + "scream");
			hystericalSound = game.SoundSystem.FindSoundDescription(voice + "hysterical");
			deathSound = game.SoundSystem.FindSoundDescription(voice + "normal_to_corpse_scream");
			drownSound = game.SoundSystem.FindSoundDescription(voice + "drowning_death");
			corpseFlingSound = game.SoundSystem.FindSoundDescription(voice + "fling_scream");
			corpseDeathSound = game.SoundSystem.FindSoundDescription(voice + "corpse_death_scream");
			corpseScreamSound = game.SoundSystem.FindSoundDescription(voice + "living_corpse_scream");
			// Impact sounds depend only on the armor configuration, not on the voice.
			corpseImpact = game.SoundSystem.FindSoundDescription(s.corpseImpact);
			headImpact = game.SoundSystem.FindSoundDescription(s.headImpact);

			spine = baseSpritesheet["human_spine_chain"].Sprite;

			// Must run after baseSpritesheet is assigned above, because every animation is set up
			// against that sheet.
			foreach (var sprite in mutableAnimations)
			{
				sprite.Value.Setup(game.Engine, baseSpritesheet);
			}

			return modelVariant;
		}

		/// <summary>
		/// Holds the layer index of one body part for the normal and reversed directions, with -1
		/// meaning unset.
		/// </summary>
		public struct SpriteSkinConfig
		{
			private int normalIndex;
			private int reversedIndex;

			public SpriteSkinConfig(int index)
			{
				this.normalIndex = index;
				this.reversedIndex = index;
			}

			/// <summary>
			/// Sets one direction and copies the value into the other if that one is still -1.
			/// Starting from -1, SetSkin(3, true) leaves both at 3, and a later SetSkin(0, false)
			/// makes normal 0 while reversed stays 3.
			/// </summary>
			public void SetSkin(int index, bool isReversed)
			{
				if (isReversed)
				{
					this.reversedIndex = index;
					if (normalIndex == -1)
					{
						this.normalIndex = reversedIndex;
					}
				}
				else
				{
					this.normalIndex = index;
					if (reversedIndex == -1)
					{
						this.reversedIndex = normalIndex;
					}
				}
			}

			/// <summary>
			/// Defaults to the normal direction.
			/// </summary>
			public int GetSkin(bool isReversed = false)
			{
				return !isReversed ? normalIndex : reversedIndex;
			}
		}

		public enum PartsConfigMode {
			NORMAL,
			ARMED,
			RAGDOLL
		}

		/// <summary>
		/// Describes the layer list of one animation family. The mode records whether it is the
		/// plain, armed or ragdoll layout.
		/// </summary>
		public class PartsConfig : SpriteAnimationPartsConfig
		{
			/// <summary>
			/// Suffix marking a layer that is the reversed-direction copy of a part. It is 9
			/// characters long.
			/// </summary>
			public const string REVERSED = "_reversed";

			public readonly int reversedOffset;
			public readonly PartsConfigMode mode;
			public readonly SpriteSkinConfig backArm = new SpriteSkinConfig(-1);
			public readonly SpriteSkinConfig frontArm = new SpriteSkinConfig(-1);
			public readonly SpriteSkinConfig torso = new SpriteSkinConfig(-1);
			public readonly SpriteSkinConfig torsoOnly = new SpriteSkinConfig(-1);
			public readonly SpriteSkinConfig legs = new SpriteSkinConfig(-1);
			public readonly SpriteSkinConfig head = new SpriteSkinConfig(-1);

			/// <summary>
			/// Each part name's position in the list is its layer index.
			/// </summary>
			public PartsConfig(PartsConfigMode mode, params string[] parts) : base(parts)
			{
				this.mode = mode;
				var reversedOffset = false;

				for (int i = 0; i < parts.Length; i++)
				{
					var isReversed = parts[i].EndsWith(REVERSED);
					var partName = parts[i];
					if (isReversed)
					{
						reversedOffset = true;
						// Strips the suffix, so "legs_reversed" is matched as "legs".
						partName = parts[i].Substring(0, parts[i].Length - REVERSED.Length);
					}

					// Names outside these six cases are ignored here.
					switch (partName)
					{
						case "back_arm":
							backArm.SetSkin(i, isReversed);
							break;
						case "front_arm":
							frontArm.SetSkin(i, isReversed);
							break;
						case "torso":
							torso.SetSkin(i, isReversed);
							break;
						case "torso_only":
							torsoOnly.SetSkin(i, isReversed);
							break;
						case "legs":
							legs.SetSkin(i, isReversed);
							break;
						case "head":
							head.SetSkin(i, isReversed);
							break;
					}
				}

				// Equals the total part count when any name carries the suffix, else -1. For
				// platformerPartsReversed that is 6.
				this.reversedOffset = reversedOffset ? parts.Length : -1;
			}
		}

		/// <summary>
		/// Three-layer body used by most unarmed animations.
		/// </summary>
		public static readonly PartsConfig platformerParts = new PartsConfig(PartsConfigMode.NORMAL, "back_arm", "torso", "legs");
		/// <summary>
		/// Splits the body into torso_only, head and front_arm so the arms and head can be drawn
		/// separately.
		/// </summary>
		public static readonly PartsConfig platformerPartsArmed = new PartsConfig(PartsConfigMode.ARMED, "back_arm", "torso_only", "head", "front_arm", "legs");
		/// <summary>
		/// The three normal layers in the same order, followed by their reversed copies; used by
		/// walking and running.
		/// </summary>
		public static readonly PartsConfig platformerPartsReversed = new PartsConfig(PartsConfigMode.NORMAL, "back_arm", "torso", "legs", "back_arm_reversed", "torso_reversed", "legs_reversed");
		public static readonly PartsConfig platformerPartsArmedReversed = new PartsConfig(PartsConfigMode.ARMED, "back_arm", "torso_only", "head", "front_arm", "legs", "back_arm_reversed", "torso_only_reversed", "head_reversed", "front_arm_reversed", "legs_reversed");
		/// <summary>
		/// Ragdoll layer order puts the head first.
		/// </summary>
		public static readonly PartsConfig ragdollParts = new PartsConfig(PartsConfigMode.RAGDOLL, "head", "back_arm", "torso_only", "front_arm", "legs");

		public bool isSittingAnimated = true;
		public bool isRagdollLyingSupported = true;
	}
}

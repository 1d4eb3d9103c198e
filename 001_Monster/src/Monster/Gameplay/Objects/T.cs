/*
 * Runs a wall dispenser that keeps a nuclear core sealed until a circuit switch turns on, plus a
 * system that updates, draws and disposes nuclear generators in list order. Once the switch is on,
 * Update sets the opening animation's target to 1, and Draw advances the animation: its first half
 * slides the doors apart and its second half raises the pin and core. When the animation reaches 1
 * and the core is still held, the interactive body is activated. Interacting then revives the
 * core, adds it to the level and marks it picked up, which stops the hum, glow and radiation.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;

namespace Monster.Gameplay.Objects
{
	public class NuclearCoreDispenser : GameObject, SaveState.ISaveable
	{
		/// <summary>
		/// Position, switch and core references are bound PRE_INIT, so they exist before
		/// InitializeCore builds the body and lights from them. The animation is bound POST_INIT,
		/// after InitializeCore has replaced it with a fresh one.
		/// </summary>
		public class Data : SaveState.DataModel<NuclearCoreDispenser>
		{
			[SaveState.BindData(SaveState.DataBindMode.PRE_INIT, "", false, SaveState.LevelObjectSaveMode.ANY, 22)]  public Vector2 position;
			[SaveState.BindData(SaveState.DataBindMode.PRE_INIT, "", false, SaveState.LevelObjectSaveMode.ANY, 23)]  public bool isCorePickedUp;
			[SaveState.BindData(SaveState.DataBindMode.PRE_INIT, "", false, SaveState.LevelObjectSaveMode.ANY, 24)]  public SaveState.Ref core;
			[SaveState.BindData(SaveState.DataBindMode.PRE_INIT, "", false, SaveState.LevelObjectSaveMode.ANY, 26)]  public SaveState.Ref node;
			[SaveState.BindData(SaveState.DataBindMode.POST_INIT, "", false, SaveState.LevelObjectSaveMode.ANY, 28)]  public SaveState.CopiedData.SweepFloat openingAnimation;
			public override void OnSave(SaveState.DataInstances instances, NuclearCoreDispenser dispenser)
			{
				SaveData(instances, dispenser);
			}
			public override void OnLoad(SaveState.DataInstances instances, GameSystem game, NuclearCoreDispenser dispenser)
			{
				LoadData(instances, game, dispenser);
			}
		}
		/// <summary>
		/// Offsets are relative to position and come in closed/open pairs that Draw lerps between.
		/// The doors slide 16 px sideways each, and the pin and core each rise 20 px (core from -21
		/// to -41).
		/// </summary>
		static Vector2 doorOffset            = new Vector2(  0f,-33f);
		static Vector2 pinOffset             = new Vector2(  0f,-13f);
		static Vector2 coreOffset            = new Vector2(  0f,-21f);
		static Vector2 doorLeftOpenOffset    = new Vector2(-16f,-33f);
		static Vector2 doorRightOpenOffset   = new Vector2( 16f,-33f);
		static Vector2 pinOpenOffset         = new Vector2(  0f,-33f);
		static Vector2 coreOpenOffset        = new Vector2(  0f,-41f);
		static Vector2 texts1AOffset         = new Vector2(-26f,-28f);
		static Vector2 texts1BOffset         = new Vector2(-26f,-22f);
		static Vector2 texts2Offset          = new Vector2( 16f,-29f);

		GameSystem game;
		Vector2 position;
		Physics.Bodies.SinglePointBody body;
		Graphics.Sprite nuclearContainerUpper;
		Graphics.Sprite nuclearContainerLower;
		Graphics.Sprite pin;
		Graphics.Sprite doorLeft;
		Graphics.Sprite doorRight;
		Graphics.Sprite nuclearCore;
		Graphics.Sprite nuclearGlow;
		Graphics.SpriteCollection texts1;
		Graphics.SpriteCollection texts2;
		Graphics.Sprite nuclearSignGlow;

		Common.SweepFloat openingAnimation;
		Gameplay.Logic.Nodes.Switch node;
		Engine.AABB aabb;
		/// <summary>
		/// Latches true once the switch is seen on and is not cleared here. Turning the switch off
		/// later therefore leaves the dispenser open.
		/// </summary>
		bool isShowingCore;
		bool isCorePickedUp;
		Scene.Lighting.Light nuclearLight;
		Scene.Lighting.Light displayLight;
		NuclearCore core;
		Sounds.SoundDescription coreSound;
		Sounds.SoundDescription sound;
		Sounds.SoundSource source;

		public override Scene.ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
		{
			var system = new NuclearCoreDispenserSystem();
			system.InitializeForLoad(game);
			return system;
		}
		public override bool _Interactive_DisablesCloak => false;
		public override bool _Interactive_CanInteractWithCobweb => true;
		public override bool _Interactive_CanInteract => true;
		/// <summary>
		/// Exposes the switch so the circuit can drive whether the dispenser opens.
		/// </summary>
		public override Gameplay.Logic.CircuitNode CircuitNode => node;


		public NuclearCoreDispenser()
			: base(1280u)
		{
		}
		/// <summary>
		/// The core is created already at its raised position, and the switch starts off, so a
		/// fresh dispenser starts closed.
		/// </summary>
		public NuclearCoreDispenser Initialize(GameSystem game, Vector2 position)
		{
			this.position = position;

			core = new NuclearCore().Initialize(game, position + coreOpenOffset, true);
			node = game.Circuit.Switch(false);

			InitializeCore(game);
			return this;
		}

		/// <summary>
		/// The switch is restored before this runs. Setting isShowingCore here keeps Update from
		/// replaying the opening sound on the first frame after a load.
		/// </summary>
		public void InitializeForLoad(GameSystem game)
		{
			InitializeCore(game);
			if(node.IsOn)
				isShowingCore = true;
		}
		public void InitializeCore(GameSystem game)
		{
							this.game = game;
			                // The body sits where the raised core will be and is not dynamic.
			                // userData points back here so interaction callbacks reach this
			                // dispenser. Update activates it only once the dispenser is fully
			                // open.
			                body = new Physics.Bodies.SinglePointBody(game.Physics, new Physics.PhysicalPoint(position + coreOpenOffset, 1f, 1f, 1f), 8f, 1.2f, false, 1f)
			                {
				                collisionFlags = Physics.Bodies.CollisionMask.INTERACTIVE, 
				                collideWith    = Physics.Bodies.CollisionMask.STATIC_ENV | Physics.Bodies.CollisionMask.DAMAGE | Physics.Bodies.CollisionMask.PLAYER,
                                wallCollisionVelocityDecay = 0.98f, repel = 0.5f, sponge = 0.5f, 
				                IsDynamic = false, userData = this
			                };
							sound = game.SoundSystem.FindSoundDescription("sounds/nuclear/nuclear_dispenser");

			texts1            = game.Engine.Sprites["Objects/nuclear_container_texts1"];
			texts2            = game.Engine.Sprites["Objects/nuclear_container_texts2"];
			nuclearContainerLower      = game.Engine.Sprites["Objects/nuclear_container_lower"].Sprite;
			nuclearContainerUpper      = game.Engine.Sprites["Objects/nuclear_container_upper"].Sprite;
			pin                        = game.Engine.Sprites["Objects/nuclear_container_pin"].Sprite;
			doorLeft                   = game.Engine.Sprites["Objects/nuclear_container_door_left"].Sprite;
			doorRight                  = game.Engine.Sprites["Objects/nuclear_container_door_right"].Sprite;
			nuclearCore                = game.Engine.Sprites["Objects/nuclear_core"].Sprite;
			nuclearGlow                = game.Engine.Sprites["Objects/nuclear_glow"].Sprite;
			nuclearSignGlow            = game.Engine.Sprites["Objects/nuclear_sign_glow"].Sprite;

							source        = new Sounds.SoundSource(game.SoundSystem, game.AISoundSystem);
							coreSound     = game.SoundSystem.FindSoundDescription("sounds/nuclear/nuclear_core");
							nuclearLight  = new Scene.Lighting.Light(game, game.Lighting, position + coreOpenOffset, 100f, 16f, new Color(16, 130, 255), false, 1f, 0x3F, Scene.Lighting.LightCreateMode.UPDATE_MESH_ON_INIT);
							displayLight  = new Scene.Lighting.Light(game, game.Lighting, position + coreOpenOffset, 70f,  16f, Color.White, false, 0.4f, 0x3F, Scene.Lighting.LightCreateMode.UPDATE_MESH_ON_INIT);

							// Covers 80 around the raised core plus both lights' bounds. It is
							// used both for the chamber overlap that gates the hum and for camera
							// culling in Draw.
							aabb = new Engine.AABB();
			                aabb.Update(position + coreOpenOffset, 80f);
			                aabb.UpdateAdd(nuclearLight.aabb);
			                aabb.UpdateAdd(displayLight.aabb);

			openingAnimation  = new Common.SweepFloat(game.Engine, 0f, 0.2f);
		}
		public void Update()
		{
			// The one-shot sound plays only on the frame the switch is first seen on, because
			// isShowingCore is set right after.
			if (node.IsOn)
			{
				if(!isShowingCore)
					game.SoundSystem.PlayOneShot(position, 1f, sound);

				isShowingCore  = true;
			}

			var chamber = game.Camera.CurrentChamber;
			// The hum loops only while the camera's chamber overlaps the dispenser and it is still
			// closed with its core. In every other case a playing source is stopped and released
			// at once.
			if (chamber != null && chamber.AABB.Overlaps(aabb) && !isCorePickedUp && !isShowingCore)
			{
				if (!source.IsPlaying(coreSound))
					source.PlaySound(coreSound, position, Vector2.Zero);
				source.Update();
			}
			else if (source.IsPlaying())
			{   
				source.Stop();
				source.ReleaseNow();
			}

			openingAnimation.target = isShowingCore ? 1 : 0;

			// Exact comparison with 1, so the body activates and radiation starts only after
			// ProcessLinear has fully reached the target.
			if (openingAnimation.current == 1 && !isCorePickedUp)
			{
				if (!body.IsActive)
					body.Activate();

				core.Radiate(body.center.Position);
			}
		}
		public void Draw(Graphics.BatchManager batches)
		{
			// The animation advances before the visibility check, so it keeps moving even when the
			// dispenser is off-screen.
			openingAnimation.ProcessLinear();

			if (!game.Camera.IsVisible(aabb))
				return;

			// Splits one 0..1 value into two phases. At 0.25 the doors are at 0.5 (left door x =
			// -8) and the valve at 0. At 0.75 the doors are fully open and the valve is at 0.5.
			float doorProgress   = Math.Min(openingAnimation.current * 2f, 1f);
			float valveProgress  = Math.Max(openingAnimation.current * 2f - 1f, 0f);

			doorLeft .Draw(position + Vector2.Lerp(doorOffset, doorLeftOpenOffset, doorProgress), Color.White);
			doorRight.Draw(position + Vector2.Lerp(doorOffset, doorRightOpenOffset, doorProgress), Color.White);

			pin .Draw(position + Vector2.Lerp(pinOffset,  pinOpenOffset, valveProgress), Color.White);

			if (!isCorePickedUp)
				nuclearCore.Draw(position + Vector2.Lerp(coreOffset, coreOpenOffset, valveProgress), Color.White);

			nuclearContainerUpper.Draw(position, Color.White);

			// The display light and scrolling texts show only while fully closed.
			if (openingAnimation.current == 0)
			{
				game.Lighting.DrawLight(displayLight);
				// Each index steps once every 16 physics frames. The +5 and +7 shifts make the
				// three panels change on different frames: at frame 11 they are 0, 1, 1, and at
				// frame 9 they are 0, 0, 1.
				ulong frame = game.Engine.CurrentPhysicsFrame >> 4;
				ulong frameA = (game.Engine.CurrentPhysicsFrame+5u) >> 4;
				ulong frameB = (game.Engine.CurrentPhysicsFrame+7u) >> 4;
				texts1[frame].Draw(position+texts1AOffset, Color.White);
				texts1[frameA].Draw(position+texts1BOffset, Color.White);
				texts2[frameB].Draw(position+texts2Offset, Color.White);
			}
		}
		/// <summary>
		/// The lower shell is drawn in the foreground, so it covers the core and pin drawn in Draw.
		/// </summary>
		public void DrawForeground(Graphics.BatchManager batches)
		{
			nuclearContainerLower.Draw(position, Color.White);
		}
		public void DrawAdditive(Graphics.BatchManager batches)
		{
			// Glows only while the core is still in the dispenser and not drawn by itself. Its
			// colour ramps from black to white with the valve, which fades it in under additive
			// drawing.
			if (!isCorePickedUp && !core.IsDrawn)
			{
				float valveProgress  = Math.Max(openingAnimation.current * 2f - 1f, 0f);
				nuclearGlow.Draw(position + Vector2.Lerp(coreOffset, coreOpenOffset, valveProgress), Color.Lerp(Color.Black, Color.White, valveProgress));

				if (valveProgress > 0)
				{
					nuclearLight.intensity = valveProgress;
					// The light climbs from 25 below the origin to the raised core. At valve 0.5
					// it sits at y = -8.
					nuclearLight.Position = position + Vector2.Lerp(new Vector2(0f,25f), coreOpenOffset, valveProgress);
					game.Lighting.DrawLight(nuclearLight);
				}
			}

			// The sign glows only while the switch is off.
			if (!node.IsOn)
				nuclearSignGlow.Draw(position+new Vector2(0f,25f), Color.White);
		}
		public override void _Interactive_OnStartInteraction(MonsterNode node, Physics.Bodies.Body own)
		{
		}
		/// <summary>
		/// Handing over the core revives it at the raised spot, adds it to the level and detaches
		/// this body. The core's own body is returned, so the ongoing interaction continues with
		/// the core rather than the dispenser.
		/// </summary>
		public override Physics.Bodies.Body _Interactive_OnContinueInteraction(MonsterNode node, Physics.Bodies.Body own, Vector2 force, out bool forceRelease)
		{
			forceRelease = false;
			core.Revive(position + coreOpenOffset);
			game.Level.AddObject(core, Scene.ObjectSystemAssignMode.SORT_IMMEDIATELY);
			body.RemoveReferences();
			isCorePickedUp = true;
			return core._HasBody_OwnBody;
		}
		public override void _Interactive_OnStopInteraction(MonsterNode node, Physics.Bodies.Body own)
		{
		}
	}

}
namespace Monster.Gameplay.Objects
{
	/// <summary>
	/// Holds generators in a list and calls them on the UPDATE and BG1 layers, in the order they
	/// were added.
	/// </summary>
	public class NuclearGeneratorSystem : Scene.ObjectSystem<NuclearGenerator>, SaveState.ISaveable
	{
		public class Data : Scene.ObjectSystemData<NuclearGeneratorSystem>
		{
			/// <summary>
			/// Generators are saved as references, so restoring the system relinks the same
			/// generator objects.
			/// </summary>
			[SaveState.BindData(SaveState.DataBindMode.PRE_INIT, "", false, SaveState.LevelObjectSaveMode.ANY, 9)]  public SaveState.RefList generators = new SaveState.RefList();
			public override void OnSave(SaveState.DataInstances instances, NuclearGeneratorSystem system)
			{
				SaveData(instances, system);
			}
			public override void OnLoad(SaveState.DataInstances instances, GameSystem game, NuclearGeneratorSystem system)
			{
				LoadData(instances, game, system);
			}
		}

		protected List<NuclearGenerator> generators = new List<NuclearGenerator>(4);
		protected override int EntitiesCount => generators.Count;

		public NuclearGeneratorSystem() : base(Scene.ObjectTypeOrder.NUCLEAR_GENERATOR)
		{
			SetLayer(Scene.ObjectLayers.UPDATE, Scene.ObjectTypeOrder.NUCLEAR_GENERATOR);
			SetLayer(Scene.ObjectLayers.BG1,    Scene.ObjectTypeOrder.NUCLEAR_GENERATOR);
		}

		/// <summary>
		/// Has nothing to rebuild, since the list is restored from save data.
		/// </summary>
		public override void InitializeForLoad(GameSystem game)
		{
		}

		public override void Update()
		{
			for (int i = 0, l = generators.Count; i < l; ++i)
				generators[i].Update();
		}

		public override void DrawBackground1(Graphics.BatchManager batches)
		{
			for (int i = 0, l = generators.Count; i < l; ++i)
				generators[i].Draw(batches);
		}

		public override void Add(NuclearGenerator obj)
		{
			generators.Add(obj);
		}

		/// <summary>
		/// Disposes each generator but leaves the list itself filled.
		/// </summary>
		protected override void DisposeManaged()
		{
			for (int i = 0, l = generators.Count; i < l; ++i)
				generators[i].Dispose();
		}
	}
}

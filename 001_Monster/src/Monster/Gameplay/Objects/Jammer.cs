/*
 * Jammers are pairs of physics points joined by a distance joint. While on screen, each jammer
 * finds the level's receivers of its own mode and draws antennas pointing at them. A melee or
 * harpoon-pull hit destroys a jammer once; it then builds a camera sweep over those receivers, and
 * each notify in that sweep bypasses the next one. A receiver owns a circuit filter whose output
 * is 1 only while its input is on and it has been bypassed. A receiver can also watch objects,
 * drawing links to them; when all of those die, it sweeps the camera to itself, which bypasses it
 * too.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Gameplay.Objects.BaseObjects;
using Monster.Physics.Constraints;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
	/// <summary>
	/// Owns the jammer list and forwards per-frame calls to each jammer. It registers on the update
	/// and first-background layers, matching its Update and DrawBackground1 overrides.
	/// </summary>
	public class JammerSystem : ObjectSystem<Jammer>, ISaveable
	{
		public class Data : DataModel<JammerSystem>
		{
			[BindData(DataBindMode.PRE_INIT)]
			public RefList entities;

			public override void OnSave(DataInstances instances, JammerSystem system)
			{
				SaveData(instances, system);
			}

			public override void OnLoad(DataInstances instances, GameSystem game, JammerSystem system)
			{
				LoadData(instances, game, system);
			}
		}

		protected readonly List<Jammer> entities = new List<Jammer>();

	    protected override int EntitiesCount => entities.Count;

	    public override void Add(Jammer obj)
		{
			// The back-reference lets a jammer that is being stored take itself out of this list
			// through Remove.
			obj.system = this;
			entities.Add(obj);
		}

		public JammerSystem() : base(ObjectTypeOrder.JAMMER, 0)
		{
			SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.JAMMER);
			SetLayer(ObjectLayers.BG1, ObjectTypeOrder.JAMMER);
		}

		public override void InitializeForLoad(GameSystem game)
		{
		}

		public override void Update()
		{
			// The count is cached; Jammer.Update never changes this list, so the cached count
			// stays valid.
			for (int i = 0, c = entities.Count; i < c; ++i)
				entities[i].Update();
		}

		public override void DrawBackground1(BatchManager batches)
		{
			for (int i = 0, c = entities.Count; i < c; ++i)
				entities[i].Draw(batches);
		}

		/// <summary>
		/// Called from Jammer._Droppable_BeforeStore, after which the jammer is no longer updated
		/// or drawn.
		/// </summary>
		public void Remove(Jammer jammer)
		{
			entities.Remove(jammer);
		}

		/// <summary>
		/// Jammer bodies are created non-dynamic in InitializeForLoad, so physics only starts
		/// moving them here, after the level has loaded.
		/// </summary>
		public override void PostLevelLoad()
		{
			for (int i = 0, c = entities.Count; i < c; ++i)
				entities[i].Activate();
		}
	}

	public class Jammer : PuzzleItem, ISaveable
	{
		/// <summary>
		/// Matches the four entries of modeColors; mode indexes that array directly, so any mode
		/// outside 0..3 throws when the colour is read.
		/// </summary>
		public const int totalModes = 4;
		public static Color[] modeColors = new Color[]
		{
			Color.Lime,
			Color.Orange,
			new Color(0.2f, 0.5f, 1.0f),
			Color.Red
		};

		private int mode;
		/// <summary>
		/// The count of sweepReceivers already bypassed by the destruction sweep, and also the
		/// index of the next one to bypass.
		/// </summary>
		private int sweepProgress;
		private bool isDestroyed;
		/// <summary>
		/// The jammer's centre; the two physics points are placed 8 units to its left and right.
		/// </summary>
		private Vector2 initPosition;

	    private Components.ImpactSound impact;
		private GameSystem game;

		private PhysicalPoint centerA;
		private PhysicalPoint centerB;

		private SinglePointBody bodyA;
		private SinglePointBody bodyB;

		private DistanceJoint joint;

		/// <summary>
		/// Refilled in Update while on screen and used only to aim antennas; sweepReceivers is
		/// filled once, on destruction, and is saved.
		/// </summary>
		private readonly List<JammerReceiver> jammerReceivers = new List<JammerReceiver>(32);
		private readonly List<JammerReceiver> sweepReceivers = new List<JammerReceiver>(32);

		private AABB aabb;
		/// <summary>
		/// The interpolated midpoint from the last Draw, used to place sprites and the light.
		/// </summary>
		private Vector2 midPosition;

		private Sprite jammer;
		private Sprite antenna;
		private Sprite antennaGlow;
		private Sprite lightSprite;
		private Sprite lightGlow;
		private Scene.Lighting.Light light;
		private CameraSweep sweep;
		private CameraSweepEvent sweepEvent;

		public JammerSystem system;

		private SoundDescription destructionSound;

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var sys = new JammerSystem();
            sys.InitializeForLoad(game);
            return sys;
        }

        /// <summary>
        /// Uses the raw physics positions, not the interpolated ones, so it can lag or lead the
        /// drawn midPosition within a frame.
        /// </summary>
        public Vector2 Position => ((centerA.Position + centerB.Position) * 0.5f);

		/// <summary>
		/// mode, initPosition and sweepEvent are bound PRE_INIT because InitializeForLoad reads
		/// them. The points and the joint are bound POST_INIT because InitializeForLoad creates
		/// them afresh.
		/// </summary>
		public class Data : DataModel<Jammer>
		{
			[BindData(DataBindMode.POST_INIT)]
			public Ref system;

			[BindData(DataBindMode.PRE_INIT)]
			public Ref sweepEvent;

			[BindData(DataBindMode.PRE_INIT)]
			public int mode;

			/// <summary>
			/// The string argument names the entity field that this short-named entry maps to.
			/// </summary>
			[BindData(DataBindMode.PRE_INIT, "sweepProgress")]
			public int sP;

			[BindData(DataBindMode.PRE_INIT)]
			public bool isDestroyed;

			[BindData(DataBindMode.PRE_INIT)]
			public Vector2 initPosition;

			[BindData(DataBindMode.PRE_INIT, "sweepReceivers")]
			public RefList sR;

			[BindData(DataBindMode.POST_INIT)]
			public CopiedData.PhysicalPointSmall centerA;

			[BindData(DataBindMode.POST_INIT)]
			public CopiedData.PhysicalPointSmall centerB;

			[BindData(DataBindMode.POST_INIT)]
			public CopiedData.DistanceJointSmall joint;

			public override void OnSave(DataInstances instances, Jammer entity)
			{
				SaveData(instances, entity);
			}

			public override void OnLoad(DataInstances instances, GameSystem game, Jammer entity)
			{
				LoadData(instances, game, entity);
			}
		}

		public Jammer() : base(2051u)
		{
		}

		/// <summary>
		/// Builds everything derived from mode, initPosition and sweepEvent: bodies, joint,
		/// sprites, light and sounds. Both Initialize and loading rely on those fields being set
		/// before this runs.
		/// </summary>
		public void InitializeForLoad(GameSystem game)
		{
			this.game = game;

			// The two points sit 16 units apart along the x axis, centred on initPosition; the
			// joint created below holds them at that spacing.
			centerA = new PhysicalPoint(initPosition - new Vector2(8, 0), 1, 1, 1);
			centerB = new PhysicalPoint(initPosition + new Vector2(8, 0), 1, 1, 1);

			// Both bodies start non-dynamic and static until Activate turns on dynamics.
			bodyA = new SinglePointBody(game.Physics, centerA, 8, 1, false, 1) { userData = this, collideWith = (CollisionMask.TILE | CollisionMask.MAP_ONLY | CollisionMask.OBJECTS), grabImportance = GrabPriority.USEFUL, collisionFlags = CollisionMask.OBJECTS, IsDynamic = false };
			bodyB = new SinglePointBody(game.Physics, centerB, 8, 1, false, 1) { userData = this, collideWith = (CollisionMask.TILE | CollisionMask.MAP_ONLY | CollisionMask.OBJECTS), grabImportance = GrabPriority.USEFUL, collisionFlags = CollisionMask.OBJECTS, IsDynamic = false };

			sweep = new CameraSweep(game.Engine, CameraSweepFlag.DEFAULT);
			// sweepEvent must already exist here: Initialize creates it first, and on load the
			// PRE_INIT binding restores it.
			sweepEvent.OnNotify += OnSweepNotify;

			bodyA.OnCollision += OnCollision;
			bodyB.OnCollision += OnCollision;

			bodyA.OnWallCollision += OnWallCollision;
			bodyB.OnWallCollision += OnWallCollision;

            jammer = game.Engine.Sprites["Objects/jammer"].Sprite;
            antenna = game.Engine.Sprites["Objects/jammer_antenna"].Sprite;
            antennaGlow = game.Engine.Sprites["Objects/jammer_antenna_glow"].Sprite;

            lightSprite = game.Engine.Sprites["Objects/jammer_light"].Sprite;
            lightGlow = game.Engine.Sprites["Objects/jammer_glow"].Sprite;
            // The light starts at the origin; Draw moves it to midPosition and updates its colour
            // each visible frame.
            light = game.Lighting.CreateLight(Vector2.Zero, 64f, 16f, modeColors[mode], false, 0.7f, 63);

            impact = new Components.ImpactSound(game, "sounds/sentry_drone/sentry_drone_bounce", "sounds/sentry_drone/sentry_drone_impact");
            destructionSound = game.SoundSystem.FindSoundDescription("sounds/sentry_drone/death");

            // Hold uses this joint's Distance to place the second body relative to the grabbed
            // one.
            joint = new DistanceJoint(game.Physics, centerA, centerB) { hardness = 0.7f };
		}

	    /// <summary>
	    /// Wall impacts make only a sound, scaled by the wall collision's velocity.
	    /// </summary>
	    private void OnWallCollision(Body body, WallCollision wallCollision)
	    {
	        impact.TryPlayImpact(null, body.center.Position, wallCollision.velocity);
	    }

	    /// <summary>
	    /// A jammer moving fast enough can hurt what it hits; the impact sound uses 30% of the
	    /// velocity difference.
	    /// </summary>
	    private void OnCollision(BodyCollision collision)
        {
            GameWorld.SpeedHurt(true, collision.positionDifference, collision.velocityDifference, this, collision.b);

            impact.TryPlayImpact(collision.b, collision.a.center.Position, collision.velocityDifference * 0.3f);
        }

		/// <summary>
		/// Sets up a freshly placed jammer: it stores the inputs InitializeForLoad reads, makes a
		/// new sweep event and resets progress, then builds the rest. It returns this for chaining.
		/// </summary>
		public Jammer Initialize(GameSystem game, Vector2 initPosition, int mode)
		{
			this.initPosition = initPosition;
			this.mode = mode;

			sweepEvent = new CameraSweepEvent();

			sweepProgress = 0;

			InitializeForLoad(game);

			return this;
		}

		/// <summary>
		/// Registers both bodies and the joint, then makes the bodies dynamic; it is called after
		/// level load and on each drop.
		/// </summary>
		public void Activate()
		{
			bodyA.Activate();
			bodyA.IsDynamic = true;

			bodyB.Activate();
			bodyB.IsDynamic = true;

			joint.Activate();
		}

		/// <summary>
		/// Undoes Activate's registration when the jammer is stored.
		/// </summary>
		public void Deactivate()
		{
			bodyA.RemoveReferences();
			bodyB.RemoveReferences();
			joint.RemoveReferences();
		}

		/// <summary>
		/// Keeps a 32-unit box around the midpoint for visibility tests. Off screen, the receiver
		/// list is emptied so stale antennas are never used.
		/// </summary>
		public void Update()
		{
			var position = (centerA.Position + centerB.Position) * 0.5f;

			aabb.Update(position, 32);

			if (game.Camera.IsVisible(aabb))
			{
				game.Level.GetJammerReceivers(mode, jammerReceivers);
			}
			else
			{
				jammerReceivers.Clear();
			}
		}

		public override void _Hurtable_ForceVulnerability()
		{
		}

		/// <summary>
		/// Returns true for every damage type, so no hit passes through to other handling.
		/// </summary>
		public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
		{
			return true;
		}

		/// <summary>
		/// Destruction is reported as both dead and stunned; there is no separate health.
		/// </summary>
		public override bool _Hurtable_IsDead => isDestroyed;

	    public override bool _Hurtable_IsStunned => isDestroyed;

        /// <summary>
        /// Only melee and harpoon-pull hits count, and the isDestroyed guard makes the effects and
        /// the sweep happen once.
        /// </summary>
        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
	        if (type == HurtType.MELEE || type == HurtType.HARPOON_PULL)
	        {
		        if (!isDestroyed)
		        {
			        isDestroyed = true;

			        game.AllParticles.Sparks.Explode(position, 40, 2, Vector2.Zero, 1f);
			        game.AllParticles.Smoke.Explode(position, 4, 0.1f, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f), 1f);
			        game.SoundSystem.PlayOneShot(Position, 1f, destructionSound);

			        game.Level.GetJammerReceivers(mode, sweepReceivers);
                    // Each receiver gets three steps: move to it, notify, move to it again. The
                    // notifies fire in list order, one per receiver, and OnSweepNotify bypasses
                    // receivers in that same order. For example, with three receivers the camera
                    // bypasses R0, then R1, then R2. With none, the sweep is empty.
                    sweep.Clear();
                    for (var i = 0; i < sweepReceivers.Count; ++i)
                    {
						sweep.SweepTo(sweepReceivers[i].Position, 1f);
						sweep.SweepNotify(sweepEvent, 0f);
                        sweep.SweepTo(sweepReceivers[i].Position, 1f);
                    }
					game.Camera.sweep.Sweep(game.Camera, sweep);
                }
	        }
        }

		/// <summary>
		/// Bypasses the receiver at sweepProgress and advances. Once all are done the list is
		/// cleared, so Count is 0 and any further notify fails the guard and does nothing.
		/// </summary>
		private void OnSweepNotify()
		{
            if (sweepProgress < sweepReceivers.Count)
            {
                sweepReceivers[sweepProgress].BypassJammer();
				++sweepProgress;

                if (sweepProgress == sweepReceivers.Count)
                {
                    sweepReceivers.Clear();
                }
            }
        }

		public override bool _Holdable_DisablesCloak => false;

		/// <summary>
		/// A smoothness of -1 means none was given and becomes 0.02. The grabbed body goes to
		/// position. The other body is held joint.Distance along angle with half the smoothness;
		/// for example, distance 16 and angle (1,0) place it 16 units to the right.
		/// </summary>
		public override Body _Holdable_Hold(Body body, GameObject holder, Vector2 position, Vector2 angle, HoldType holdType = HoldType.GRAB, float smoothness = -1)
		{
			if (smoothness == -1)
				smoothness = 0.02f;

			body.Hold(position, smoothness);

			if (body == bodyA)
				bodyB.Hold(position + angle * joint.Distance, smoothness * 0.5f);
			else
				bodyA.Hold(position + angle * joint.Distance, smoothness * 0.5f);

			return body;
		}

		public void Draw(BatchManager batches)
		{
			if (game.Camera.IsVisible(aabb))
			{
				var positionA = centerA.Interpolate(batches.lerp);
				var positionB = centerB.Interpolate(batches.lerp);

				midPosition = (positionA + positionB) * 0.5f;

				var normal = joint.Normal;
				// True on one physics frame in four (frames 0, 4, 8 …). On those frames the glow
				// is drawn, the colour is at full strength and the light is at 0.8; otherwise the
				// colour is 0.9 and the light 0.7, which gives a flicker.
				bool calcFrame = (game.Engine.CurrentPhysicsFrame & 3) == 0;
				var color = modeColors[mode];

				if (!isDestroyed)
				{
					for (int i = 0, c = jammerReceivers.Count; i < c; ++i)
					{
						var dir = (jammerReceivers[i].Position - midPosition).SafeNormalize();

						antenna.DrawRotated(midPosition, dir, Color.White);
						if (calcFrame)
							antennaGlow.DrawRotated(midPosition, dir, color);
					}
				}

				// The body is drawn after the antennas so it covers their base.
				jammer.DrawRotated(midPosition, normal, Color.White);

				if (!isDestroyed)
				{
					color = Color.Multiply(color, calcFrame ? 1 : 0.9f);
					lightSprite.DrawRotated(midPosition, normal, color);
					lightGlow.DrawRotated(midPosition, normal, color);

					light.intensity = calcFrame ? 0.8f : 0.7f;
					light.color = color;
					light.Position = midPosition;
					game.Lighting.DrawLight(light);
				}
			}
		}

		/// <summary>
		/// Recreates the 16-unit spacing around the drop point before turning physics back on.
		/// </summary>
		public override void _Droppable_BeforeDrop(Vector2 dropPosition)
		{
			bodyA.TeleportTo(dropPosition - new Vector2(8, 0));
			bodyB.TeleportTo(dropPosition + new Vector2(8, 0));

			Activate();
		}

		/// <summary>
		/// Deactivates physics and leaves the system, so a stored jammer is neither simulated nor
		/// drawn.
		/// </summary>
		public override void _Droppable_BeforeStore()
		{
			Deactivate();
			system.Remove(this);
		}

		public override bool IsDevourable => false;
		public override void BeEaten(Monster monster)
		{
		}

		public override void BeThrownUp(Monster monster, Vector2 position, Vector2 throwUpDirection)
		{
		}

		public override void UpdateInMonster(Monster monster)
		{
		}

		public override void DrawInMonster(BatchManager batches, Monster monster)
		{
		}
    }

    /// <summary>
    /// Like JammerSystem, but it also registers on the additive layer for link drawing, and it
    /// keeps no back-reference in its receivers.
    /// </summary>
    public class JammerReceiverSystem : ObjectSystem<JammerReceiver>, ISaveable
    {
        public class Data : DataModel<JammerReceiverSystem>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList entities;

            public override void OnSave(DataInstances instances, JammerReceiverSystem system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, JammerReceiverSystem system)
            {
                LoadData(instances, game, system);
            }
        }

        protected readonly List<JammerReceiver> entities = new List<JammerReceiver>();

        protected override int EntitiesCount => entities.Count;

        public override void Add(JammerReceiver obj)
        {
            entities.Add(obj);
        }

        public JammerReceiverSystem() : base(ObjectTypeOrder.JAMMER_RECEIVER, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.JAMMER_RECEIVER);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.JAMMER_RECEIVER);
            SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.JAMMER_RECEIVER);
        }

        public override void InitializeForLoad(GameSystem game)
        {
        }

        public override void Update()
        {
            for (int i = 0, c = entities.Count; i < c; ++i)
                entities[i].Update();
        }

        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, c = entities.Count; i < c; ++i)
                entities[i].Draw(batches);
        }

        public override void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, c = entities.Count; i < c; ++i)
                entities[i].DrawAdditive(batches);
        }
    }

    public class JammerReceiver : GameObject, ISaveable
    {
        /// <summary>
        /// A bit mask; Observe accepts only objects whose interfaces include every bit of it.
        /// </summary>
        private const uint requiredInterfaces = 34u;

        public class Data : DataModel<JammerReceiver>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public int mode;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isBypassed;

            [BindData(DataBindMode.PRE_INIT)]
            public bool isObserving;

            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 position;

            [BindData(DataBindMode.PRE_INIT)]
            public RefList observedObjects;

            [BindData(DataBindMode.PRE_INIT)]
            public Ref filter;

            public override void OnSave(DataInstances instances, JammerReceiver entity)
            {
                SaveData(instances, entity);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, JammerReceiver entity)
            {
                LoadData(instances, game, entity);
            }
        }

        private int mode;
        /// <summary>
        /// Set false only in Initialize and true only in BypassJammer.
        /// </summary>
        private bool isBypassed;
        private Vector2 position;

        private GameSystem game;
        private AABB aabb;

        private SpriteCollection jammerReceiver;
        private Sprite jammerLink;
        private Sprite jammerAntenna;

        private Sprite controlLight;
        private Sprite controlLightGlow;
        private Scene.Lighting.Light light;
        /// <summary>
        /// The objects whose deaths this receiver waits for; dead entries are dropped in Update.
        /// </summary>
        private List<GameObject> observedObjects;
        private bool isObserving;

        private CameraSweep sweep;
        private CameraSweepEvent sweepEvent;

        private Gameplay.Logic.Nodes.Filter filter;
        /// <summary>
        /// Starts in BypassJammer; its progress drives the receiver's break frames and the colour
        /// fade to white.
        /// </summary>
        private Common.TimeTracker bypassAnimation;

        private SoundDescription destructionSound;

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var sys = new JammerReceiverSystem();
            sys.InitializeForLoad(game);
            return sys;
        }

        /// <summary>
        /// Requires both an on input and no bypass; Draw uses it to decide whether to show the
        /// control light.
        /// </summary>
        public bool IsActive => !isBypassed && filter.IsInputOn;

        public Vector2 Position => position;

        public JammerReceiver() : base(1056u)
        {
        }

        public override AABB _Followable_AABB => aabb;

        public override Vector2 _Followable_ChamberPosition => position;

        public override Vector2 _Followable_Position(float lerp)
        {
            return position;
        }

        public override Vector2 _Followable_Velocity => Vector2.Zero;

        public override Gameplay.Logic.CircuitNode CircuitNode => filter;

        /// <summary>
        /// The receiver does not move, so its 64-unit box and its sweep are built once, here. The
        /// sweep moves to the receiver and notifies, and that notify is wired to BypassJammer.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            aabb = default(AABB);
            aabb.Update(position, 64);

            jammerReceiver = game.Engine.Sprites["Objects/jammer_receiver"];
            controlLight = game.Engine.Sprites["Objects/jammer_receiver_control_light"].Sprite;
            controlLightGlow = game.Engine.Sprites["Objects/jammer_receiver_control_light_glow"].Sprite;

            jammerLink = game.Engine.Sprites["Objects/jammer_link"].Sprite;
            jammerAntenna = game.Engine.Sprites["Objects/jammer_receiver_antenna"].Sprite;

            destructionSound = game.SoundSystem.FindSoundDescription("sounds/demolition/lamp_hit");

            bypassAnimation = new Common.TimeTracker(game.Engine, 0.2f);
            light = game.Lighting.CreateLight(position, 64f, 16f, Jammer.modeColors[mode], false, 0.7f, 63);

            sweepEvent = new CameraSweepEvent();
            sweepEvent.OnNotify += BypassJammer;

            sweep = new CameraSweep(game.Engine, CameraSweepFlag.DEFAULT);
            sweep.Clear();
            sweep.SweepTo(position, 1f);
            sweep.SweepNotify(sweepEvent, 0f);

            // Registers under its mode; jammers find receivers of their mode through
            // GetJammerReceivers.
            game.Level.AddJammerReceiver(mode, this);
        }

        public JammerReceiver Initialize(GameSystem game, Vector2 position, int mode, bool initInputState)
        {
            this.mode = mode;
            this.position = position;

            observedObjects = new List<GameObject>();
            isObserving = false;

            // The filter's input starts on or off from initInputState, and its output starts at 0.
            filter = game.Circuit.Filter(initInputState ? 1 : 0, 0);
            isBypassed = false;

            InitializeForLoad(game);

            return this;
        }

        private void Sweep()
        {
            game.Camera.sweep.Sweep(game.Camera, sweep);
        }

        /// <summary>
        /// Objects missing any required bit are rejected with an error log and not watched.
        /// </summary>
        public void Observe(GameObject gameObject)
        {
            if ((gameObject.interfaces & requiredInterfaces) == requiredInterfaces)
            {
                observedObjects.Add(gameObject);
                isObserving = true;
            }
            else
            {
                Out.Error("JammerReceiver: object doesn't implement required interfaces");
            }
        }

        /// <summary>
        /// Two things reach this: the destruction sweep of a same-mode jammer and this receiver's
        /// own sweep. It has no guard, so each call restarts the animation and replays the effects.
        /// </summary>
        public void BypassJammer()
        {
            isBypassed = true;
            bypassAnimation.Set();

            game.AllParticles.Sparks.Explode(position, 40, 2, Vector2.Zero, 1f);
            game.AllParticles.Smoke.Explode(position, 4, 0.1f, Vector2.Zero, new Color(0.2f, 0.2f, 0.2f), 1f);
            game.SoundSystem.PlayOneShot(position, 1f, destructionSound);
        }

        public void Update()
        {
            if (filter.IsInputOn)
            {
                if (isObserving)
                {
                    // Swap-removal: a dead entry is swapped with the last entry still in range and
                    // removed from the end, without advancing i, so the swapped-in entry is
                    // checked next. For [A(dead), B, C], c becomes 2, the list becomes [C, B, A],
                    // then [C, B], and C is checked at index 0. List order is not kept.
                    for (int i = 0, c = observedObjects.Count; i < c;)
                    {
                        var obj = observedObjects[i];

                        if (!obj._Hurtable_IsDead)
                        {
                            ++i;
                        }
                        else
                        {
                            --c;
                            observedObjects[i] = observedObjects[c];
                            observedObjects[c] = obj;

                            observedObjects.RemoveAt(c);
                        }
                    }

                    // Clearing isObserving makes this run once, when the last watched object dies;
                    // the camera sweep then bypasses this receiver.
                    if (observedObjects.Count == 0)
                    {
                        isObserving = false;

                        Sweep();
                    }
                }

                // The output mirrors the bypass state only while the input is on; with the input
                // off it is forced to 0.
                if (isBypassed)
                    filter.Output = 1;
                else
                    filter.Output = 0;
            }
            else
            {
                filter.Output = 0;
            }
        }

        public void Draw(BatchManager batches)
        {
            if (game.Camera.IsVisible(aabb))
            {
                Sprite receiverSprite;
                if (!isBypassed)
                {
                    receiverSprite = jammerReceiver[0];
                }
                else
                {
                    // Picks the frame as progress times the frame count, clamped to the last
                    // frame. For example, with 4 frames, progress 0.5 gives frame 2 and progress 1
                    // gives 4, clamped to 3.
                    receiverSprite = jammerReceiver[(int)System.Math.Min(jammerReceiver.Count - 1, bypassAnimation.Progress * jammerReceiver.Count)];
                }

                receiverSprite.Draw(position, Color.White);

                // The light also stays on while the bypass animation runs, fading from the mode
                // colour to white.
                if (IsActive || !bypassAnimation.IsFinished)
                {
                    var color = Jammer.modeColors[mode];

                    if (!bypassAnimation.IsFinished)
                        color = Color.Lerp(color, Color.White, bypassAnimation.Progress);

                    controlLight.Draw(position, color);
                    controlLightGlow.Draw(position, color);

                    light.color = color;
                    game.Lighting.DrawLight(light);
                }
            }
        }

        public void DrawAdditive(BatchManager batches)
        {
            // Links to watched objects are drawn only while the input is on and something is being
            // watched.
            if (filter.IsInputOn)
            {
                if (isObserving)
                {
                    var baseColor = Jammer.modeColors[mode];
                    // Blends toward black by sin·0.2+0.2, so the link pulses quickly in
                    // brightness.
                    var linkColor = Color.Lerp(baseColor, Color.Black, EngineMath.QuickSin(batches.time * 20) * 0.2f + 0.2f);

                    // Scrolls the chain texture through one full offset every half time unit.
                    float linkTexOffset = (float)(batches.time * 2) % 1f;

                    // A cosine over the same scroll cycle, clamped at 0, so the antenna darkens
                    // during half of each cycle and stays at the plain colour for the rest.
                    float antennaLerp = System.Math.Max(0, EngineMath.QuickCos((float)(linkTexOffset * 2 * System.Math.PI)));

                    for (int i = 0, c = observedObjects.Count; i < c; ++i)
                    {
                        var currentPosition = observedObjects[i]._Followable_JammerPosition(batches.lerp);

                        var diff = position - currentPosition;

                        var length = diff.Length();
                        // Infinite when a watched object sits exactly on the receiver (length 0).
                        // The check below then skips the chain, but the antenna is still drawn.
                        var invLength = 1 / length;


                        if (EngineMath.IsFinite(invLength))
                            jammerLink.DrawChain(currentPosition, diff * invLength, linkColor, linkTexOffset, length * jammerLink.InvWidth);

                        jammerAntenna.Draw(currentPosition, Color.Lerp(baseColor, Color.Black, antennaLerp));
                    }
                }
            }
        }
    }
}

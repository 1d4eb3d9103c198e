/*
 * Runs a seat that holds a sentry drone behind two sliding doors and releases it when a body in
 * the BIOMASS collision group is sighted. Three circuit states drive it. Proximity spins red alarm
 * lights and arms a sensor of radius 150. A sighting with a clear line of sight turns the main
 * state on. The lock state diverts the doors into a jammed sequence. Two animation graphs read
 * these states and the shared flags each Update; the open sequence schedules the release, and
 * Update activates the drone once a short timer runs out.
 */
using Monster.Animation;
using Monster.Animation.Curves;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.AI;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;
using Microsoft.Xna.Framework;
using System;

namespace Monster.Gameplay.Objects
{
    public class SentrySeating : GameObject, ISaveable
    {
        /// <summary>
        /// Door and pin offsets for the open poses; each is negated for the left skin and used as
        /// is for the right one, so both sides move apart symmetrically.
        /// </summary>
        private static Vector2 openedOffset = new Vector2(16, 0);
        private static Vector2 openedOffsetPin = new Vector2(24, -6);
        private static Vector2 openedLockedOffset = new Vector2(4, 0);

        /// <summary>
        /// Rail guide offsets, mirrored the same way: closed guides sit 8 units out from the
        /// center, fully opened ones 16 and the jammed, locked-open pose 10.
        /// </summary>
        private static Vector2 closedGuidesOffset = new Vector2(8, 0);
        private static Vector2 openedGuidesOffset = new Vector2(16, 0);
        private static Vector2 openedLockedGuidesOffset = new Vector2(10, 0);
        /// <summary>
        /// Together with railOffsetX these give the four rail corners, seatingPosition plus or
        /// minus (24, 0) plus or minus (0, 7), where StruggleOpenProcess throws sparks.
        /// </summary>
        private static Vector2 railOffsetY = new Vector2(0, 7);
        private static Vector2 railOffsetX = new Vector2(-24, 0);
        /// <summary>
        /// Center of the seat; every box, light, sensor and draw call is placed from it, and it is
        /// saved so a loaded seat can rebuild them.
        /// </summary>
        private Vector2 seatingPosition;
        /// <summary>
        /// Direction of the first spinning pie light, written in Update and reused in DrawAdditive
        /// to rotate the scanner sprite.
        /// </summary>
        private Vector2 alarmLightDirection;

        /// <summary>
        /// Proximity arms the scanner, state is the released or open signal exposed as CircuitNode,
        /// and lockState jams the doors; the animation graphs and Update read them every frame.
        /// </summary>
        private State proximityState;
        private State state;
        private State lockState;

        private AnimationSystem seatingAnimation;
        private AnimationSystem doorAnimation;
        private SoundDescription openSound;
        private SoundDescription disableSound;
        private ItemDrop drop;
        private AABB seatingAABB;

        /// <summary>
        /// Box and body share the 150 radius; the body is kept active only while proximityState is
        /// on.
        /// </summary>
        private AABB detectorAABB;
        private SinglePointBody detectorBody;

        private SentryDrone drone;
        private Light alarmLight;
        private Light alarmLight1;
        private Light alarmLight2;
        private Light alarmLight3;
        /// <summary>
        /// Set by a sighting and never cleared; together with detectionTimer it drives the
        /// one-second flash in DrawAdditive.
        /// </summary>
        private bool hasBeenDetected;
        private Segment detectionSegment;
        private TimeTracker detectionTimer;

        /// <summary>
        /// hasBeenReleased gates both animation graphs and OpenProcess; releaseScheduled keeps a
        /// pending release alive until droneReleaseTimer finishes.
        /// </summary>
        private bool hasBeenReleased;
        private bool releaseScheduled;
        /// <summary>
        /// Counts rotatedState cycles, raised in StruggleOpenProcess; at 3 the jam loop stops.
        /// </summary>
        private int ruinedCounter;

        /// <summary>
        /// Edge flags so each one-shot sound plays once per rise of its circuit state; Update
        /// clears them when the state value is back to 0.
        /// </summary>
        private bool openSoundHasBeenPlayed;
        private bool lockSoundHasBeenPlayed;

        private Sprite scannerSprite;

        private GameSystem game;
        private TimeTracker droneReleaseTimer;
        /// <summary>
        /// Builds the object system for this type and prepares it for loading; the subtype argument
        /// is not used.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            SentrySeatingSystem seatingSystem = new SentrySeatingSystem();
            seatingSystem.InitializeForLoad(game);
            return seatingSystem;
        }
        public SentryDrone Drone => drone;
        public ItemDrop Drop => drop;
        public State ProximityState => proximityState;
        public override Logic.CircuitNode CircuitNode => state;
        public CircuitNode LockCircuitNode => lockState;
        public Vector2 SeatingPosition => seatingPosition;
        /// <summary>
        /// Registers as a circuit object; real setup happens in Initialize or InitializeForLoad.
        /// </summary>
        public SentrySeating() : base(Interface.CIRCUIT_OBJECT)
        {

        }
        /// <summary>
        /// Sets up a fresh seat: circuit states from the flags, an item drop, and a drone with its
        /// own controller placed at seatingPosition offset by (0, -4). InitializeCore runs while
        /// hasBeenReleased is still false, so a seat created already released starts its graphs
        /// from the closed, filled nodes and only then activates the drone immediately. Returns
        /// itself for chaining.
        /// </summary>
        public SentrySeating Initialize(GameSystem game, Vector2 seatingPosition, bool isLocked, bool isReleased, bool isProximity)
        {
            this.seatingPosition = seatingPosition;
            drop = new ItemDrop().Initialize(game);
            state = game.Circuit.State(isReleased);
            lockState = game.Circuit.State(isLocked);
            proximityState = game.Circuit.State(isProximity);


            var level = game.Level;

            var controller = new SentryDroneController().Initialize(game);

            // The drone gets the same ItemDrop instance that the Drop property exposes.
            drone = new SentryDrone().Initialize(game, seatingPosition - new Vector2(0, 4), controller, drop);
            game.Level.AddObject(drone, ObjectSystemAssignMode.DONT_SORT, 0);

            InitializeCore(game);

            if (isReleased)
            {
                ReleaseDroneNow(SentryDroneStartMode.IMMEDIATE);
            }
            return this;
        }
        /// <summary>
        /// Load path: relies on seatingPosition, the circuit states and the flags already being
        /// restored, since InitializeCore reads them to place the sensors and pick the starting
        /// animation nodes.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            InitializeCore(game);
        }
        /// <summary>
        /// Stores game first because CreateDoorAnimation and the collision handler read it. It then
        /// sizes the sensor box to 150 and the seat box to 36, loads sounds and sprites, and
        /// creates the timers and the sensor body. Last it creates one steady alarm light plus
        /// three pie lights that Update spins.
        /// </summary>
        private void InitializeCore(GameSystem game)
        {
            this.game = game;

            detectorAABB = new AABB();
            detectorAABB.Update(seatingPosition, 150);
            seatingAABB = new AABB();
            seatingAABB.Update(seatingPosition, 36);

            openSound = game.SoundSystem.FindSoundDescription("sounds/doors/door_drone");
            disableSound = game.SoundSystem.FindSoundDescription("sounds/weapons/arm_disabled");
            scannerSprite = game.Engine.Sprites["Objects/sentry_scanner"].Sprite;
            CreateDoorAnimation();
            detectionTimer = new TimeTracker(game.Engine, 1);
            droneReleaseTimer = new TimeTracker(game.Engine, 0.37375f);
            // Static sensor with no bounce or push, used only for its collision callback.
            detectorBody = new SinglePointBody(game.Physics, new PhysicalPoint(seatingPosition), 150)
            {
                collideWith = CollisionMask.BIOMASS,
                sponge = 0,
                repel = 0,
                restitution = 0,
                IsDynamic = false
            };
            detectorBody.OnCollision += DetectorBody_OnCollision;
            //create lights
            alarmLight = game.Lighting.CreateLight(seatingPosition, 48, 32,
                new Color(1.0f, 0.2f, 0.1f), false, 1.5f);
            alarmLight1 = game.Lighting.CreateLight(seatingPosition, 150,
                new Color(1.0f, 0.2f, 0.1f));
            alarmLight2 = game.Lighting.CreateLight(seatingPosition, 150,
                new Color(1.0f, 0.2f, 0.1f));
            alarmLight3 = game.Lighting.CreateLight(seatingPosition, 150,
                new Color(1.0f, 0.2f, 0.1f));
        }

        /// <summary>
        /// Bodies flagged DONT_TRIGGER_DRONES are ignored. A contact counts only if the raycast
        /// between the two body centers reports no blocker. A sighting turns proximity off, which
        /// makes Update drop the sensor. It turns the main state on, which lets closedState proceed
        /// to boostedState. It also starts the alarm flash.
        /// </summary>
        private void DetectorBody_OnCollision(BodyCollision collision)
        {
            var segment = new Segment(collision.a.center.Position, collision.b.center.Position);
            if ((collision.b.userData.interfaces & Interface.DONT_TRIGGER_DRONES) == Interface.DONT_TRIGGER_DRONES) return;
            if (!game.Physics.Raycast(segment, out _))
            {
                proximityState.SetState(0);
                state.SetState(1);
                hasBeenDetected = true;
                detectionTimer.Set();
                detectionSegment = segment;
            }
        }
        /// <summary>
        /// Each door node holds six skins in the same order: left and right doors, left and right
        /// pins, left and right rail guides. Pins use frame 0 in open poses and frame 1 in shut
        /// ones. The last door frame serves as the ruined pose and frame 0 as the opened pose.
        /// </summary>
        private void CreateDoorAnimation()
        {
            var seatingSprite = game.Engine.Sprites["Objects/sentry_seating"];
            var doorSpriteLeft = game.Engine.Sprites["Objects/sentry_door_left"];
            var doorSpriteRight = game.Engine.Sprites["Objects/sentry_door_right"];
            var doorPinsLeft = game.Engine.Sprites["Objects/sentry_door_pins_left"];
            var doorPinsRight = game.Engine.Sprites["Objects/sentry_door_pins_right"];

            var railLeftSprite = game.Engine.Sprites["Objects/sentry_door_rail_guides_left"];
            var railRightSprite = game.Engine.Sprites["Objects/sentry_door_rail_guides_right"];

            var doorLeftRuined = doorSpriteLeft[doorSpriteLeft.Count - 1];
            var doorRightRuined = doorSpriteRight[doorSpriteRight.Count - 1];
            var doorLeftOpened = doorSpriteLeft[0];
            var doorRightOpened = doorSpriteRight[0];

            var railGuidesClosedLeft = new Constant<Vector2>(-closedGuidesOffset);
            var railGuidesOpenedLeft = new Constant<Vector2>(-openedGuidesOffset);
            var railGuidesClosedRight = new Constant<Vector2>(closedGuidesOffset);
            var railGuidesOpenedRight = new Constant<Vector2>(openedGuidesOffset);

            var openedState = new AnimationNode(game, Color.White, 0.25f, 0, false, false)
                .AddSkin(doorSpriteLeft, null, null)
                .AddSkin(doorSpriteRight, null, null)
                .AddSkin(doorPinsLeft[0], null, null)
                .AddSkin(doorPinsRight[0], null, null)
                .AddSkin(railLeftSprite, null, railGuidesClosedLeft)
                .AddSkin(railRightSprite, null, railGuidesClosedRight);

            // Door sprites play reversed here while the doors fight the lock.
            var struggleState = new AnimationNode(game, Color.White, 0.25f, 0, true, false)
                .AddSkinReversed(doorSpriteLeft, null, null)
                .AddSkinReversed(doorSpriteRight, null, null)
                .AddSkin(doorPinsLeft[1], null, null)
                .AddSkin(doorPinsRight[1], null, null)
                .AddSkin(railLeftSprite, null, railGuidesClosedLeft)
                .AddSkin(railRightSprite, null, railGuidesClosedRight);

            var closedState = new AnimationNode(game, Color.White, 0, 0, false, false)
                .AddSkin(doorLeftRuined, null, null)
                .AddSkin(doorRightRuined, null, null)
                .AddSkin(doorPinsLeft[1], null, null)
                .AddSkin(doorPinsRight[1], null, null)
                .AddSkin(railLeftSprite, null, railGuidesClosedLeft)
                .AddSkin(railRightSprite, null, railGuidesClosedRight);

            var neutralizedState = new AnimationNode(game, Color.White, 0, 0, false, false)
                .AddSkin(doorLeftOpened, null, null)
                .AddSkin(doorRightOpened, null, null)
                .AddSkin(doorPinsLeft[0], null, null)
                .AddSkin(doorPinsRight[0], null, null)
                .AddSkin(railLeftSprite, null, railGuidesClosedLeft)
                .AddSkin(railRightSprite, null, railGuidesClosedRight);


            // Boosted pose pushes pins out by (24, -6), doors by 16 and guides to 16, each
            // mirrored left and right.
            var openPinsOffsetLeft = new Constant<Vector2>(-openedOffsetPin);
            var openPinsOffsetRight = new Constant<Vector2>(openedOffsetPin);
            var neutralPinsOffsetLeft = new Constant<Vector2>(-openedOffset);
            var neutralPinsOffsetRight = new Constant<Vector2>(openedOffset);

            var boostedState = new AnimationNode(game, Color.White, 1f, 0, false, false)
                .AddSkin(doorLeftRuined, null, neutralPinsOffsetLeft)
                .AddSkin(doorRightRuined, null, neutralPinsOffsetRight)
                .AddSkin(doorPinsLeft[1], null, openPinsOffsetLeft)
                .AddSkin(doorPinsRight[1], null, openPinsOffsetRight)
                .AddSkin(railLeftSprite, null, railGuidesOpenedLeft)
                .AddSkin(railRightSprite, null, railGuidesOpenedRight);

            var neutralizedOnState = new AnimationNode(game, Color.White, 1f, 0, false, false)
                .AddSkin(doorLeftRuined, null, null)
                .AddSkin(doorRightRuined, null, null)
                .AddSkin(doorPinsLeft[1], null, null)
                .AddSkin(doorPinsRight[1], null, null)
                .AddSkin(railLeftSprite, null, railGuidesClosedLeft)
                .AddSkin(railRightSprite, null, railGuidesClosedRight);

            // Jammed poses shift doors and pins by 4 and guides by 10.
            var lockedOffsetLeft = new Constant<Vector2>(-openedLockedOffset);
            var lockedOffsetRight = new Constant<Vector2>(openedLockedOffset);
            var lockedGuidesOffsetLeft = new Constant<Vector2>(-openedLockedGuidesOffset);
            var lockedGuidesOffsetRight = new Constant<Vector2>(openedLockedGuidesOffset);

            var idleOnState = new AnimationNode(game, Color.White, 0.5f, 0, false, false)
                .AddSkin(doorLeftOpened, null, lockedOffsetLeft)
                .AddSkin(doorRightOpened, null, lockedOffsetRight)
                .AddSkin(doorPinsLeft[0], null, lockedOffsetLeft)
                .AddSkin(doorPinsRight[0], null, lockedOffsetRight)
                .AddSkin(railLeftSprite, null, lockedGuidesOffsetLeft)
                .AddSkin(railRightSprite, null, lockedGuidesOffsetRight);

            var rotatedState = new AnimationNode(game, Color.White, 1f, 0, false, false)
                .AddSkin(doorLeftOpened, null, lockedOffsetLeft)
                .AddSkin(doorRightOpened, null, lockedOffsetRight)
                .AddSkin(doorPinsLeft[0], null, lockedOffsetLeft)
                .AddSkin(doorPinsRight[0], null, lockedOffsetRight)
                .AddSkin(railLeftSprite, null, lockedGuidesOffsetLeft)
                .AddSkin(railRightSprite, null, lockedGuidesOffsetRight);

            var idleOffState = new AnimationNode(game, Color.White, 0.5f, 0, false, false)
                .AddSkin(doorLeftOpened, null, null)
                .AddSkin(doorRightOpened, null, null)
                .AddSkin(doorPinsLeft[0], null, null)
                .AddSkin(doorPinsRight[0], null, null)
                .AddSkin(railLeftSprite, null, railGuidesClosedLeft)
                .AddSkin(railRightSprite, null, railGuidesClosedRight);


            boostedState.fadeTime = 1;
            neutralizedOnState.fadeTime = 1;
            idleOnState.fadeTime = 0.5f;
            idleOffState.fadeTime = 0.5f;

            // Normal path: closed goes to boosted when state is on, boosted falls back to
            // neutralizedOn after at least one cycle once state is off, and neutralizedOn returns
            // to closed. Lock path: closed, or neutralizedOn after one cycle, goes to struggle
            // while locked, struggle goes to neutralized, and neutralized reopens through opened
            // and closed once the lock is off.
            closedState.AddConnection(AnimationConnection.ProceedTo(struggleState, s => lockState.IsOn));
            neutralizedOnState.AddConnection(AnimationConnection.ProceedTo(struggleState, s => s.cycles >= 1 && lockState.IsOn));
            struggleState.AddConnection(AnimationConnection.ProceedTo(neutralizedState));
            neutralizedState.AddConnection(AnimationConnection.ProceedTo(openedState, s => lockState.IsOn == false));
            openedState.AddConnection(AnimationConnection.ProceedTo(closedState));
            closedState.AddConnection(AnimationConnection.ProceedTo(boostedState, s => state.IsOn));
            boostedState.AddConnection(AnimationConnection.ProceedTo(neutralizedOnState, s => s.cycles >= 1 && state.IsOn == false));
            neutralizedOnState.AddConnection(AnimationConnection.ProceedTo(closedState));

            // Jam loop while locked with state on: neutralized, idleOn, rotated, idleOff, and back
            // to neutralized. Each rotated cycle raises ruinedCounter. At 3, rotated returns to
            // idleOn, which can no longer enter rotated. Both exits of idleOn need hasBeenReleased
            // to be false.
            neutralizedState.AddConnection(AnimationConnection.ProceedTo(idleOnState, s => state.IsOn));
            idleOnState.AddConnection(AnimationConnection.ProceedTo(idleOffState, s => s.cycles >= 1 && state.IsOn == false && hasBeenReleased == false));
            idleOnState.AddConnection(AnimationConnection.ProceedTo(rotatedState, s => s.cycles >= 1 && state.IsOn == true && hasBeenReleased == false && ruinedCounter < 3));
            rotatedState.AddConnection(AnimationConnection.ProceedTo(idleOffState, s => s.cycles >= 1 && ruinedCounter < 3));
            rotatedState.AddConnection(AnimationConnection.ProceedTo(idleOnState, s => s.cycles >= 1 && ruinedCounter >= 3));
            idleOffState.AddConnection(AnimationConnection.ProceedTo(neutralizedState));

            // Per-frame callbacks: rotated throws sparks and counts cycles, boosted handles the
            // release.
            rotatedState.SetProcess(StruggleOpenProcess);
            boostedState.SetProcess(OpenProcess);

            // Starting node from restored state: locked starts at neutralized; unlocked and
            // released starts at boosted if state is on, otherwise neutralizedOn; anything else
            // starts closed, so the initial boostedState value is always replaced.
            AnimationNode preInitState = boostedState;
            if (lockState.IsOn)
            {
                preInitState = neutralizedState;
            }
            else
            {
                if (hasBeenReleased)
                    preInitState = state.IsOn ? boostedState : neutralizedOnState;
                else preInitState = closedState;
            }

            doorAnimation = new AnimationSystem(game, preInitState);


            // Seat graph: the first filled frame holds until release, then the whole filled sprite
            // plays in onToOff before the empty seat shows; a seat already released starts empty.
            var seatingFilled = game.Engine.Sprites["Objects/sentry_seating"];
            var seatingEmpty = game.Engine.Sprites["Objects/sentry_seating_empty"];

            var idleFilledState = new AnimationNode(game, Color.White, 0.5f, 0, false, false)
                .AddSkin(seatingFilled[0], null, null);

            var onToOffState = new AnimationNode(game, Color.White, 0.5f, 0, false, false)
                .AddSkin(seatingFilled, null, null);
            var onState = new AnimationNode(game, Color.White, 0.5f, 0, false, false)
                .AddSkin(seatingEmpty.Sprite, null, null);

            idleFilledState.AddConnection(AnimationConnection.ProceedTo(onToOffState, s => hasBeenReleased));
            onToOffState.AddConnection(AnimationConnection.ProceedTo(onState));

            seatingAnimation = new AnimationSystem(game, hasBeenReleased ? onState : idleFilledState);
        }
        /// <summary>
        /// Sparks are spawned only while the seat box overlaps the camera's chamber bounds, each
        /// corner rolling separately and firing when its roll exceeds 0.7. The counter increase on
        /// each new cycle is what lets the jam loop end.
        /// </summary>
        private void StruggleOpenProcess(AnimationState state)
        {
            if (seatingAABB.Overlaps(game.Camera.ChamberBounds))
            {
                if (game.Random.NextFloat() > 0.7f)
                    game.AllParticles.Sparks.Explode(seatingPosition + railOffsetX + railOffsetY, 1, 1.5f, Vector2.Zero);
                if (game.Random.NextFloat() > 0.7f)
                    game.AllParticles.Sparks.Explode(seatingPosition - railOffsetX + railOffsetY, 1, 1.5f, Vector2.Zero);
                if (game.Random.NextFloat() > 0.7f)
                    game.AllParticles.Sparks.Explode(seatingPosition + railOffsetX - railOffsetY, 1, 1.5f, Vector2.Zero);
                if (game.Random.NextFloat() > 0.7f)
                    game.AllParticles.Sparks.Explode(seatingPosition - railOffsetX - railOffsetY, 1, 1.5f, Vector2.Zero);
            }

            if (state.isNewCycle)
            {
                ruinedCounter++;
            }
        }
        /// <summary>
        /// Smoke rises on every fourth physics frame during the first cycle. From cycle 1 onward
        /// the release is scheduled once, since ReleaseDrone sets hasBeenReleased and later calls
        /// skip the block.
        /// </summary>
        private void OpenProcess(AnimationState state)
        {
            if (hasBeenReleased==false)
            {
                if (state.cycles >= 1)
                    ReleaseDrone();
                else if (game.Engine.CurrentPhysicsFrame % 4 == 0)
                    game.AllParticles.Smoke.Explode(seatingPosition, 1, 0.3f, Vector2.Zero);
            }
        }

        /// <summary>
        /// Marks the release at once so the graphs react, but only starts droneReleaseTimer; Update
        /// activates the drone in BOOT mode once it finishes. Proximity is switched off so the
        /// scanner and sensor shut down.
        /// </summary>
        private void ReleaseDrone()
        {
            hasBeenReleased = true;
            releaseScheduled = true;
            droneReleaseTimer.Set();
            proximityState.SetState(0);

        }
        /// <summary>
        /// Direct activation, used for seats created released and at the end of a scheduled
        /// release.
        /// </summary>
        private void ReleaseDroneNow(SentryDroneStartMode mode = SentryDroneStartMode.IMMEDIATE)
        {
            hasBeenReleased = true;
            drone.Activate(mode);
        }
        /// <summary>
        /// While proximity is on, the sensor is kept active. Three pie lights spin with engine time
        /// wrapped to one turn, offset by 2π/3 and 4π/3 so they point 120 degrees apart; at t = 0
        /// they face 0, 120 and 240 degrees. Otherwise the sensor drops its references. Then both
        /// graphs advance, sounds fire on rising states, and a due release is carried out.
        /// </summary>
        public void Update()
        {

            if (proximityState.IsOn)
            {
                if (!detectorBody.IsActive)
                    detectorBody.Activate();
                double t = game.Engine.time;
                t = t % (2 * Math.PI);
                var t1 = t + 2.0943951023931744d;
                var t2 = t + 4.188790204786412d;

                // All three pies share this fixed second argument.
                var direction = new Vector2(1, 0.6f).SafeNormalize();

                alarmLightDirection = new Vector2(
                    EngineMath.QuickCos(t),
                    EngineMath.QuickSin(t));
                alarmLight1.SetPie(alarmLightDirection, direction);
                alarmLight2.SetPie(new Vector2(
                    EngineMath.QuickCos(t1),
                    EngineMath.QuickSin(t1)), direction);
                alarmLight3.SetPie(new Vector2(
                    EngineMath.QuickCos(t2),
                    EngineMath.QuickSin(t2)), direction);
            }
            else if (detectorBody.IsActive)
                detectorBody.RemoveReferences();

            doorAnimation.Update();
            seatingAnimation.Update();

            // Sounds play on IsOn but re-arm only when the value is back to 0.
            if (lockSoundHasBeenPlayed == false && lockState.IsOn == true)
            {
                game.SoundSystem.PlayOneShot(seatingPosition, 1, disableSound);
                lockSoundHasBeenPlayed = true;
            }
            if (openSoundHasBeenPlayed == false && state.IsOn == true)
            {
                game.SoundSystem.PlayOneShot(seatingPosition, 1, openSound);
                openSoundHasBeenPlayed = true;
            }
            if (state.Value == 0)
                openSoundHasBeenPlayed = false;
            if (lockState.Value == 0)
                lockSoundHasBeenPlayed = false;

            // releaseScheduled is cleared first so the drone is activated once.
            if (releaseScheduled && droneReleaseTimer.IsFinished)
            {
                releaseScheduled = false;
                ReleaseDroneNow(SentryDroneStartMode.BOOT);
            }
        }
        /// <summary>
        /// Culled by the 36-unit seat box. Skins are drawn by index; with the AddSkin order of the
        /// door nodes, pins and guides (2 to 5) go first and the doors (0 and 1) are drawn over
        /// them.
        /// </summary>
        public void Draw(global::Monster.Graphics.BatchManager batches)
        {
            if (game.Camera.IsVisible(seatingAABB) == false) return;
            seatingAnimation.Draw(batches, seatingPosition);
            doorAnimation.Draw(2, batches, seatingPosition);
            doorAnimation.Draw(3, batches, seatingPosition);
            doorAnimation.Draw(4, batches, seatingPosition);
            doorAnimation.Draw(5, batches, seatingPosition);
            doorAnimation.Draw(0, batches, seatingPosition);
            doorAnimation.Draw(1, batches, seatingPosition);
        }
        /// <summary>
        /// Alarm lights and the scanner are drawn only while proximity is on and the 150 box is
        /// visible; the scanner sprite turns with the first pie light.
        /// </summary>
        public void DrawAdditive(global::Monster.Graphics.BatchManager batches)
        {
            if (game.Camera.IsVisible(detectorAABB) && proximityState.IsOn)
            {
                game.Lighting.DrawLight(alarmLight);
                game.Lighting.DrawLight(alarmLight1);
                game.Lighting.DrawLight(alarmLight2);
                game.Lighting.DrawLight(alarmLight3);
                scannerSprite.DrawRotated(seatingPosition, alarmLightDirection, Color.White, 0.5f, 0.5f);
            }

            // After a sighting the steady light fades over the one-second timer: intensity is 2 at
            // the start, 1 at half progress and 0 at the end. That value stays on the light after
            // the flash.
            if (hasBeenDetected && !detectionTimer.IsFinished)
            {
                alarmLight.intensity = 2 * (1 - detectionTimer.Progress);
                game.Lighting.DrawLight(alarmLight);
            }
        }

        /// <summary>
        /// Fields marked PRE_INIT include everything InitializeCore and CreateDoorAnimation read,
        /// with the circuit states, drop and drone stored as references. droneReleaseTimer is
        /// POST_INIT, matching that InitializeCore creates the tracker it is restored into.
        /// </summary>
        public class Data : DataModel<SentrySeating>
        {
            [BindData(DataBindMode.PRE_INIT)] public bool hasBeenReleased;
            [BindData(DataBindMode.PRE_INIT)] public bool releaseScheduled;
            [BindData(DataBindMode.PRE_INIT)] public int ruinedCounter;

            [BindData(DataBindMode.PRE_INIT)] public bool openSoundHasBeenPlayed;
            [BindData(DataBindMode.PRE_INIT)] public bool lockSoundHasBeenPlayed;
            [BindData(DataBindMode.PRE_INIT)] public Vector2 seatingPosition;

            [BindData(DataBindMode.PRE_INIT)] public Ref proximityState;
            [BindData(DataBindMode.PRE_INIT)] public Ref state;
            [BindData(DataBindMode.PRE_INIT)] public Ref lockState;

            [BindData(DataBindMode.PRE_INIT)] public Ref drop;
            [BindData(DataBindMode.PRE_INIT)] public Ref drone;

            [BindData(DataBindMode.POST_INIT)] public global::Monster.SaveState.CopiedData.TimeTracker droneReleaseTimer;
            /// <summary>
            /// Both hooks hand the bound fields to the base DataModel helpers.
            /// </summary>
            public override void OnSave(DataInstances instances, SentrySeating sentrySeating)
            {
                SaveData(instances, sentrySeating);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, SentrySeating sentrySeating)
            {
                LoadData(instances, game, sentrySeating);
            }
        }
    }
}

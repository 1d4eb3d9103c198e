/*
 * Drives the 2D camera: it follows a game object or plays a scripted sweep, eases its center
 * toward that position, adds random and directional shake, and clips its view to the active
 * chamber of the level. Update runs each logic step to advance the fade and the sweep and to pick
 * the world position. PostUpdate records the chamber position and, once the fade-out is full,
 * switches chambers and snaps the camera. UpdateInDraw interpolates, starts a fade when the target
 * has left its chamber, and builds the bounds and viewport. CameraSweep plays a queue of timed
 * sweep points blended with SmoothStep and fires CameraSweepEvent notifications as points are
 * passed; both have Data models for save states.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Graphics;
using Monster.Postprocessing;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Engine {

    /// <summary>
    /// Marker that a sweep point fires when the sweep moves past it; listeners subscribe to
    /// OnNotify.
    /// </summary>
    public class CameraSweepEvent {
        public delegate void OnEventNotify();
        public event OnEventNotify OnNotify;

        public void Notify() {
            OnNotify?.Invoke();
        }

		/// <summary>
		/// Stores no fields: sweep points save this object by reference through DataInstances, so
		/// only its identity is kept and OnNotify subscribers are not written out.
		/// </summary>
		public class Data : DataModel<CameraSweepEvent>
		{
			public override void OnLoad(DataInstances instances, GameSystem game, CameraSweepEvent realObject)
			{
			}

			public override void OnSave(DataInstances instances, CameraSweepEvent realObject)
			{
			}
		}
	}


    /// <summary>
    /// Plays a list of sweep points in order, each for its own duration, blending from the previous
    /// point to the current one. The expected order is Start, then SweepTo or SweepNotify calls,
    /// then Sweep, then Update each step until it returns false.
    /// </summary>
    public class CameraSweep {

        /// <summary>
        /// A point resolves to one of three positions. A wrapper point gives the camera's position
        /// when the sweep began. A point with hasTarget gives a fixed vector or an object's
        /// position. Any other point gives the camera's followed object. time is the blend duration
        /// in seconds.
        /// </summary>
        public struct SweepPoint: IEquatable<SweepPoint> {
            public bool hasTarget;
            public bool wrapper;
            public Vector2 target;
            public Handle dynamicTarget;
            public CameraSweepEvent sweepEvent;
            public float time;

            /// <summary>
            /// Falls back in steps. A target whose handle no longer resolves yields the stored
            /// target vector, and with no followed object the camera's world position is used.
            /// </summary>
            public Vector2 GetPosition(Camera camera, float lerp) {
                if(wrapper) {
                    return camera.sweepInitPosition;
                }
                if(hasTarget) {
                    var go = dynamicTarget.BaseValue;
                    if(go == null) { return target; }
                    return go._Followable_Position(lerp);
                }
                var go2 = camera.Followed;
                if(go2 == null) {
                    return camera.WorldPosition;
                }
                return go2._Followable_Position(lerp);
            }

            /// <summary>
            /// Mirrors GetPosition but returns the chamber position and the box used for chamber
            /// tests. A bare point gets a box built by AABB.Update with radius 8 around it.
            /// </summary>
            public Vector2 GetChamberPositionAndAABB(Camera camera, out AABB aabb) {
                if(wrapper) {
                    aabb = default(AABB);
                    aabb.Update(camera.sweepInitPosition, radius: 8);
                    return camera.sweepInitPosition;
                }

                if(hasTarget) {
                    var go = dynamicTarget.BaseValue;
                    if(go != null) {
                        aabb = go._Followable_AABB;
                        return go._Followable_ChamberPosition;
                    }
                    aabb = default(AABB);
                    aabb.Update(target, radius: 8);
                    return target;
                }

                var go2 = camera.Followed;
                if(go2 != null) {
                    aabb = go2._Followable_AABB;
                    return go2._Followable_ChamberPosition;
                }
                aabb = default(AABB);
                aabb.Update(camera.WorldPosition, radius: 8);
                return camera.WorldPosition;
            }

            /// <summary>
            /// Two points with the same live object count as equal whatever their stored vectors,
            /// and hasTarget and time are not compared. GetPosition uses this to skip blending when
            /// the point has not changed.
            /// </summary>
            public bool Equals(SweepPoint other) {
                return dynamicTarget.BaseValue == other.dynamicTarget.BaseValue
                    && (target.Equals(other.target) || dynamicTarget.BaseValue != null)
                    && sweepEvent == other.sweepEvent
                    && wrapper == other.wrapper;
            }
        }

        public bool IsSweeping => isSweeping;
        private bool isSweeping;
        private TimeTracker timeTracker;
        /// <summary>
        /// Pending points; currentIndex is the next one that Next will take.
        /// </summary>
        private readonly List<SweepPoint> sweep = new List<SweepPoint>(10);
        private SweepPoint previousSweep;
        private SweepPoint currentSweep;
        private int currentIndex;
        private CameraSweepFlag flags = CameraSweepFlag.DEFAULT;

        public CameraSweep() { }

        public CameraSweep(EngineSystem engine, CameraSweepFlag flags = CameraSweepFlag.DEFAULT) {
            Initialize(engine, flags);
        }

        public CameraSweep Initialize(EngineSystem engine, CameraSweepFlag flags) {
            this.timeTracker = new TimeTracker(engine, 0.2f);
            this.flags = flags;
            return this;
        }

        public CameraSweep Start(Camera camera) {
            camera.PrepareForSweep();
            // Previous and current both start as the wrapper point, so the first blend starts from
            // the recorded sweepInitPosition.
            previousSweep = currentSweep = new SweepPoint() { hasTarget = false, wrapper = true };
            sweep.Clear();
            currentIndex = 0;
            return this;
        }

        /// <summary>
        /// Replays another sweep's points from the camera's present position. It then appends a
        /// plain 1 s point, which resolves to the followed object, so the camera returns to its
        /// follow target at the end.
        /// </summary>
        public void Sweep(Camera camera, CameraSweep other) {
            Start(camera);
            this.flags = other.flags;
            for(int i = 0, count = other.sweep.Count; i < count; ++i) {
                this.sweep.Add(other.sweep[i]);
            }
            this.sweep.Add(new SweepPoint() { hasTarget = false, time = 1f });
            Sweep();
        }

        public CameraSweep Clear() {
            sweep.Clear();
            return this;
        }

        public CameraSweep SweepTo(Vector2 position, float time) {
            // Math.Max makes every step at least one second long: a time of 0.3 becomes 1.
            sweep.Add(new SweepPoint() { hasTarget = true, target = position, time = Math.Max(1, time) });
            return this;
        }

        public CameraSweep SweepTo(GameObject followable, float time) {
            if(followable == null) {
                return this;
            }
            sweep.Add(new SweepPoint() { hasTarget = true, dynamicTarget = new Handle(followable, 32u), time = Math.Max(1, time) });
            return this;
        }

        public CameraSweep SweepNotify(CameraSweepEvent marker, float time) {
            // A notify point has no target of its own. Next copies the previous point's target
            // fields into it, so the camera holds still for the notify point's duration.
            sweep.Add(new SweepPoint() { sweepEvent = marker, time = Math.Max(1, time) });
            return this;
        }

        public bool IsFlagSetAndSweeping(CameraSweepFlag flag) {
            // Every bit of flag must be set, and the result is false whenever no sweep is playing.
            return this.isSweeping && (this.flags & flag) == flag;
        }

        public void FastForward() {
            // TimeTracker.Finish moves the start back so IsFinished becomes true, and the next
            // Update advances to the following point.
            timeTracker.Finish();
        }

        public Vector2 GetTarget(Camera camera, float lerp) {
            return currentSweep.GetPosition(camera, lerp);
        }

        public Vector2 GetPosition(Camera camera, float lerp) {
            if(previousSweep.Equals(currentSweep)) { return currentSweep.GetPosition(camera, lerp); }
            var previous = previousSweep.GetPosition(camera, lerp);
            var current = currentSweep.GetPosition(camera, lerp);
            // Both ends are evaluated again on each call, so a moving object target is tracked
            // during the blend. SmoothStep eases in and out as the tracker progress runs from 0 to
            // 1.
            return Vector2.SmoothStep(previous, current, timeTracker.Progress);
        }
        
        public Vector2 GetChamberPositionAndAABB(Camera camera, out AABB aabb) {
            return currentSweep.GetChamberPositionAndAABB(camera, out aabb);
        }

        /// <summary>
        /// Must run after the points are added. With an empty list isSweeping is false and Next
        /// only clears.
        /// </summary>
        public void Sweep() {
            isSweeping = sweep.Count > 0;
            Next();
        }

        public bool Update() {
            if(isSweeping && timeTracker.IsFinished) {
                Next();
            }
            return isSweeping;
        }

        /// <summary>
        /// Fires the event of the point being left, then steps to the next point and restarts the
        /// tracker with that point's time. The outgoing point becomes previousSweep, the start of
        /// the next blend. Past the last point the list is cleared and sweeping stops.
        /// </summary>
        private void Next() {
            currentSweep.sweepEvent?.Notify();
            if(currentIndex < sweep.Count) {
                previousSweep = currentSweep;
                currentSweep = sweep[currentIndex++];
                if(currentSweep.sweepEvent != null) {
                    currentSweep.hasTarget = previousSweep.hasTarget; currentSweep.target = previousSweep.target;
                    currentSweep.dynamicTarget = previousSweep.dynamicTarget; currentSweep.wrapper = previousSweep.wrapper;
                }

                timeTracker.Set(currentSweep.time);
            }else {
                sweep.Clear();
                isSweeping = false;
            }
        }

        public class Data : DataModel<CameraSweep> {

            public List<DataSweepPoint> sweep = new List<DataSweepPoint>();
            public DataSweepPoint previousSweep;
            public DataSweepPoint currentSweep;
            public CopiedData.TimeTracker timeTracker = new CopiedData.TimeTracker();
            public bool isSweeping;
            public CameraSweepFlag flags;
            public int currentIndex;

            public override void OnSave(DataInstances instances, CameraSweep sweep) {
                timeTracker.CopyFrom(sweep.timeTracker);
                previousSweep = new DataSweepPoint(instances, sweep.previousSweep);
                currentSweep = new DataSweepPoint(instances, sweep.currentSweep);
                currentIndex = sweep.currentIndex;
                isSweeping = sweep.isSweeping;
                flags = sweep.flags;
                for(int i = 0; i < sweep.sweep.Count; ++i) {
                    this.sweep.Add(new DataSweepPoint(instances, sweep.sweep[i]));
                }
            }

            public override void OnLoad(DataInstances instances, GameSystem game, CameraSweep sweep) {
                // Initialize must come first because it replaces timeTracker with a new one, which
                // CopyTo then overwrites with the saved state.
                sweep.Initialize(game.Engine, flags);
                this.timeTracker.CopyTo(ref sweep.timeTracker);
                sweep.previousSweep = this.previousSweep.ToSweepPoint(instances);
                sweep.currentSweep = this.currentSweep.ToSweepPoint(instances);
                sweep.currentIndex = currentIndex;
                sweep.isSweeping = isSweeping;
                for(int i = 0; i < this.sweep.Count; ++i) {
                    sweep.sweep.Add(this.sweep[i].ToSweepPoint(instances));
                }
            }

            /// <summary>
            /// Save form of SweepPoint. The object handle and the event become Refs through
            /// DataInstances, and ToSweepPoint rebuilds them with the same handle arguments that
            /// SweepTo uses.
            /// </summary>
            public struct DataSweepPoint {
                public Vector2 target;
                public Ref dynamicTarget;
                public Ref sweepEvent;
                public bool hasTarget;
                public bool wrapper;
                public float time;

                public DataSweepPoint(DataInstances instances, SweepPoint sweepPoint) {
                    target = sweepPoint.target;
                    dynamicTarget = instances.Save<GameObject>(sweepPoint.dynamicTarget.BaseValue);
                    sweepEvent = instances.Save<CameraSweepEvent>(sweepPoint.sweepEvent);
                    hasTarget = sweepPoint.hasTarget;
                    wrapper = sweepPoint.wrapper;
                    time = sweepPoint.time;
                }

                public SweepPoint ToSweepPoint(DataInstances instances) {
                    return new SweepPoint() {
                        target = target,
                        dynamicTarget = new Handle(instances.Load<GameObject>(dynamicTarget), 32u),
                        sweepEvent = instances.Load<CameraSweepEvent>(sweepEvent),
                        hasTarget = hasTarget,
                        wrapper = wrapper,
                        time = time
                    };
                }
            }
        }
    }

    public class Camera: DisposableResource {
        public const int margin = 8;
        public const int maxPreFadeInDeadFrames = 10;
        public const float shakeScale = 0.07f;
        public const float shakeRandomTimeMax = 0.1f;
        public const float shakeRandomTimeMin = 0.04f;
        private readonly EngineSystem engine;
        private Rectangle frustum;
        private Rectangle boundsWithinChamber;
        private Rectangle viewport;
        /// <summary>
        /// centerPosition is the eased, shaken center used for drawing. worldPosition is the
        /// unsmoothed point being followed, and chamberPosition is the point used to pick the
        /// chamber.
        /// </summary>
        private Vector2 centerPosition;
        private Vector2 worldPosition;
        private Vector2 chamberPosition;
        private Vector2 followedVelocity;
        private AABB chamberAABB;
        private static AABB infinityAABB = new AABB() { minX = Single.NegativeInfinity, minY = Single.NegativeInfinity, maxX = Single.PositiveInfinity, maxY = Single.PositiveInfinity };
        public Vector2 sweepInitPosition;

        public readonly CameraSweep sweep;
        private readonly EngineRandom shakeRandom;
        /// <summary>
        /// Eases centerPosition toward worldPosition asymptotically at speed 4 in UpdateInDraw.
        /// </summary>
        private readonly SweepVector2 followSweep;
        private readonly TimeTracker shakeTimer;
        private readonly TimeTracker directionalShakeTimer;
        private readonly TimeTracker shakeRandomTimer;
        private Vector2 computedShake = Vector2.Zero;
        private Vector2 oldShake = Vector2.Zero;
        private Vector2 shake = Vector2.Zero;
        private Vector2 directionalShake = Vector2.Zero;
        private float shakeAmplitude;
        /// <summary>
        /// Counts the logic updates during which the screen stays fully faded after a chamber
        /// switch, before fading back in.
        /// </summary>
        private int preFadeInDeadFrames = 0;
        private Level currentLevel;
        /// <summary>
        /// The chamber found at chamberPosition. When it differs from currentChamber a switch is
        /// pending and the fade-out is running.
        /// </summary>
        private Chamber nextChamber;
        private Chamber currentChamber;
        private readonly FadeOut fadeOut;
        private Handle followed;
        private int maxWidth;
        private int maxHeight;
        private int maxHalfWidth;
        private int maxHalfHeight;
        public bool isLocked = false;

        /// <summary>
        /// Setting this snaps WorldPosition, and the follow smoothing with it, to the object's
        /// position at lerp 0. The camera therefore jumps to a newly followed object instead of
        /// easing there.
        /// </summary>
        public GameObject Followed {
            get { return this.followed.Value; }
            set {
                followed = new Handle(value, 32u);
                if(followed.BaseValue != null) {
                    this.WorldPosition = followed.BaseValue._Followable_Position(0f);
                }else {
                    Out.Error($"Can't follod an object that doesn't implement {32u}");
                }
            }
        }

        public Camera(EngineSystem engine) {
            this.engine = engine;
            this.followSweep = new SweepVector2(engine, Vector2.Zero, 4f);
            this.shakeRandom = new EngineRandom();
            this.shakeTimer = new TimeTracker(engine, 0.5f);
            this.shakeRandomTimer = new TimeTracker(engine, shakeRandomTimeMax);
            this.directionalShakeTimer = new TimeTracker(engine, 0.5f);
            this.fadeOut = new FadeOut(engine) { Level = 1f };
            this.sweep = new CameraSweep().Initialize(engine, flags: CameraSweepFlag.DEFAULT);
        }

        public void PrepareForSweep() {
            // The recorded start of a sweep is clamped into the current chamber, so the first
            // blend begins inside the allowed area.
            sweepInitPosition = worldPosition;
            ClampPosition(ref sweepInitPosition, currentChamber);
        }

        public void SetFrustum(Rectangle frustum) {
            this.frustum = frustum;
            this.maxWidth = frustum.Width; this.maxHeight = frustum.Height;
            // These are integer halves: a width of 321 gives a half-width of 160.
            this.maxHalfWidth = this.maxWidth / 2; this.maxHalfHeight = this.maxHeight / 2;
            this.boundsWithinChamber = frustum;
        }

        protected override void DisposeManaged() {
            fadeOut.Dispose();
        }

        public void SetLevel(Level level) {
            if(level != this.currentLevel) {
                // Dropping the chamber lets the next UpdateInDraw look up a chamber in the new
                // level.
                this.currentChamber = null;
                currentLevel = level;
            }
        }

        public float PositionX {
            get { return this.centerPosition.X; }
            set {
                this.centerPosition.X = value;
                this.boundsWithinChamber.X = (int)this.centerPosition.X;
            }
        }

        public float PositionY {
            get { return this.centerPosition.Y; }
            set {
                this.centerPosition.Y = value;
                this.boundsWithinChamber.Y = (int)this.centerPosition.Y;
            }
        }

        /**<summary>Camera point position but int</summary>*/
        public Point PointPosition => this.boundsWithinChamber.Location;

        public Vector2 CenterPosition {
            get { return this.centerPosition; }
            set {
                // Setting both current and target of followSweep skips any easing toward the new
                // center.
                this.followSweep.Set(value + new Vector2(boundsWithinChamber.Width / 2, boundsWithinChamber.Height / 2));
                this.centerPosition = this.followSweep.current;
                this.boundsWithinChamber.X = (int)this.centerPosition.X;
                this.boundsWithinChamber.Y = (int)this.centerPosition.Y;
            }
        }

        /// <summary> Camera position in world space. Top left of the camera is 0,0 in screen space</summary>
        public Point DisplayPosition => this.boundsWithinChamber.Location - this.viewport.Location;

        /// <summary> Camera position as float in world space in units. Top left of the camera is 0,0 in screen space</summary>
        public Vector2 DisplayPositionFloat => this.centerPosition - new Vector2(maxHalfWidth, maxHalfHeight);

        public Vector2 WorldPosition {
            get { return this.worldPosition; }
            // The same snap: the follow smoothing jumps to the new position instead of easing
            // there.
            set { this.worldPosition = value; this.followSweep.Set(value); this.centerPosition = value; }
        }

        /// <summary>
        /// Transforms world space to screen space
        /// </summary>
        public Vector2 WorldToScreen(Vector2 input) {
            // With a center of (200,120) and half size (160,90), the top-left is (40,30), so world
            // point (50,40) maps to screen (10,10).
            return input - DisplayPositionFloat;
        }

        /// <summary>
        /// Bounds relative to the current chamber
        /// </summary>
        public Rectangle BoundsWithinChamber => this.boundsWithinChamber;

        /// <summary>
        /// Bounds relative to the camera position. Use position -VIEWPORT.Location to offset from top left and all screen coordinated will be valid to draw to the screen
        /// </summary>
        public Rectangle Viewport => this.viewport;

        /// <summary>
        /// AABB of the current chamber, or infinity AABB
        /// </summary>
        public AABB ChamberBounds => this.currentChamber != null ? this.currentChamber.AABB : infinityAABB;
        public Chamber CurrentChamber => this.currentChamber;

        /// <summary>
        /// True while fading into a transition between chambers
        /// </summary>
        public bool IsTransition => this.fadeOut.IsActive && !this.fadeOut.IsFadingOut && this.currentChamber != null;

        public float FadeLevel => this.fadeOut.Level;

        public bool IsVisible(AABB aabb) {
            return aabb.Overlaps(this.boundsWithinChamber);
        }

        public bool IsVisible(Vector2 point) {
            return this.boundsWithinChamber.Contains(point);
        }

        public void Shake(float amplitude, float timeout = 0.2f) {
            // Keeps the stronger of the remaining and the new shake. An amplitude of 10 at
            // progress 0.5 still has 5 left, so a new shake of 3 stays at 5, and the timer
            // restarts with timeout.
            shakeAmplitude = Math.Max(shakeAmplitude * (1f - shakeTimer.Progress), amplitude);
            shakeTimer.Set(timeout);
        }

        public void DirectionalShake(Vector2 directionalShake, float timeout = 0.5f) {
            // The remaining directional shake shrinks linearly to zero over the timer. The new
            // vector replaces it only when the new one is longer.
            var currentShake = Vector2.Lerp(this.directionalShake, Vector2.Zero, directionalShakeTimer.Progress);
            if(currentShake.Length() < directionalShake.Length()) {
                this.directionalShake = directionalShake;
            }else {
                this.directionalShake = currentShake;
            }
            directionalShakeTimer.Set(timeout);
        }

        public void Update() {
            // After a chamber switch the fade is held at full for maxPreFadeInDeadFrames calls.
            // When the count reaches zero the fade level is forced to 1 and given a target of 0.
            if(preFadeInDeadFrames > 0) {
                if(--preFadeInDeadFrames == 0) {
                    fadeOut.Level = 1f;
                    fadeOut.SetTarget(0f);
                }
            }else {
                fadeOut.Update();
            }

            if(!isLocked) {
                var processed = false;
                if(this.sweep.IsSweeping) {
                    // While a different chamber is pending the sweep is not advanced, but it still
                    // counts as processed. Its position therefore holds the camera instead of the
                    // followed object.
                    if(nextChamber == null || nextChamber == currentChamber) {
                        processed = this.sweep.Update();
                    } else {
                        processed = true;
                    }
                    if(processed) {
                        worldPosition = sweep.GetPosition(this, 0);
                        chamberPosition = worldPosition;
                    }
                }

                // Without a sweep, the camera follows the object's position at lerp 0.
                if(!processed && followed.BaseValue != null) {
                    worldPosition = followed.BaseValue._Followable_Position(0);
                }
            }
        }

        /// <summary>
        /// Used to settle chamber position and schedule fade effect
        /// </summary>
        public void PostUpdate() {
            var go = this.followed.BaseValue;
            // With no followed object, neither chamber tracking nor chamber switching happens.
            if(go == null) {
                return;
            }
            chamberAABB = go._Followable_AABB;
            followedVelocity = go._Followable_Velocity;

            if(!this.sweep.IsSweeping) {
                chamberPosition = go._Followable_ChamberPosition;
            }else {
                chamberPosition = sweep.GetChamberPositionAndAABB(this, out chamberAABB);
                if(currentChamber != null ) {
                    if (!currentChamber.AABB.Overlaps(chamberAABB)) {
                        // A sweep point whose box lies outside the current chamber ends its step
                        // early.
                        sweep.FastForward();
                    }
                }
            }

            // The switch happens only once the fade-out is at its maximum, so the change of
            // chamber is hidden. Objects overlapping the new chamber are handed over only when an
            // old chamber existed.
            if(fadeOut.IsMax && nextChamber != null && nextChamber != currentChamber) {
                if(currentChamber != null) {
                    currentChamber.Deactivate();
                    nextChamber.TakeOverIntersectingObjects();
                }
                this.currentChamber = nextChamber;
                currentChamber.Activate();

                var chamberAABB = this.currentChamber.AABB;
                var chamberMargin = this.currentChamber.margin;
                // Clamped the same way as in ClampPosition. With a chamber from 0 to 640, a
                // half-width of 160 and zero margins, X is held between 160 and 480. Margin X and
                // Y widen the horizontal limits, and Z and W widen the vertical ones.
                var position = new Vector2(
                    EngineMath.ClampAvg(chamberPosition.X, chamberAABB.minX + maxHalfWidth - chamberMargin.X, chamberAABB.maxX - maxHalfWidth + chamberMargin.Y),
                    EngineMath.ClampAvg(chamberPosition.Y, chamberAABB.minY + maxHalfHeight - chamberMargin.Z, chamberAABB.maxY - maxHalfHeight + chamberMargin.W)
                );
                // Snapping followSweep places the camera at the new spot when the fade lifts,
                // since easing is paused during the fade-in.
                followSweep.Set(position);
                preFadeInDeadFrames = maxPreFadeInDeadFrames;
            }
        }

        public void UpdateFade() {
            engine.Screen.SchedulePostprocessingEffect(fadeOut);
        }

        /// <summary>
        /// Runs each draw, using updateLerp to interpolate between logic steps. It decides chamber
        /// changes and computes centerPosition, boundsWithinChamber and viewport.
        /// </summary>
        public void UpdateInDraw(float updateLerp, TimeSpan timeSpan) {
            GameObject go = this.followed.BaseValue;
            if(go == null) {
                return;
            }
            Vector2 velocity;
            Vector2 worldPosition = this.worldPosition;

            // When locked, the stored world position is kept. During a sweep the blended sweep
            // position is used. Otherwise the object's interpolated position and its velocity are
            // used.
            if(isLocked) {
                velocity.X = velocity.Y = 0f;
            }else if(this.sweep.IsSweeping) {
                velocity.X = velocity.Y = 0f;
                worldPosition = sweep.GetPosition(this, updateLerp);
            }else {
                velocity = this.followedVelocity;
                worldPosition = go._Followable_Position(updateLerp);
            }

            engine.Screen.SchedulePostprocessingEffect(fadeOut);

            if(this.currentLevel != null) {
                // A chamber lookup happens only while no fade is active, or when there is no
                // chamber yet and none is pending. It also requires that the follow box has left
                // the current chamber.
                if(!fadeOut.IsActive || currentChamber == null && nextChamber == null) {
                    if(currentChamber == null || !currentChamber.AABB.Overlaps(chamberAABB)) {
                        nextChamber = currentLevel.GetChamber(chamberPosition);
                        if(nextChamber != currentChamber && nextChamber != null) {
                            // Starts the fade-out; PostUpdate performs the switch once the fade
                            // reaches full.
                            fadeOut.SetTarget(1f);
                        }
                    }
                }
            }
            // While a chamber switch is pending or the fade is going out, worldPosition stays
            // frozen at its last value.
            if(currentChamber == nextChamber && !fadeOut.IsFadingOut) {
                this.worldPosition = worldPosition;
            }

            if(!fadeOut.IsActive && !fadeOut.IsFadingOut) {
                // A small look-ahead along the velocity. At 60 draws per second, 60 times the
                // frame time is 1, so a velocity of (3,0) adds (0.6,0).
                this.worldPosition += velocity * (float)(60 * timeSpan.TotalSeconds) * 0.2f;
            }

            // Skipped when there is no chamber and in record mode; see ClampPosition.
            ClampPosition(ref this.worldPosition, currentChamber);

            // The shake direction is rolled again only when the random timer runs out. oldShake
            // keeps the last value so the offset can blend between the two.
            if(shakeRandomTimer.IsFinished) {
                this.oldShake = shake;
                var isDirty = false;
                if(!shakeTimer.IsFinished) {
                    if(shake.X == 0 && shake.Y == 0) {
                        shake = shakeRandom.OnUnitCircle();
                    }
                    // Multiplying by (1, r) with r in [-1,1] turns the direction by up to 45
                    // degrees, and the minus sign flips it. Each roll therefore points roughly
                    // opposite the last. Its length is the remaining amplitude: 10 at progress
                    // 0.25 gives 7.5.
                    shake = -(shake.ComplexMul(new Vector2(1, shakeRandom.NextFloatRange(-1f, 1f))).SafeNormalize()) * (1f - shakeTimer.Progress) * shakeAmplitude;
                    isDirty = true;
                } else {
                    shake = Vector2.Zero;
                }
                if(!directionalShakeTimer.IsFinished) {
                    // The directional part is scaled by a random factor from -0.2 to 0.8, so it
                    // mostly pushes along the given vector.
                    this.shake += shakeRandom.NextFloatRange(-0.2f, 0.8f) * directionalShake;
                    isDirty = true;
                }
                if(isDirty) {
                    // The next roll comes after a random 0.04 to 0.1 s. When no shake is active
                    // the timer stays finished, so the next draw also sets oldShake to zero and
                    // the offset stops.
                    shakeRandomTimer.Set(shakeRandom.NextFloatRange(shakeRandomTimeMin, shakeRandomTimeMax));
                }
            }

            // The full size is restored each draw because the chamber intersection below may have
            // shrunk it.
            this.boundsWithinChamber.Width = maxWidth;
            this.boundsWithinChamber.Height = maxHeight;

            // Easing pauses during the fade-in, so the position snapped in PostUpdate stays put
            // until the fade ends.
            if(!fadeOut.IsActive || fadeOut.IsFadingOut) {
                this.followSweep.target = this.worldPosition;
                this.followSweep.ProcessAsymptotic();
            }

            this.centerPosition = this.followSweep.current;
            if(shake.X != 0 || shake.Y != 0 || oldShake.X != 0 || oldShake.Y != 0) {
                // shakeScale shrinks the shake: a shake of length 7.5 moves the center by 0.525.
                this.centerPosition += Vector2.Lerp(oldShake, shake, shakeRandomTimer.Progress) * shakeScale;
            }

            this.boundsWithinChamber.X = (int)this.centerPosition.X - (maxHalfWidth);
            this.boundsWithinChamber.Y = (int)this.centerPosition.Y - (maxHalfHeight);

            if(currentChamber != null) {
                // Clipping keeps the visible area within the chamber's edges.
                this.boundsWithinChamber = this.currentChamber.AABB.GetIntersection(this.boundsWithinChamber);
            }

            this.viewport = this.boundsWithinChamber;

            // The viewport is the clipped area measured from the unclipped top-left. A center X of
            // 100 and a half-width of 160 put the top-left at -60. Clipped to a chamber starting
            // at 0, the bounds start at 0, and viewport X becomes 0 + 160 - 100 = 60.
            this.viewport.X += maxHalfWidth - (int)this.centerPosition.X;
            this.viewport.Y += maxHalfHeight - (int)this.centerPosition.Y;
        }

        public void DrawDebug(BatchManager batches) {
            batches.BeginPixel();
            batches.pixelBatch.PutCross(centerPosition, Color.Red, 16f);
            batches.EndPixel();
        }

        /// <summary>
        /// Holds a center position inside the chamber, widened by its margins. With no chamber, or
        /// in record mode, the position is left unchanged.
        /// </summary>
        private void ClampPosition(ref Vector2 position, Chamber currentChamber) {
            if(currentChamber != null) {
                var chamberAABB = currentChamber.AABB;
                var chamberMargin = currentChamber.margin;
                if(!engine.isRecordMode) {
                    position.X = EngineMath.ClampAvg(position.X, chamberAABB.minX + maxHalfWidth - chamberMargin.X, chamberAABB.maxX - maxHalfWidth + chamberMargin.Y);
                    position.Y = EngineMath.ClampAvg(position.Y, chamberAABB.minY + maxHalfHeight - chamberMargin.Z, chamberAABB.maxY - maxHalfHeight + chamberMargin.W);
                }
            }
        }
    }
}

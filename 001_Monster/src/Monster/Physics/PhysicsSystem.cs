/*
 * Runs a two-phase physics step over a bucketed tile level. Update, on the main thread, advances
 * constraints and dynamic bodies and then wakes a background thread. That thread resolves
 * body-versus-body and body-versus-wall contacts by sub-stepping each body's motion between its
 * old and new positions. Control passes back and forth through two AutoResetEvents: Update sets
 * dataCompleted, the thread runs one pass and sets collisionCompleted, and
 * SynchronizeWithMainThread waits for that signal before it emits the queued collision events.
 * Spatial queries such as bucket scans, raycasts, explosions and box or point tests read the
 * active layer's bucket grid. They use each body's isProcessed flag to count a body only once when
 * it sits in several buckets. Bodies and constraints are kept in swap-remove lists keyed by
 * DynamicIndex, and removals requested during the loop are queued until the next Update.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.Scene;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Xna.Framework;

namespace Monster.Physics
{
	/// <summary>
	/// The collision thread is started by LaunchCollisionThread and stopped by DisposeManaged.
	/// </summary>
	public class PhysicsSystem : DisposableResource
    {
		/// <summary>
		/// Initial capacities for the event, body and constraint lists; List&lt;T&gt; grows past
		/// them, so they are not hard limits.
		/// </summary>
		private const int maxCollisions = 8192;
		private const int maxBodies = 8192;
		private const int maxConstraints = 8192;

		/// <summary>
		/// Sizes of the thread-local wall and body scratch lists created in CollisionThreadLoop.
		/// </summary>
		public const int defaultTmpWallCollisionBuffer = 8192;
		public const int defaultTmpBodyBuffer = 8192;
		public const int defaultTmpRaycastBuffer = 1024;
		           
        /// <summary>
        /// Initial capacities of the main-thread raycast scratch lists tmpRaycastBodies and
        /// tmpRaycasts.
        /// </summary>
        private const int maxTmpRaycastBodyBuffer = 1024;
        private const int maxTmpRaycastBuffer = 1024;
        private const int maxTmpWallColliderBuffer = 8192;

        /// <summary>
        /// Copied from the engine clock at the start of every Update that has a level.
        /// </summary>
        public double time;
        /// <summary>
        /// Duration of the last collision-thread pass, copied from collisionLogicThreadMS in
        /// SynchronizeWithMainThread so the main thread reads it only after the handoff.
        /// </summary>
        public double collisionLogicMS;
        private double collisionLogicThreadMS;

        /// <summary>
        /// Largest distance covered by one sub-step. CalculateSupersamplingParameters divides a
        /// motion length by it (via invCollisionTestSpeed) to get the step count, and the wall
        /// heuristic compares squared speed against sqrCollisionTestSpeed.
        /// </summary>
        public const float collisionTestSpeed = 5f;
        public const float sqrCollisionTestSpeed = collisionTestSpeed * collisionTestSpeed;
        public const float invCollisionTestSpeed = 1f / collisionTestSpeed;

        /// <summary>
        /// The two factors are reciprocals: 20 pixels make 1 meter, and 1 pixel is 0.05 meters.
        /// </summary>
        public const float pixelsToMeters = 0.05f;
		public const float metersToPixels = 20f;

		/// <summary>
		/// collisionCompleted is set by the thread after each pass; dataCompleted is set by Update
		/// to start a pass and by DisposeManaged to wake the thread for exit. Each AutoResetEvent
		/// releases one waiter and then resets.
		/// </summary>
		readonly AutoResetEvent collisionCompleted = new AutoResetEvent(false);
		readonly AutoResetEvent dataCompleted = new AutoResetEvent(false);

		public uint nextID;

		/// <summary>
		/// Set by SetLevel to the level's foreground layer; every bucket query below reads its
		/// grid.
		/// </summary>
		private Layer activeLayer;
        public Layer ActiveLayer => activeLayer;

        private readonly GameSystem system;
        private readonly EngineSystem engine;
        private Level level;

		/// <summary>
		/// Counts the broad-phase candidate pairs found by the thread, not the contacts it
		/// confirmed.
		/// </summary>
		public int Collisions => collisionPairsToProcess.Count;
        /// <summary>
        /// Incremented by every ProcessRaycast and reset in SynchronizeWithMainThread, so it counts
        /// the casts made between two synchronizations.
        /// </summary>
        private int raycasts;
		public int Raycasts => raycasts;

		/// <summary>
		/// Filled by the collision thread and drained into the bodies by SynchronizeWithMainThread.
		/// </summary>
		private readonly List<BodyCollision> collisionEvents = new List<BodyCollision>(maxCollisions);
        /// <summary>
        /// Wall contacts appended by ProcessWallCollision on the thread and emitted in
        /// SynchronizeWithMainThread.
        /// </summary>
        private readonly List<WallCollision> wallCollisionEvents = new List<WallCollision>(maxCollisions);
        /// <summary>
        /// Scratch list handed to ProcessWallCollision on each sub-step.
        /// </summary>
        private readonly List<WallCollision> tmpWallCollisions = new List<WallCollision>(maxCollisions);
		/// <summary>
		/// Shared by the single-result Raycast overloads, which reduce it to the closest hit.
		/// </summary>
		private readonly List<RaycastResult> tmpRaycasts = new List<RaycastResult>(maxTmpRaycastBuffer);
		/// <summary>
		/// Records every body flagged isProcessed during one raycast, so ProcessRaycast can clear
		/// those flags when it finishes.
		/// </summary>
		private readonly List<Body> tmpRaycastBodies = new List<Body>(maxTmpRaycastBodyBuffer);
    	/// <summary>
    	/// Main-thread scratch list for Explode, AreBucketsEmpty and IsBoxObscured; the collision
    	/// thread uses its own local list of the same name.
    	/// </summary>
    	private readonly List<Body> tmpBodies = new List<Body>(maxBodies);
        /// <summary>
        /// Cleared in Update; the thread uses its own local tmpWall for its wall queries.
        /// </summary>
        private readonly List<StaticWallCollider> tmpWall = new List<StaticWallCollider>(maxBodies);
		public readonly List<CollisionBucket.Edge> tmpEdges = new List<CollisionBucket.Edge>(64);

		private readonly List<Body> processedBodies = new List<Body>();
		/// <summary>
		/// Holds both orderings of each body pair's IDs packed into 64 bits, so a pair found from
		/// either body, or from several buckets, is queued only once per pass.
		/// </summary>
		private readonly HashSet<ulong> collisionPairs = new HashSet<ulong>();
        /// <summary>
        /// Broad-phase candidate pair queued by the collision thread; the constructor starts
        /// sqrDistance at zero.
        /// </summary>
        public struct CollisionPair
        {
			private static int CompareTo(CollisionPair a, CollisionPair b)
			{
				return a.sqrDistance.CompareTo(b.sqrDistance);
			}

			public CollisionPair(Body a, Body b)
			{
				this.a = a;
				this.b = b;
				this.sqrDistance = 0f;
			}

			public readonly Body a;
			public readonly Body b;
			/// <summary>
			/// Orders pairs by ascending sqrDistance for the List.Sort call in the thread loop.
			/// </summary>
			public static readonly Comparison<CollisionPair> comparison = CompareTo;

			public float sqrDistance;
		}

		/// <summary>
		/// True while Update steps constraints and bodies; RemoveDynamicBody and RemoveConstraint
		/// throw then, so callers inside the loop must use the DelayRemove methods.
		/// </summary>
		private bool isInsideLoop;
        public bool IsInsideLoop => isInsideLoop;

        /// <summary>
        /// True from the end of Update until SynchronizeWithMainThread has waited for the thread;
        /// ProcessRaycast throws while it is set.
        /// </summary>
        private bool isInThread;
        public bool IsInsideThread => isInThread;

        /// <summary>
        /// Candidate pairs produced by the thread's broad phase, sorted and then resolved in order.
        /// </summary>
        private readonly List<CollisionPair> collisionPairsToProcess = new List<CollisionPair>(maxCollisions);

		/// <summary>
		/// Swap-remove lists: an entity's DynamicIndex is its slot, and removing it moves the last
		/// entity into that slot.
		/// </summary>
		private readonly List<Constraint> constraints = new List<Constraint>(maxConstraints);
		private readonly List<Body> dynamicBodies = new List<Body>(maxBodies);

		/// <summary>
		/// Queued removals, applied at the start of the next Update through Deactivate.
		/// </summary>
		private readonly List<Constraint> constraintsToDeactivate = new List<Constraint>(maxConstraints);
		private readonly List<Body> bodiesToDeactivate = new List<Body>(maxBodies);

		/// <summary>
		/// Cleared by DisposeManaged before it wakes the thread, so the loop breaks instead of
		/// running another pass.
		/// </summary>
		private bool isCollisionThreadAlive;
		private Thread collisionThread;
		/// <summary>
		/// Restarted at the start of each thread pass to time it.
		/// </summary>
		private readonly Stopwatch collisionLogicMeter = new Stopwatch();

		public ulong PhysicsFrame => engine.CurrentPhysicsFrame;
		/// <summary>
		/// The constructor does not start the collision thread. LaunchCollisionThread must run
		/// before an Update is synchronized, because SynchronizeWithMainThread blocks until the
		/// thread signals.
		/// </summary>
		public PhysicsSystem(GameSystem system)
		{
			this.system = system;
			this.engine = system.Engine;
			Out.Log("Physics initialized.");
		}

        /// <summary>
        /// Returns a new scaled array and leaves the input unchanged; for example, (20, 40) pixels
        /// becomes (1, 2).
        /// </summary>
        public static Vector2[] PixelsToMeters(Vector2[] points)
        {
	        Vector2[] transformed = new Vector2[points.Length];
	        for (int i = 0; i < points.Length; i++)
		        transformed[i] = points[i] * pixelsToMeters;
	        return transformed;
        }

        public static Vector2[] MetersToPixels(Vector2[] points)
        {
	        Vector2[] transformed = new Vector2[points.Length];
	        for (int i = 0; i < points.Length; i++)
		        transformed[i] = points[i] * metersToPixels;
	        return transformed;
        }

        /// <summary>
        /// Static and mutable, so every PhysicsSystem shares the same value.
        /// </summary>
        public static Vector2 gravity = new Vector2(0f, 0.08f);

        /// <summary>
        /// The alive flag is set before Start, so the thread sees it as true when its first wait
        /// ends.
        /// </summary>
        public void LaunchCollisionThread()
        {
	        isCollisionThreadAlive = true;
	        collisionThread = new Thread(CollisionThreadLoop);
	        collisionThread.Start();
        }

        /// <summary>
        /// The flag is cleared before dataCompleted is set, so the woken thread sees false and
        /// breaks; Join then blocks until the thread has logged and returned.
        /// </summary>
        protected override void DisposeManaged()
        {
	        if (isCollisionThreadAlive)
	        {
				isCollisionThreadAlive = false;
				dataCompleted.Set();
				collisionThread.Join();
	        }
			Out.Log("Physics uninitialized.");
		}

		/// <summary>
		/// Update does nothing until a level is set, and the bucket queries dereference
		/// activeLayer, so this must be called first.
		/// </summary>
		public void SetLevel(Level level)
		{
			this.level = level;
			this.activeLayer = level.ForegroundLayer;
		}

		/// <summary>
		/// If the body already has a non-negative DynamicIndex, its current index is returned and
		/// nothing is added. AddEntity never writes DynamicIndex itself, so the caller must store
		/// the returned index.
		/// </summary>
		public void AddDynamicBody(Body body, out int index)
		{
			AddEntity(dynamicBodies, body, out index);
		}

        public void AddConstraint(Constraint constraint, out int index)
        {
	        AddEntity(constraints, constraint, out index);
        }

		/// <summary>
		/// Safe to call during the physics loop; the body leaves the list at the start of the next
		/// Update.
		/// </summary>
		public void DelayRemoveDynamicBody(Body body)
		{
			bodiesToDeactivate.Add(body);
		}

		/// <summary>
		/// List.Remove drops only the first queued occurrence of the body.
		/// </summary>
		public void CancelDelayRemoveDynamicBody(Body body)
		{
			bodiesToDeactivate.Remove(body);
		}

		public void DelayRemoveConstraint(Constraint constraint)
        {
	        constraintsToDeactivate.Add(constraint);
        }

		/// <summary>
		/// Removes the body at once by swapping it with the list's last body. RemoveFromDynamic
		/// then receives the entity that now occupies the freed slot, or null.
		/// </summary>
		public void RemoveDynamicBody(Body body)
		{
			if (isInsideLoop)
				throw new Exception("Can't remove a dynamic body from within the physics loop.");
			RemoveEntity(dynamicBodies, body.DynamicIndex, out Body last);
			body.RemoveFromDynamic(last);
		}

        public void RemoveConstraint(Constraint constraint)
        {
            if (isInsideLoop)
	            throw new Exception("Can't remove a constraint from within the physics loop.");
            RemoveEntity(constraints, constraint.DynamicIndex, out Constraint last);
	        constraint.RemoveFromDynamic(last);
        }

        /// <summary>
        /// New entities are appended, so the returned index is the old count.
        /// </summary>
        private void AddEntity<T>(List<T> container, T entity, out int index) where T : class, IEntity<T>
        {
	        if (entity.DynamicIndex >= 0)
	        {
		        index = entity.DynamicIndex;
		        return;
	        }
	        index = container.Count;
	        container.Add(entity);
        }

        /// <summary>
        /// Swap-remove. For example, removing index 0 from [A, B, C] leaves [C, B] with last = C.
        /// Removing the last slot itself returns that same entity as last. A negative index or an
        /// empty list changes nothing and yields null.
        /// </summary>
        private void RemoveEntity<T>(List<T> container, int index, out T last) where T : class, IEntity<T>
        {
	        int lastIndex = container.Count - 1;
	        if (index >= 0 && lastIndex >= 0)
	        {
		        container[index] = last = container[lastIndex];
		        container.RemoveAt(lastIndex--);
	        }
	        else
	        {
		        last = null;
			}
        }

		/// <summary>
		/// A zero radius returns early. Otherwise the method gathers each body once from the
		/// buckets under the explosion's bounding box and pushes each one that is in range and not
		/// shielded.
		/// </summary>
		public void Explode(Vector2 point, float force, float radius, CollisionMask affectedObjects = CollisionMask.ALL, CollisionMask dontHurt = CollisionMask.NONE)
		{
			if (radius == 0f)
				return;

			AABB aabb = default;
			aabb.Update(point, radius);
			QueryBucketUnique(AABBUtils.GetBucketSpan(ref aabb, activeLayer.bucketsW, activeLayer.bucketsH), tmpBodies);

			for (int i = 0, count = tmpBodies.Count; i < count; i++)
			{
				Body body = tmpBodies[i];
				// CollisionMask.ALL skips the filter, so every body in range is affected.
				if (affectedObjects != CollisionMask.ALL && (body.collisionFlags & affectedObjects) == 0)
					continue;

				Vector2 distance = body.center.Position - point;
				float dist = distance.Length();
				if (dist >= radius) 
					continue;
				// Bodies with a LEVEL_SOLID wall between the blast point and their center are
				// shielded. This Raycast throws while isInThread is set, so Explode must not run
				// between Update and SynchronizeWithMainThread.
				if (Raycast(new Segment(point, body.center.Position), CollisionMask.LEVEL_SOLID, out RaycastResult _))
					continue;

				// The falloff is linear and clamped to [4, 10]. With force 20, radius 100 and
				// distance 25 the raw value is 15, which becomes 10; with force 6 and distance 50
				// it is 3, which becomes 4.
				float f = Math.Min(10f, Math.Max(4f, force * (1f - dist / radius)));
				// A body exactly at the blast point has no direction, so it is pushed along +X.
				Vector2 normalized = dist > 0f ? distance / dist : new Vector2(1f, 0);
				Vector2 explosionImpulse = f * normalized;
				// canBeHurt is true when the body's flags share no bit with dontHurt. A callback
				// that returns false cancels the push for that body.
				if (explosionCallback != null && !explosionCallback.Invoke(body, (body.collisionFlags & dontHurt) == 0, dist, normalized, explosionImpulse))
					continue;
				body.AddForce(explosionImpulse);
			}
			tmpBodies.Clear();
		}

		public delegate bool OnExplosion(Body body, bool canBeHurt, float distance, Vector2 normal, Vector2 force);
        public OnExplosion explosionCallback;

		/// <summary>
		/// Returns at once when no thread pass is pending; otherwise it blocks until the pass
		/// signals collisionCompleted.
		/// </summary>
		public void SynchronizeWithMainThread()
		{
			if (!isInThread) return;
			collisionCompleted.WaitOne();

			int bodyCount = dynamicBodies.Count;
			for (int i = 0; i < bodyCount; i++)
				dynamicBodies[i].SynchronizeWithMainThread();

			// The flag is cleared before events are emitted, so collision handlers may raycast.
			isInThread = false;
			int c = collisionEvents.Count;
			for (int i = 0; i < c; i++)
			{
				BodyCollision condition = collisionEvents[i];
				// Entries whose bodies have been nulled out are skipped. Each body pair is
				// reported to a as stored and to b reversed.
				if (condition.a != null && condition.b != null)
				{
					condition.a.EmitCollisionEvent(condition);
					condition.b.EmitCollisionEvent(condition.Reversed());
				}
			}

			collisionEvents.Clear();

			c = wallCollisionEvents.Count;
			for (int i = 0; i < c; i++)
			{
				WallCollision condition = wallCollisionEvents[i];
				condition.body.EmitWallCollisionEvent(condition);
			}

			wallCollisionEvents.Clear();

			// The raycast counter is reset here, so Raycasts reports the casts made since the
			// previous synchronization.
			collisionLogicMS = collisionLogicThreadMS;

			raycasts = 0;
		}

		/// <summary>
		/// Order per frame: clear scratch lists, apply queued removals, update constraints, then
		/// Prepare, Update, UpdateAABB and PrepareForThreading on each simulating body, and finally
		/// hand the data to the collision thread.
		/// </summary>
		public void Update()
		{
			if (level == null) return;

			time = system.Engine.time;
			isInsideLoop = true;

			tmpWall.Clear();
			tmpBodies.Clear();
			tmpRaycasts.Clear();

			// Deactivate calls RemoveEntity directly, so it is not blocked by isInsideLoop even
			// though the flag is already set.
			Deactivate(constraintsToDeactivate, constraints);
			Deactivate(bodiesToDeactivate, dynamicBodies);

			int count = constraints.Count;
			for (int i = 0; i < count; i++)
				constraints[i].Update();

			count = dynamicBodies.Count;
			for (int i = 0; i < count; i++)
			{
				Body body = dynamicBodies[i];
				// Bodies that cannot simulate are skipped but stay in the list, so the thread
				// still sees them.
				if (!body.CanSimulate)
					continue;
				body.Prepare();
				body.Update();
				body.UpdateAABB();
				body.PrepareForThreading();
			}

			// isInThread is raised before the event is set, so raycasts are refused for as long as
			// the thread may be moving bodies.
			isInsideLoop = false;
			isInThread = true;
			dataCompleted.Set();
		}

		/// <summary>
		/// The thread owns its scratch lists, so it never touches the main thread's tmpBodies or
		/// tmpWall. Each loop pass runs one collision step and ends by signaling
		/// collisionCompleted.
		/// </summary>
		private void CollisionThreadLoop()
		{
			Program.InitChildThread("physics");
			Out.Log("Physics thread started.");

			List<Body> tmpBodies = new List<Body>(defaultTmpBodyBuffer);
			List<StaticWallCollider> tmpWall = new List<StaticWallCollider>(defaultTmpWallCollisionBuffer);
			#region AGGRESSIVE_INLINING
			// These are reused for every pair and body. They carry the end-of-frame positions into
			// ProcessCollision by ref, and whatever it leaves in them becomes the final position.
			Vector2 oldC = Vector2.Zero;
			Vector2 oldD = Vector2.Zero;
			#endregion

			while (true)
			{
				// Blocks until Update or DisposeManaged sets the event; the alive check tells the
				// two apart.
				dataCompleted.WaitOne();
				if (!isCollisionThreadAlive) 
					break;
				collisionLogicMeter.Restart();

				tmpWall.Clear();
				tmpBodies.Clear();
				int bodyCount = dynamicBodies.Count;
					
				collisionPairs.Clear();
				collisionPairsToProcess.Clear();
					
				//Collision between bodies
				for (int i = 0; i < bodyCount; i++)
				{
					Body b = dynamicBodies[i];
					// Bodies whose collideWith has no bit outside LEVEL_ALL and NONE form no body
					// pairs.
					if ((b.collideWith & ~(CollisionMask.LEVEL_ALL | CollisionMask.NONE)) == 0)
						continue;
					// The list may repeat a body that spans several buckets; the pair hash set
					// removes such repeats.
					QueryBucket(b.BucketSpan, b, tmpBodies);

					for (int j = 0, c = tmpBodies.Count; j < c; j++)
					{
						Body other = tmpBodies[j];
						if (!b.AABB.Overlaps(other.AABB))
							continue;

						// Packs the first ID into the high 32 bits. For IDs 3 and 7 this gives
						// 0x0000000300000007; the reversed key is stored too, so the later scan of
						// body 7 finding body 3 is skipped.
						ulong hash = ((ulong)b.uniqueID << 32) | other.uniqueID;
						if (collisionPairs.Contains(hash))
							continue;
						collisionPairs.Add(hash);
						collisionPairs.Add(((ulong)other.uniqueID << 32) | b.uniqueID);

						collisionPairsToProcess.Add(new CollisionPair(b, other));
					}
				}

				collisionPairsToProcess.Sort(CollisionPair.comparison);

				for (int i1 = 0, count = collisionPairsToProcess.Count; i1 < count; i1++)
				{
					CollisionPair pair = collisionPairsToProcess[i1];
					Body a = pair.a;
					Body c = pair.b;
					// Sub-step count comes from the relative motion. If a moves (6, 0) and c moves
					// (-6, 0), the relative length is 12, which gives 3 iterations.
					Vector2 deltaA = a.center._position - a.center._oldPosition;
					Vector2 deltaC = c.center._position - c.center._oldPosition;
					
					// itStep is the fraction of the frame added on each iteration.
					CalculateSupersamplingParameters((deltaA - deltaC).Length(), out int iterations, out float itStep);
					#region AGGRESSIVE_INLINING
					Vector2 startA;
					Vector2 startC;
					Vector2 endA;
					Vector2 endC;
					// End positions are saved and both bodies are rewound to their start-of-frame
					// positions before sweeping forward.
					oldC = endA = a.center._position;
					oldD = endC = c.center._position;
					#endregion
					// From here until the restore below, _oldPosition holds the previous
					// sub-step's position rather than the frame start.
					a.center._position = startA = a.center._oldPosition;
					c.center._position = startC = c.center._oldPosition;

					bool collided = false;
					float value = 0f;
					// value grows by itStep and is clamped to 1, so the last iteration lands
					// exactly on the saved end positions.
					for (int iter = 1; iter <= iterations; iter++)
					{
						value = Math.Min(1f, value + itStep);

						// Each sub-step moves both bodies together, so ProcessCollision only sees
						// a short, synchronized motion.
						a.center._oldPosition = a.center._position;
						c.center._oldPosition = c.center._position;

						a.center._position = Vector2.Lerp(startA, endA, value);
						c.center._position = Vector2.Lerp(startC, endC, value);

						Vector2 relativeVelocity = c.center._velocity - a.center._velocity;
						if (Body.CollisionRoutines.ProcessCollision(a, c, ref oldC, ref oldD))
						{
							// The first contact ends the sweep. Relative velocity is captured
							// before resolution, and the second vector is the separation from a to
							// c.
							BodyCollision collision = new BodyCollision(a, c, relativeVelocity, c.center._position - a.center._position);
							collisionEvents.Add(collision);
							collided = true;
							break;
						}
					}

					// Old positions go back to the frame start, and current positions take
					// oldC/oldD. These are the unrolled end positions unless ProcessCollision
					// changed them.
					a.center._oldPosition = startA;
					a.center._position = oldC;
					c.center._oldPosition = startC;
					c.center._position = oldD;
					// Only colliding pairs can have moved, so only they need their AABBs rebuilt.
					if (!collided) continue;
					a.ThreadUpdateAABB();
					c.ThreadUpdateAABB();
				}

				//Collision between bodies and walls
				for (int i = 0; i < bodyCount; i++)
				{
					// The number of times the wall sweep may restart after a glancing hit.
					int bounce = 2;
					Body d = dynamicBodies[i];
					// Only dynamic bodies that collide with some level layer are swept against
					// walls.
					if (!d.IsDynamic || (d.collideWith & CollisionMask.LEVEL_ALL) == 0)
						continue;

					Vector2 dynamicDelta = d.center._position - d.center._oldPosition;

					CalculateSupersamplingParameters(dynamicDelta.Length(), out int iterations, out float itStep);
					#region AGGRESSIVE_INLINING
					Vector2 start;
					// oldC keeps the start-of-frame position, which is written back to
					// _oldPosition after the sweep.
					oldC = start = d.center._oldPosition;
					Vector2 end = d.center._position;
					#endregion
					d.center._position = start;
					float value = 0f;

					for (int iter = 1; iter <= iterations; iter++)
					{
						value = Math.Min(1f, value + itStep);

						d.center._oldPosition = d.center._position;
						d.center._position = Vector2.Lerp(start, end, value);
						// Velocity before wall resolution, compared with the resolved velocity in
						// the heuristic below.
						Vector2 speed = d.center._velocity;
						d.ThreadUpdateAABB();
					
						// Walls are gathered around the AABB of the current sub-step rather than
						// the whole frame's motion.
						QueryBucketWalls(d.BucketSpan, tmpWall, d.collideWith);
						// Runs before wall processing, so a body entering a forbidden tile is
						// pushed back first.
						PreventFromTunneling(activeLayer, d);
					
						if (!Body.CollisionRoutines.ProcessWallCollision(d, tmpWall, wallCollisionEvents, tmpWallCollisions))
							continue;

						//Heuristics to make it so the velocity doesn't get canceled by objects in the way
						float directedSqrSpeed = d.center._velocity.LengthSquared();
						// A restart needs three things: speed still above collisionTestSpeed,
						// restarts left, and a new velocity that mostly keeps the old direction
						// (dot product above 0.8 of its squared length).
						if (directedSqrSpeed > sqrCollisionTestSpeed && bounce > 0 && Vector2.Dot(speed, d.center._velocity) > directedSqrSpeed * 0.8f)
						{
							start = d.center._position;
							// Sweeps the rest of the frame from the contact point. At value 0.5
							// with velocity (10, 0), the new end is 5 units further along X.
							end = d.center._position + d.center._velocity * (1f - value);
							CalculateSupersamplingParameters(MathF.Sqrt(directedSqrSpeed), out iterations, out itStep);
							value = 0f;
							// Set to 0 so the loop's increment restarts the count at 1 with the
							// new step count.
							iter = 0;
							bounce--;
							continue;
						}
						// Any other wall contact ends the sweep for this body.
						break;
					}
					d.center._oldPosition = oldC;
				}
				// Releases SynchronizeWithMainThread, which may now run while the timing below is
				// recorded.
				collisionCompleted.Set();
				collisionLogicThreadMS = collisionLogicMeter.Elapsed.TotalMilliseconds;
			}

			// Runs only after the alive flag was cleared, leaving no stale pairs behind.
			collisionPairs.Clear();
			collisionPairsToProcess.Clear();
			Out.Log("Physics thread finished.");
		}

		#region INLINE
		/// <summary>
		/// Tile coordinates come from shifting pixel positions by tileSizeBits. If the tile is
		/// marked physicsIllegal for a mask the body collides with, the body returns to its
		/// previous sub-step position and the reverse delta is added to its velocity.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void PreventFromTunneling(Layer activeLayer, Body d)
        {
            // A move from (10, 10) to (14, 10) in such a tile snaps back to (10, 10) and adds (-4,
            // 0) to the velocity.
            if (activeLayer.GetTileFromTilePosition((int)d.center._position.X >> Level.tileSizeBits, (int)d.center._position.Y >> Level.tileSizeBits, out LayerTileData data))
            {
                if ((d.collideWith & data.mask) != 0 && data.physicsIllegal)
                {
                    Vector2 delta = d.center._oldPosition - d.center._position;
                    d.center._position = d.center._oldPosition;
                    d.center._velocity += delta;
                }
            }
        }

        /// <summary>
        /// At least one iteration is always returned. A speed of 12 gives 2.4, which rounds up to 3
        /// iterations with a step of 1/2.4 (about 0.417).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static void CalculateSupersamplingParameters(float relativeSpeed, out int iterations, out float step)
        {
	        float floatIterations = Math.Max(1f, relativeSpeed * invCollisionTestSpeed);
			iterations = (int)MathF.Ceiling(floatIterations);
			// The step uses the unrounded count, so the last iteration overshoots 1 and is clamped
			// by the callers' Math.Min.
			step = 1f / floatIterations;
        }
        #endregion

        /// <summary>
        /// Draws every body listed in the buckets covering one screen-sized area from the camera
        /// position; a body in several buckets is drawn once per bucket.
        /// </summary>
        public void DrawDebug(BatchManager batches)
        {
	        AABB aabb = default;
	        // The box is centered half a screen from the camera position and is exactly one screen
	        // wide and high.
	        aabb.Update(batches.BatchCameraPosition.ToVector2() + new Vector2(system.Engine.Screen.PixelWidth, system.Engine.Screen.PixelHeight) * 0.5f, system.Engine.Screen.PixelWidth, system.Engine.Screen.PixelHeight);
	        BucketSpan span = AABBUtils.GetBucketSpan(ref aabb, activeLayer.bucketsW, activeLayer.bucketsH);

	        for (int by = span.minY; by <= span.maxY; by++)
		        for (int bx = span.minX; bx <= span.maxX; bx++)
		        {
			        CollisionBucket bucket = activeLayer.GetBucket(bx, by);
			        for (int i = 0, c = bucket.objects.Count; i < c; i++)
				        bucket.objects[i].DrawDebug(batches.lerp, batches.pixelBatch);
		        }
        }

        /// <summary>
        /// Applies queued removals by swap-remove and then empties the queue; an entity queued
        /// twice is removed twice.
        /// </summary>
        private void Deactivate<T>(List<T> deactivateContainer, List<T> container) where T : class, IEntity<T>
        {
	        int count = deactivateContainer.Count;
	        for (int i = 0; i < count; i++)
	        {
		        T body = deactivateContainer[i];
		        RemoveEntity(container, body.DynamicIndex, out T last);
		        body.RemoveFromDynamic(last);
	        }
	        deactivateContainer.Clear();
        }

        /// <summary>
        /// The mask-less overloads default to LEVEL_ALL. TestAgainstBucket only tests bodies when
        /// the mask has bits outside the level masks, so these casts hit walls only.
        /// </summary>
        public bool Raycast(Segment ray, out RaycastResult result)
        {
	        return Raycast(ray, CollisionMask.LEVEL_ALL, out result);
        }

        public bool Raycast(Segment ray, RaycastMode raycastMode, out RaycastResult result)
        {
	        return Raycast(ray, CollisionMask.LEVEL_ALL, raycastMode, out result);
        }

        /// <summary>
        /// Stops after the first bucket stretch that has a static hit, writes into the shared
        /// tmpRaycasts and returns the closest result found.
        /// </summary>
        public bool Raycast(Segment ray, CollisionMask mask, out RaycastResult result)
        {
	        bool hit = ProcessRaycast(ray, mask, RaycastMode.NORMAL, tmpRaycasts, true);
	        result = RaycastResult.ChooseClosest(tmpRaycasts);
	        return hit;
		}

        public bool Raycast(Segment ray, CollisionMask mask, RaycastMode raycastMode, out RaycastResult result)
        {
	        bool hit = ProcessRaycast(ray, mask, raycastMode, tmpRaycasts, true);
	        result = RaycastResult.ChooseClosest(tmpRaycasts);
	        return hit;
		}

		/// <summary>
		/// The list overloads never stop early. They collect every hit along the ray into the
		/// caller's list, which is sorted with RaycastResult.comparison when sort is true.
		/// </summary>
		public bool Raycast(Segment ray, List<RaycastResult> tmpResult, bool sort = true)
        {
			return Raycast(ray, CollisionMask.LEVEL_ALL, RaycastMode.NORMAL, tmpResult, sort);
		}

        public bool Raycast(Segment ray, RaycastMode raycastMode, List<RaycastResult> tmpResult, bool sort = true)
        {
	        return Raycast(ray, CollisionMask.LEVEL_ALL, raycastMode, tmpResult, sort);
        }

        public bool Raycast(Segment ray, CollisionMask mask, List<RaycastResult> tmpResult, bool sort = true)
        {
	        return Raycast(ray, mask, RaycastMode.NORMAL, tmpResult, sort);
        }

		public bool Raycast(Segment ray, CollisionMask mask, RaycastMode raycastMode, List<RaycastResult> tmpResult, bool sort = true)
		{
			bool hit = ProcessRaycast(ray, mask, raycastMode, tmpResult, false);
			if (sort)
				tmpResult.Sort(RaycastResult.comparison);
			return hit;
		}

		/// <summary>
		/// Bucket spans are inclusive and the grid is row-major. For minX 2 to 4, minY 1 to 2 and a
		/// width of 10, the scan visits buckets 12, 13, 14, then 22, 23, 24. Walls in several
		/// buckets are added more than once.
		/// </summary>
		public void QueryBucketWalls(BucketSpan span, List<StaticWallCollider> tmpWall, CollisionMask collisionMask = CollisionMask.LEVEL_ALL)
        {
	        tmpWall.Clear();

            int areaWidth = activeLayer.bucketsW;
            int width = span.maxX - span.minX;
            int height = span.maxY - span.minY;
            // ptr is the first bucket of the current row; each row advances it by bucketsW.
            int ptr = span.minY * areaWidth + span.minX;

            for (int yIterator = 0; yIterator <= height; yIterator++)
            {
	            int start = ptr;
                for (int iterator = 0; iterator <= width; iterator++)
                {
	                CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
	                start++;
	                for (int i = 0, count = bucket.staticWalls.Count; i < count; i++)
					{
						var wall = bucket.staticWalls[i];
		                if ((wall.mask & collisionMask) != 0)
		                {
			                tmpWall.Add(wall);
		                }
					}
                }
                ptr += areaWidth;
            }
        }

	    /// <summary>
	    /// Copies edges from every bucket in the span without filtering or removing duplicates.
	    /// </summary>
	    public void QueryBucketEdges(BucketSpan span, List<CollisionBucket.Edge> tmpEdges)
	    {
		    tmpEdges.Clear();

		    int areaWidth = activeLayer.bucketsW;
		    int width = span.maxX - span.minX;
		    int height = span.maxY - span.minY;
		    int ptr = span.minY * areaWidth + span.minX;

		    for (int yIterator = 0; yIterator <= height; yIterator++)
		    {
			    int start = ptr;
			    for (int iterator = 0; iterator <= width; iterator++)
			    {
				    CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
				    start++;
					tmpEdges.AddRange(bucket.edges);
			    }
			    ptr += areaWidth;
		    }
	    }

		/// <summary>
		/// Same scan as the two methods above, but with no mask filter on the walls.
		/// </summary>
		public void QueryBucketWallsAndEdges(BucketSpan span, List<StaticWallCollider> tmpWall, List<CollisionBucket.Edge> tmpEdges)
        {
	        tmpWall.Clear();
			tmpEdges.Clear();

            int areaWidth = activeLayer.bucketsW;
            int width = span.maxX - span.minX;
            int height = span.maxY - span.minY;
            int ptr = span.minY * areaWidth + span.minX;

            for (int yIterator = 0; yIterator <= height; yIterator++)
            {
	            int start = ptr;
                for (int iterator = 0; iterator <= width; iterator++)
                {
	                CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
	                start++;
	                tmpWall.AddRange(bucket.staticWalls);
					tmpEdges.AddRange(bucket.edges);
                }
                ptr += areaWidth;
            }
        }

        /// <summary>
        /// Checks the single bucket containing the point against walls and bodies whose masks
        /// overlap collisionMask; it does no exact geometry test.
        /// </summary>
        public bool IsBucketEmpty(Vector2 point, CollisionMask collisionMask)
        {
	        int tileToBucket = Level.bucketSizeBits;
	        int x = (int)point.X >> tileToBucket;
	        int y = (int)point.Y >> tileToBucket;
	        int width = activeLayer.bucketsW;
	        int height = activeLayer.bucketsH;
            // Points outside the grid count as occupied.
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
	            return false;
            }

            CollisionBucket bucket = activeLayer.GetBucketByIndex(y * width + x);
            for (int i = 0, count = bucket.staticWalls.Count; i < count; i++)
                if ((bucket.staticWalls[i].mask & collisionMask) != 0)
	                return false;

            for (int i = 0, count = bucket.objects.Count; i < count; i++)
	            if ((bucket.objects[i].collisionFlags & collisionMask) != 0)
		            return false;

            return true;
        }

        /// <summary>
        /// Returns false at the first wall or body whose mask overlaps in any bucket of the span.
        /// </summary>
        public bool AreBucketsEmpty(BucketSpan span, CollisionMask mask)
        {
            tmpBodies.Clear();

            int areaWidth = activeLayer.bucketsW;
            int width = span.maxX - span.minX;
            int height = span.maxY - span.minY;
            int ptr = span.minY * areaWidth + span.minX;

            for (int yIterator = 0; yIterator <= height; yIterator++)
            {
	            int start = ptr;
                for (int iterator = 0; iterator <= width; iterator++)
                {
	                CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
	                start++;
                    
	                for (int i = 0, count = bucket.staticWalls.Count; i < count; i++)
                        if ((bucket.staticWalls[i].mask & mask) != 0)
	                        return false;
                    
	                for (int i = 0, count = bucket.objects.Count; i < count; i++)
                    {
	                    if ((bucket.objects[i].collisionFlags & mask) != 0)
		                    return false;
                    }
                }
                ptr += areaWidth;
            }
            return true;
        }

        /// <summary>
        /// Raw gather: a body listed in several buckets appears several times.
        /// </summary>
        public void QueryBucket(BucketSpan span, List<Body> tmpBodies)
        {
	        tmpBodies.Clear();

            int areaWidth = activeLayer.bucketsW;
            int width = span.maxX - span.minX;
            int height = span.maxY - span.minY;
            int ptr = span.minY * areaWidth + span.minX;

            for (int yIterator = 0; yIterator <= height; yIterator++)
            {
	            int start = ptr;
                for (int iterator = 0; iterator <= width; iterator++)
                {
	                CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
	                start++;
	                tmpBodies.AddRange(bucket.objects);
                }
                ptr += areaWidth;
            }
        }
		
		/// <summary>
		/// Uses isProcessed to add each body once, then resets every flag it set. All flags must be
		/// false on entry, or those bodies are silently skipped.
		/// </summary>
		public void QueryBucketUnique(BucketSpan span, List<Body> tmpBodies)
        {
			tmpBodies.Clear();
	        int areaWidth = activeLayer.bucketsW;
	        int width = span.maxX - span.minX;
	        int height = span.maxY - span.minY;
	        int ptr = span.minY * areaWidth + span.minX;

	        for (int yIterator = 0; yIterator <= height; yIterator++)
	        {
		        int start = ptr;
		        for (int iterator = 0; iterator <= width; iterator++)
		        {
			        CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
					start++;

			        for (int i = 0, count = bucket.objects.Count; i < count; i++)
			        {
						Body other = bucket.objects[i];
						if (other.isProcessed)
							continue;
						other.isProcessed = true;
						tmpBodies.Add(other);
			        }
		        }
		        ptr += areaWidth;
	        }

            // Every gathered body's flag is reset, because the whole list was built only from
            // bodies whose flag was set here.
            for (int i = 0, count = tmpBodies.Count; i < count; i++)
                tmpBodies[i].isProcessed = false;
		}

		/// <summary>
		/// Filters by mask only after the flags are reset, so every flagged body is unflagged even
		/// if it is rejected.
		/// </summary>
		public void QueryBucketUnique(BucketSpan span, CollisionMask mask, List<Body> tmpBodies)
        {
			tmpBodies.Clear();
	        int areaWidth = activeLayer.bucketsW;
	        int width = span.maxX - span.minX;
	        int height = span.maxY - span.minY;
	        int ptr = span.minY * areaWidth + span.minX;

	        for (int yIterator = 0; yIterator <= height; yIterator++)
	        {
		        int start = ptr;
		        for (int iterator = 0; iterator <= width; iterator++)
		        {
			        CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
			        start++;

			        for (int i = 0, count = bucket.objects.Count; i < count; i++)
			        {
						Body other = bucket.objects[i];
						if (other.isProcessed)
							continue;
						other.isProcessed = true;
						tmpBodies.Add(other);
			        }
		        }
		        ptr += areaWidth;
	        }

			// A rejected body is swapped with the last entry and removed, and i stays put so the
			// swapped-in body is checked next; the result order is not preserved.
			for (int i = 0, count = tmpBodies.Count; i < count;)
            {
                Body body = tmpBodies[i];
                body.isProcessed = false;
                if ((body.collisionFlags & mask) == 0)
                {
					tmpBodies[i] = tmpBodies[count - 1];
	                tmpBodies[count - 1] = body;
	                tmpBodies.RemoveAt(count - 1);
	                count--;
                    continue;
                }
                i++;
            }
        }

		/// <summary>
		/// Excludes the body itself and any body where neither side's collisionFlags meets the
		/// other's collideWith. A duplicate gather like QueryBucket.
		/// </summary>
		public void QueryBucket(BucketSpan span, Body body, List<Body> tmpBodies)
        {
	        tmpBodies.Clear();
	        int areaWidth = activeLayer.bucketsW;
	        int width = span.maxX - span.minX;
	        int height = span.maxY - span.minY;
	        int ptr = span.minY * areaWidth + span.minX;
            bool noCollisionIfSameUserData = body.noCollisionIfSameUserData;
            GameObject userData = body.userData;

            for (int yIterator = 0; yIterator <= height; yIterator++)
            {
	            int start = ptr;
                for (int iterator = 0; iterator <= width; iterator++)
                {
	                CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
	                start++;

	                for (int i = 0, count = bucket.objects.Count; i < count; i++)
                    {
	                    Body other = bucket.objects[i];
	                    if (body == other || ((other.collisionFlags & body.collideWith) == 0 && (other.collideWith & body.collisionFlags) == 0))
		                    continue;
	                    // When either body has noCollisionIfSameUserData, bodies with equal
	                    // userData are dropped, and two null userData values count as equal.
	                    if ((noCollisionIfSameUserData || other.noCollisionIfSameUserData) && userData == other.userData)
		                    continue;
	                    tmpBodies.Add(other);
                    }
                }
                ptr += areaWidth;
            }
        }

		/// <summary>
		/// Dedupes like QueryBucketUnique, then applies QueryBucket's pair filters with swap-remove
		/// as the flags are reset.
		/// </summary>
		public void QueryBucketUnique(BucketSpan span, Body body, List<Body> tmpBodies)
        {
	        tmpBodies.Clear();
	        int areaWidth = activeLayer.bucketsW;
	        int width = span.maxX - span.minX;
	        int height = span.maxY - span.minY;
	        int ptr = span.minY * areaWidth + span.minX;
            bool noCollisionIfSameUserData = body.noCollisionIfSameUserData;
            GameObject userData = body.userData;

            for (int yIterator = 0; yIterator <= height; yIterator++)
            {
	            int start = ptr;
                for (int iterator = 0; iterator <= width; iterator++)
                {
	                CollisionBucket bucket = activeLayer.GetBucketByIndex(start);
	                start++;

	                for (int i = 0, count = bucket.objects.Count; i < count; i++)
	                {
		                Body c = bucket.objects[i];
						if (c.isProcessed)
							continue;
		                c.isProcessed = true;
		                tmpBodies.Add(c);
	                }
                }

				ptr += areaWidth;
            }

			// Survivors advance i; rejected bodies are swapped to the end and removed.
			for (int i = 0, count = tmpBodies.Count; i < count;)
			{
				Body other = tmpBodies[i];
				other.isProcessed = false;

				if (body != other && ((other.collisionFlags & body.collideWith) != 0 || (other.collideWith & body.collisionFlags) != 0))
					if (!((noCollisionIfSameUserData || other.noCollisionIfSameUserData) && userData == other.userData))
					{
						i++;
						continue;
					}
				tmpBodies[i] = tmpBodies[count - 1];
				tmpBodies[count - 1] = other;
				tmpBodies.RemoveAt(count - 1);
				count--;
			}
		}

		/// <summary>
		/// Tests only bodies listed in the bucket containing the point, and returns the first one
		/// that matches the mask and contains the point. Bodies whose userData equals passUserData
		/// are ignored.
		/// </summary>
		public Body IsPointObscured(Vector2 point, CollisionMask mask, GameObject passUserData = null)
        {
			CollisionBucket bucket = activeLayer.GetBucketFromPosition((int)point.X, (int)point.Y);
			if (bucket != null)
			{
				for (int j = 0, other = bucket.objects.Count; j < other; j++)
				{
					Body body = bucket.objects[j];
					if ((body.collisionFlags & mask) != 0 && body.ContainsPoint(point) && (passUserData == null || body.userData != passUserData))
							return body;
				}

				return null;
			}
            return null;
		}

        /// <summary>
        /// An AABB-only overlap test against the bodies in the buckets under the box. It stops at
        /// the first hit but still clears the flag of every body it marked.
        /// </summary>
        public bool IsBoxObscured(Vector2 point, float extent, CollisionMask mask, GameObject passUserData = null)
        {
	        tmpBodies.Clear();
	        AABB aabb = default;
	        aabb.Update(point, extent);
	        BucketSpan span = AABBUtils.GetBucketSpan(ref aabb, activeLayer.bucketsW, activeLayer.bucketsH);

	        int areaWidth = activeLayer.bucketsW;
            int width = span.maxX - span.minX;
            int height = span.maxY - span.minY;
            int ptr = span.minY * areaWidth + span.minX;
            bool collision = false;

            for (int yIterator = 0; yIterator <= height && !collision; yIterator++)
            {
	            int localPtr = ptr;
                for (int xIterator = 0; xIterator <= width && !collision; xIterator++)
                {
	                CollisionBucket bucket = activeLayer.GetBucketByIndex(localPtr);
	                localPtr++;

	                for (int i = 0, count = bucket.objects.Count; i < count; i++)
                    {
						Body other = bucket.objects[i];
						if (other.isProcessed)
							continue;

						other.isProcessed = true;
						tmpBodies.Add(other);

						// A mask of 0 accepts any body.
						if (mask != 0 && (other.collisionFlags & mask) == 0) continue;

						if (!other.AABB.Overlaps(aabb)) continue;

						collision = true;
						break;
                    }
                }
                ptr += areaWidth;
            }

            for (int i = 0, count = tmpBodies.Count; i < count; i++)
	            tmpBodies[i].isProcessed = false;
            return collision;
        }

        /// <summary>
        /// Walls pass a cheap AABB and mask check before the exact circle-segment test.
        /// </summary>
        public bool ContainsWalls(Vector2 point, float radius, CollisionMask collisionMask)
        {
	        AABB aabb = new AABB
	        {
		        minX = point.X - radius,
		        maxX = point.X + radius,
		        minY = point.Y - radius,
		        maxY = point.Y + radius
	        };

	        BucketSpan span = AABBUtils.GetBucketSpan(ref aabb, activeLayer.bucketsW, activeLayer.bucketsH);

	        int areaWidth = activeLayer.bucketsW;
	        int width = span.maxX - span.minX;
	        int height = span.maxY - span.minY;
	        int ptr = span.minY * areaWidth + span.minX;

	        for (int yIterator = 0; yIterator <= height; yIterator++)
	        {
		        int localPtr = ptr;
		        for (int xIterator = 0; xIterator <= width; xIterator++)
		        {
			        CollisionBucket bucket = activeLayer.GetBucketByIndex(localPtr);
			        localPtr++;

			        for (int i = 0, count = bucket.staticWalls.Count; i < count; i++)
			        {
				        var other = bucket.staticWalls[i];
				        // The AABB here is the circle's bounding square, so a corner overlap is
				        // settled by CircleSegmentTest.
				        if (!other.AABB.Overlaps(aabb) || (other.mask & collisionMask) == 0) continue;
				        if (EngineMath.CircleSegmentTest(point, radius, other.Segment))
					        return true;
			        }
		        }

		        ptr += areaWidth;
	        }

			return false;
        }

        /// <summary>
        /// Walks the buckets the ray crosses, starting at its start point, and collects hits into
        /// results. It returns whether any hit was found.
        /// </summary>
        private bool ProcessRaycast(Segment ray, CollisionMask mask, RaycastMode raycastMode, List<RaycastResult> results, bool stopImmediately)
        {
	        raycasts++;
	        // Bodies may be moving on the collision thread, so casts are refused between Update
	        // and SynchronizeWithMainThread.
	        if (isInThread)
		        throw new Exception("Can't call raycast while physics are being computed in a separate thread.");

	        Layer layer = level.ForegroundLayer;

            #region INLINE
            // Pixel coordinates shifted by bucketSizeBits give the bucket indices of both ray
            // ends.
            int startX = (int)ray.start.X >> Level.bucketSizeBits;
            int startY = (int)ray.start.Y >> Level.bucketSizeBits;
            int endX = (int)ray.end.X >> Level.bucketSizeBits;
            int endY = (int)ray.end.Y >> Level.bucketSizeBits;
            #endregion

            bool collidedOnStatic = false;
            AABB topLevelAABB = default;
            topLevelAABB.Update(ray);

            CollisionBucket first = layer.GetBucket(startX, startY);
            // A ray starting off the grid finds nothing.
            if (first == null)
                return false;

            bool noIterate = startX == endX && startY == endY;
            Vector2 normalRay = ray.Direction;
			Vector2 normal = normalRay; //We don't want rays with NaN
            if ((normal.X == 0f && normal.Y == 0f) || float.IsNaN(normal.X) || float.IsNaN(normal.Y))
                return false;
            // Reciprocal direction components for the slab tests; an axis-aligned ray gives an
            // infinite component here.
            Vector2 slopes = new Vector2(1f / normalRay.X, 1f / normalRay.Y);
            normal.Normalize();
            results.Clear();
            tmpRaycastBodies.Clear();

            // The start bucket is always tested; if both ends share a bucket, nothing more is
            // walked.
            TestAgainstBucket(results, mask, raycastMode, ref ray, ref normal, ref collidedOnStatic, slopes, first);

            if (!noIterate)
            {
	            // An early return must still clear the isProcessed flags set in the first bucket.
	            if (collidedOnStatic && stopImmediately)
	            {
		            for (int i = 0, count = tmpRaycastBodies.Count; i < count; i++)
			            tmpRaycastBodies[i].isProcessed = false;
		            tmpRaycastBodies.Clear();
		            return true;
	            }

	            // Sign is 0 for a ray with no X component, and then the step test below always
	            // moves in Y.
	            int xDirection = Math.Sign(normal.X);
	            int yDirection = Math.Sign(normal.Y);
	            #region INLINE
	            // verticalPlane and horizontalPlane are the current bucket's exit edges in the
	            // direction of travel.
	            float verticalPlane = xDirection > 0 ? first.right : first.left;
	            float horizontalPlane = yDirection > 0 ? first.bottom : first.top;
	            float directFactor = Math.Abs(normalRay.Y * slopes.X);
	            float x = ray.end.X;
	            float y = ray.end.Y;

	            float bucketStepXX = 32 * xDirection;
	            float bucketYStepY = 32 * yDirection;
	            float b = bucketStepXX / directFactor;
	            float c = bucketYStepY * directFactor;
	 
	            int iteratorAdd = layer.bucketsW * yDirection;
	            #endregion
	            
	            // x becomes the ray's X where it meets horizontalPlane, and y its Y where it meets
	            // verticalPlane; b and c move those crossings on by one bucket.
	            EngineMath.SegmentHorizAxisIntersection(ray, horizontalPlane, slopes.Y, ref x);
	            EngineMath.SegmentVertAxisIntersection(ray, verticalPlane, slopes.X, ref y);

	            // Loops until the ray leaves the grid, both exit planes lie past the ray's end, or
	            // a static hit stops a single-result cast.
	            do
	            {
		            // If the horizontal-plane crossing has not passed the vertical plane, the ray
		            // leaves through the top or bottom first, so it steps to the next row;
		            // otherwise it steps sideways.
		            if (xDirection * (verticalPlane - x) >= 0f)
		            {
			            x += b;
			            horizontalPlane += bucketYStepY;
			            first = layer.GetAdjacentBucketY(first, yDirection, iteratorAdd);
		            }
		            else
		            {
			            y += c;
			            verticalPlane += bucketStepXX;
			            first = layer.GetAdjacentBucketX(first, xDirection);
		            }
		            
		            // Stepping off the grid ends the walk.
		            if (first == null)
			           break;

		            TestAgainstBucket(results, mask, raycastMode, ref ray, ref normal, ref collidedOnStatic, slopes, first);

		            // Ends the walk once the next bucket boundary on both axes lies beyond the
		            // ray's end.
		            if (xDirection * (verticalPlane - ray.end.X) >= 0f && yDirection * (horizontalPlane - ray.end.Y) >= 0f)
			            break;
	            } while (!(collidedOnStatic && stopImmediately));
            }

            // Every flag set during this cast is cleared, so later queries see the bodies as
            // unvisited.
            for (int i = 0, count = tmpRaycastBodies.Count; i < count; i++)
                tmpRaycastBodies[i].isProcessed = false;

            tmpRaycastBodies.Clear();

			return results.Count > 0;
        }

        /// <summary>
        /// Adds hits from one bucket: static walls first, then bodies when the mask asks for
        /// non-level objects.
        /// </summary>
        private bool TestAgainstBucket(List<RaycastResult> results, CollisionMask mask, RaycastMode raycastMode, ref Segment ray, ref Vector2 normal, ref bool collidedOnStatic, Vector2 slopes, CollisionBucket bucket)
        {
	        for (int i = 0, count = bucket.staticWalls.Count; i < count; i++)
	        {
		        var other = bucket.staticWalls[i];
		        if ((other.mask & mask) == 0) continue;

		        var aabb = other.AABB;
				// Walls are one-sided: only walls whose normal faces against the ray are hit. They
				// must pass the slab test against their AABB before the exact segment intersection
				// runs.
				if (!(Vector2.Dot(other.Normal, normal) < 0f 
				    && EngineMath.SegmentFilledRectIntersection(ray.start, ray.end, slopes, aabb.minX, aabb.minY, aabb.maxX, aabb.maxY)
				    && EngineMath.SegmentIntersection(ray, other.Segment, out Vector2 intersection)))
					continue;
				collidedOnStatic = true;
				results.Add(new RaycastResult { point = intersection, normal = other.Normal, body = null, sqrDistance = (intersection - ray.start).LengthSquared() });
	        }

	        // Masks made only of the three level masks skip the body scan.
	        if ((mask & ~(CollisionMask.LEVEL_SOLID | CollisionMask.LEVEL_ALL | CollisionMask.LEVEL_MOSTLY_SOLID)) != 0)
	        {
		        for (int i = 0, count = bucket.objects.Count; i < count; i++)
				{
					Body body = bucket.objects[i];
		            if ((mask & body.collisionFlags) == 0)
			            continue;
		            var aabb = body.AABB;
	                // A body is marked visited before its tests, so a body in several buckets is
	                // tested at most once per cast, even if its first test failed.
	                if (body.isProcessed) continue;
	                body.isProcessed = true;
	                tmpRaycastBodies.Add(body);

	                if (!EngineMath.SegmentFilledRectIntersection(ray.start, ray.end, slopes, aabb.minX, aabb.minY, aabb.maxX, aabb.maxY)
	                    || !body.Raycast(ray, raycastMode, normal, out Vector2 p, out Vector2 n))
		                continue;
	                // Squared distance from the ray start lets callers pick or sort the nearest
	                // hit.
	                results.Add(new RaycastResult { point = p, normal = n, body = body, sqrDistance = (p - ray.start).LengthSquared() });
				}
	        }
			return collidedOnStatic;
        }
    }
}

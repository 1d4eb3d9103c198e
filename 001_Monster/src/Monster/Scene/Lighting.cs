/*
 * Builds 2D light meshes that walls shadow, then draws them into a light map and blends that map
 * over the sky, parallax and scene. Each Light collects sample points around itself from walls and
 * physics edges. It casts rays along each one and turns neighbouring hits into a triangle fan with
 * a fading fringe. Property changes push the light onto its Lighting parent's stack, and
 * UpdateMeshes rebuilds everything on that stack. Each frame, lights are submitted with DrawLight,
 * and ApplyLight draws the visible ones additively and composites the result.
 * DrawPostChamberShadow then reuses that frame's projection to darken the area outside the current
 * chamber.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;

namespace Monster.Scene
{
    /// <summary>
    /// Holds three things: the lights submitted this frame, the stack of lights waiting for a mesh
    /// rebuild, and the shared vertex batch used to draw them. SetPixelResolution must run before
    /// ApplyLight, because the view size and the LightMap effect parameter come from it.
    /// </summary>
    public class Lighting : DisposableResource
    {
        /// <summary>
        /// Chooses whether Initialize builds the mesh at once, or leaves it empty until a rebuild
        /// through the parent's stack.
        /// </summary>
        public enum LightCreateMode
        {
            UPDATE_MESH_ON_INIT = 0,
            DONT_UPDATE_MESH_ON_INIT = 1
        }

        /// <summary>
        /// A light whose mesh is a flat triangle list in world space, rebuilt only by UpdateMesh. A
        /// rebuild reads nearby walls and edges through the scratch lists in
        /// game.mainThreadBuffers, so two rebuilds must not run at the same time.
        /// </summary>
        public class Light : IEquatable<Light>
        {
            /// <summary>
            /// Default vertex capacity. 63 is seven sectors of the nine vertices UpdateMesh emits
            /// per sector, and AddVertex doubles the array when it fills.
            /// </summary>
            public const int maxInitialVertices = 63;
            /// <summary>
            /// Rays are cast 1.2 times the radius, and a ray that hits nothing ends at that length.
            /// </summary>
            private const float areaOverflow = 1.2f;
            /// <summary>
            /// Samples recorded by the last rebuild, including merged ones; only DrawDebug reads
            /// them.
            /// </summary>
            private readonly List<CollisionBucket.Edge> edges = new List<CollisionBucket.Edge>();
            private GameSystem game;
            private PhysicsSystem physics;
            private GraphicsDevice graphicsDevice;
            private Vector2 position;
            public float radius;
            /// <summary>
            /// Reciprocal of radius for texture coordinates, recomputed at the start of every
            /// rebuild.
            /// </summary>
            private float invRadius;
            public Color color;
            public AABB aabb;
            /// <summary>
            /// Vertices written by the last rebuild. The count is always a multiple of 3: 6 for a
            /// shadowless light, 9 per sector otherwise, or 0.
            /// </summary>
            private int currentVertex;
            private LightVertex[] outVertices;
            private Lighting parent;
            /// <summary>
            /// Holds the sine of the wedge's full opening, as set by SetPie. Zero means the light
            /// covers its whole square instead of a wedge.
            /// </summary>
            private float pieAngle = 0;
            private Vector2 pieMid = Vector2.UnitX, pieStart = Vector2.UnitX, pieEnd = Vector2.UnitX;
            /// <summary>
            /// True while the light is on the parent's rebuild stack. The setters check it so that
            /// a burst of changes queues the light once; UpdateMesh clears it.
            /// </summary>
            private bool scheduleUpdate;
            private bool isCastingShadows = true;

            public LightVertex[] LightVertices => outVertices;
            public int LightVertexCount => currentVertex;
            public bool Invalidated => scheduleUpdate;
            
            /// <summary>
            /// Turning shadows off also drops any wedge, since a shadowless mesh is a plain square.
            /// Any change queues a rebuild.
            /// </summary>
            public bool IsCastingShadows {
                get => isCastingShadows;
                set {
                    if(isCastingShadows != value)
                    {
                        isCastingShadows = value;
                        if(!isCastingShadows)
                        {
                            pieAngle = 0.0f;
                            pieMid = pieStart = pieEnd = Vector2.UnitX;
                        }
                        if (!scheduleUpdate)
                        {
                            parent.UpdateMesh(this);
                            scheduleUpdate = true;
                        }
                    }
                }
            }

            public Vector2 Position
            {
                get => position;
                set
                {
                    // Only a move into a different whole-unit cell on X or Y is stored and queues
                    // a rebuild. For example, 10.2 to 10.8 keeps the old position, while 10.8 to
                    // 11.1 updates it.
                    if (MathF.Floor(value.X) != MathF.Floor(position.X)
                        || MathF.Floor(value.Y) != MathF.Floor(position.Y))
                    {
                        position = value;
                        if (!scheduleUpdate)
                        {
                            parent.UpdateMesh(this);
                            scheduleUpdate = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Scales the light color in Lighting.DrawLight; Initialize overwrites this default.
            /// </summary>
            public float intensity = 10.0f;

            /// <summary>
            /// Save-state snapshot of the light's settings. The mesh is not saved; it is rebuilt
            /// after loading.
            /// </summary>
            public class Data : DataModel<Light>
            {
                public Vector2 position;
                public Color color;
                public float intensity;
                public float radius;
                public float bleeding;
                public bool isCastingShadows;
                public Data() { }
                public override void OnSave(DataInstances instances, Light light)
                {
                    position = light.position;
                    color = light.color;
                    intensity = light.intensity;
                    radius = light.radius;
                    bleeding = light.bleeding;
                    isCastingShadows = light.isCastingShadows;
                }
                public override void OnLoad(DataInstances instances, GameSystem game, Light light)
                {
                    // Initializes without building the mesh, then marks the light as queued and
                    // pushes it. The mesh is built on the next UpdateMeshes, and setters called
                    // before then do not push it again.
                    light.Initialize(game, game.Lighting, position, radius, bleeding, color, isCastingShadows, intensity, 
                        60, LightCreateMode.DONT_UPDATE_MESH_ON_INIT);
                    light.scheduleUpdate = true;
                    game.Lighting.UpdateMesh(light);
                }
            }

            /// <summary>
            /// One mesh vertex: world position, coordinate into the light texture, and alpha. Alpha
            /// is 1 on the lit area and 0 at the outer corners of the fringe.
            /// </summary>
            public struct LightVertex
            {
                public Vector2 position;
                public Vector2 texture;
                public float alpha;
            }

            /// <summary>
            /// Length of the fringe drawn outward past each ray's end point.
            /// </summary>
            private float bleeding = 32.0f;

            /// <summary>
            /// Leaves game, parent and the vertex buffer unset; Initialize must run before any
            /// other member is used.
            /// </summary>
            public Light()
            {
            }

            public Light(GameSystem game, Lighting parent, Vector2 position, float radius, float bleeding, Color color, bool isCastingShadows = true, float intensity = 1.0f, int initBufferSize = maxInitialVertices, 
                LightCreateMode creationMode = LightCreateMode.UPDATE_MESH_ON_INIT)
            {
                this.Initialize(game, parent, position, radius, bleeding, color, isCastingShadows, intensity, initBufferSize, creationMode);
            }

            /// <summary>
            /// Sets every field the mesh builder reads and allocates the vertex buffer. A
            /// shadowless light needs only 6 vertices (two triangles), so the requested size is
            /// replaced. Returns the light so calls can be chained.
            /// </summary>
            public Light Initialize(GameSystem game, Lighting parent, Vector2 position, float radius, float bleeding, 
                Color color, bool isCastingShadows = true, float intensity = 1.0f, int initBufferSize = maxInitialVertices, 
                LightCreateMode creationMode = LightCreateMode.UPDATE_MESH_ON_INIT)
            {
                this.game = game;
                physics = game.Physics;
                this.intensity = intensity;
                this.parent = parent;
                this.position = position;
                this.radius = radius;
                this.color = color;
                this.bleeding = bleeding;
                this.isCastingShadows = isCastingShadows;
                if(!isCastingShadows)
                    initBufferSize = 6;
                graphicsDevice = game.Engine.GraphicsDevice;
                outVertices = new LightVertex[initBufferSize];
                if (creationMode == LightCreateMode.UPDATE_MESH_ON_INIT)
                {
                    UpdateMesh();
                }

                return this;
            }

            /// <summary>
            /// Restricts the light to a wedge. halfAngle acts as a rotation by half the opening,
            /// applied to middleNormal through ComplexMul: as given for pieEnd, and with Y negated
            /// (the opposite turn) for pieStart. UnitX or zero means no rotation and removes the
            /// wedge. Lights that cast no shadows ignore this.
            /// </summary>
            public void SetPie(Vector2 middleNormal, Vector2 halfAngle)
            {
                if (!isCastingShadows) return;
                var prevStart = pieStart;
                var prevEnd = pieEnd;
                if (halfAngle == Vector2.UnitX || halfAngle == Vector2.Zero)
                {
                    pieAngle = 0.0f;
                    pieMid = pieStart = pieEnd = Vector2.UnitX;
                }
                else
                {
                    pieMid = middleNormal;
                
                    pieEnd = middleNormal.ComplexMul(halfAngle).SafeNormalize();
                    halfAngle.Y *= -1;
                    pieStart = middleNormal.ComplexMul(halfAngle).SafeNormalize();
                
                    // The cross product of the two unit boundaries is the sine of the full
                    // opening; a 90-degree wedge gives 1.
                    pieAngle = pieStart.Cross(pieEnd);
                }
                // A rebuild is queued only when a boundary actually moved.
                if (prevEnd != pieEnd || prevStart != pieStart)
                {
                    parent.UpdateMesh(this);
                    scheduleUpdate = true;
                }
            }

            /// <summary>
            /// Draws the mesh as wireframe triangles, each corner's color scaled by its alpha but
            /// drawn opaque. It also draws 10-unit cyan ticks along each recorded sample direction,
            /// the mesh bounds in red, and the wedge boundaries when they differ.
            /// </summary>
            public void DrawDebug(PixelBatch batch)
            {
                for (var i = 0; i < currentVertex; i+=3)
                {
                    var a = outVertices[i].position;
                    var b = outVertices[i + 1].position;
                    var c = outVertices[i + 2].position;
                    var cA = Color.Multiply(color, outVertices[i].alpha);
                    var cB = Color.Multiply(color, outVertices[i + 1].alpha);
                    var cC = Color.Multiply(color, outVertices[i + 2].alpha);
                    cA.A = cB.A = cC.A = 255;
                    batch.PutLine(a.X, a.Y, b.X, b.Y, cA, cB);
                    batch.PutLine(b.X, b.Y, c.X, c.Y, cB, cC);
                    batch.PutLine(c.X, c.Y, a.X, a.Y, cC, cA);
                }
                for(int i = 0, n = edges.Count; i < n; i++)
                {
                    var edge = edges[i];
                    batch.PutLine(position + edge.leftSidePosition, position+edge.leftSidePosition+edge.normalizedPosition*10, Color.Cyan);
                }
                AABBUtils.DrawDebug(ref aabb, batch, Color.Red);
                if (pieStart != pieEnd)
                {
                    batch.PutLine(position.X, position.Y, position.X+pieStart.X*radius, position.Y+pieStart.Y*radius, color);
                    batch.PutLine(position.X, position.Y, position.X + pieEnd.X * radius, position.Y + pieEnd.Y * radius, color);
                }
            }

            /// <summary>
            /// Rebuilds the mesh from scratch. A shadowless light becomes one square of two
            /// triangles. Otherwise the light gathers sample points: wall crossings of its square,
            /// physics edges, and the square corners or wedge boundaries. It sorts them by angle
            /// and casts two slightly offset rays toward each. For each pair of neighbouring
            /// samples it emits a lit triangle back to the light plus a fringe quad.
            /// </summary>
            public void UpdateMesh()
            {
                this.edges.Clear();
                scheduleUpdate = false;
                currentVertex = 0;
                invRadius = 1.0f / radius;
                if (!isCastingShadows)
                {
                    // Corners are relative to the light; AddVertex converts them to world space
                    // and grows the cleared aabb around them.
                    var pA = new Vector2(-radius, -radius);
                    var pB = new Vector2(radius, -radius);
                    var pC = new Vector2(radius, radius);
                    var pD = new Vector2(-radius, radius);
                    aabb.Clear();
                    AddVertex(pA, 1.0f);
                    AddVertex(pB, 1.0f);
                    AddVertex(pC, 1.0f);
                    AddVertex(pA, 1.0f);
                    AddVertex(pC, 1.0f);
                    AddVertex(pD, 1.0f);
                    return;
                }
                // A nonzero pieAngle selects the wedge path. Here the query box covers only the
                // wedge, and samples outside it are dropped.
                bool isPieCollider = pieAngle != 0.0f;
                var layer = physics.ActiveLayer;
                var wallColliders = game.mainThreadBuffers.wallColliders;
                var allEdges = game.mainThreadBuffers.tmpEdges;
                var edges = game.mainThreadBuffers.tmpEdges2;
                // The full-circle path queries straight into tmpEdges, where GetEdges then works.
                // The wedge path queries into tmpEdges2 so that GetPieEdges can filter it into
                // tmpEdges.
                if (!isPieCollider)
                {
                    aabb.Update(position, radius);
                    BucketSpan aabbBuckets = aabb.GetBucketSpan(layer.bucketsW, layer.bucketsH);
                    physics.QueryBucketWallsAndEdges(aabbBuckets, wallColliders, allEdges);
                }
                else
                {
                    aabb.Update(position, radius, pieStart, pieEnd);
                    BucketSpan aabbBuckets = aabb.GetBucketSpan(layer.bucketsW, layer.bucketsH);
                    physics.QueryBucketWallsAndEdges(aabbBuckets, wallColliders, edges);
                }
                
                // The aabb served as the query box. From here AddVertex regrows it to bound the
                // finished mesh, which is what the visibility tests use.
                aabb.Clear();
                // Stays at the light's own origin and is the apex of every lit triangle.
                var prevEdge = Vector2.Zero;
                int wallCount = wallColliders.Count;
                var flooredPosition = position;

                if (isPieCollider)
                {
                    GetPieEdges(wallCount, flooredPosition);
                }
                else
                {
                    GetEdges(wallCount, flooredPosition);
                }

                // No samples means an empty mesh; the shared lists are still cleared for the next
                // light.
                if (allEdges.Count == 0)
                {
                    wallColliders.Clear();
                    allEdges.Clear();
                    return;
                }
                int edgesCount = allEdges.Count;
                // Sort keys are angles, so after sorting the samples run around the light in
                // order.
                allEdges.Sort(CollisionBucket.Edge.comparison);

                // On the first iteration the first sample only becomes prevRaw; triangles start at
                // i = 1.
                CollisionBucket.Edge prevRaw = allEdges[0];

                // A full circle runs edgesCount+1 iterations, with z wrapping back to revisit the
                // first sample so that the last sector closes the fan. For 4 samples, a runs e0,
                // e1, e2, e3, e0 and 4 sectors are emitted. A wedge runs edgesCount iterations and
                // leaves the gap outside the wedge open.
                int n = isPieCollider ? edgesCount-1 : edgesCount;
                int z = 0;
                for (int i = 0; i <= n; i++)
                {
                    var a = allEdges[z];
                    z++;
                    if (z >= edgesCount) z = 0;
                    // Each sample gets two rays parallel to its direction, shifted 0.2 units to
                    // either side of its line. These give separate end points on the two sides,
                    // for example a wall and the open space past its corner.
                    var worldPositionPerpendicular = new Vector2(-a.normalizedPosition.Y, a.normalizedPosition.X) * 0.2f;
                    var pos = a.normalizedPosition * radius * areaOverflow;
                    RaycastResult result;
                    int impactCount = 0;

                    var raycastNorm1 = Vector2.Zero;
                    var raycastNorm2 = Vector2.Zero;
                    if (physics.Raycast(new Segment(flooredPosition + worldPositionPerpendicular, flooredPosition + pos + worldPositionPerpendicular),
                        CollisionMask.LEVEL_SHADOW,
                        out result))
                    {
                        // The hit is pulled back across the centre line by 1.1 times the shift,
                        // ending 0.02 units past it. Hits inside the light's square count toward
                        // impactCount.
                        a.leftSidePosition = result.point - worldPositionPerpendicular * 1.1f - flooredPosition;
                        raycastNorm1 = result.normal;
                        if (Math.Abs(a.leftSidePosition.X) <= radius && Math.Abs(a.leftSidePosition.Y) <= radius)
                            impactCount++;
                    }
                    else
                    {
                        // A miss ends this side at the full ray length.
                        a.leftSidePosition = pos;
                    }
                    
                    if (physics.Raycast(new Segment(flooredPosition - worldPositionPerpendicular, flooredPosition + pos - worldPositionPerpendicular),
                        CollisionMask.LEVEL_SHADOW,
                        out result))
                    {
                        a.rightSidePosition = result.point + worldPositionPerpendicular * 1.1f - flooredPosition;
                        raycastNorm2 = result.normal;
                        if (Math.Abs(a.rightSidePosition.X) <= radius && Math.Abs(a.rightSidePosition.Y) <= radius)
                            impactCount++;
                    }
                    else
                    {
                        a.rightSidePosition = pos;
                    }

                    // The sample is merged away, emitting no triangles and leaving prevRaw
                    // unchanged, when all of these hold: it and the last kept sample both carry a
                    // wall normal; both its rays hit inside the square; the hits are under about
                    // 2.8 units apart (squared distance under 8); and the hit normals agree (dot
                    // product over 0.95). Samples from AddEdge always have a zero normal, and the
                    // index check excludes the first two iterations and the closing revisit.
                    if (a.normal.X != 0 || a.normal.Y != 0)
                    {
                        if (prevRaw.normal.X != 0 || prevRaw.normal.Y != 0)
                        {
                            if (i > 1 && i < edgesCount && impactCount == 2)
                            {
                                if ((a.leftSidePosition - a.rightSidePosition).LengthSquared() < 8 && 
                                    Vector2.Dot(raycastNorm1, raycastNorm2) > 0.95f)
                                {
                                    this.edges.Add(a);
                                    continue;
                                }
                            }
                        }
                    }
                    // Each sector emits nine vertices. First comes the lit triangle from this
                    // sample's right end to the previous sample's left end and the origin. Then
                    // two triangles form a quad reaching bleeding units further out, whose outer
                    // corners have alpha 0 and so carry no light color.
                    if (i >= 1)
                    {
                        AddVertex(a.rightSidePosition, 1.0f);
                        AddVertex(prevRaw.leftSidePosition, 1.0f);
                        AddVertex(prevEdge, 1.0f);
                        var nextPos = a.rightSidePosition + a.normalizedPosition * bleeding;
                        var lastPos = prevRaw.leftSidePosition + prevRaw.normalizedPosition * bleeding;
                        AddVertex(nextPos, 0.0f);
                        AddVertex(lastPos, 0.0f);
                        AddVertex(prevRaw.leftSidePosition, 1.0f);
                        AddVertex(prevRaw.leftSidePosition, 1.0f);
                        AddVertex(a.rightSidePosition, 1.0f);
                        AddVertex(nextPos, 0.0f);
                    }

                    this.edges.Add(a);
                    prevRaw = a;
                }
                // The shared lists must be empty before the next light's rebuild.
                wallColliders.Clear();
                allEdges.Clear();
            }

            /// <summary>
            /// Converts the queried physics edges in tmpEdges to light-relative points with unit
            /// directions and angle keys. It then appends where each nearby wall crosses the
            /// square, and finally the four square corners, so the fan always reaches the square's
            /// outline.
            /// </summary>
            private void GetEdges(int wallCount, Vector2 flooredPosition)
            {
                var wallColliders = game.mainThreadBuffers.wallColliders;
                var allEdges = game.mainThreadBuffers.tmpEdges;
                
                int localEdgesCount = allEdges.Count;
                for (int i = 0; i < localEdgesCount; i++)
                {
                    var edge = allEdges[i];
                    edge.leftSidePosition -= position;
                    edge.rightSidePosition -= position;
                    edge.normalizedPosition = edge.leftSidePosition;
                    if(edge.normalizedPosition.X != 0 || edge.normalizedPosition.Y != 0)
                        edge.normalizedPosition.Normalize();
                    edge.sortKey = GetEdgeSortKey(edge.normalizedPosition);
                    allEdges[i] = edge;
                }
                
                for (int i = 0; i < wallCount; i++)
                {
                    StaticWallCollider collider = wallColliders[i];
                    var segment = collider.Segment;
                    AddSegmentEdge(segment.start - flooredPosition, segment.end - flooredPosition, collider.Slopes, collider.Normal);
                }
                
                AddEdge(new Vector2(-radius, -radius), Vector2.Zero);
                AddEdge(new Vector2(radius, -radius), Vector2.Zero);
                AddEdge(new Vector2(radius, radius), Vector2.Zero);
                AddEdge(new Vector2(-radius, radius), Vector2.Zero);
            }
            
            /// <summary>
            /// Wedge counterpart of GetEdges. It moves the queried edges whose left point lies
            /// inside the wedge from tmpEdges2 into a cleared tmpEdges. It then adds wall crossings
            /// inside the wedge and the middle and both boundary directions at full radius, so the
            /// fan spans the whole wedge.
            /// </summary>
            private void GetPieEdges(int wallCount, Vector2 flooredPosition)
            {
                var wallColliders = game.mainThreadBuffers.wallColliders;
                var localEdges = game.mainThreadBuffers.tmpEdges;
                var globalEdges = game.mainThreadBuffers.tmpEdges2;
                localEdges.Clear();
                for (int i = 0, n = globalEdges.Count; i < n; i++)
                {
                    var edge = globalEdges[i];
                    edge.leftSidePosition -= position;
                    if (EngineMath.IsVectorBetweenVectors(pieAngle, edge.leftSidePosition, pieStart, pieEnd))
                    {
                        edge.rightSidePosition -= position;
                        edge.normalizedPosition = edge.leftSidePosition;
                        if(edge.normalizedPosition.X != 0 || edge.normalizedPosition.Y != 0)
                            edge.normalizedPosition.Normalize();
                        edge.sortKey = GetEdgeSortKey(edge.normalizedPosition);
                        localEdges.Add(edge);
                    }
                }
                globalEdges.Clear();

                for (int i = 0; i < wallCount; i++)
                {
                    StaticWallCollider collider = wallColliders[i];
                    var segment = collider.Segment;
                    AddPieSegmentEdge(segment.start - flooredPosition, segment.end - flooredPosition, collider.Slopes, collider.Normal);
                }
                AddEdge(pieMid * radius, Vector2.Zero);
                AddEdge(pieStart * radius, Vector2.Zero);
                AddEdge(pieEnd * radius, Vector2.Zero);
            }

            /// <summary>
            /// Adds the points where a wall segment, given relative to the light, meets the light's
            /// square. Segments lying wholly beyond one side of the square are skipped. Both ends
            /// are moved 0.2 units in opposite directions along the perpendicular of the wall
            /// normal. SegmentRectIntersection is then asked once starting from A, and once
            /// starting from B with the slopes negated. Each point it reports becomes a sample with
            /// zero normal.
            /// </summary>
            private void AddSegmentEdge(Vector2 vecA, Vector2 vecB, Vector2 slopes, Vector2 normal)
            {
                if ((vecA.Y < -radius && vecB.Y < -radius) || (vecA.Y > radius && vecB.Y > radius) ||
                    (vecA.X < -radius && vecB.X < -radius) || (vecA.X > radius && vecB.X > radius))
                    return;
                Vector2 newPoint;
                const float magicOverOffset = 0.2f;
                var worldPositionPerpendicular = new Vector2(-normal.Y, normal.X) * magicOverOffset;
                if (EngineMath.SegmentRectIntersection(vecA - worldPositionPerpendicular, vecB + worldPositionPerpendicular, slopes, -radius, -radius, radius, radius, out newPoint))
                {
                    AddEdge(newPoint, Vector2.Zero);
                }

                if (EngineMath.SegmentRectIntersection(vecB + worldPositionPerpendicular, vecA - worldPositionPerpendicular, -slopes, -radius, -radius, radius, radius, out newPoint))
                {
                    AddEdge(newPoint, Vector2.Zero);
                }
            }

            /// <summary>
            /// Same as AddSegmentEdge, except that a reported point is kept only if it lies inside
            /// the wedge.
            /// </summary>
            private void AddPieSegmentEdge(Vector2 vecA, Vector2 vecB, Vector2 slopes, Vector2 normal)
            {
                if ((vecA.Y < -radius && vecB.Y < -radius) || (vecA.Y > radius && vecB.Y > radius) ||
                    (vecA.X < -radius && vecB.X < -radius) || (vecA.X > radius && vecB.X > radius))
                    return;
                Vector2 newPoint;
                const float magicOverOffset = 0.2f;
                var worldPositionPerpendicular = new Vector2(-normal.Y, normal.X) * magicOverOffset;

                if (EngineMath.SegmentRectIntersection(vecA - worldPositionPerpendicular, vecB + worldPositionPerpendicular, slopes, -radius, -radius, radius, radius, out newPoint))
                {
                    if (EngineMath.IsVectorBetweenVectors(pieAngle, newPoint, pieStart, pieEnd))
                    {
                        AddEdge(newPoint, Vector2.Zero);
                    }                    
                }

                if (EngineMath.SegmentRectIntersection(vecB + worldPositionPerpendicular, vecA - worldPositionPerpendicular, -slopes, -radius, -radius, radius, radius, out newPoint))
                {
                    if (EngineMath.IsVectorBetweenVectors(pieAngle, newPoint, pieStart, pieEnd))
                    {
                        AddEdge(newPoint, Vector2.Zero);
                    }
                }
            }

            /// <summary>
            /// Appends a sample to tmpEdges, with both side positions at the point itself and its
            /// unit direction left at zero for the origin. Its sort key comes from that direction.
            /// </summary>
            private void AddEdge(Vector2 edge, Vector2 normal)
            {
                var allEdges = game.mainThreadBuffers.tmpEdges;
                var normalizedEdge = edge;
                if(normalizedEdge.X != 0 || normalizedEdge.Y != 0)
                    normalizedEdge.Normalize();
                allEdges.Add(new CollisionBucket.Edge()
                {
                    leftSidePosition = edge,
                    rightSidePosition = edge,
                    normalizedPosition = normalizedEdge,
                    sortKey = GetEdgeSortKey(normalizedEdge),
                    normal = normal
                });
            }
            
            /// <summary>
            /// The key is the approximate angle of the direction. For a wedge, the direction is
            /// first multiplied as a complex number by pieMid with Y negated, which turns it back
            /// by pieMid's angle. pieMid then keys to 0, and the wedge gets one continuous range
            /// around 0. Example: pieMid (0,1) with direction (0,1) gives (1,0), key 0.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private float GetEdgeSortKey(Vector2 normalizedEdge)
            {
                if (pieAngle != 0)
                {
                    normalizedEdge = normalizedEdge.ComplexMul(new Vector2(pieMid.X, -1.0f * pieMid.Y));
                }
                return EngineMath.SimpleApproxAtan2(normalizedEdge.Y, normalizedEdge.X);
            }
            
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void ClampVector(ref Vector2 v, float x, float y, bool computeInv = true, float invX = 0, float invY= 0)
            {
                float ePlus = 0;
                if (computeInv)
                {
                    invX = x == 0 ? 0 : 1.0f / x;
                    invY = y == 0 ? 0 : 1.0f / y;
                }
                if (v.X < -radius)
                {
                    ePlus = (-radius-v.X)*invX;
                    v.X = -radius;
                    v.Y += ePlus * y;
                }

                if (v.X > radius)
                {
                    ePlus = (radius-v.X)*invX;
                    v.X = radius;
                    v.Y += ePlus * y;
                }

                if (v.Y < -radius)
                {
                    ePlus = (-radius-v.Y)*invY;
                    v.Y = -radius;
                    v.X += ePlus * x;
                }

                if (v.Y > radius)
                {
                    ePlus = (radius-v.Y)*invY;
                    v.Y = radius;
                    v.X += ePlus * x;
                }
            }

            /// <summary>
            /// Writes one vertex given relative to the light. The array doubles when full (63
            /// becomes 126), and the aabb grows to include the world position. The offset maps to
            /// texture space, where -radius gives 0, 0 gives 0.5 and +radius gives 1.
            /// </summary>
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            private void AddVertex(Vector2 vertex, float alpha)
            {
                if (outVertices.Length <= currentVertex)
                {
                    Array.Resize(ref outVertices, currentVertex << 1);
                }

                var worldPosition = position + vertex;

                aabb.UpdateIteration(worldPosition.X, worldPosition.Y);

                outVertices[currentVertex].alpha = alpha;
                outVertices[currentVertex].texture.X = 0.5f * vertex.X * invRadius + 0.5f;
                outVertices[currentVertex].texture.Y = 0.5f * vertex.Y * invRadius + 0.5f;
                outVertices[currentVertex].position.X = worldPosition.X;
                outVertices[currentVertex++].position.Y = worldPosition.Y;
            }

            /// <summary>
            /// Lights are equal only when they are the same object.
            /// </summary>
            public bool Equals(Light other)
            {
                return ReferenceEquals(this, other);
            }
        }

        /// <summary>
        /// Depth rule for light batches. In XNA's right-handed orthographic projection a larger z
        /// gives a smaller depth, so each later light, at a higher z, passes the Less test over
        /// earlier ones. All triangles of one light share a depth, so a second fragment of that
        /// light at the same pixel fails, and its own overlaps add only once.
        /// </summary>
        private static readonly DepthStencilState shadowDepth = new DepthStencilState
        {
            StencilEnable = false,
            DepthBufferEnable = true,
            DepthBufferFunction = CompareFunction.Less
        };
        private static readonly BlendState blendState = new BlendState
        {
            ColorSourceBlend = Blend.SourceAlpha,
            ColorDestinationBlend = Blend.One
        };
        /// <summary>
        /// Lights submitted for this frame; ApplyLight clears the list at its end.
        /// </summary>
        private readonly List<Light> lights = new List<Light>(1024);
        private readonly GameSystem game;
        private readonly GraphicsDevice graphicsDevice;
        private readonly Effect shadowEffect;
        private readonly Effect lightPostprocessing;
        private readonly EffectParameter shadowMatrixParam;
        private readonly Effect chamberOverlayEffect;
        private readonly Effect skyEffect;
        private readonly EffectParameter chamberOverlayMatrix;
        private readonly EffectParameter skyMatrix;
        private readonly Texture2D defaultLight;
        private int currentVertex;
        /// <summary>
        /// 1536 vertices are exactly 512 triangles, and every light's count is a multiple of 3, so
        /// a flush never splits a triangle.
        /// </summary>
        private const int maxLightVertices = 1536;
        /// <summary>
        /// Batch of light vertices; the Normal channel carries the premultiplied light color.
        /// </summary>
        private readonly VertexPositionNormalTexture[] lightVertices;
        private static readonly RasterizerState rasterizerState = BatchManager.cullNoneScissorTestRasterizerState;
        /// <summary>
        /// Chamber shadow: two quads on each of the four sides.
        /// </summary>
        private const int chamberTriangles = 8*2;
        private const int skyTriangles = 2;
        /// <summary>
        /// Corner vertices shared by the chamber shadow, which uses all 12, and the sky, which uses
        /// the first 4.
        /// </summary>
        private readonly VertexPositionColor[] helperVertices;
        private readonly int[] chamberIndices;
        /// <summary>
        /// Lights waiting for a rebuild. A light pushed twice is rebuilt twice.
        /// </summary>
        private readonly Stack<Light> invalidatedMeshes = new Stack<Light>();
        /// <summary>
        /// Projection from the last ApplyLight, reused by DrawPostChamberShadow.
        /// </summary>
        private Matrix currentMatrix;
        public Color skyColor = Color.Black;
        public Color ambientColor = Color.Black;
        /// <summary>
        /// View size in pixels from SetPixelResolution; zero until then.
        /// </summary>
        private int width, height;

        public void UpdateMesh(Light l)
        {
            invalidatedMeshes.Push(l);
        }

        /// <summary>
        /// Loads the light texture and effects and precomputes the chamber shadow indices. The view
        /// size is left for SetPixelResolution.
        /// </summary>
        public Lighting(GameSystem game, int w, int h)
        {
            this.game = game;
            this.graphicsDevice = game.Engine.GraphicsDevice;
            defaultLight = game.Engine.Content.Load<Texture2D>("Textures/Lighting/Light");
            shadowEffect = game.Engine.Content.Load<Effect>("Effects/Lighting/Shadow");
            lightPostprocessing = game.Engine.Content.Load<Effect>("Effects/Lighting/LightPostprocessing");
            shadowEffect.GetTextureParameter("Texture").SetValue(defaultLight);
            shadowMatrixParam = shadowEffect.Parameters["WorldViewProjection"];
            lightVertices = new VertexPositionNormalTexture[maxLightVertices];

            chamberOverlayEffect = game.Engine.Content.Load<Effect>("Effects/Lighting/ChamberShadowEffect");
            chamberOverlayMatrix = chamberOverlayEffect.Parameters["WorldViewProjection"];
            skyEffect = game.Engine.Content.Load<Effect>("Effects/BasicEffect");
            skyMatrix = skyEffect.Parameters["WorldViewProjection"];
            chamberIndices = new int[12*chamberTriangles];
            // Vertices 0-3 are the view corners, 4-7 the chamber rectangle and 8-11 the inner
            // rectangle, each in the same corner order. Group i joins side i of one ring to the
            // next ring; for i = 0 (next = 1) the triangles are (0,1,4), (1,5,4), (4,5,8) and
            // (5,9,8). Drawing 16 triangles uses only the first four groups, one per side.
            for (int i = 0, n = chamberIndices.Length / 12; i < n; i++)
            {
                var start = i * 12;
                var next = (i + 1) & 3;
                chamberIndices[start] = i;
                chamberIndices[start + 1] = next;
                chamberIndices[start + 2] = (i + 4);
                chamberIndices[start + 3] = next;
                chamberIndices[start + 4] = next + 4;
                chamberIndices[start + 5] = (i + 4);
                chamberIndices[start + 6] = (i + 4);
                chamberIndices[start + 7] = (next + 4);
                chamberIndices[start + 8] = (i + 8);
                chamberIndices[start + 9] = (next + 4);
                chamberIndices[start + 10] = (next + 8);
                chamberIndices[start + 11] = (i + 8);
            }
            helperVertices = new VertexPositionColor[12];
        }

        /// <summary>
        /// Width and height size the ApplyLight projection, and the post-processing effect receives
        /// the light map texture here.
        /// </summary>
        public void SetPixelResolution(int w, int h)
        {
            width = w;
            height = h;
            lightPostprocessing.GetTextureParameter("LightMap").SetValue(game.Engine.LightMap);
        }

        /// <summary>
        /// Shadow-casting light with bleeding 32 and intensity 1.
        /// </summary>
        public Light CreateLight(Vector2 position, float radius, Color color, int initBufferSize = Light.maxInitialVertices)
        {
            return new Light(game, this, position, radius, 32f, color, true, 1.0f, initBufferSize);
        }
        public Light CreateLight(Vector2 position, float radius, float bleeding, Color color, float intensity = 1.0f, int initBufferSize = Light.maxInitialVertices)
        {
            return new Light(game, this, position, radius, bleeding, color, true, intensity, initBufferSize);
        }
        public Light CreateLight(Vector2 position, float radius, float bleeding, Color color, bool isCastingShadows, float intensity = 1.0f, int initBufferSize = Light.maxInitialVertices)
        {
            return new Light(game, this, position, radius, bleeding, color, isCastingShadows, intensity, initBufferSize);
        }


        /// <summary>
        /// Submits a light for this frame only; it must be submitted again every frame.
        /// </summary>
        public void DrawLight(Light light)
        {
            lights.Add(light);
        }

        /// <summary>
        /// Copies the light's vertices into the batch at depth z, flushing when the batch is full.
        /// Color is scaled by intensity/255 and by each vertex's alpha. For example, R 255 at
        /// intensity 1 gives 1.0 on the lit area and 0 at the fringe tips.
        /// </summary>
        private void DrawLight(Light light, float z)
        {
            int lightVertexCount = light.LightVertexCount;
            
            var lightVertices = light.LightVertices;
            var intensityInv = 1 / 255.0f * light.intensity;
            Vector3 preMultipliedLightColor = new Vector3(
                light.color.R * intensityInv,
                light.color.G * intensityInv,
                light.color.B * intensityInv);
            for (int i = 0; i < lightVertexCount; i++)
            {
                if (currentVertex >= maxLightVertices)
                {
                    EndLightBatch();
                }

                var lightVertex = lightVertices[i];
                this.lightVertices[currentVertex].Normal = preMultipliedLightColor * lightVertex.alpha;
                this.lightVertices[currentVertex].Position = new Vector3(lightVertex.position.X, lightVertex.position.Y, z);
                this.lightVertices[currentVertex++].TextureCoordinate = lightVertex.texture;
            }
        }

        private void BeginLightBatch()
        {
            currentVertex = 0;
        }

        /// <summary>
        /// Draws the batch with additive blending, so overlapping lights sum, under the depth rule
        /// of shadowDepth. It then empties the batch.
        /// </summary>
        private void EndLightBatch()
        {
            graphicsDevice.RasterizerState = rasterizerState;
            graphicsDevice.BlendState = BlendState.Additive;
            graphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
            graphicsDevice.DepthStencilState = shadowDepth;
            var technique = shadowEffect.CurrentTechnique;
            int passCount = technique.Passes.Count;
            int primitivesToDraw = currentVertex / 3;
            for (int pass = 0; pass < passCount; pass++)
            {
                technique.Passes[pass].Apply();
                graphicsDevice.DrawUserPrimitives(PrimitiveType.TriangleList, lightVertices, 0, primitivesToDraw);
            }

            currentVertex = 0;
        }

        /// <summary>
        /// Darkens outside the current chamber. The view rectangle and the chamber bounds inset by
        /// rotationMargin are fully black, and the band between them and the bounds inset by a
        /// further 64 units fades to transparent. AlphaBlend is restored afterwards.
        /// </summary>
        private void DrawChamberShadow(Camera camera, Matrix mat, int rotationMargin)
        {
            var innerMargin = 64f + rotationMargin;
            graphicsDevice.RasterizerState = RasterizerState.CullNone;
            graphicsDevice.BlendState = BlendState.NonPremultiplied;
            graphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
            graphicsDevice.DepthStencilState = DepthStencilState.None;
            
            var displayPosition = camera.DisplayPosition;
            var chBounds = camera.ChamberBounds;

            SetHelperVertex(0, displayPosition.X, displayPosition.Y, 1);
            SetHelperVertex(1, displayPosition.X + width, displayPosition.Y, 1);
            SetHelperVertex(2, displayPosition.X + width, displayPosition.Y + height, 1);
            SetHelperVertex(3, displayPosition.X, displayPosition.Y + height, 1);
            
            SetHelperVertex(4, chBounds.minX + rotationMargin, chBounds.minY + rotationMargin, 1);
            SetHelperVertex(5, chBounds.maxX - rotationMargin, chBounds.minY + rotationMargin, 1);
            SetHelperVertex(6, chBounds.maxX - rotationMargin, chBounds.maxY - rotationMargin, 1);
            SetHelperVertex(7, chBounds.minX + rotationMargin, chBounds.maxY - rotationMargin, 1);
            
            SetHelperVertex(8, chBounds.minX + innerMargin, chBounds.minY + innerMargin, 0);
            SetHelperVertex(9, chBounds.maxX - innerMargin , chBounds.minY + innerMargin, 0);
            SetHelperVertex(10, chBounds.maxX - innerMargin, chBounds.maxY - innerMargin, 0);
            SetHelperVertex(11, chBounds.minX + innerMargin, chBounds.maxY - innerMargin, 0);
            
            chamberOverlayMatrix.SetValue(mat);
            
            var technique = chamberOverlayEffect.CurrentTechnique;
            var passCount = technique.Passes.Count;

            for(int pass = 0; pass < passCount; pass++)
            {
                technique.Passes[pass].Apply();
                graphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, helperVertices, 0, helperVertices.Length, chamberIndices, 0, chamberTriangles);
            }
            graphicsDevice.BlendState = BlendState.AlphaBlend;
        }

        /// <summary>
        /// Fills the chamber bounds with the sky color using two triangles.
        /// </summary>
        private void DrawSky(Camera camera, Matrix mat, Color color)
        {
            graphicsDevice.RasterizerState = RasterizerState.CullNone;
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            graphicsDevice.SamplerStates[0] = SamplerState.LinearClamp;
            graphicsDevice.DepthStencilState = DepthStencilState.None;
            
            var displayPosition = camera.DisplayPosition;
            var chBounds = camera.ChamberBounds;

            SetHelperVertex(0, chBounds.minX, chBounds.minY, color);
            SetHelperVertex(1, chBounds.maxX, chBounds.minY, color);
            SetHelperVertex(2, chBounds.maxX, chBounds.maxY, color);
            SetHelperVertex(3, chBounds.minX, chBounds.maxY, color);
            
            skyMatrix.SetValue(mat);
            
            var technique = skyEffect.CurrentTechnique;
            var passCount = technique.Passes.Count;

            for(int pass = 0; pass < passCount; pass++)
            {
                technique.Passes[pass].Apply();
                graphicsDevice.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, helperVertices, 0, helperVertices.Length, skyIndices, 0, skyTriangles);
            }
        }

        private static readonly int[] skyIndices = {0, 1, 3,
            3, 1, 2};

        /// <summary>
        /// Black vertex with the given alpha (0 to 1) at z -0.9, used by the chamber shadow.
        /// </summary>
        private void SetHelperVertex(int index, float x, float y, float alpha)
        {
            helperVertices[index].Position = new Vector3(x, y, -0.9f);
            helperVertices[index].Color = new Color(0f,0,0,alpha);
            
        }

        
        /// <summary>
        /// Colored vertex at z 0, used by the sky.
        /// </summary>
        private void SetHelperVertex(int index, float x, float y, Color color)
        {
            helperVertices[index].Position = new Vector3(x, y, 0);
            helperVertices[index].Color = color;
        }
        
        /// <summary>
        /// Rebuilds queued meshes, most recently pushed first. Each rebuild clears that light's
        /// flag so it can be queued again.
        /// </summary>
        public void UpdateMeshes()
        {
            while(invalidatedMeshes.Count > 0)
                invalidatedMeshes.Pop().UpdateMesh();
        }

        /// <summary>
        /// A chamber that overrides ambient color uses its own color plus this frame's added
        /// amount, which ApplyLight resets to zero. Otherwise the global ambient color applies.
        /// </summary>
        public Color GetFinalAmbientColor(Chamber chamber)
        {
            if (chamber != null && chamber.overrideAmbientColor)
            {
                return new Color(chamber.ambientColor.ToVector3() + chamber.addedAmbientColor);
            }
            return ambientColor;
        }

        /// <summary>
        /// Renders and composites the frame's lighting. Lights go into the light map over the
        /// ambient color, and the level light masks are drawn on top. Then the screen switches
        /// buffers and draws the sky, background parallax, the earlier buffer through
        /// lightPostprocessing, and foreground parallax. With the light layer disabled, the
        /// submitted lights are simply dropped.
        /// </summary>
        public void ApplyLight(Camera camera)
        {
            if (!game.Engine.Settings.debugLightLayerEnabled.Value)
            {
                lights.Clear();
                return;
            }
            
            
            var lightMap = game.Engine.LightMap;
            var screen = game.Engine.Screen;
            var chamber = camera.CurrentChamber;
            var lastBuffer = screen.CurrentBuffer;
            var finalAmbientColor = this.GetFinalAmbientColor(chamber);
            
            screen.SwitchToExternalBuffer(lightMap);
            game.Engine.GraphicsDevice.Clear(finalAmbientColor);
            graphicsDevice.ScissorRectangle = camera.Viewport;

            var displayPosition = camera.DisplayPosition;
            // Y runs downward: the bottom is displayPosition.Y+height and the top is
            // displayPosition.Y. The depth range of ±1001 covers light depths from -1000 to 1000.
            var mat = Matrix.CreateOrthographicOffCenter(displayPosition.X, displayPosition.X + width,
                displayPosition.Y + height,
                displayPosition.Y, -1001, 1001);
            EngineMath.GLHalfTexelOffset(ref mat);
            shadowMatrixParam.SetValue(mat);
            currentMatrix = mat;
            // Each light gets its own z spread over [-1000, 1000); with 4 lights these are -1000,
            // -500, 0 and 500. With no lights zIncr is infinite, but the loop never uses it.
            float lightsCount = lights.Count;
            var zIncr = 1.0f / lightsCount;

            if (game.Engine.Settings.debugLightsEnabled.Value)
            {
                BeginLightBatch();
                
                for (int i = 0; i < lightsCount; i++)
                {
                    var light = lights[i];
                    // Visibility uses the aabb that AddVertex grew around the mesh.
                    if (camera.IsVisible(light.aabb))
                    {
                        float z = -1000.0f + i * zIncr * 2000;
                        DrawLight(light, z);
                    }
                }

                // Draws whatever the last flush left in the batch.
                if (currentVertex > 0)
                {
                    EndLightBatch();
                }
            }

            var batches = game.Engine.Batches;

            game.Level.ForegroundLayer.DrawLightMask(camera, finalAmbientColor);
            game.Level.DrawLightMask(batches);

            screen.SwitchBuffer();
            Color skyColor;
            if (chamber == null || !chamber.overrideSkyColor)
            {
                skyColor = this.skyColor;
            }
            else
            {
                skyColor = new Color(chamber.skyColor.ToVector3() + chamber.addedSkyColor);
            }

            graphicsDevice.Clear(Color.Black);
            DrawSky(camera, currentMatrix, skyColor);
            {
                if (game.Engine.Settings.debugParallaxEnabled.Value)
                {
                    chamber?.DrawBackgroundParallax(batches);
                }
                // The buffer that was current before the light map holds the scene. It is drawn
                // through lightPostprocessing, whose LightMap parameter holds the light map.
                screen.DrawInactiveBuffer(lastBuffer, Point.Zero, Color.White, lightPostprocessing, null);
                if (game.Engine.Settings.debugParallaxEnabled.Value)
                {
                    chamber?.DrawForegroundParallax(batches);
                }
            }

            if (chamber != null)
            {
                // A chamber can force rebuilds. Every light submitted this frame for which
                // forceUpdateAABB.Contains(position, radius) holds is queued, and the request is
                // then cleared.
                if (chamber.forceUpdateAllShadowcasters)
                {
                    for (int i = 0; i < lightsCount; i++)
                    {
                        var light = lights[i];
                        if (chamber.forceUpdateAABB.Contains(light.Position, light.radius))
                        {
                            invalidatedMeshes.Push(light);
                        }
                    }
                    chamber.forceUpdateAllShadowcasters = false;
                }
                // Added sky and ambient amounts last one frame and must be added again every
                // frame.
                chamber.addedSkyColor = Vector3.Zero;
                chamber.addedAmbientColor = Vector3.Zero;
            }

            lights.Clear();
        }


        private void DrawDebugLights()
        {
            game.Engine.Batches.BeginPixel();
            var camera = game.Camera;
            for (int i = 0, n = lights.Count; i < n; i++)
            {
                var light = lights[i];
                if (camera.IsVisible(light.aabb))
                {
                    light.DrawDebug(game.Engine.Batches.pixelBatch);
                }
            }

            game.Engine.Batches.EndPixel();
        }

        /// <summary>
        /// Uses the projection from this frame's ApplyLight, so it must run after it. The 8-unit
        /// margin insets the fully dark area into the chamber.
        /// </summary>
        public void DrawPostChamberShadow(Camera camera)
        {
            if (game.Engine.Settings.debugLightLayerEnabled.Value && camera.CurrentChamber != null)
            {
                DrawChamberShadow(camera, currentMatrix, 8);
            }
        }
    }
}

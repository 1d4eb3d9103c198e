/*
 * Draws vine-like tentacles that stay hidden until a circuit switch turns on, then grow out from
 * their base along a smoothed path. GrowingTentacleSystem keeps all instances and forwards Update
 * and both draw passes to them. Each tentacle draws in only one of those passes, set by its
 * foreground flag. At setup, the relative polyline becomes absolute points on joined cubic Bézier
 * curves, and a half-width vector is computed for each point. Drawing joins consecutive points
 * into quads whose widths pulse and unroll segment by segment as the activation timer runs.
 */
using System.Collections.Generic;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Scene;
using Monster.SaveState;
using Microsoft.Xna.Framework;
using System;

namespace Monster.Gameplay.Objects
{
    public class GrowingTentacleSystem : ObjectSystem<GrowingTentacle>, ISaveable
    {
        public class Data : ObjectSystemData<GrowingTentacleSystem>
        {
            [BindData(DataBindMode.PRE_INIT)] public RefList entities;


            public override void OnSave(DataInstances instances, GrowingTentacleSystem system) => SaveData(instances, system);
            public override void OnLoad(DataInstances instances, GameSystem game, GrowingTentacleSystem system) => LoadData(instances, game, system);
        }

        protected readonly List<GrowingTentacle> entities = new List<GrowingTentacle>();
        protected override int EntitiesCount => entities.Count;

        public GrowingTentacleSystem() : base(ObjectTypeOrder.GROWING_TENTACLE)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.GROWING_TENTACLE);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.GROWING_TENTACLE);
            SetLayer(ObjectLayers.FG1, ObjectTypeOrder.GROWING_TENTACLE);
        }

        public override void InitializeForLoad(GameSystem game)
        {
        }
        public override void Add(GrowingTentacle obj)
        {
            entities.Add(obj);
        }

        public override void Update()
        {
            for (int i = 0, ct = entities.Count; i < ct; i++) entities[i].Update();
        }

        public override void DrawBackground1(BatchManager batches)
        {
            // Only the background pass is wrapped in the BACKGROUND_1 batch layer; the foreground
            // pass draws straight into the current batches.
            batches.layers.BeginLayer(BatchLayer.BACKGROUND_1);
            for (int i = 0, ct = entities.Count; i < ct; i++) entities[i].Draw(batches);
            batches.layers.EndLayer();
        }

        public override void DrawForeground1(BatchManager batches)
        {
            for (int i = 0, ct = entities.Count; i < ct; i++) entities[i].DrawForeground(batches);
        }
    }

    public class GrowingTentacle : GameObject, ISaveable
    {
        public class Data : DataModel<GrowingTentacle>
        {
            [BindData(DataBindMode.PRE_INIT)] public Vector2[] polyline;
            [BindData(DataBindMode.PRE_INIT)] public float radius;
            [BindData(DataBindMode.PRE_INIT)] public Ref switchNode;
            [BindData(DataBindMode.PRE_INIT)] public bool wasActivated;
            [BindData(DataBindMode.PRE_INIT)] public bool isForeground;
            [BindData(DataBindMode.PRE_INIT)] public float colorScaler;

            [BindData(DataBindMode.POST_INIT)] public CopiedData.TimeTracker activationTimer;


            public override void OnSave(DataInstances instances, GrowingTentacle entity) => SaveData(instances, entity);
            public override void OnLoad(DataInstances instances, GameSystem game, GrowingTentacle entity) => LoadData(instances, game, entity);
        }

        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var a = new GrowingTentacleSystem();
            a.InitializeForLoad(game);

            return a;
        }

        public override CircuitNode CircuitNode => switchNode;

        private SpriteCollection sprites;
        private bool isForeground, wasActivated;
        private float colorScaler;
        private AABB aabb;
        private Vector2[] polyline, extents;
        private float scaler;
        private GameSystem game;
        public GrowingTentacle() : base(1024)
        {

        }
        private float radius;
        private TimeTracker activationTimer;
        private Switch switchNode;

        public GrowingTentacle Initialize(GameSystem game, Vector2 position, Vector2[] polyline, float radius, bool isForeground, bool initState, float colorScaler)
        {
            this.radius = radius;
            this.isForeground = isForeground;
            this.colorScaler = colorScaler;
            // The stored polyline is the smoothed, absolute curve; CreateExtents and drawing both
            // work on it, not on the raw points.
            this.polyline = CreateBezier(position, polyline).ToArray();

            this.switchNode = game.Circuit.Switch(initState);
            this.wasActivated = initState;

            InitializeForLoad(game);
            return this;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            this.sprites = game.Engine.Sprites["Monsters/growing_tentacle"];
            this.CreateExtents();
            // Makes the animation phase step per point the same for any length; see freq in
            // DrawTentacle.
            this.scaler = 1.0f / polyline.Length;

            this.aabb = new AABB();
            this.aabb.Clear();
            // The bounds take both sides of every point's width, so culling covers the whole
            // tentacle at full size.
            for (int i = 0; i < polyline.Length; i++)
            {
                var ex = extents[i];
                var pos = polyline[i];
                aabb.UpdateIteration(pos.X + ex.X, pos.Y + ex.Y);
                aabb.UpdateIteration(pos.X - ex.X, pos.Y - ex.Y);
            }
            // Growth runs from activation over this timer's 8-unit duration.
            activationTimer = new TimeTracker(game.Engine, 8);
        }

        /// <summary>
        /// Turns relative control points into absolute samples, about one per 12 units of segment
        /// length and at least one per segment. A 30-unit segment gives 2 steps, sampled at t 0.5
        /// and 1. Only the first point is added up front, and each segment ends exactly on its
        /// endpoint, so no point repeats.
        /// </summary>
        private static List<Vector2> CreateBezier(Vector2 position, Vector2[] polyline)
        {
            if (polyline.Length < 3) throw new System.Exception("Growing tentacle requires at least 3 points.");

            var bezier = new List<Vector2>() { position + polyline[0] };

            Vector2 lastEnd = (polyline[1] - polyline[0]).SafeNormalize();
            for (int i = 1; i < polyline.Length; i++)
            {
                var a = position + polyline[i - 1];
                var b = position + polyline[i];

                var scale = a - b;
                var scale2 = i < polyline.Length - 1 ? polyline[i] - polyline[i + 1] : a - b;
                var hypot = (a - b).Length();
                int steps = Math.Max(1, (int)(hypot * (1f / 12)));
                float stepF = 1f / steps;

                // The handles on each side of a joint point opposite ways along the same averaged
                // direction, scaled to half the segment length, so the curve turns without a kink.
                scale2 = (scale2 + scale).SafeNormalize() * 0.5f * hypot;
                lastEnd = (lastEnd + scale).SafeNormalize() * 0.5f * hypot;
                for (int j = 0; j < steps; j++)
                {
                    var f = EngineMath.CubicBezierCurve(a, a - lastEnd, b + scale2, b, (j + 1) * stepF);
                    bezier.Add(f);
                }
                // Keeps this segment's raw back vector so the next segment's start handle matches
                // the end handle built here.
                lastEnd = scale;
            }


            return bezier;
        }

        /// <summary>
        /// Builds a half-width vector per point, perpendicular to the central difference of its
        /// neighbours. Width rises over the first quarter along a quarter circle, then tapers
        /// linearly to zero: f 0.125 gives about 0.87 and f 0.625 gives 0.5. The tip is fixed at
        /// zero.
        /// </summary>
        private void CreateExtents()
        {
            extents = new Vector2[this.polyline.Length];
            for (int i = 0; i < polyline.Length - 1; i++)
            {
                float f = i / (float)polyline.Length;
                var cur = (polyline[i + 1] - polyline[Math.Max(0, i - 1)]).SafeNormalize();
                if (f < 0.25f)
                {
                    f = 4 * f - 1f;
                    f = MathF.Sqrt(1.0f - f * f);
                }
                else
                {
                    f = 1 - (f - 0.25f) / 0.75f;
                }
                extents[i] = new Vector2(-cur.Y, cur.X) * radius * f;
            }
            extents[polyline.Length - 1] = Vector2.Zero;
        }

        public void Update()
        {
            // wasActivated latches: the timer starts once, and turning the switch off again
            // neither hides nor shrinks the tentacle.
            if (switchNode.IsOn && !wasActivated)
            {
                activationTimer.Set();
                wasActivated = true;
            }
        }

        public void Draw(BatchManager batches)
        {
            if (!isForeground) DrawTentacle(batches, new Color(0.3f * colorScaler, 0.2f * colorScaler, 0.4f * colorScaler));
        }
        public void DrawForeground(BatchManager batches)
        {
            if (isForeground) DrawTentacle(batches, new Color(1f * colorScaler, 1f * colorScaler, 1f * colorScaler));
        }

        private void DrawTentacle(BatchManager batches, Color color)
        {
            if (!game.Camera.IsVisible(aabb) || !wasActivated) return;
            
            var frame = (float)(batches.time % (MathF.PI * 2));
            // Since scaler is 1 over the point count, this reduces to π/4 of phase per point,
            // whatever the length.
            var freq = polyline.Length * 0.125f * this.scaler * (float)(Math.PI * 2 * 1);

            // Sprite frames start at five times the point count and advance one per quad, so
            // neighbouring quads use different frames.
            var off = (uint)(polyline.Length * 5);
            // Segment i scales by (inverseProgress − i) × 0.5 clamped to 0..1, so segments grow in
            // order from the base, each over two units. With 20 points at progress 0.5,
            // inverseProgress is 10.5: segment 5 is full, segment 10 is at a quarter and segment
            // 11 is not yet shown.
            var inverseProgress = activationTimer.Progress * (polyline.Length + 1);

            var quadScale = 0.8f + (EngineMath.QuickSin((double)frame) * 0.2f);
            quadScale *= Math.Min(1f, inverseProgress);

            var lastPos = polyline[0];
            var lastExtent = extents[0] * quadScale;

            for (int i = 1; i < polyline.Length; i++)
            {
                var currPos = polyline[i];
                var freqValue = (i * freq + frame);

                quadScale = 0.8f + (EngineMath.QuickSin((double)freqValue) * 0.2f);
                quadScale *= MathHelper.Clamp((inverseProgress - i) * 0.5f, 0f, 1f);
                var currExtent = extents[i] * quadScale;

                // Each quad joins the previous and current points' scaled widths, so adjacent
                // quads share edges and the strip has no gaps.
                sprites[off++].DrawQuad
                (
                    lastPos - lastExtent, currPos - currExtent,
                    currPos + currExtent, lastPos + lastExtent, color
                );

                lastPos = currPos;
                lastExtent = currExtent;
            }
        }
    }
}

/*
 * A two-leaf gate is driven by a circuit state. When that state disagrees with the animation's
 * resting node, Update starts the opening or closing node, plays a sound and turns the operating
 * state on. While a motion node runs, Update samples each leaf's offset curve and moves that
 * leaf's collision bodies with it. When a motion ends, the end callbacks clear operating, and the
 * next Update snaps the bodies to the resting offsets. Draw samples the same curves with
 * interpolated progress to place the rams, the leaves and the clipped covers. InitializeForLoad
 * reads mode, gatePosition and state, so these must be set first, as Initialize does.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Animation;
using Monster.Animation.Curves;
using Monster.Common;
using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Gameplay.Objects.Components;
using Monster.Graphics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class FloodGate : GameObject, ISaveable
    {
        /// <summary>
        /// Skin indices follow the AddSkin order in CreateAnimation, which adds gateA first and
        /// gateB second. Draw passes the same 0 and 1 to animation.Draw.
        /// </summary>
        private const int gateASkin = 0;
        private const int gateBSkin = 1;

        /// <summary>
        /// These are the fully open offsets of each leaf, set per mode in InitializeForLoad. Leaf A
        /// moves back by halfGateWidth and leaf B forward by halfSize, which are both 64.
        /// </summary>
        private Vector2 doorOpenedOffsetA;
        private Vector2 doorOpenedOffsetB;

        /// <summary>
        /// Holds the world positions of climbable background tiles found by DetectLadders;
        /// DrawLevelBackground draws a ladder sprite at each one.
        /// </summary>
        private List<Vector2> ladders = new List<Vector2>(8);

        private AnimationNode opened;
        private AnimationNode closed;
        private AnimationNode opening;
        private AnimationNode closing;
        private AnimationSystem animation;

        private const int halfGateWidth = 16 * 4; // 64
        private const int gateHeight = 16 * 2; // 32
        private const int gateWidth = halfGateWidth * 2;
        /// <summary>
        /// This extra length is added to the cover clip rectangle across the gate's thickness, with
        /// half of it on each side.
        /// </summary>
        private const int coverExcess = 36;

        /// <summary>
        /// This is the float counterpart of halfGateWidth, used for leaf B's offset and for the
        /// gate centre in GetCenter.
        /// </summary>
        private const float halfSize = 64f;

        private SoundDescription knockSound;
        private SoundDescription openSound;
        private SoundDescription closeSound;

        private GameSystem game;
        /// <summary>
        /// Each leaf has its own collision bodies. They are moved along the animated offsets, so
        /// physics follows what is drawn.
        /// </summary>
        private GateBodies bodiesA;
        private GateBodies bodiesB;

        private FloodGateMode mode;
        /// <summary>
        /// These bounds are built from coverClip and used for camera culling in both draw methods.
        /// </summary>
        private AABB aabb;

        /// <summary>
        /// The rotation vector and per-axis scale are passed to every rotated draw. VERTICAL uses
        /// (0,1) with Y mirrored.
        /// </summary>
        private Vector2 rotation;
        private Vector2 scale;

        private Vector2 gatePosition;
        private Vector2 gateAOffset;
        private Vector2 gateBOffset;
        private Vector2 coverAOffset;
        private Vector2 coverBOffset;
        /// <summary>
        /// These are the cover displacements at rest when closed and when open. Draw blends between
        /// them through ComputeSwing while a motion runs.
        /// </summary>
        private Vector2 swingClosed;
        private Vector2 swingOpened;

        private Chamber chamber;
        /// <summary>
        /// Sets the minimum spacing between knock sounds, built with 0.2 in InitializeForLoad.
        /// </summary>
        private TimeTracker knockTime;

        private Sprite gateA;
        private Sprite gateB;
        private Sprite ramA;
        private Sprite ramB;
        private Sprite coverA;
        private Sprite coverB;
        private Sprite coverShadowA;
        private Sprite coverShadowB;
        private Sprite teethA;
        private Sprite teethB;
        private Sprite background;
        private Sprite ladder;

        /// <summary>
        /// Every cover, cover shadow and teeth sprite is clipped to this rectangle.
        /// </summary>
        private FloatRect coverClip;

        /// <summary>
        /// The target state: on means open. It is exposed as this object's CircuitNode.
        /// </summary>
        private State state;
        public override CircuitNode CircuitNode => state;

        /// <summary>
        /// Operating is on while a motion runs. It is cleared when a motion ends, when Update is
        /// idle, and on chamber activation or deactivation.
        /// </summary>
        private State operating;
        public CircuitNode OperatingState => operating;

        public override MaterialType _Material_GetMaterial => MaterialType.METAL;

        /// <summary>
        /// These are one-shot flags for TrySpawningSmokePuff: a false flag allows one puff and then
        /// sets it true. They start true and are cleared only when a closing starts.
        /// </summary>
        private bool ramSmokePuff = true;
        private bool coverSmokePuff = true;

        /// <summary>
        /// Builds four nodes: static opened and closed nodes, and opening and closing motion nodes,
        /// each holding both leaves with an offset curve. Opening uses InvDoorSlerp with delay 0.5,
        /// so the leaves rest through the first half and then move. Closing uses DoorSlerp, so the
        /// leaves finish in the first half. Each motion node proceeds to its resting node when its
        /// end predicate returns true, and the system starts in closed. This needs the sprites and
        /// open offsets, so it runs late in InitializeForLoad.
        /// </summary>
        private void CreateAnimation()
        {
            opened = new AnimationNode(game, Color.White, 1f, 0u, false, false).AddSkin(gateA, offsetCurve: new Constant<Vector2>(doorOpenedOffsetA)).AddSkin(gateB, offsetCurve: new Constant<Vector2>(doorOpenedOffsetB));
            closed = new AnimationNode(game, Color.White, 1f, 0u, false, false).AddSkin(gateA, offsetCurve: new Constant<Vector2>(Vector2.Zero)).AddSkin(gateB, offsetCurve: new Constant<Vector2>(Vector2.Zero));
            opening = new AnimationNode(game, Color.White, 6f, 0u, false, false).AddSkin(gateA, offsetCurve: new InvDoorSlerp(Vector2.Zero, doorOpenedOffsetA, 0.5f)).AddSkin(gateB, offsetCurve: new InvDoorSlerp(Vector2.Zero, doorOpenedOffsetB, 0.5f));
            closing = new AnimationNode(game, Color.White, 4f, 0u, false, false).AddSkin(gateA, offsetCurve: new DoorSlerp(doorOpenedOffsetA, Vector2.Zero, 0.5f)).AddSkin(gateB, offsetCurve: new DoorSlerp(doorOpenedOffsetB, Vector2.Zero, 0.5f));

            opening.AddConnection(AnimationConnection.ProceedTo(opened, HasOpeningEnded));
            closing.AddConnection(AnimationConnection.ProceedTo(closed, HasClosingEnded));

            animation = new AnimationSystem(game, closed);
        }

        /// <summary>
        /// This is the closing node's transition condition. At the end of the closing it clears
        /// operating and fires the cover puff with puffScale 1 and shake 80 before allowing the
        /// move to closed.
        /// </summary>
        private bool HasClosingEnded(AnimationState s)
        {
            if (AnimationSystem.AnimationHasEnded(s))
            {
                operating.SetState(0f);
                TrySpawningSmokePuff(ref coverSmokePuff, false, 80f, 1f);
                return true;
            }

            return false;
        }

        /// <summary>
        /// This is the opening node's transition condition. It only clears operating when the
        /// opening ends, and spawns no puff.
        /// </summary>
        private bool HasOpeningEnded(AnimationState s)
        {
            if (AnimationSystem.AnimationHasEnded(s))
            {
                operating.SetState(0f);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the cover offset at motion progress lerp. The covers lift sideways by up to
        /// dist, slide from start to end, then settle back. The lift axis is perpendicular to leaf
        /// B's open direction.
        /// </summary>
        private Vector2 ComputeSwing(Vector2 start, Vector2 end, float dist, float lerp)
        {
            Vector2 normal = doorOpenedOffsetB.SafeNormalize();

            // The slide runs only in the middle 60%: lerp 0.2 gives 0, 0.5 gives 0.5, and 0.8 or
            // above gives 1.
            float doorOpenLerp = MathHelper.Clamp((lerp - 0.2f) * (1f / 0.6f), 0f, 1f);
            // The lift reaches full within the first and last 10%: lerp 0.05 gives 0.5, and
            // anything from 0.1 to 0.9 gives 1.
            float coverOpenLerp = Math.Min(1f, Math.Min(lerp * 10f, (1f - lerp) * 10f));

            // This cosine ease maps 0..1 onto 0..1 with zero slope at both ends, and 0.5 stays
            // 0.5.
            doorOpenLerp = 0.5f - MathF.Cos(doorOpenLerp * MathF.PI) * 0.5f;
            coverOpenLerp = 0.5f - MathF.Cos(coverOpenLerp * MathF.PI) * 0.5f;

            // Example in VERTICAL mode with start (0,0), end (128,0), dist 8 and lerp 0.5: normal
            // is (1,0) and its perpendicular is (0,1), so the result is (64,0) − (0,8) = (64,−8).
            return Vector2.Lerp(start, end, doorOpenLerp) - new Vector2(-normal.Y, normal.X) * coverOpenLerp * dist;
        }

        /// <summary>
        /// Creates the FloodGateSystem for this object type and initialises it with game.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            FloodGateSystem system = new FloodGateSystem();
            system.InitializeForLoad(game);
            return system;
        }

        #region Initialization
        public FloodGate() : base(5 * 1024) { }

        /// <summary>
        /// Loads the sounds and sprites, then derives every mode-dependent offset, body and clip
        /// from mode and gatePosition. This is why those fields and state must already be set.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            this.knockTime = new TimeTracker(game.Engine, 0.2f);
            this.knockSound = game.SoundSystem.FindSoundDescription("sounds/demolition/obstacles/vent_pound_strong");
            this.openSound = game.SoundSystem.FindSoundDescription("sounds/doors/large_door_open");
            this.closeSound = game.SoundSystem.FindSoundDescription("sounds/doors/large_door_close");

            this.gateA = game.Engine.Sprites["Objects/floodgate_vertical_base_a"].Sprite;
            this.gateB = game.Engine.Sprites["Objects/floodgate_vertical_base_b"].Sprite;
            this.ramA = game.Engine.Sprites["Objects/floodgate_vertical_ram_a"].Sprite;
            this.ramB = game.Engine.Sprites["Objects/floodgate_vertical_ram_b"].Sprite;
            this.coverA = game.Engine.Sprites["Objects/floodgate_cover_vert_a"].Sprite;
            this.coverB = game.Engine.Sprites["Objects/floodgate_cover_vert_b"].Sprite;
            this.teethA = game.Engine.Sprites["Objects/floodgate_cover_teeth_vert_a"].Sprite;
            this.teethB = game.Engine.Sprites["Objects/floodgate_cover_teeth_vert_b"].Sprite;
            this.coverShadowA = game.Engine.Sprites["Objects/floodgate_cover_shadow_vert_a"].Sprite;
            this.coverShadowB = game.Engine.Sprites["Objects/floodgate_cover_shadow_vert_b"].Sprite;
            this.background = game.Engine.Sprites["Objects/floodgate_background_vert"].Sprite;
            this.ladder = game.Engine.Sprites["Objects/floodgate_ladder"].Sprite;

            // VERTICAL places the leaves side by side along X, with A at gatePosition and B 64
            // further on. Opening moves A by −64 and B by +64, which clears the 128-wide span.
            if (mode == FloodGateMode.VERTICAL)
            {
                this.rotation = new Vector2(0f, 1f);
                this.scale = new Vector2(1f, -1f);

                this.doorOpenedOffsetA = new Vector2(-halfGateWidth, 0f);
                this.doorOpenedOffsetB = new Vector2(halfSize, 0f);
                this.gateAOffset = new Vector2(0f, 0f);
                this.gateBOffset = new Vector2(halfSize, 0f);

                // The covers sit on the outer edges, A at x 0 and B at x 128. Each is shifted in Y
                // by half its sprite width less 2.
                this.coverAOffset = new Vector2(0f, coverA.Width * 0.5f - 2f);
                this.coverBOffset = new Vector2(gateWidth, coverB.Width * 0.5f - 2f);

                // The bodies take width then height. VERTICAL gives each leaf 64 by 32, and the
                // other mode swaps these to 32 by 64.
                this.bodiesA = new GateBodies(game, gatePosition, halfGateWidth, gateHeight, gateAOffset, GateBodiesConfig.Default, this);
                this.bodiesB = new GateBodies(game, gatePosition, halfGateWidth, gateHeight, gateBOffset, GateBodiesConfig.Default, this);

                this.swingClosed = new Vector2(0f, 0f);
                this.swingOpened = new Vector2(gateWidth, 0f);
                // The clip spans the full 128 width and extends 18 beyond each side of the 32 gate
                // height, 68 in total.
                this.coverClip = new FloatRect((gatePosition - new Vector2(0f, coverExcess * 0.5f)), new Vector2(gateWidth, gateHeight + coverExcess));

                // Ladders are scanned only in VERTICAL mode, so in the other mode the list stays
                // empty.
                this.DetectLadders();
            }
            else
            {
                // Any other mode turns the layout: the leaves stack along Y, A opens to −64, B
                // opens to 128, and the covers swing toward −Y.
                this.rotation = new Vector2(1f, 0f);
                this.scale = Vector2.One;

                this.doorOpenedOffsetA = new Vector2(0f, -halfGateWidth);
                this.doorOpenedOffsetB = new Vector2(0f, halfSize);
                this.gateAOffset = new Vector2(0f, 0f);
                this.gateBOffset = new Vector2(0f, halfSize);

                this.coverAOffset = new Vector2(coverA.Width * 0.5f - 2f, 0f);
                this.coverBOffset = new Vector2(coverB.Width * 0.5f - 2f, gateWidth);

                this.bodiesA = new GateBodies(game, gatePosition, gateHeight, halfGateWidth, gateAOffset, GateBodiesConfig.Default, this);
                this.bodiesB = new GateBodies(game, gatePosition, gateHeight, halfGateWidth, gateBOffset, GateBodiesConfig.Default, this);

                this.swingClosed = new Vector2(0f, 0f);
                this.swingOpened = new Vector2(0f, -gateWidth);
                this.coverClip = new FloatRect((gatePosition - new Vector2(coverExcess * 0.5f, 0f)), new Vector2(gateHeight + coverExcess, gateWidth));
            }

            this.aabb = default;
            this.aabb.Update(coverClip);

            bodiesA.OnCollisionEvent += Body_OnCollision;
            bodiesB.OnCollisionEvent += Body_OnCollision;

            CreateAnimation();

            // State may be null here. Only an on state opens the gate at load; otherwise the
            // animation stays in closed.
            if (state?.IsOn == true)
                this.SetOpened();
        }

        /// <summary>
        /// Sets the fields that InitializeForLoad reads and creates new circuit states, with
        /// operating starting off. It then runs InitializeForLoad and returns this.
        /// </summary>
        public FloodGate Initialize(GameSystem game, Chamber chamber, Vector2 position, FloodGateMode mode, bool isOpened)
        {
            this.chamber = chamber;
            this.mode = mode;
            this.gatePosition = position;

            this.state = game.Circuit.State(isOpened);
            this.operating = game.Circuit.State(false);

            InitializeForLoad(game);

            return this;
        }

        /// <summary>
        /// Scans nine tiles on the gate's background tile row, from the gate's column to eight
        /// columns right. It keeps the world position of each climbable tile.
        /// </summary>
        private void DetectLadders()
        {
            var layer = game.Level.BackgroundLayer;
            var tilePos = layer.GetTilePosition(gatePosition);

            for (int x = tilePos.X; x <= tilePos.X + 8; x++)
                if (layer.GetTileFromTilePosition(x, tilePos.Y, out var tile) && tile.canClimb)
                    ladders.Add(layer.GetPositionFromTile(new Point(x, tilePos.Y)));
        }
        #endregion Initialization

        #region Update
        /// <summary>
        /// Plays a knock only under four conditions: body a is a SinglePointBody, body b's userData
        /// is a MonsterNode, knockTime has finished, and IsDamaging(bc, 3f) holds. Setting
        /// knockTime then spaces knocks by its 0.2 period. The sound comes from body a's centre.
        /// </summary>
        private void Body_OnCollision(BodyCollision bc)
        {
            var a = bc.a;
            var b = bc.b;

            if (a is SinglePointBody singleBody && b.userData is MonsterNode node)
            {
                var normal = (b.center.Position - a.center.Position).SafeNormalize();

                if (knockTime.IsFinished && node.IsDamaging(bc, 3f))
                {
                    knockTime.Set();
                    game.AISoundSystem.PlayOneShot(a.center.Position, 0.6f, 0.4f, knockSound, AISoundType.TERRIFYING);
                }
            }
        }

        /// <summary>
        /// Runs once per tick in three stages. It starts a motion when the target disagrees with a
        /// resting node, then advances the animation. Finally it either moves the bodies along the
        /// running motion or snaps them after a finished one.
        /// </summary>
        public void Update()
        {
            var isExpected = state.IsOn;

            // A closing starts only from opened and an opening only from closed. A target change
            // during a motion therefore waits until that motion ends.
            if (!isExpected && animation.CurrentState == opened)
            {
                // Clearing both flags arms the ram puff at 23% progress and the cover puff at the
                // end of this closing.
                ramSmokePuff = coverSmokePuff = false;

                animation.CurrentState = closing;
                operating.SetState(1f);
                game.AISoundSystem.PlayOneShot(gatePosition, 1f, 1f, closeSound, AISoundType.ENVIRONMENT);
            }
            else if (isExpected && animation.CurrentState == closed)
            {
                // d steps from −80 to 80 by 8, giving 21 faint puffs along the gate when an
                // opening starts.
                for (var d = -40 * 2; d <= 40 * 2; d += 8)
                {
                    var center = GetCenter(d);

                    game.AllParticles.Smoke.Explode(center, 1, 0.25f, Vector2.Zero, new Color(1f, 1f, 1f, 0.5f + game.Random.NextFloat() * 0.5f));
                }
                animation.CurrentState = opening;

                operating.SetState(1f);
                game.AISoundSystem.PlayOneShot(gatePosition, 1f, 1f, openSound, AISoundType.ENVIRONMENT);
            }

            // Advancing can move a finished motion to its resting node through HasOpeningEnded or
            // HasClosingEnded.
            animation.Update();

            AnimationNode current = null;
            if (animation.CurrentState == opening)
                current = opening;
            else if (animation.CurrentState == closing)
                current = closing;

            if (current != null)
            {
                var progress = current.GetProgress();
                AnimationState p = current;

                // The ram puff fires once per armed flag, when progress first reaches 0.23.
                if (progress >= 0.23f)
                {
                    TrySpawningSmokePuff(ref ramSmokePuff, true, 80f);
                }

                var normal = doorOpenedOffsetB.SafeNormalize();

                // The bodies follow the same curves that Draw samples, but with whole-tick
                // progress instead of interpolated progress.
                Vector2 offsetA = current.GetSkinData(gateASkin).offsetCurve.GetValue(ref p, 0f, progress);
                bodiesA.UpdatePosition(offsetA);

                Vector2 offsetB = current.GetSkinData(gateBSkin).offsetCurve.GetValue(ref p, 0f, progress);
                bodiesB.UpdatePosition(offsetB);

                // The early return keeps operating on during the motion. isAnimating tells the
                // next idle Update to snap the bodies once.
                isAnimating = true;
                return;
            }
            else if (isAnimating)
            {
                // On the first update after a motion ends, the bodies are snapped to the exact
                // resting position the motion reached.
                if (animation.CurrentState == opened)
                    SetOpened();
                else
                    SetClosed();
            }

            // Outside a motion, operating ends up off on every idle Update.
            isAnimating = false;

            if (operating.IsOn)
                operating.SetState(0f);
        }

        /// <summary>
        /// True when the last Update ran a motion. The next Update reads it to snap the bodies
        /// exactly once.
        /// </summary>
        bool isAnimating;

        /// <summary>
        /// Jumps the gate straight to the resting pose that matches state, skipping any motion, and
        /// clears operating.
        /// </summary>
        public void OnChamberActivate()
        {
            if (state.IsOn)
                SetOpened();
            else
                SetClosed();

            operating.SetState(0f);
        }

        /// <summary>
        /// Only clears operating; the gate keeps its current pose and animation node.
        /// </summary>
        public void OnChamberDeactivate()
        {
            operating.SetState(0f);
        }

        /// <summary>
        /// Samples the opening curves at time 1, which InvDoorSlerp maps to 1 − ComputeDoorSlerp(0)
        /// = 1, the full open offset. SetPosition is used rather than UpdatePosition.
        /// </summary>
        private void SetOpened()
        {
            animation.CurrentState = opened;
            AnimationState p = opening;

            Vector2 offsetA = opening.GetSkinData(gateASkin).offsetCurve.GetValue(ref p, 0f, 1f);
            bodiesA.SetPosition(offsetA);

            Vector2 offsetB = opening.GetSkinData(gateBSkin).offsetCurve.GetValue(ref p, 0f, 1f);
            bodiesB.SetPosition(offsetB);
        }

        /// <summary>
        /// Also samples the opening curves, at time 0. With delay 0.5 the clamp gives 0, so 1 −
        /// ComputeDoorSlerp(1) is about zero and the leaves sit at the closed offset.
        /// </summary>
        private void SetClosed()
        {
            animation.CurrentState = closed;
            AnimationState p = opening;

            Vector2 offsetA = opening.GetSkinData(gateASkin).offsetCurve.GetValue(ref p, 0f, 0f);
            bodiesA.SetPosition(offsetA);

            Vector2 offsetB = opening.GetSkinData(gateBSkin).offsetCurve.GetValue(ref p, 0f, 0f);
            bodiesB.SetPosition(offsetB);
        }
        #endregion Update

        #region Draw
        /// <summary>
        /// Skipped when the cover clip bounds are off camera. gateAOffset is zero in both modes, so
        /// the background sits at gatePosition.
        /// </summary>
        public void DrawLevelBackground(BatchManager batches)
        {
            if (game.Camera.IsVisible(aabb) == false)
                return;

            background.DrawRotated(gatePosition - gateAOffset, rotation, Color.White, scale.X, scale.Y);

            for (int i = 0, s = ladders.Count; i < s; i++)
                ladder.Draw(ladders[i], Color.White);
        }

        /// <summary>
        /// Samples the current node's curves with interpolated progress; for opened and closed
        /// these are constant offsets. It then draws the rams, the leaves, and each cover pair as
        /// shadow, body and teeth.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (game.Camera.IsVisible(aabb) == false)
                return;

            AnimationState p = animation.CurrentState;
            // The cast holds because all four animation states are created as AnimationNodes.
            var node = p as AnimationNode;

            var progress = p.GetProgress(batches.lerp);

            Vector2 offsetA = node.GetSkinData(gateASkin).offsetCurve.GetValue(ref p, 0f, progress);
            Vector2 offsetB = node.GetSkinData(gateBSkin).offsetCurve.GetValue(ref p, 0f, progress);

            Vector2 gateAPosition = gatePosition + offsetA + gateAOffset;
            Vector2 gateBPosition = gatePosition + offsetB + gateBOffset;

            // rampShift is the distance from ram A's pivot to its far edge, less 1. rampShift2 is
            // the negative distance from ram B's top edge to its pivot, plus 1.
            float rampShift = -ramA.FractionPivot.Y * ramA.Height + ramA.Height - 1f;
            float rampShift2 = -ramB.FractionPivot.Y * ramB.Height + 1f;

            if (mode == FloodGateMode.VERTICAL)
            {
                // When ram A's reach passes ram B's, the overlap is split and each ram moves back
                // by half. Example: A at x 10, B at x 0 and shifts summing to 4 give 14, so A goes
                // to 3 and B to 7.
                float rampMover = Math.Max(0f, gateAPosition.X - gateBPosition.X + rampShift - rampShift2) * 0.5f;

                gateAPosition.X -= rampMover;
                gateBPosition.X += rampMover;
            }
            else
            {
                float rampMover = Math.Max(0f, gateAPosition.Y - gateBPosition.Y + rampShift - rampShift2) * 0.5f;

                gateAPosition.Y -= rampMover;
                gateBPosition.Y += rampMover;
            }

            ramA.DrawRotated(gateAPosition, rotation, Color.White, scale.X, scale.Y);
            ramB.DrawRotated(gateBPosition, rotation, Color.White, scale.X, scale.Y);

            animation.Draw(0, batches, gatePosition + gateAOffset, rotation, scale.X, scale.Y);
            animation.Draw(1, batches, gatePosition + gateBOffset, rotation, scale.X, scale.Y);

            // At rest, closed gives swingClosed and opened gives swingOpened.
            Vector2 swing = p == closed ? swingClosed : swingOpened;

            if (p == opening)
            {
                swing = ComputeSwing(swingClosed, swingOpened, 8f, progress);
            }
            else if (p == closing)
            {
                swing = ComputeSwing(swingOpened, swingClosed, 8f, progress);
            }

            var swingTeeth = swing;
            // In both modes the teeth move 1.8 times as far as the covers along the slide axis,
            // with the same sideways lift. VERTICAL also negates swing.
            var handVertical = mode == FloodGateMode.HORIZONTAL;

            if (!handVertical)
            {
                swing *= -1f;
                swingTeeth.X *= -1.8f;
                swingTeeth.Y *= -1f;
            }
            else
            {
                swingTeeth.Y *= 1.8f;
            }

            // The two covers move in opposite directions, A by −swing and B by +swing, and all six
            // cover sprites are clipped to coverClip.
            coverShadowA.DrawClipped(gatePosition + coverAOffset - swing, Color.White, coverClip, handVertical);
            coverShadowB.DrawClipped(gatePosition + coverBOffset + swing, Color.White, coverClip, handVertical);

            coverA.DrawClipped(gatePosition + coverAOffset - swing, Color.White, coverClip, handVertical);
            coverB.DrawClipped(gatePosition + coverBOffset + swing, Color.White, coverClip, handVertical);

            teethA.DrawClipped(gatePosition + coverAOffset - swingTeeth, Color.White, coverClip, handVertical);
            teethB.DrawClipped(gatePosition + coverBOffset + swingTeeth, Color.White, coverClip, handVertical);
        }

        /// <summary>
        /// Acts only when flag is false. It bursts 5 smoke particles at the centre, lays a row of
        /// faint puffs, optionally adds 25 sparks, shakes the camera, and then sets flag. The row
        /// steps d from −80 to 80 by 16, giving 11 puffs, scaled by puffScale. The default 0 stacks
        /// them at the centre, while 1 spreads them along the gate.
        /// </summary>
        private void TrySpawningSmokePuff(ref bool flag, bool sparks, float cameraShake, float puffScale = 0)
        {
            if (!flag)
            {
                var center = GetCenter();
                game.AllParticles.Smoke.Explode(center, 5, 0.3f, Vector2.Zero);

                for (int d = -40 * 2; d <= 40 * 2; d += 8 * 2)
                {
                    var offset = GetCenter(d * puffScale);
                    game.AllParticles.Smoke.Explode(offset, 1, 0.25f, Vector2.Zero, new Color(1f, 1f, 1f, 0.25f + game.Random.NextFloat() * 0.75f));
                }

                if (sparks)
                    game.AllParticles.Sparks.Explode(center, 25, 4f, Vector2.Zero);

                game.Camera.Shake(cameraShake, 0.2f);
                flag = true;
            }
        }

        /// <summary>
        /// Returns a point on the gate's midline: 64 plus offset along the gate, and 16 across it,
        /// which is half of gateHeight.
        /// </summary>
        private Vector2 GetCenter(float offset = 0f)
        {
            if (mode == FloodGateMode.VERTICAL)
                return gatePosition + new Vector2(halfSize + offset, 16);
            else
                return gatePosition + new Vector2(16, halfSize + offset);
        }
        #endregion Draw

        #region Saving
        /// <summary>
        /// Holds the saved fields, bound in PRE_INIT mode and named after FloodGate's own fields.
        /// Saving and loading are handed to SaveData and LoadData.
        /// </summary>
        public class Data : DataModel<FloodGate>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public Ref chamber;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref state;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref operating;
            [BindData(DataBindMode.PRE_INIT)]
            public Vector2 gatePosition;
            [BindData(DataBindMode.PRE_INIT)]
            public FloodGateMode mode;

            public override void OnSave(DataInstances instances, FloodGate floodGate)
            {
                SaveData(instances, floodGate);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, FloodGate floodGate)
            {
                LoadData(instances, game, floodGate);
            }
        }
        #endregion Saving
    }
}

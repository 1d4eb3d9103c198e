/*
 * A string of lamps hung on a verlet cord: every interior cord point carries a Lamp whose loose
 * cord end is tied to it by a distance joint, and the lamps cycle through six colors. A main
 * circuit state feeds six per-color states, and each of those drives the lamps of its color, so
 * the strip can be switched as a whole or by color. Initialize builds the cord, lamps and states,
 * and InitializeForLoad rebuilds the joints. Updates, draws and chamber events pass down to the
 * cord and lamps, and a lamp whose cord is cut has its joint dropped.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using Monster.Physics.Constraints;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Gameplay.Objects
{
    public class VerletLampStrip : GameObject, ISaveable
    {
        // Generation Data
        private VerletObjectSettings settings;
        private VerletObject verletObject;
        /// <summary>
        /// lamps[i] hangs from cord point i + 1 through joints[i]; both arrays hold Count - 2
        /// entries, leaving out the two end points.
        /// </summary>
        private Lamp[] lamps;
        private DistanceJoint[] joints;

        private State mainState;
        private State[] states;

        private Color[] colors;
        Engine.GameSystem game;



        public override ObjectSystem CreateParentObjectSystem(Engine.GameSystem game, uint subtype = 0)
        {
            var system = new VerletLampStripSystem();
            system.InitializeForLoad(game);
            return system;
        }
        public VerletLampStrip() : base(1024) { }

        /// <summary>
        /// One circuit node per color slot; state k drives the lamps on cord points whose index
        /// modulo 6 is k.
        /// </summary>
        public CircuitNode BulbA { get { return states[0]; } }
        public CircuitNode BulbB { get { return states[1]; } }
        public CircuitNode BulbC { get { return states[2]; } }
        public CircuitNode BulbD { get { return states[3]; } }
        public CircuitNode BulbE { get { return states[4]; } }
        public CircuitNode BulbF { get { return states[5]; } }
        public override CircuitNode CircuitNode { get { return mainState; } }

        /// <summary>
        /// Needs verletObject and lamps in place: joint i - 1 links cord point i to the loose cord
        /// of lamps[i - 1]. Joints start deactivated and are only activated by OnChamberActivate.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            this.joints = new DistanceJoint[verletObject.Count - 2];
            for (int i = 1, c = verletObject.Count - 1; i < c; i++)
            {
                var loosePoint = lamps[i - 1].LooseCord();
                var joint = new DistanceJoint(game.Physics, verletObject[i], loosePoint);
                joint.Deactivate();
                joints[i - 1] = joint;
            }
        }

        public void OnChamberActivate()
        {
            verletObject.OnChamberActivate();
            for (int i = 0; i < joints.Length; i++)
            {
                // A lamp whose cord is cut keeps its joint inactive.
                if (!lamps[i].IsCordCutOff)
                {
                    joints[i].Activate();
                }
            }
            for (int i = 0; i < lamps.Length; i++)
            {
                lamps[i].OnChamberActivate();
            }
        }
        public void OnChamberDeactivate()
        {
            verletObject.OnChamberDeactivate();
            for (int i = 0; i < joints.Length; i++)
            {
                // A negative DynamicIndex marks a joint that is not registered, so only registered
                // joints are removed.
                if (joints[i].DynamicIndex >= 0)
                {
                    joints[i].RemoveReferences();
                }
            }
            for (int i = 0; i < lamps.Length; i++)
            {
                lamps[i].OnChamberDeactivate();
            }
        }

        public VerletLampStrip Initialize(GameSystem game, bool isOn, Vector2 begin, Vector2 end, Color a, Color b, Color c, Color d, Color e, Color f)
        {
            this.colors = new Color[6];
            this.states = new State[6];

            this.colors[0] = a;
            this.colors[1] = b;
            this.colors[2] = c;
            this.colors[3] = d;
            this.colors[4] = e;
            this.colors[5] = f;

            
            // All seven states start as isOn, and mainState is connected to each of the six color
            // states.
            mainState = game.Circuit.State(isOn);

            for (int i = 0; i < states.Length; i++)
            {
                states[i] = game.Circuit.State(isOn);
                mainState.ConnectTo(states[i]);
            }

            // defaultSettings is a struct, so this edits a copy: a cord three times as heavy, with
            // 8-unit segments.
            settings = VerletObjectSettings.defaultSettings;
            settings.massMultiplier = 3f;
            settings.segmentLength = 8;
            settings.sprite = "Objects/lamp_cord";

            verletObject = new VerletObject().Initialize(game, begin, end, ref settings);
            // Nothing collides with the cord, while the cord itself collides with static geometry
            // and entity hitboxes.
            verletObject.CollisionFlags = Physics.Bodies.CollisionMask.NONE;
            verletObject.CollideWith = Physics.Bodies.CollisionMask.STATIC | Physics.Bodies.CollisionMask.ENTITIES_HITBOX;

            lamps = new Lamp[verletObject.Count - 2];

            for (int i = 1, n = verletObject.Count - 1; i < n; i++)
            {
                // Colors cycle by point index, so point 1 gets b and point 6 gets a. Example: a
                // 10-point cord has 8 lamps colored b, c, d, e, f, a, b, c.
                var colorI = i % 6;
                var point = verletObject[i].Position;
                var lamp = new Lamp().Initialize(game, point, point, colors[colorI], 1f, 32f, 16f, false, "Objects/smaller_lightbulb",
                    true, 0.6f, 0f);
                lamps[i - 1] = lamp;
                states[colorI].ConnectTo(lamp.CircuitNode);
            }

            InitializeForLoad(game);

            return this;
        }
        public void FixA(Vector2 point)
        {
            verletObject.FixA(point);
        }
        public void FixB(Vector2 point)
        {
            verletObject.FixB(point);
        }
        public void LooseA()
        {
            verletObject.LooseA();
        }
        public void LooseB()
        {
            verletObject.LooseB();
        }
        public void Update()
        {
            verletObject.Update();

            for (int i = 0; i < lamps.Length; i++)
            {
                // A cut cord removes its joint on the first update in which the joint is still
                // registered.
                if (lamps[i].IsCordCutOff && joints[i].DynamicIndex != -1)
                {
                    joints[i].RemoveReferences();
                }
                lamps[i].Update();
            }
        }
        /// <summary>
        /// A strip counts as overlapping if the cord's box or any lamp's box overlaps.
        /// </summary>
        public bool Overlaps(AABB aabb)
        {
            if (verletObject.AABB.Overlaps(aabb)) return true;
            for (int i = 0; i < lamps.Length; i++)
            {
                var lamp = lamps[i];
                if (lamp.AABB.Overlaps(aabb)) return true;
            }
            return false;
        }
        public void Draw(BatchManager batches)
        {
            verletObject.Draw(batches);
            for (int i = 0; i < lamps.Length; i++)
            {
                var lamp = lamps[i];
                if (!lamp.IsCordCutOff)
                {
                    // Lamp i draws its cord to interpolated point i + 1, the same point its joint
                    // uses.
                    lamp.DrawCordJoint(batches, verletObject[i + 1].Interpolate(batches.lerp));
                }
                lamp.Draw(batches);
            }
        }
        public void DrawAdditive(BatchManager batches)
        {
            for (int i = 0; i < lamps.Length; i++)
            {
                var lamp = lamps[i];
                lamp.DrawAdditive(batches);
            }
        }

        /// <summary>
        /// Lamps and states are saved by hand as reference arrays; colors, cord and main state are
        /// bound PRE_INIT, and joint data POST_INIT.
        /// </summary>
        public class Data : DataModel<VerletLampStrip>
        {
            [BindData(DataBindMode.PRE_INIT)] 
            public Color[] colors;
            [BindData(DataBindMode.PRE_INIT)] 
            public Ref verletObject;
            [BindData(DataBindMode.PRE_INIT)]
            public Ref mainState;
            public Ref state;
            public Ref[] lamps;
            public Ref[] states;

            [BindData(DataBindMode.POST_INIT)]
            public CopiedData.DistanceJointSmall[] joints;

            public override void OnSave(DataInstances instances, VerletLampStrip entity)
            {
                lamps = new Ref[entity.lamps.Length];
                for (int i = 0; i < lamps.Length; i++)
                {
                    lamps[i] = instances.Save(entity.lamps[i]);
                }
                states = new Ref[entity.states.Length];
                for (int i = 0; i < states.Length; i++)
                {
                    states[i] = instances.Save(entity.states[i]);
                }
                SaveData(instances, entity);
            }
            public override void OnLoad(DataInstances instances, GameSystem game, VerletLampStrip entity)
            {
                // Lamps and states are restored before LoadData, because InitializeForLoad reads
                // lamps[i - 1] to build the joints.
                entity.lamps = new Lamp[lamps.Length];
                for (int i = 0; i < entity.lamps.Length; i++)
                {
                    entity.lamps[i] = instances.Load<Lamp>(lamps[i]);
                }
                entity.states = new State[states.Length];
                for (int i = 0; i < entity.states.Length; i++)
                {
                    entity.states[i] = instances.Load<State>(states[i]);
                }
                LoadData(instances, game, entity);
            }
        }
    }
}

/*
 * Holds lamp strips in one list and passes chamber events and updates to each. Cords and lamps are
 * drawn in the first background pass, and lamp glow in the additive pass. When the chamber
 * changes, strips that overlap the new chamber are moved into it. No assets are needed, so
 * InitializeForLoad does nothing.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;
using System;
using System.Collections.Generic;

namespace Monster.Gameplay.Objects
{
    public class VerletLampStripSystem : ObjectSystem<VerletLampStrip>, ISaveable
    {
        protected readonly List<VerletLampStrip> entities = new List<VerletLampStrip>();

        protected override int EntitiesCount
        {
            get
            {
                return entities.Count;
            }
        }
        public override void Add(VerletLampStrip obj)
        {
            entities.Add(obj);
        }
        public VerletLampStripSystem() : base(ObjectTypeOrder.VERLET_LAMP_STRIP, 0)
        {
            SetLayer(ObjectLayers.UPDATE, ObjectTypeOrder.VERLET_LAMP_STRIP);
            SetLayer(ObjectLayers.BG1, ObjectTypeOrder.VERLET_LAMP_STRIP);
            SetLayer(ObjectLayers.ADDITIVE, ObjectTypeOrder.VERLET_LAMP_STRIP);
        }

        public override void InitializeForLoad(GameSystem game)
        {

        }

        public override void OnChamberActivate()
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].OnChamberActivate();
            }
        }
        public override void OnChamberDeactivate()
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].OnChamberDeactivate();
            }
        }

        public override void Update()
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].Update();
            }
        }
        public override void DrawBackground1(BatchManager batches)
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].Draw(batches);
            }
        }

        public override void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, c = entities.Count; i < c; i++)
            {
                entities[i].DrawAdditive(batches);
            }
        }

        /// <summary>
        /// Moves every strip whose cord or lamps overlap the new chamber's box into that chamber.
        /// The index only advances when nothing is removed, because RemoveAt shifts the next strip
        /// into slot i. Example: with strips A, B and C where only A overlaps, A moves and B is
        /// then checked at index 0.
        /// </summary>
        public override void TakeOverIntersectingObjects(Chamber oldChamber, Chamber newChamber)
        {
            for (int i = 0; i < entities.Count;)
            {
                var obj = entities[i];
                if (obj.Overlaps(newChamber.AABB))
                {
                    entities.RemoveAt(i);
                    newChamber.AddObject(obj);
                }
                else
                {
                    ++i;
                }
            }
        }

        public class Data : DataModel<VerletLampStripSystem>
        {
            [BindData(DataBindMode.PRE_INIT)] 
            public RefList entities;

            public override void OnSave(DataInstances instances, VerletLampStripSystem system)
            {
                SaveData(instances, system);
            }
            public override void OnLoad(DataInstances instances, Engine.GameSystem game, VerletLampStripSystem system)
            {
                LoadData(instances, game, system);
            }
        }
    }
}

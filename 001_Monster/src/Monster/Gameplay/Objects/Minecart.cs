/*
 * Minecart is a saveable game object that keeps only its game reference, and its Update and Draw
 * do nothing. Each instance belongs to a MinecartSystem that it creates as its parent system. Its
 * Data model saves and loads through the generic helpers and adds no fields of its own.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.SaveState;
using Monster.Scene;

namespace Monster.Gameplay.Objects
{
    public class Minecart : GameObject, ISaveable
    {
        public class Data : DataModel<Minecart>
        {
            public override void OnSave(DataInstances instances, Minecart entity)
            {
                SaveData(instances, entity);
            }
            public override void OnLoad(DataInstances instances, GameSystem game, Minecart entity)
            {
                LoadData(instances, game, entity);
            }
        }

        private GameSystem game;

        /// <summary>
        /// The parent system is initialised with the same game before it is returned.
        /// </summary>
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var system = new MinecartSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
        }

        /// <summary>
        /// Returns this, so creation and initialisation can be chained.
        /// </summary>
        public Minecart Initialize(GameSystem game)
        {
            InitializeForLoad(game);
            return this;
        }

        public void Update()
        {
        }

        public void Draw(BatchManager batches)
        {
        }
    }
}

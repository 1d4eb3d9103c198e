/*
 * Keeps a pool of reusable cocoons. Initialize pre-fills 32 dead ones, CreateCocoon revives a free
 * one or adds a new one, and KillCocoon returns one so that another takes its slot. Update and
 * DrawBackground walk the first Count entries each frame, and when a cocoon's Update returns false
 * the loop checks the same index again.
 */
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.SaveState;
using Monster.Graphics;

namespace Monster.Gameplay.Objects
{
    public class CocoonManager : DisposableResource, ISaveable
    {
        GameSystem game;

        protected readonly ObjectPool<Cocoon> cocoons;
        protected int Count => cocoons.Count;

        /// <summary>
        /// A reused cocoon is moved with the Position setter and a new one is placed by Initialize;
        /// either way it takes the index GetFree reported and is then revived.
        /// </summary>
        public Cocoon CreateCocoon(Vector2 position)
        {
            int existingPoolIndex;
            if(!cocoons.GetFree(out Cocoon newCocoon, out existingPoolIndex))
            {
                newCocoon = new Cocoon().Initialize(game, position, this);
                cocoons.Add(newCocoon);
            }
            else
            {
                newCocoon.Position = position;
            }

            newCocoon.poolIndex = existingPoolIndex;
            newCocoon.OnRevive();

            return newCocoon;
        }
        public void KillCocoon(Cocoon cocoon)
        {
            // The pool reports which cocoon moved into the freed slot, and only then are indices
            // swapped and physics references removed.
            if(cocoons.ReturnToPool(cocoon.poolIndex, out var takingPlace))
                   cocoon.OnReturnToPool(takingPlace);
        }

        public CocoonManager()
        {
            cocoons = new ObjectPool<Cocoon>(32);
        }
        public CocoonManager Initialize(GameSystem game)
        {
            this.game = game;
            for (int i = 0; i < 32; i++)
            {
                cocoons.AddDead(new Cocoon().Initialize(game, Vector2.Zero, this));
            }

            return this;
        }
        /// <summary>
        /// Loaded cocoons get their list position as pool index, then dead ones are added until the
        /// pool holds 32 again; none are added if 32 or more were loaded.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            // give the loaded entities their pool indices.
            for (int i = 0; i < cocoons.Count; i++)
            {
                cocoons[i].poolIndex = i;
            }

            // maintain their max capacity
            for (int i = cocoons.Count; i < 32; i++)
            {
                cocoons.AddDead(new Cocoon().Initialize(game, Vector2.Zero, this));
            }
        }
        public void Update()
        {
            // When a cocoon dies, cnt shrinks instead of i growing, because the entry now at index
            // i is another cocoon that still needs its update.
            for (int i = 0, cnt = cocoons.Count; i < cnt;)
            {
                if (cocoons[i].Update()) i++;
                else cnt--;
            }
        }

        public void DrawBackground(BatchManager batches)
        {
            for (int i = 0, cnt = cocoons.Count; i < cnt; i++)
                cocoons[i].Draw(batches);
        }

        public class Data : DataModel<CocoonManager>
        {
            [BindData(DataBindMode.PRE_INIT)]
            public RefList cocoons;

            public override void OnSave(DataInstances instances, CocoonManager system)
            {
                SaveData(instances, system);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, CocoonManager system)
            {
                LoadData(instances, game, system);
            }
        }
    }
}

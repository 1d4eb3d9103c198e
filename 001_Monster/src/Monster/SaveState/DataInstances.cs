using System;
using System.Collections.Generic;
using CarrionJson;
using Monster.Engine;

namespace Monster.SaveState
{
    /// <summary>
    /// The saved objects of one snapshot. Save stores each object once, as a data model, and
    /// returns a <see cref="Ref"/> to it, so objects referenced from several places, and cycles,
    /// come back as one instance. Load turns a Ref back into its object, creating and loading it
    /// on first use.
    /// </summary>
    public class DataInstances
    {
        /// <summary>
        /// The saved data models; a Ref's index points into this list.
        /// </summary>
        public List<DataModel> data = new List<DataModel>();

        /// <summary>
        /// Which [BindData] fields are bound, set by the caller for each save and load.
        /// </summary>
        [JsonIgnore]
        public LevelObjectSaveMode saveMode = LevelObjectSaveMode.SAVE_ALL;

        private readonly Dictionary<object, int> savedIndices = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private object[] loaded;
        private GameSystem game;

        /// <summary>
        /// Null saves as a reference that loads as null.
        /// </summary>
        public Ref Save<T>(T obj)
        {
            if (obj == null)
                return new Ref(-1);
            if (savedIndices.TryGetValue(obj, out int index))
                return new Ref(index);

            DataModel model = DataModel.Create(obj.GetType());
            // The index is taken before the model is filled, so references back to this object
            // made while saving it resolve to it.
            index = data.Count;
            data.Add(model);
            savedIndices.Add(obj, index);
            model.SaveObject(this, obj);
            return new Ref(index);
        }

        /// <summary>
        /// Must run before the first Load; objects are loaded into this game.
        /// </summary>
        public void InitializeRead(GameSystem game)
        {
            this.game = game;
            loaded = new object[data.Count];
        }

        public T Load<T>(Ref dataRef) where T : class
        {
            if (dataRef == null || dataRef.IsNull)
                return null;
            if (loaded == null)
                throw new InvalidOperationException("InitializeRead must be called before Load.");

            int index = dataRef.i;
            if (loaded[index] == null)
            {
                DataModel model = data[index];
                object obj = model.CreateObject();
                // Stored before loading, so references back to it during OnLoad find this
                // instance instead of creating another.
                loaded[index] = obj;
                model.LoadObject(this, game, obj);
            }
            return (T)loaded[index];
        }
    }
}

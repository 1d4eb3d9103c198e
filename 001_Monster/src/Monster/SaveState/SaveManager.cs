using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using CarrionJson;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Engine;
using Monster.Engine.UI;
using Monster.Gameplay;
using Monster.Graphics;
using PlatformAPI;

namespace Monster.SaveState
{
    /// <summary>
    /// Saves and loads whole games: checkpoints, the eight save slots, the backup and the debug
    /// quick save, as SAVEGAME items of the platform's storage (so a mod's saves stay under its
    /// prefix).
    /// </summary>
    /// <remarks>
    /// The game state is snapshotted and serialized at once on the main thread; only the storage
    /// reads and writes run in the background. Update finishes them on the main thread and
    /// raises the events. While a load runs the game is not processed.
    /// </remarks>
    public class SaveManager
    {
        /// <summary>
        /// Serializes game states; binary with the save formatters. Also used by the overworld to
        /// keep the states of left levels.
        /// </summary>
        public readonly JsonSerializer serializer;

        public bool isSavingEnabled = true;
        public bool saveCompressed = true;
        public bool saveInBinary = true;

        public event LoadFinishEvent OnFinishLoading;
        public event SaveLoadEvent OnStartSaving;
        public event SaveLoadEvent OnFinishSaving;
        public event SaveExceptionEvent OnException;

        private readonly EngineSystem engine;
        private Task savingTask;
        private Task<SaveFile> loadingTask;

        public SaveManager(EngineSystem engine)
        {
            this.engine = engine;
            serializer = new JsonSerializer(JsonOptions.TYPE_NAME_LOOKUP);
            // Formatters go in before any type is cached, or the cached types would miss them.
            serializer.AddFormatter(typeof(Ref), new Formatters.DataRefFormatter())
                .AddFormatter(typeof(Color), new Formatters.ColorFormatter())
                .AddFormatter(typeof(Vector2), new Formatters.Vector2Formatter())
                .AddFormatter(typeof(Vector3), new Formatters.Vector3Formatter())
                .AddFormatter(typeof(Gameplay.Overworld.OverworldLevelInfo), new Formatters.OverworldLevelInfoFormatter())
                .AddFormatter(typeof(CopiedData.PhysicalPointSmall), new Formatters.PhysicalPointSmallFormatter())
                .AddFormatter(typeof(CopiedData.PhysicalPointMedium), new Formatters.PhysicalPointMediumFormatter())
                .AddFormatter(typeof(CopiedData.PhysicalPointFull), new Formatters.PhysicalPointFullFormatter())
                .AddFormatter(typeof(CopiedData.DistanceJointSmall), new Formatters.DistanceJointSmallFormatter())
                .AddFormatter(typeof(CopiedData.StretchableJointSmall), new Formatters.StretchableJointSmallFormatter())
                .AddFormatter(typeof(CopiedData.SinglePointBodySmall), new Formatters.SinglePointBodySmallFormatter())
                .AddFormatter(typeof(CopiedData.SinglePointBodyMedium), new Formatters.SinglePointBodyMediumFormatter())
                .AddFormatter(typeof(CopiedData.SinglePointBodyFull), new Formatters.SinglePointBodyFullFormatter())
                .AddFormatter(typeof(CopiedData.TimeTracker), new Formatters.TimeTrackerFormatter())
                .AddFormatter(typeof(CopiedData.SweepVector2), new Formatters.SweepVector2Formatter())
                .AddFormatter(typeof(CopiedData.SweepFloat), new Formatters.SweepFloatFormatter());
            // The saved types are cached up front; one that can't be cached is reported here and
            // fails again when an object of it is saved.
            foreach (Type type in _SavedTypes.types)
            {
                try
                {
                    serializer.AddType(type);
                }
                catch (Exception e)
                {
                    Out.Error("Save type", type.FullName, "can't be serialized:", e.Message);
                }
            }
        }

        /// <summary>
        /// The state saved at the last checkpoint, or loaded last; what the pause menu saves to a
        /// slot. Null until there is one.
        /// </summary>
        public SaveFile LastCheckpoint { get; private set; }

        public bool CanProcessGame => loadingTask == null;
        public bool CanLoadGame => loadingTask == null && savingTask == null;
        public bool CanSaveGame => isSavingEnabled && CanLoadGame;

        private Storage Storage => engine.platform.Storage;

        /// <summary>
        /// Saves the world as the checkpoint. With saveBackup (when the new checkpoint may turn
        /// out flawed) the previous checkpoint is kept as the backup first. False when nothing
        /// was saved.
        /// </summary>
        public bool SaveCheckpoint(GameSystem game, bool saveBackup)
        {
            if (!(game is GameWorld world) || !CanSaveGame)
                return false;
            SaveFile file = CreateSave(world, SaveStateType.CHECKPOINT, 0);
            if (file == null)
                return false;
            SaveFile previous = LastCheckpoint;
            LastCheckpoint = file;
            Storage storage = Storage;
            StartSaving(() =>
            {
                if (saveBackup)
                {
                    previous ??= SaveFile.Read(storage, SaveStateType.CHECKPOINT, 0, false, out _);
                    previous?.ForSlot(SaveStateType.BACKUP, 0).Write(storage);
                }
                file.Write(storage);
            });
            return true;
        }

        /// <summary>
        /// Writes the last checkpoint to a slot. False when there is none or saving is busy.
        /// </summary>
        public bool SaveLastCheckpointAsync(SaveStateType type, int number)
        {
            if (LastCheckpoint == null || !CanSaveGame)
                return false;
            SaveFile file = LastCheckpoint.ForSlot(type, number);
            Storage storage = Storage;
            StartSaving(() => file.Write(storage));
            return true;
        }

        public void DebugQuickSave(GameWorld world)
        {
            if (!CanSaveGame)
                return;
            SaveFile file = CreateSave(world, SaveStateType.QUICK_SAVE, 0);
            if (file == null)
                return;
            Storage storage = Storage;
            StartSaving(() => file.Write(storage));
            Out.Log("Quick save started.");
        }

        public void DebugQuickLoad()
        {
            if (SaveExists(SaveStateType.QUICK_SAVE))
                LoadFromFileAsync(SaveStateType.QUICK_SAVE, 0);
        }

        /// <summary>
        /// Forgets the checkpoint, for a new game.
        /// </summary>
        public void ClearCheckpoint()
        {
            LastCheckpoint = null;
            SaveFile.Clear(Storage, SaveStateType.CHECKPOINT, 0);
        }

        public bool SaveExists(SaveStateType type, int number = 0)
        {
            string name = SaveFile.GetItemName(type, number);
            if (!Storage.StorageItemExists(StorageCategory.SAVEGAME, name))
                return false;
            using (StorageReadContext context = Storage.CreateReadContext(StorageCategory.SAVEGAME, name))
            {
                context.GetStorageReader(0, out int size);
                return size > 0;
            }
        }

        /// <summary>
        /// Fills the first count entries (all when count is negative) with slots 0, 1, ... of the
        /// type, reading only their headers.
        /// </summary>
        public void GetSaveFileList(SaveStateType type, SaveFileInfo[] list, int count = -1)
        {
            if (count < 0)
                count = list.Length;
            for (int i = 0; i < count; i++)
            {
                var info = new SaveFileInfo { type = type, number = i, isEmpty = true };
                try
                {
                    SaveFile file = SaveFile.Read(Storage, type, i, true, out info.error);
                    info.isEmpty = file == null && info.error == SaveHeaderError.OK;
                    if (file != null)
                    {
                        info.header = file.header;
                        info.type = file.header.type;
                    }
                }
                catch (IOException e)
                {
                    Out.Error("Can't read save", SaveFile.GetItemName(type, i), e.Message);
                }
                list[i] = info;
            }
        }

        /// <summary>
        /// Reads a slot in the background; Update loads the game from it.
        /// </summary>
        public void LoadFromFileAsync(SaveStateType type, int number)
        {
            if (!CanLoadGame)
                return;
            Storage storage = Storage;
            loadingTask = Task.Run(() => ReadSave(storage, type, number));
        }

        /// <summary>
        /// Reloads the last checkpoint, the one in memory if there is one, at the next Update.
        /// </summary>
        public void LoadCheckpointIfExists()
        {
            if (!CanLoadGame)
                return;
            if (LastCheckpoint != null)
                loadingTask = Task.FromResult(LastCheckpoint);
            else if (SaveExists(SaveStateType.CHECKPOINT))
                LoadFromFileAsync(SaveStateType.CHECKPOINT, 0);
        }

        /// <summary>
        /// Loads the checkpoint file at once, as Continue on the main menu does; true when one was
        /// loaded.
        /// </summary>
        public bool LoadCheckpointIfExistsSync()
        {
            if (!CanLoadGame || !SaveExists(SaveStateType.CHECKPOINT))
                return false;
            SaveFile file;
            try
            {
                file = ReadSave(Storage, SaveStateType.CHECKPOINT, 0);
            }
            catch (Exception e)
            {
                OnException?.Invoke(e);
                return false;
            }
            FinishLoading(file);
            return true;
        }

        public void Update()
        {
            if (savingTask != null && savingTask.IsCompleted)
            {
                Task task = savingTask;
                savingTask = null;
                if (task.IsFaulted)
                    OnException?.Invoke(task.Exception.GetBaseException());
                OnFinishSaving?.Invoke();
            }
            if (loadingTask != null && loadingTask.IsCompleted)
            {
                Task<SaveFile> task = loadingTask;
                loadingTask = null;
                if (task.IsFaulted)
                    OnException?.Invoke(task.Exception.GetBaseException());
                else if (task.Result != null)
                    FinishLoading(task.Result);
            }
        }

        /// <summary>
        /// Shows a working note in the bottom right corner while a save or load runs.
        /// </summary>
        public void Draw(BatchManager batches)
        {
            if (savingTask == null && loadingTask == null)
                return;
            SpriteFont font = engine.Localization.DefaultFont;
            string text = engine.Localization.Translate(UILocalization.SAVEFILE_WORKING);
            Vector2 size = font.MeasureString(text);
            batches.BeginText();
            batches.DrawText(font, text, new Vector2(engine.PixelWidth - size.X - 4, engine.PixelHeight - size.Y - 4), Color.White);
            batches.EndText();
        }

        private void StartSaving(Action write)
        {
            OnStartSaving?.Invoke();
            savingTask = Task.Run(write);
        }

        /// <summary>
        /// Snapshots and serializes the world; null (after OnException) when that fails.
        /// </summary>
        private SaveFile CreateSave(GameWorld world, SaveStateType type, int number)
        {
            try
            {
                var data = new GameWorld.Data(world);
                byte[] payload = saveInBinary ? serializer.SerializeToBinary(data) : Encoding.UTF8.GetBytes(serializer.Serialize(data));
                SaveFileMode mode = saveInBinary ? SaveFileMode.BINARY : 0;
                if (saveCompressed)
                {
                    payload = Compress(payload);
                    mode |= SaveFileMode.COMPRESSED;
                }
                return new SaveFile(new SaveFileHeader(type, number, mode, world.Level.Name), payload);
            }
            catch (Exception e)
            {
                OnException?.Invoke(e);
                return null;
            }
        }

        /// <summary>
        /// A damaged header is refused with its error.
        /// </summary>
        private static SaveFile ReadSave(Storage storage, SaveStateType type, int number)
        {
            SaveFile file = SaveFile.Read(storage, type, number, false, out SaveHeaderError error);
            if (error != SaveHeaderError.OK)
                throw new InvalidDataException("Save file " + SaveFile.GetItemName(type, number) + " has a bad header: " + error);
            return file;
        }

        /// <summary>
        /// Deserializes the state and hands it to OnFinishLoading; it becomes the last checkpoint.
        /// </summary>
        private void FinishLoading(SaveFile file)
        {
            if (file == null)
                return;
            GameWorld.Data data;
            try
            {
                byte[] payload = file.payload;
                if ((file.header.mode & SaveFileMode.COMPRESSED) != 0)
                    payload = Decompress(payload);
                data = (file.header.mode & SaveFileMode.BINARY) != 0
                    ? serializer.DeserializeFromBinary<GameWorld.Data>(payload)
                    : serializer.Deserialize<GameWorld.Data>(Encoding.UTF8.GetString(payload));
            }
            catch (Exception e)
            {
                OnException?.Invoke(e);
                return;
            }
            LastCheckpoint = file;
            OnFinishLoading?.Invoke(data);
        }

        private static byte[] Compress(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var deflate = new DeflateStream(output, CompressionLevel.Fastest))
                    deflate.Write(data, 0, data.Length);
                return output.ToArray();
            }
        }

        private static byte[] Decompress(byte[] data)
        {
            using (var input = new DeflateStream(new MemoryStream(data), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return output.ToArray();
            }
        }
    }
}

using System.IO;
using PlatformAPI;

namespace Monster.SaveState
{
    /// <summary>
    /// One save as stored: the header, then the payload's length and the payload (the serialized
    /// GameWorld.Data, binary or JSON, maybe compressed, as the header's mode says). Each slot is
    /// a SAVEGAME item of the platform's storage; an empty item is a cleared slot.
    /// </summary>
    public sealed class SaveFile
    {
        public SaveFileHeader header;
        public byte[] payload;

        public SaveFile(SaveFileHeader header, byte[] payload)
        {
            this.header = header;
            this.payload = payload;
        }

        public static string GetItemName(SaveStateType type, int number)
        {
            return type.ToString().ToLowerInvariant() + number + ".sav";
        }

        /// <summary>
        /// The same state for another slot, dated now.
        /// </summary>
        public SaveFile ForSlot(SaveStateType type, int number)
        {
            var slotHeader = new SaveFileHeader(type, number, header.mode, header.levelName);
            return new SaveFile(slotHeader, payload);
        }

        public void Write(Storage storage)
        {
            using (StorageWriteContext context = storage.CreateWriteContext(StorageCategory.SAVEGAME, GetItemName(header.type, header.number)))
            {
                BinaryWriter writer = context.GetStorageWriter(0);
                header.Write(writer);
                writer.Write(payload.Length);
                writer.Write(payload);
            }
        }

        /// <summary>
        /// Empties the slot.
        /// </summary>
        public static void Clear(Storage storage, SaveStateType type, int number)
        {
            using (storage.CreateWriteContext(StorageCategory.SAVEGAME, GetItemName(type, number)))
            {
            }
        }

        /// <summary>
        /// Null for a missing or empty slot, or for a damaged header, whose error is returned in
        /// error. With headerOnly the payload is not read.
        /// </summary>
        public static SaveFile Read(Storage storage, SaveStateType type, int number, bool headerOnly, out SaveHeaderError error)
        {
            error = SaveHeaderError.OK;
            string name = GetItemName(type, number);
            if (!storage.StorageItemExists(StorageCategory.SAVEGAME, name))
                return null;
            using (StorageReadContext context = storage.CreateReadContext(StorageCategory.SAVEGAME, name))
            {
                BinaryReader reader = context.GetStorageReader(0, out int size);
                if (size == 0)
                    return null;
                error = SaveFileHeader.Read(reader, out SaveFileHeader header);
                if (error != SaveHeaderError.OK)
                    return null;
                if (headerOnly)
                    return new SaveFile(header, null);
                int length = reader.ReadInt32();
                byte[] payload = reader.ReadBytes(length);
                if (payload.Length != length)
                    throw new EndOfStreamException("Save file " + name + " is cut short.");
                return new SaveFile(header, payload);
            }
        }
    }
}

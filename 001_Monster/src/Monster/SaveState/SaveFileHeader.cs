using System;
using System.IO;
using System.Linq;

namespace Monster.SaveState
{
    /// <summary>
    /// The start of every save file: what it is, when it was made and how the state after it is
    /// stored.
    /// </summary>
    public struct SaveFileHeader
    {
        /// <summary>
        /// "SAVE" read as a little-endian uint.
        /// </summary>
        public const uint fileSignature = 0x45564153;

        public uint signature;
        public int version;
        public SaveStateType type;
        public int number;
        public DateTime date;
        public SaveFileMode mode;
        /// <summary>
        /// The level the state was saved in.
        /// </summary>
        public string levelName;

        public SaveFileHeader(SaveStateType type, int number, SaveFileMode mode, string levelName)
        {
            signature = fileSignature;
            version = SaveManagerSettings.currentSaveVersion;
            this.type = type;
            this.number = number;
            date = DateTime.Now;
            this.mode = mode;
            this.levelName = levelName;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(signature);
            writer.Write(version);
            writer.Write((int)type);
            writer.Write(number);
            writer.Write(date.ToBinary());
            writer.Write((byte)mode);
            writer.Write(levelName);
        }

        /// <summary>
        /// Reads and checks a header. Versions ahead of the game, or more than
        /// backwardCompatibilityLevel behind it, are unsupported.
        /// </summary>
        public static SaveHeaderError Read(BinaryReader reader, out SaveFileHeader header)
        {
            header = default;
            try
            {
                header.signature = reader.ReadUInt32();
                if (header.signature != fileSignature)
                    return SaveHeaderError.WRONG_SIGNATURE;
                header.version = reader.ReadInt32();
                if (header.version > SaveManagerSettings.currentSaveVersion
                    || header.version < SaveManagerSettings.currentSaveVersion - SaveManagerSettings.backwardCompatibilityLevel)
                    return SaveHeaderError.UNSUPPORTED_VERSION;
                int type = reader.ReadInt32();
                if (!Enum.IsDefined(typeof(SaveStateType), type))
                    return SaveHeaderError.CORRUPTED_HEADER;
                header.type = (SaveStateType)type;
                header.number = reader.ReadInt32();
                header.date = DateTime.FromBinary(reader.ReadInt64());
                header.mode = (SaveFileMode)reader.ReadByte();
                if ((header.mode & ~(SaveFileMode.BINARY | SaveFileMode.COMPRESSED)) != 0)
                    return SaveHeaderError.CORRUPTED_HEADER;
                header.levelName = reader.ReadString();
            }
            catch (Exception e) when (e is EndOfStreamException || e is FormatException || e is ArgumentException)
            {
                return SaveHeaderError.CORRUPTED_HEADER;
            }
            if (header.levelName.Length == 0 || header.levelName.Any(char.IsControl))
                return SaveHeaderError.INVALID_NAME;
            return SaveHeaderError.OK;
        }
    }
}

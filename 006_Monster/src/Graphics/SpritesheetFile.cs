/*
 * Describes a spritesheet as grid strips (ArrangedSpritesFile), which expand into one sprite per
 * cell when enumerated, plus irregular strips (SpritesFile) that list each sprite explicitly. Each
 * type's ToBinary writes its fields in the order its BinaryReader constructor reads them, and
 * SpritesheetFile ties these together into one binary or JSON file. Each load path ends in
 * Prepare, which links every grid strip to its sheet and indexes it in spriteByNames, suffixing
 * duplicate names; AddArrangedSprites, RemoveArrangedSprites and Rename keep that index in step
 * afterwards. Prepare does not link or index irregular strips.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CarrionJson;
using Monster.Engine.Materials;

namespace Monster.Graphics;

public struct SpriteRect {
	public float x, y, w, h;

	public SpriteRect(BinaryReader reader) {
		x = reader.ReadSingle();
		y = reader.ReadSingle();
		w = reader.ReadSingle();
		h = reader.ReadSingle();
	}

	public void ToBinary(BinaryWriter writer) {
		writer.Write(x);
		writer.Write(y);
		writer.Write(w);
		writer.Write(h);
	}
}

public struct SpritePoint {
	public float x, y;

	public SpritePoint(BinaryReader reader){
		x = reader.ReadSingle();
		y = reader.ReadSingle();
		
	}
	public void ToBinary(BinaryWriter writer) {
		writer.Write(x);
		writer.Write(y);
	}
}

public struct SpriteAttachmentFile {
	public float x, y;

	public float nx, ny;

	public SpriteAttachmentFile(BinaryReader reader) {
		x = reader.ReadSingle();
		y = reader.ReadSingle();
		nx = reader.ReadSingle();
		ny = reader.ReadSingle();
	}

	public void ToBinary(BinaryWriter writer) {
		writer.Write(x);
		writer.Write(y);
		writer.Write(nx);
		writer.Write(ny);
	}
}


public struct SpritePointInt {
	public int x, y;
	public SpritePointInt(BinaryReader reader) {
		x = reader.ReadInt32();
		y = reader.ReadInt32();
	}
	public void ToBinary(BinaryWriter writer) {
		writer.Write(x);
		writer.Write(y);
	}
}

/// <summary>
/// The binary form is one material byte, then rect, pivot and attachment: 41 bytes per sprite.
/// </summary>
public class SingleSpriteFile : IEquatable<SingleSpriteFile> {
	public MaterialType material;

	public SpriteRect rect;

	public SpritePoint pivotPixels;
	public SpriteAttachmentFile attachment;

	public SingleSpriteFile() { }
	public SingleSpriteFile(BinaryReader reader) {
		material = (MaterialType)reader.ReadByte();
		rect = new SpriteRect(reader);
		pivotPixels = new SpritePoint(reader);
		attachment = new SpriteAttachmentFile(reader);
	}

	public void ToBinary(BinaryWriter writer) {
		writer.Write((byte)material);
		rect.ToBinary(writer);
		pivotPixels.ToBinary(writer);
		attachment.ToBinary(writer);
	}

	/// <summary>
	/// Exact float comparison of every stored field; SpritesFile.ToBinary uses it to detect
	/// repeats.
	/// </summary>
	public bool Equals(SingleSpriteFile other) {
		return
			this.material == other.material &&
			this.rect.x == other.rect.x &&
			this.rect.y == other.rect.y &&
			this.rect.w == other.rect.w &&
			this.rect.h == other.rect.h &&
			this.pivotPixels.x == other.pivotPixels.x &&
			this.pivotPixels.y == other.pivotPixels.y &&
			this.attachment.x == other.attachment.x &&
			this.attachment.y == other.attachment.y &&
			this.attachment.nx == other.attachment.nx &&
			this.attachment.ny == other.attachment.ny;
	}
}

/// <summary>
/// Animation whose sprites are listed one by one, stored with run-length compression of repeats.
/// </summary>
public class SpritesFile {
	[JsonIgnore]
	public SpritesheetFile parent;
	public string name = "";

	public float duration = 1;

	public List<SingleSpriteFile> sprites = new List<SingleSpriteFile>();

	public SpritesFile() { }
	public SpritesFile(BinaryReader reader) {
		name = reader.ReadString();
		duration = reader.ReadSingle();

		int count = reader.ReadInt32();
		sprites = new List<SingleSpriteFile>(count);
		// Each stored sprite is followed by a repeat byte, and the same instance is added that
		// many times, stopping at count. Stored A,3,B,2 with count 5 gives A,A,A,B,B, and the
		// three A entries are one object. A zero byte adds nothing and moves on to the next stored
		// sprite.
		for (int i = 0; i < count;) {
			SingleSpriteFile sf = new SingleSpriteFile(reader);
			for (int repeater = reader.ReadByte(); repeater > 0 && i < count; repeater--, i++) {
				sprites.Add(sf);
			}
		}
	}

	public void ToBinary(BinaryWriter writer) {
		writer.Write(name);
		writer.Write(duration);

		writer.Write(sprites.Count);
		SingleSpriteFile last = null;
		byte repeatCounter = 1;
		bool first = true;
		// A sprite is written only when it starts a run: the first one, one unequal to the last
		// written, or any sprite once the run count reaches 255, a byte's limit. The finished
		// run's count is written before the next sprite, so 300 equal sprites store
		// sprite,255,sprite,45.
		for (int i = 0, count = sprites.Count; i < count; i++) {
			SingleSpriteFile sf = sprites[i];
			// if identical, skip
			if (first || !last.Equals(sf) || repeatCounter == 255) {
				if (!first) {
					writer.Write(repeatCounter);
				}

				sf.ToBinary(writer);
				last = sf;
				first = false;
				repeatCounter = 1;
			} else {
				repeatCounter++;
			}
		}
		// Writes the final run's count; an empty list stores only the count 0.
		if (!first) {
			writer.Write(repeatCounter);
		}
	}
}

/// <summary>
/// Walks a grid strip's cells row by row, returning the same SingleSpriteFile object at each step
/// with only rect.x and rect.y moved, so callers that keep items must copy them.
/// </summary>
public struct ArrangedSingleSpriteInfoEnumerator : IEnumerator<SingleSpriteFile>, IEnumerator {
	private SingleSpriteFile currentSprite;

	private readonly ArrangedSpritesFile arrangedSprites;
	private readonly int count;

	private int x, y, index;

	public ArrangedSingleSpriteInfoEnumerator(ArrangedSpritesFile arrangedSprites) {
		int cols = arrangedSprites.colsRows.x;
		// With 4 columns and trimStart 5, x starts at 0 and y at 1, so the first MoveNext lands on
		// column 1, row 1, which is cell 5.
		x = cols != 0 ? arrangedSprites.trimStart % cols - 1 : -1;
		y = cols != 0 ? arrangedSprites.trimStart / cols : 0;
		// Starts one before trimStart, so the first MoveNext reaches trimStart. The grid position
		// starts one cell before trimStart too, so the first yielded cell is the one at trimStart.
		index = arrangedSprites.trimStart - 1;
		// MoveNext stops once index reaches this value: a 4 by 2 grid with trimEnd 1 gives 7 and
		// yields cells up to 6.
		count = arrangedSprites.colsRows.x * arrangedSprites.colsRows.y - arrangedSprites.trimEnd;
		this.arrangedSprites = arrangedSprites;
		// A zero column or row count yields a default sprite instead of dividing the rect by zero.
		if (arrangedSprites.colsRows.x != 0 && arrangedSprites.colsRows.y != 0) {
			float w = arrangedSprites.rect.w / arrangedSprites.colsRows.x;
			float h = arrangedSprites.rect.h / arrangedSprites.colsRows.y;
			var pivot = new SpritePoint();
			var attachment = new SpriteAttachmentFile() { nx = 1 };
			// Pixel pivots are used as they are; otherwise the fraction scales the cell size, so
			// 0.5 with a cell width of 32 gives 16.
			if (arrangedSprites.isPivotInPixels) {
				pivot.x = arrangedSprites.pivotPixels.x;
				pivot.y = arrangedSprites.pivotPixels.y;
			} else {
				pivot.x = arrangedSprites.pivot.x * w;
				pivot.y = arrangedSprites.pivot.y * h;
			}
			currentSprite = new SingleSpriteFile() {
				rect = new SpriteRect() { x = 0, y = 0, w = w, h = h },
				attachment = attachment,
				material = arrangedSprites.material,
				pivotPixels = pivot,
			};
		} else {
			currentSprite = new SingleSpriteFile();
		}
	}

	public SingleSpriteFile Current => currentSprite;
	object IEnumerator.Current => currentSprite;

	public void Dispose() {

	}

	public bool MoveNext() {
		x++;

		// Wrapping at the column count moves to the next row. The rect is then placed at the strip
		// origin plus the cell offset: rect.x 32, column 2 and width 16 give 64.
		if (x >= arrangedSprites.colsRows.x) {
			x = 0;
			y++;
		}

		index++;

		currentSprite.rect.x = arrangedSprites.rect.x + x * currentSprite.rect.w;
		currentSprite.rect.y = arrangedSprites.rect.y + y * currentSprite.rect.h;

		return index < count;
	}

	public void Reset() {
		x = -1;
		y = 0;
	}
}

/// <summary>
/// Grid strip: rect is split into colsRows equal cells, with trimStart cells skipped at the front
/// and trimEnd at the back; enumerating it yields the cells in between.
/// </summary>
public class ArrangedSpritesFile : IEnumerable<SingleSpriteFile> {
	[JsonIgnore]
	public SpritesheetFile parent;
	public string name = "";

	public MaterialType material;

	public float duration = 1;

	public SpriteRect rect = new SpriteRect() { x = 0, y = 0, w = 0, h = 0 };

	public SpritePointInt colsRows = new SpritePointInt() { x = 1, y = 1 };

	public int trimStart = 0;
	public int trimEnd = 0;

	public SpritePoint pivotPixels = new SpritePoint() { x = 1, y = 1 };
	public SpritePoint pivot = new SpritePoint() { x = 0.5f, y = 0.5f };

	public bool isPivotInPixels = false;

	public ArrangedSpritesFile() { }
	/// <summary>
	/// Reads in ToBinary's order, which differs from the field declarations, so the two must change
	/// together.
	/// </summary>
	public ArrangedSpritesFile(BinaryReader reader) {
		name = reader.ReadString();
		duration = reader.ReadSingle();
		material = (MaterialType)reader.ReadByte();
		trimStart = reader.ReadInt32();
		trimEnd = reader.ReadInt32();

		rect = new SpriteRect(reader);
		colsRows = new SpritePointInt(reader);

		pivotPixels = new SpritePoint(reader);
		pivot = new SpritePoint(reader);
		isPivotInPixels = reader.ReadBoolean();
	}

	public void ToBinary(BinaryWriter writer) {
		writer.Write(name);
		writer.Write(duration);
		writer.Write((byte)material);

		writer.Write(trimStart);
		writer.Write(trimEnd);

		rect.ToBinary(writer);
		colsRows.ToBinary(writer);
		pivotPixels.ToBinary(writer);
		pivot.ToBinary(writer);

		writer.Write(isPivotInPixels);
	}

	/// <summary>
	/// Needs parent, which Prepare or AddArrangedSprites sets. The old key is removed first, so
	/// renaming to the current name keeps it rather than adding _0.
	/// </summary>
	public void Rename(string newName) {
		if (parent.spriteByNames.ContainsKey(name)) {
			parent.spriteByNames.Remove(name);
		}
		newName = parent.EnsureUniqueName(newName);
		name = newName;
		parent.spriteByNames.Add(newName, this);
	}

	public IEnumerator<SingleSpriteFile> GetEnumerator() {
		return new ArrangedSingleSpriteInfoEnumerator(this);
	}

	IEnumerator IEnumerable.GetEnumerator() {
		return new ArrangedSingleSpriteInfoEnumerator(this);
	}
}

/// <summary>
/// JSON skips spriteByNames and FileName, so the load paths rebuild the index and set the name
/// after reading.
/// </summary>
public class SpritesheetFile {
	[JsonIgnore]
	public string FileName { get; private set; }
	public List<ArrangedSpritesFile> sprites = new();

	public List<SpritesFile> irregularSprites = new();
	[JsonIgnore]
	public Dictionary<string, ArrangedSpritesFile> spriteByNames = new();

	public SpritesheetFile() { }

	public SpritesheetFile(BinaryReader reader, string assetName = "") {
		int count = reader.ReadInt32();
		sprites = new(count);
		for (int i = 0; i < count; i++) {
			sprites.Add(new ArrangedSpritesFile(reader));
		}

		count = reader.ReadInt32();
		for (int i = 0; i < count; i++) {
			irregularSprites.Add(new SpritesFile(reader));
		}
		FileName = assetName;
	}

	public void ToBinary(BinaryWriter writer) {
		writer.Write(sprites.Count);

		for (int i = 0, count = sprites.Count; i < count; i++) {
			sprites[i].ToBinary(writer);
		}

		writer.Write(irregularSprites.Count);
		for (int i = 0, c = irregularSprites.Count; i < c; i++) {
			irregularSprites[i].ToBinary(writer);
		}
	}

	/// <summary>
	/// Renames first, because Dictionary.Add throws on a repeated key.
	/// </summary>
	public void AddArrangedSprites(ArrangedSpritesFile sf) {
		sf.name = EnsureUniqueName(sf.name);
		sf.parent = this;
		sprites.Add(sf);
		spriteByNames.Add(sf.name, sf);
	}

	public void RemoveArrangedSprites(ArrangedSpritesFile sf) {
		sf.parent = null;
		sprites.Remove(sf);
		if (spriteByNames.ContainsKey(sf.name)) {
			spriteByNames.Remove(sf.name);
		}
	}

	public void Save(string filename) {
		using FileStream fs = new FileStream(filename, FileMode.Create);
		using BinaryWriter writer = new BinaryWriter(fs);
		ToBinary(writer);
	}

	public void SaveToJson(JsonSerializer serializer, string rootDirectory, string fileName) {
		using FileStream fs = new FileStream(Path.Combine(rootDirectory, fileName), FileMode.Create);
		using StreamWriter sw = new StreamWriter(fs);
		using JsonWriter jw = new JsonWriter(sw);
		serializer.Serialize(this, jw);
	}

	public byte[] SaveToMemory() {
		using MemoryStream fs = new MemoryStream();
		using BinaryWriter writer = new BinaryWriter(fs);
		ToBinary(writer);
		return fs.ToArray();
	}

	public static SpritesheetFile Load(string fileName){
		return Load("", fileName);
	}

	public static SpritesheetFile LoadFromJson(JsonSerializer serializer, string rootDirectory, string fileName) {
		SpritesheetFile output = null;
		using (FileStream f = File.OpenRead(Path.Combine(rootDirectory, fileName))) {
			using StreamReader sr = new(f);
			using JsonReader jr = new JsonReader(sr);
			output = serializer.Deserialize<SpritesheetFile>(jr);
			output.FileName = fileName;
			Prepare(output);
		}
		return output;
    }

	public static SpritesheetFile Load(string rootDirectory, string fileName) {
		SpritesheetFile output = null;

		using (FileStream f = File.OpenRead(Path.Combine(rootDirectory, fileName))) {
			using BinaryReader reader = new(f);
			output = new(reader, fileName);
			Prepare(output);
		}

		return output;
    }

	public static SpritesheetFile LoadFromMemory(byte[] data) {
		SpritesheetFile output = null;
		using (MemoryStream s = new MemoryStream(data)) {
			using BinaryReader reader = new(s);
			output = new(reader);
			Prepare(output);
		}
		return output;
	}

	/// <summary>
	/// Clears the index and re-adds strips in list order, renaming later duplicates: two strips
	/// named run become run and run_0. The new names are what a later save writes.
	/// </summary>
	private static void Prepare(SpritesheetFile output) {
		output.spriteByNames.Clear();
		foreach(ArrangedSpritesFile sf in output.sprites) {
			string name = output.EnsureUniqueName(sf.name);
			sf.name = name;
			sf.parent = output;
			output.spriteByNames.Add(name, sf);
		}
	}

	/// <summary>
	/// Appends the lowest free _n to the whole name. With idle and idle_0 taken, idle becomes
	/// idle_1, and idle_0 becomes idle_0_0. A free name comes back unchanged.
	/// </summary>
	public string EnsureUniqueName(string newKey) {

		if (this.spriteByNames.ContainsKey(newKey)) {
			int i = 0;
			while (this.spriteByNames.ContainsKey(newKey + "_" + i)) i++;
			newKey = newKey + "_" + i;
		}

		return newKey;

	}
}

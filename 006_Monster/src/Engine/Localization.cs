/*
 * Maps localization token strings to integer indices from a binary table that SaveTokens writes
 * and EnsureLoaded reads lazily; each getter and TokenToIndex calls EnsureLoaded first. LocToken
 * pairs a token with its looked-up index and uses -1 for literal text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Monster.Engine;

/// <summary>
/// Token names mapped to indices, read once from the content folder (an asset on Android) the first time they are used.
/// </summary>
public static class LocalizationTokens {
	private const string tokenFile = "General/LocalizationTokens.bin";

	private static int totalTokens;

	private static int firstFontIndex;

	private static int fontsCount;


	private static readonly Dictionary<string, int> tokens = new();

	private static bool isLoaded = false;

	public static int TotalTokens {
		get {
			EnsureLoaded();
			return totalTokens;
		}
	}

	public static int FirstFontIndex {
		get {
			EnsureLoaded();
			return firstFontIndex;
		}
	}

	public static int FontsCount {
		get {
			EnsureLoaded();
			return fontsCount;
		}
	}

	/// <summary>
	/// Unknown tokens give -1, the same index that literals use.
	/// </summary>
	public static int TokenToIndex(string token) {
		EnsureLoaded();
		if (tokens.TryGetValue(token, out int index)) return index;
		else return -1;
	}

	/// <summary>
	/// Writes firstFontIndex, fontsCount and the token count, then each token string with its list
	/// position as its index; EnsureLoaded reads the fields back in the same order.
	/// </summary>
	public static void SaveTokens(string directory, List<string> tokens, int firstFontIndex, int fontsCount) {
		string outPath = Path.Combine(directory, tokenFile);
		Directory.CreateDirectory(Path.GetDirectoryName(outPath));
		using FileStream stream = File.OpenWrite(outPath);
		using BinaryWriter writer = new BinaryWriter(stream);
		writer.Write(firstFontIndex);
		writer.Write(fontsCount);
		writer.Write(tokens.Count);
		for (int i = 0, count = tokens.Count; i < count; i++) {
			writer.Write(tokens[i]);
			writer.Write(i);
		}
	}

	private static void EnsureLoaded() {
		if (!isLoaded) {
			using (Stream s = Microsoft.Xna.Framework.TitleContainer.OpenStream(
					Path.Combine(EngineSettings.contentRootFS, tokenFile))) {
				using BinaryReader reader = new BinaryReader(s);
				{
					firstFontIndex = reader.ReadInt32();
					fontsCount = reader.ReadInt32();
					int count = reader.ReadInt32();
					for (int i = 0; i < count; i++) {
						string token = reader.ReadString();
						int index = reader.ReadInt32();
						// Dictionary.Add throws on a repeated token, so the table must hold each
						// name only once.
						tokens.Add(token, index);
					}
				}
				totalTokens = tokens.Count;
			}
			// Set only after the whole table is read, so a failed open or read leaves the table
			// unloaded.
			isLoaded = true;
		}
	}
}

public struct LocToken : IEquatable<LocToken> {
	/// <summary>
	/// Built as a literal, so creating it never loads the token file.
	/// </summary>
	public static readonly LocToken EMPTY = CreateLiteral("");

	public readonly int index;
	public readonly string token;

	private LocToken(int index, string token) {
		this.token = token;
		this.index = index;
	}

	public static LocToken CreateLiteral(string token) {
		return new LocToken(-1, token);
	}

	public static LocToken Create(string token) {
		return new LocToken(LocalizationTokens.TokenToIndex(token), token);
	}

	/// <summary>
	/// Negative indices, which cover literals and tokens missing from the table, also compare the
	/// text; tokens found in the table compare by index alone.
	/// </summary>
	public bool Equals(LocToken other) {
		if (index < 0) {
			return index == other.index && token.Equals(other.token);
		}
		return index == other.index;
	}

}

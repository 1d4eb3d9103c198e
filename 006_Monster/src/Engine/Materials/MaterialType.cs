namespace Monster.Engine.Materials;
/// <summary>
/// Stored as one byte in sprite files, so existing values must keep their numbers.
/// </summary>
public enum MaterialType : byte {
	CONCRETE,
	DIRT,
	METAL,
	WET,
	BUSH_DRY,
	BUSH_WET,
	WOOD,
	BLOOD,
	BLOOD_MONSTER,
	GLASS,
	/// <summary>
	/// COUNT marks the end of the real materials; the MULTICHANNEL values sit at the top of the
	/// byte range, apart from it.
	/// </summary>
	COUNT,
	/// <summary>
	/// No material; outside the real range, so lookups for it are ignored.
	/// </summary>
	NONE = 252,
	MULTICHANNEL_B = 253,
	MULTICHANNEL_G = 254,
	MULTICHANNEL_R = 255
}

/*
 * Stores a spritesheet's binary form; each Read rebuilds a fresh copy from it.
 */
using Monster.Engine;

namespace Monster.Graphics;
public class CompiledSpritesheetFile {
	private readonly byte[] data;

	public CompiledSpritesheetFile(SpritesheetFile file) {
		data = file.SaveToMemory();
	}

	public SpritesheetFile Read()
		=> SpritesheetFile.LoadFromMemory(data);
}

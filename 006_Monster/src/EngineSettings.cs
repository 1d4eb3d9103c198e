/*
 * Folder names that root content paths, such as the token file's path.
 */
namespace Monster;
public static class EngineSettings {
	public const string contentRootFS = "Content";
	public const string dlcRoot = "DLC";
}

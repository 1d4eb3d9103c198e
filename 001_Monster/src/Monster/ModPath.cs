/*
 * Pairs a mod's path string with a flag marking it as DLC.
 */
namespace Monster;

public struct ModPath
{
    public string path;
    public bool isDLC;
}

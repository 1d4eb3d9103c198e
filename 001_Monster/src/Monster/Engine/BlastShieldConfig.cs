/*
 * Holds a blast shield's on flag and its charge as an integer.
 */
namespace Monster.Engine;

public struct BlastShieldConfig
{
    public bool isOn;
    /// <summary>
    /// 0-100 %
    /// </summary>
    public int charge;
}

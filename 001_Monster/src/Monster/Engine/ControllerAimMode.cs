namespace Monster.Engine;

/// <summary>
/// Byte-backed, so each value fits in a single byte.
/// </summary>
public enum ControllerAimMode : byte
{
    NONE = 0,
    ATTACHED_AIM = 1,      // aiming target arrow follows your aim
    ATTACHED_MOVEMENT = 2  // aiming target arrow follows your movement speed
}

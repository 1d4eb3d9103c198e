/*
 * Bit flags, each a distinct power of two from 1 up to 524288, so any set of these 20 can be ORed
 * into one uint mask and tested with a bitwise AND against a constant. The next unused bit is
 * 1048576, and reusing a taken bit would make two flags test as the same.
 */
namespace Monster.Engine;

public static class Interface
{
    public const uint HOLDABLE = 1u;
    public const uint HURTABLE = 2u;
    public const uint IMPALEABLE = 4u;
    public const uint CAN_HEAR_SOUNDS = 8u;
    public const uint CHARACTER = 16u;
    public const uint FOLLOWABLE = 32u;
    public const uint HAS_BODY = 64u;
    public const uint HAS_BRAIN = 128u;
    public const uint INTERACTIVE = 256u;
    public const uint IMPERSONATION_INTERACTIVE = 512u;
    public const uint CIRCUIT_OBJECT = 1024u;
    public const uint DROPPABLE = 2048u;
    public const uint MATERIAL = 4096u;
    public const uint CAMOUFLAGE = 8192u;
    public const uint BOMB_TARGET = 16384u;
    public const uint CORPSE_PART = 32768u;
    public const uint HAS_PASSENGERS = 65536u;
    public const uint UNGRABBABLE_THROUGH_WALL = 131072u;
    public const uint DONT_TRIGGER_DRONES = 262144u;
    public const uint CUSTOM_INTERACTION_UI = 524288u;
}

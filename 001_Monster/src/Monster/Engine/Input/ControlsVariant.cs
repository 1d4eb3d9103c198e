/*
 * Controls variants, where NONE is -1, MONSTER is 0 and IMPERSONATION takes 1.
 */
namespace Monster.Engine.Input;

public enum ControlsVariant
{
    NONE = -1,

    MONSTER = 0,
    IMPERSONATION,
}

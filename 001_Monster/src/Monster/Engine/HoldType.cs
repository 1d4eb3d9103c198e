/*
 * Lists two hold kinds, GRAB and COBWEB.
 */
namespace Monster.Engine;

public enum HoldType
{
    GRAB,
    COBWEB
}

/*
 * Controller vendor codes; AUTO is -1 and COUNT equals the five entries numbered 0 to 4.
 */
namespace Monster.Engine.Input;

public enum ControllerVendorCode
{
    AUTO = -1,
    XBOX = 0,
    PLAYSTATION = 1,
    NINTENDO = 2,
    NINTENDO_SWITCH = 3,
    NINTENDO_SWITCH_PRO = 4,
    COUNT = 5
}

/*
 * Destructible prop kinds numbered from 0, with COUNT (35) following the last kind, RADIO (34).
 * New kinds placed before COUNT keep COUNT equal to the number of kinds.
 */
namespace Monster.Gameplay.Objects
{
    public enum DestructiblePropType
    {
        TOILET,
        SINK,
        TV_STOCK,
        TV_NEWS,
        TV_CODE,
        TV,
        TV_NOISE,
        FAN,
        COMPUTER,
        OFFICE_DESK,
        OFFICE_CHAIR,
        COMPUTER_MONITOR_DESKTOP,
        COMPUTER_MONITOR_SHEET,
        COMPUTER_MONITOR_GAME,
        URINAL,
        FORKLIFT_WRECK,
        MECH_WRECK,
        MINECART_WRECK,
        JUNKYARD_CRANE_CLAMP,
        JUNKYARD_CRANE,
        MINECART,
        BUFFER_STOP,
        AD,
        SHIP_WINDOW,
        CABINET,
        VENDING_MACHINE,
        DRAWER,
        LAB_GLASSWARE,
        LAB_MICROSCOPE,
        LAB_TUBE_RACK,
        LAB_BURNER,
        MAINFRAME,
        EMPTY_JAR,
        LOCKER,
        RADIO,
        COUNT,
        /// <summary>
        /// TV_INFO is a second name for TV_NEWS (3). Because it is declared after COUNT, it adds no
        /// kind and COUNT stays 35.
        /// </summary>
        TV_INFO = TV_NEWS
    }
}

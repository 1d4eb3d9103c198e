/*
 * Packs a monster class into the low byte. The low nibble (NO_FLAVOR, 0x0F) holds base class 1 to
 * 5, and the high nibble (FLAVOR, 0xF0) holds flavor bits, with DARK at 0x10. For example,
 * DARK_ENFORCER = 0x03 | 0x10 = 0x13, and 0x13 & NO_FLAVOR = 0x03 = ENFORCER. ANY is 0xFF.
 */
namespace Monster.Gameplay.Objects
{
    [EnumPrefEnable]
    public enum MonsterClass
    {
        NONE            = 0,
        [EnumPref]
        DEAD            = 0b0001,
        [EnumPref]
        INFILTRATOR     = 0b0010,
        [EnumPref]
        ENFORCER        = 0b0011,
        [EnumPref]
        EXTERMINATOR    = 0b0100,
        [EnumPref]
        BEHEMOTH        = 0b0101,
        
        [EnumPref]
        DARK_DEAD        = DEAD | DARK,
        [EnumPref]
        DARK_INFILTRATOR = INFILTRATOR | DARK,
        [EnumPref]
        DARK_ENFORCER    = ENFORCER | DARK,
        [EnumPref]
        DARK_EXTERMINATOR= EXTERMINATOR | DARK,
        [EnumPref]
        DARK_BEHEMOTH    = BEHEMOTH | DARK,

        ANY             = 0xFF,

        DARK            = 0b0001_0000,
        NO_FLAVOR       = 0b0000_1111,
        FLAVOR          = 0b1111_0000,
    }
}

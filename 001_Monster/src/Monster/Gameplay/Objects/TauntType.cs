/*
 * Taunt kinds stored in one byte: a light and a dark biomass roar.
 */
namespace Monster.Gameplay.Objects
{
    public enum TauntType : byte
    {
        LIGHT_BIOMASS_ROAR,
        DARK_BIOMASS_ROAR
    }
}

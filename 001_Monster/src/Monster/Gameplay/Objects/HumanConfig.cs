/*
 * Value type grouping a human's weapon, facing, armor, prop action, color and model. In a default
 * instance, propAction is 0, which is SITTING_AT_COMPUTER, not NONE (-1).
 */
namespace Monster.Gameplay.Objects
{
    public struct HumanConfig
    {
        public string weaponType;
        
        public int facingDirection;
        
        public bool isScientist;
        
        public bool hasAntenna;
        
        public ArmorType armor;
        
        public PropActionType propAction;
        
        public float color;
        
        public int model;
    }
}

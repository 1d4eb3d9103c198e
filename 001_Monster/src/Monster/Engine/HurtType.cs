namespace Monster.Engine;

/// <summary>
/// The numbered comments give each value's int; adding a member anywhere but the end shifts every
/// value after it.
/// </summary>
public enum HurtType
{
    DEFAULT,          //  0. Default hurt type
    MACHINE_GUN,      //  1.
    MELEE,            //  2.
    MELEE_FORCED,     //  3. Melee hurt type which ignores shields
    SAW_BLADES,       //  4.
    SHIELD,           //  5. Hurt based on the shield's length coefficient.
    GRAB,             //  6. A constant grab hurt when attempting to thaw.
    GRAB_HURT,        //  7. Grab shake hurt.
    FLAME,            //  8.
    EXPLOSION,        //  9.
    COLLISION,        // 10. You can collide with enemies and die.
    SPIKE_ARMOR,      // 11. Thorns!
    IMPERSONATION,    // 12. Released as impersonator.
    TRANSFORMATION,   // 13. Transforming into impersonator.
    IMPERSONATION_END,// 14.
    DEATH_RAY,        // 15.
    HARPOON_PULL,     // 16.
    INSTAKILL_GRID    // 17. For wall mold
}

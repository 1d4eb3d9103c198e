namespace Monster.Gameplay.Objects
{
    /// <summary>
    /// Bit flags stored in a uint. Bits 0 to 15 each hold one flag. CALM, PANIC and ONE_SHOT sit on
    /// bits 28 to 30, which leaves bits 16 to 27 and bit 31 free.
    /// </summary>
    public static class HumanAnimationFlags
    {
        /// <summary>
        /// _________________________________ <br/> <br/>
        /// === Human animation flags === <br/> <br/> <br/>
        /// </summary>
        public const uint NONE = 0;

        /// <summary>
        /// If the weapon is visible. <br/>
        /// When assigned, the weapon is visibly animating. <br/>
        /// When unassigned, the weapon is not visible. <br/>
        /// <see cref="Human.weaponType">Weapon type is determined by this member</see> <br/>
        /// </summary>
        public const uint WEAPON_VISIBLE = 0b0000_0000_0000_0001;

        /// <summary>
        /// If the human is lying down. <br/>
        /// When assigned, the human is lying down - animations are facing away from the ground. <br/>
        /// When unassigned, the human WISH to is sitting down or to be in standing pose. <br/>
        /// </summary>
        public const uint LYING = 0b0000_0000_0000_0010;

        /// <summary>
        /// If human is walking and assigned as reported by movement AIs or walking stimulant. <br/>
        /// When assigned, human is setting a pose for walking. <br/>
        /// When unassigned, human is not setting a pose for walking. <br/>
        /// <see cref="Human.animateWalkingNod">IF MOVING, UP AND DOWN</see> <br/>
        /// </summary>
        public const uint WALKING_NOD = 0b0000_0000_0000_0100;

        /// <summary>
        /// If human intentionally stands still and does not move their legs. <br/>
        /// When assigned, human legs animations do not vary with human speed. <br/>
        /// When unassigned, human legs animations are changinging with human speed even if the human is not moving. <br/>
        /// </summary>
        public const uint LOCK_MOVEMENT = 0b0000_0000_0000_1000;

        /// <summary>
        /// If human is using a special skin with switched skin types on head and torso. <br/>
        /// When assigned, human is using a skin with amoured head and shielded torso. <br/>
        /// When unassigned, human is using a normal skin - has shielded head and armoured torso. <br/>
        /// </summary>
        public const uint HAS_REVERSED_SKIN = 0b0000_0000_0001_0000;

        /// <summary>
        /// If human is performing a special action - abnormal posture. <br/>
        /// Animating counters is not performed. This is dependant on a specific posture 
        /// that gets animated and animation frames of chest and head. <br/>
        /// When assigned, human is holding a pose that currently has no animation frames. <br/>
        /// Head and torso animations are frozen. <br/>
        /// When unassigned, human is not holding any special pose. <br/>
        /// Head and torso animate counters are active. <br/>
        /// </summary>
        public const uint SPECIAL_ACTION = 0b0000_0000_0010_0000;

        /// <summary>
        /// If human is performing an interaction animation. <br/>
        /// Animating counters is not performed. <br/>
        /// When assigned, human is holding an interaction pose. <br/>
        /// Head and torso animations are frozen for the moment. <br/>
        /// When unassigned, human is not holding any interaction pose. <br/>
        /// Head and torso animations are unfrozen for the moment.<br/>
        /// </summary>
        public const uint INTERACTION = 0b0000_0000_0100_0000;

        /// <summary>
        /// If human is in a propAction mode. <br/>
        /// When assigned, human is in a propAction mode. <br/>
        /// When unassigned, human is not in a propAction mode. <br/>
        /// </summary>
        public const uint USING_PROP = 0b0000_0000_1000_0000;

        /// <summary>
        /// If human is running. <br/>
        /// When assigned, human is in a running mode. <br/>
        /// When unassigned, human is not in running mode. <br/>
        /// </summary>
        public const uint RUNNING = 0b0000_0001_0000_0000;

        /// <summary>
        /// If human is turning back. <br/>
        /// When assigned, human is in a turning state. <br/>
        /// When unassigned, facing movement is normal. <br/>
        /// </summary>
        public const uint TURNING_BACK = 0b0000_0010_0000_0000;

        /// <summary>
        /// If human needs to face a specific direction. <br/>
        /// When assigned, human needs to face a specific direction. <br/>
        /// When unassigned, facing movement is normal. <br/>
        /// </summary>
        public const uint LOCK_FACING = 0b0000_0100_0000_0000;

        /// <summary>
        /// If human is climbing the ladder. <br/>
        /// When assigned, human is climbing a ladder. <br/>
        /// When unassigned, human is not interacting with the ladder. <br/>
        /// </summary>
        public const uint CLIMBING = 0b0000_1000_0000_0000;

        /// <summary>
        /// If human is impersonating another human type. <br/>
        /// When assigned, human is impersonating. <br/>
        /// When unassigned, human is not impersonating. <br/>
        /// </summary>
        public const uint IMPERSONATION = 0b0001_0000_0000_0000;

        /// <summary>
        /// If the NPC human wears their antennas in the front rather than in the back. <br/>
        /// When assigned, antennas are in the front. <br/>
        /// When unassigned, antennas are in the back. <br/>
        /// </summary>
        public const uint ANTENNA_FRONT = 0b0010_0000_0000_0000;

        /// <summary>
        /// If indicates they are animating arms positioned in the front rather than
        /// arms glued to the torso and sideways.
        /// </summary>
        public const uint BOTH_ARMS_FRONT = 0b0100_0000_0000_0000;

        /// <summary>
        /// If the human is a subsystem residing in another human and handling eyes.
        /// </summary>
        public const uint SUBSYSTEM = 0b1000_0000_0000_0000;

        /// <summary>
        /// Bit 28.
        /// </summary>
        public const uint CALM = 0b0001_0000_0000_0000_0000_0000_0000_0000;

        /// <summary>
        /// Bit 29. Whether it can coexist with CALM is not decided here.
        /// </summary>
        public const uint PANIC = 0b0010_0000_0000_0000_0000_0000_0000_0000;

        /// <summary>
        /// One shot animation. <br/>
        /// Prevents animations from being overriden so they play until end.
        /// </summary>
        public const uint ONE_SHOT = 0b0100_0000_0000_0000_0000_0000_0000_0000;

    }
}

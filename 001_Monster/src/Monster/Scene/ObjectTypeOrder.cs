namespace Monster.Scene
{
    /// <summary>
    /// Enumerator of a type of object being bound to another object in the dynamic system.
    /// Can be used to retype your own object with hardcoded step in the binding chain.
    /// </summary>
    /// <remarks>
    /// The value of the <see cref="DynamicSystem.objects"/> mapping follows the
    /// hierarchy and determines the order of updates, which is its primary purpose.
    /// <br/><br/>
    /// A secondary purpose is to define the layering, simplifying the drawcall sequence.
    /// The internal value is <b>not to be directly compared between different levels</b>, but
    /// rather using the drawcall for each layer.
    /// </remarks>
    /// <seealso cref="ObjectSystem.objects" />
    /// <seealso cref="ObjectSystem.Bind(DynamicObject, ObjectTypeOrder)" />
    /// <seealso cref="ObjectSystem.ReassignObjects(ObjectBindable)" />
    public enum ObjectTypeOrder
    {
        /// <summary>
        /// This order sets the update sequence and the drawing layers, so inserting an entry shifts
        /// every later value. NONE stays zero.
        /// </summary>
        NONE,
        CHAMBER_DECAL,
        EXIT_SIGN,
        GENERIC_INTERACTION,
        GLASS_WALL_UPDATE,
        SEQUENCE_CODE,
        CHAMBER,
        LIGHTNING_BOLT,
        REVERB_ZONE,
        AMBIENT_SOUND,
        PARALLAX,
        LIGHT,
        MARKER,
        TILEMAP_MORPH,
        LEVEL_SUMMARY,
        GROWING_TENTACLE,
        MORPH_MASK,
        BLOCK_DOOR,
        JAMMER_RECEIVER,
        PORTAL,
        SEQUENCE_ENTRANCE,
        C4,
        DOT_MATRIX_DISPLAY,
        ELEVATOR_RAILS,
        SENTRY_SEATING,
        GOAL,

        /// <summary>
        /// HiveCheckpoint has to be precisely behind <see cref="ObjectTypeOrder.COCOON"/>
        /// </summary>
        HIVE_PLACE,

        /// <summary>
        /// COCOON must directly follow HIVE_PLACE.
        /// </summary>
        COCOON,
        TREE,
        DESTRUCTIBLE,
        PALM_SCANNER,
        PALM_READER,
        OBSTACLE_DESTRUCTIBLE,
        PLAIN_DOOR,
        LASER_BEAM,
        SWITCH,
        POWER_NODE,
        NUCLEAR_GENERATOR,
        NUCLEAR_CORE_DISPENSER,
        UPGRADE_CONTAINER,
        LAMP,
        OBSTACLE,
        JAMMER,
        GLASS_WALL,
        RIVET,
        MINECART,
        DOOR,
        FLOODGATE,
        NUCLEAR_CORE,
        TURRET,
        STICKY_BOMB,
        MECH,
        MISSILE_TANK,
        MONSTER,
        HUMAN,
        HUMAN_CORPSE,
        ELEVATOR,
        VERLET,
        VERLET_PLANT,
        SIMPLE_PLANT,
        SENTRY_DRONE,
        SCOUT_DRONE,
        PLAIN_DOOR_FOREGROUND,
        DOOR_FOREGROUND,
        TURBINE,
        WATER,
        RAIN_SPLASHES,
        FOG,
        PORTAL_FOREGROUND,
        ETERNAL_FOG,
        TOOLTIP_TRIGGER,
        GENERIC_INTERACTION_ZOOMED_IN,
        SCRIPTED_OBJECT,
        INSTAKILL_GRID,
        VERLET_LAMP_STRIP
    }
}

/*
 * Holds fixed localization tokens as static readonly fields, each created once by LocToken.Create
 * with a string key when the class is first initialized. The fields are grouped by prefix: level,
 * skill, interaction and class. Every key is the lowercase form of its field name, but only the
 * string argument is passed to Create, so renaming a field leaves its key unchanged while changing
 * the string changes the key.
 */
using Monster.Engine;

namespace Monster.Gameplay
{
    /// <summary>
    /// Static class, so it is never instantiated; callers read the fields directly and the readonly
    /// fields cannot be reassigned after initialization.
    /// </summary>
    public static class PlayerLocalization
    {
        /// <summary>
        /// Level group: seven tokens whose keys all start with "level_".
        /// </summary>
        public static readonly LocToken LEVEL_GATES = LocToken.Create("level_gates");
        public static readonly LocToken LEVEL_JARS = LocToken.Create("level_jars");
        public static readonly LocToken LEVEL_SUMMARY = LocToken.Create("level_summary");
        public static readonly LocToken LEVEL_SECURE = LocToken.Create("level_secure");
        public static readonly LocToken LEVEL_BREACHED = LocToken.Create("level_breached");
        public static readonly LocToken LEVEL_DESTROYED = LocToken.Create("level_destroyed");
        public static readonly LocToken LEVEL_OPTIONAL = LocToken.Create("level_optional");

        /// <summary>
        /// Notification tokens for skill upgrades, one for a named case and one for the unknown
        /// case, kept apart from the per-skill entries that follow.
        /// </summary>
        public static readonly LocToken SKILL_UPGRADE_NOTIFICATION = LocToken.Create("skill_upgrade_notification");
        public static readonly LocToken SKILL_UPGRADE_UNKNOWN = LocToken.Create("skill_upgrade_unknown");

        /// <summary>
        /// Per-skill entries: a base token named after the skill, followed by numbered DESC tokens
        /// whose key adds "_desc" and the number. The count varies by skill, from one for morphing
        /// in water up to four for energy level.
        /// </summary>
        public static readonly LocToken SKILL_MORPHING_IN_WATER = LocToken.Create("skill_morphing_in_water");
        public static readonly LocToken SKILL_MORPHING_IN_WATER_DESC1 = LocToken.Create("skill_morphing_in_water_desc1");
        public static readonly LocToken SKILL_ENERGY_LEVEL = LocToken.Create("skill_energy_level");
        public static readonly LocToken SKILL_ENERGY_LEVEL_DESC1 = LocToken.Create("skill_energy_level_desc1");
        public static readonly LocToken SKILL_ENERGY_LEVEL_DESC2 = LocToken.Create("skill_energy_level_desc2");
        public static readonly LocToken SKILL_ENERGY_LEVEL_DESC3 = LocToken.Create("skill_energy_level_desc3");
        public static readonly LocToken SKILL_ENERGY_LEVEL_DESC4 = LocToken.Create("skill_energy_level_desc4");
        /// <summary>
        /// Fire resistance has a base token and a single description token numbered 2; callers must
        /// use that exact name and key.
        /// </summary>
        public static readonly LocToken SKILL_FIRE_RESISTANCE = LocToken.Create("skill_fire_resistance");
        public static readonly LocToken SKILL_FIRE_RESISTANCE_DESC2 = LocToken.Create("skill_fire_resistance_desc2");
        public static readonly LocToken SKILL_IMPERSONATION = LocToken.Create("skill_impersonation");
        public static readonly LocToken SKILL_IMPERSONATION_DESC1 = LocToken.Create("skill_impersonation_desc1");
        public static readonly LocToken SKILL_IMPERSONATION_DESC2 = LocToken.Create("skill_impersonation_desc2");
        public static readonly LocToken SKILL_ECHOLOCATION = LocToken.Create("skill_echolocation");
        public static readonly LocToken SKILL_ECHOLOCATION_DESC1 = LocToken.Create("skill_echolocation_desc1");
        public static readonly LocToken SKILL_GRAB = LocToken.Create("skill_grab");
        public static readonly LocToken SKILL_GRAB_DESC1 = LocToken.Create("skill_grab_desc1");
        public static readonly LocToken SKILL_GRAB_DESC2 = LocToken.Create("skill_grab_desc2");
        public static readonly LocToken SKILL_GRAB_DESC3 = LocToken.Create("skill_grab_desc3");
        public static readonly LocToken SKILL_LIGHT_BENDING = LocToken.Create("skill_light_bending");
        public static readonly LocToken SKILL_LIGHT_BENDING_DESC1 = LocToken.Create("skill_light_bending_desc1");
        public static readonly LocToken SKILL_COBWEB_SHOOTING = LocToken.Create("skill_cobweb_shooting");
        public static readonly LocToken SKILL_COBWEB_SHOOTING_DESC1 = LocToken.Create("skill_cobweb_shooting_desc1");
        public static readonly LocToken SKILL_SPIKE_ARMOR = LocToken.Create("skill_spike_armor");
        public static readonly LocToken SKILL_SPIKE_ARMOR_DESC1 = LocToken.Create("skill_spike_armor_desc1");
        public static readonly LocToken SKILL_DASH = LocToken.Create("skill_dash");
        public static readonly LocToken SKILL_DASH_DESC1 = LocToken.Create("skill_dash_desc1");
        public static readonly LocToken SKILL_DASH_DESC2 = LocToken.Create("skill_dash_desc2");
        public static readonly LocToken SKILL_DASH_DESC3 = LocToken.Create("skill_dash_desc3");
        public static readonly LocToken SKILL_KERATOSIS = LocToken.Create("skill_keratosis");
        public static readonly LocToken SKILL_KERATOSIS_DESC1 = LocToken.Create("skill_keratosis_desc1");
        public static readonly LocToken SKILL_KERATOSIS_DESC2 = LocToken.Create("skill_keratosis_desc2");
        public static readonly LocToken SKILL_TENTACLE_VORTEX = LocToken.Create("skill_tentacle_vortex");
        public static readonly LocToken SKILL_TENTACLE_VORTEX_DESC1 = LocToken.Create("skill_tentacle_vortex_desc1");

        /// <summary>
        /// Interaction group: every key starts with "interaction_", including the unspecified entry
        /// that sits alongside the specific actions.
        /// </summary>
        public static readonly LocToken INTERACTION_UNSPECIFIED = LocToken.Create("interaction_unspecified");
        public static readonly LocToken INTERACTION_DEPOSIT_BIOMASS = LocToken.Create("interaction_deposit_biomass");
        /// <summary>
        /// Same pattern as the others; the initializer is only wrapped onto a second line.
        /// </summary>
        public static readonly LocToken INTERACTION_ACTIVATE_CHECKPOINT =
            LocToken.Create("interaction_activate_checkpoint");
        public static readonly LocToken INTERACTION_SAVE_GAME_BIOMASS = LocToken.Create("interaction_save_game_biomass");
        public static readonly LocToken INTERACTION_SAVE_GAME = LocToken.Create("interaction_save_game");
        public static readonly LocToken INTERACTION_USE_CORE = LocToken.Create("interaction_use_core");
        public static readonly LocToken INTERACTION_END_LEVEL = LocToken.Create("interaction_end_level");
        public static readonly LocToken INTERACTION_PORTAL = LocToken.Create("interaction_portal");
        public static readonly LocToken INTERACTION_UPGRADE = LocToken.Create("interaction_upgrade");
        public static readonly LocToken INTERACTION_SEQUENCE_ENTRANCE = LocToken.Create("interaction_sequence_entrance");
        public static readonly LocToken INTERACTION_END_GAME = LocToken.Create("interaction_end_game");
        public static readonly LocToken INTERACTION_GET_IN = LocToken.Create("interaction_get_in");
        public static readonly LocToken INTERACTION_OPEN = LocToken.Create("interaction_open");
        public static readonly LocToken INTERACTION_CLOSE = LocToken.Create("interaction_close");
        public static readonly LocToken INTERACTION_EXAMINE = LocToken.Create("interaction_examine");

        /// <summary>
        /// Class group: "any" and "unknown" first, then five named classes.
        /// </summary>
        public static readonly LocToken CLASS_ANY = LocToken.Create("class_any");
        public static readonly LocToken CLASS_UNKNOWN = LocToken.Create("class_unknown");
        public static readonly LocToken CLASS_TADPOLE = LocToken.Create("class_tadpole");
        public static readonly LocToken CLASS_INFILTRATOR = LocToken.Create("class_infiltrator");
        public static readonly LocToken CLASS_ENFORCER = LocToken.Create("class_enforcer");
        public static readonly LocToken CLASS_EXTERMINATOR = LocToken.Create("class_exterminator");
        public static readonly LocToken CLASS_BEHEMOTH = LocToken.Create("class_behemoth");
        /// <summary>
        /// The dark entries mirror the five named classes, with "dark_" inserted after "class_" in
        /// both the field name and the key.
        /// </summary>
        public static readonly LocToken CLASS_DARK_TADPOLE = LocToken.Create("class_dark_tadpole");
        public static readonly LocToken CLASS_DARK_INFILTRATOR = LocToken.Create("class_dark_infiltrator");
        public static readonly LocToken CLASS_DARK_ENFORCER = LocToken.Create("class_dark_enforcer");
        public static readonly LocToken CLASS_DARK_EXTERMINATOR = LocToken.Create("class_dark_exterminator");
        public static readonly LocToken CLASS_DARK_BEHEMOTH = LocToken.Create("class_dark_behemoth");
    }
}

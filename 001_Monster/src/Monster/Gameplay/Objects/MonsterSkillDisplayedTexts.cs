/*
 * Maps monster classes and skill upgrade types to localized display tokens. Class names come from
 * two small tables, one per flavor, indexed by the class value once its flavor bits are stripped.
 * Skill texts come from one table indexed by (int)SkillUpgradeType, each entry holding a name and
 * its per-level upgrade descriptions. Its class-name lookup also sets CurrentClassName in
 * MonsterClassSkills.
 */
using Monster.Engine;
using System.Runtime.CompilerServices;

namespace Monster.Gameplay.Objects
{
    public static class MonsterSkillDisplayedTexts
    {
        #region Skill Names
        /// <summary>
        /// Indexed by the class value with its flavor bits removed; the private GetClassName
        /// returns CLASS_UNKNOWN for any index past the end.
        /// </summary>
        private static readonly LocToken[] classNames =
            {
                // 0
                PlayerLocalization.CLASS_UNKNOWN,

                // monster classes
                PlayerLocalization.CLASS_INFILTRATOR,
                PlayerLocalization.CLASS_ENFORCER,
                PlayerLocalization.CLASS_EXTERMINATOR,

                // special class behemoth not mapped
                PlayerLocalization.CLASS_UNKNOWN
            };

        /// <summary>
        /// Used when the flavor bits equal DARK; it has the same length as classNames.
        /// </summary>
        private static readonly LocToken[] darkClassNames =
        {
            // 0
            PlayerLocalization.CLASS_UNKNOWN,

            // monster classes
            PlayerLocalization.CLASS_UNKNOWN,
            PlayerLocalization.CLASS_UNKNOWN,
            PlayerLocalization.CLASS_UNKNOWN,

            // special class behemoth not mapped
            PlayerLocalization.CLASS_UNKNOWN
        };
        #endregion

        #region Skill Upgrade Texts
        /// <summary>
        /// Name and per-level description tokens for one skill, together with the class it belongs
        /// to.
        /// </summary>
        public struct SkillDisplayConfig
        {
            public readonly MonsterClass monsterClass;
            public readonly LocToken className;
            public readonly LocToken name;
            LocToken[] upgradeTexts;

            public SkillDisplayConfig(MonsterClass monsterClass, LocToken name, params LocToken[] upgradeTexts)
            {
                this.monsterClass = monsterClass;
                // Runs during the static initialization of skillConfig. classNames and
                // darkClassNames are declared above skillConfig, so they are already filled when
                // this runs.
                className = GetClassName(monsterClass);
                this.name = name;
                this.upgradeTexts = upgradeTexts;
            }

            public LocToken GetUpgradeText(int level)
            {
                // Levels are 1-based: level 1 reads index 0. With the energy-level entry, level 1
                // gives LocToken.EMPTY, level 2 gives DESC1, and level 0 or level 6 gives
                // SKILL_UPGRADE_UNKNOWN.
                level--;

                if (level < 0 || level >= upgradeTexts.Length)
                    return PlayerLocalization.SKILL_UPGRADE_UNKNOWN;

                return upgradeTexts[level];
            }
        }

        /// <summary>
        /// Read by (int)SkillUpgradeType, so entries must follow the enum's order. There are 14,
        /// grouped by class, matching the 14-element tables in MonsterClassSkills.
        /// </summary>
        private static readonly SkillDisplayConfig[] skillConfig =
        {
            // ANY // Ungrouped skills
            new SkillDisplayConfig(MonsterClass.ANY, PlayerLocalization.SKILL_MORPHING_IN_WATER
                , PlayerLocalization.SKILL_MORPHING_IN_WATER_DESC1),

            new SkillDisplayConfig(MonsterClass.ANY, PlayerLocalization.SKILL_ENERGY_LEVEL
                , LocToken.EMPTY // level 0 does not exist
                , PlayerLocalization.SKILL_ENERGY_LEVEL_DESC1
                , PlayerLocalization.SKILL_ENERGY_LEVEL_DESC2
                , PlayerLocalization.SKILL_ENERGY_LEVEL_DESC3
                , PlayerLocalization.SKILL_ENERGY_LEVEL_DESC4),

            new SkillDisplayConfig(MonsterClass.ANY, PlayerLocalization.SKILL_FIRE_RESISTANCE
                , PlayerLocalization.SKILL_FIRE_RESISTANCE_DESC2
                , PlayerLocalization.SKILL_FIRE_RESISTANCE_DESC2 // its basic value can be upgraded ONCE
                ),

            new SkillDisplayConfig(MonsterClass.ANY, PlayerLocalization.SKILL_IMPERSONATION
                , PlayerLocalization.SKILL_IMPERSONATION_DESC1
                , PlayerLocalization.SKILL_UPGRADE_UNKNOWN),

            new SkillDisplayConfig(MonsterClass.ANY, PlayerLocalization.SKILL_ECHOLOCATION
                , LocToken.EMPTY // level 0 does not exist
                , PlayerLocalization.SKILL_ECHOLOCATION_DESC1),

            new SkillDisplayConfig(MonsterClass.ANY, PlayerLocalization.SKILL_GRAB
                , LocToken.EMPTY // level 0 does not exist
                , PlayerLocalization.SKILL_GRAB_DESC1
                , PlayerLocalization.SKILL_GRAB_DESC2),
            // ANY //

            // INFILTRATOR
            new SkillDisplayConfig(MonsterClass.INFILTRATOR, PlayerLocalization.SKILL_LIGHT_BENDING
                , PlayerLocalization.SKILL_LIGHT_BENDING_DESC1),

            new SkillDisplayConfig(MonsterClass.INFILTRATOR, PlayerLocalization.SKILL_COBWEB_SHOOTING
                , PlayerLocalization.SKILL_COBWEB_SHOOTING_DESC1),
            // INFILTRATOR //

            // ENFORCER
            new SkillDisplayConfig(MonsterClass.ENFORCER, PlayerLocalization.SKILL_SPIKE_ARMOR
                , PlayerLocalization.SKILL_SPIKE_ARMOR_DESC1),

            new SkillDisplayConfig(MonsterClass.ENFORCER, PlayerLocalization.SKILL_DASH
                , PlayerLocalization.SKILL_DASH_DESC1
                , PlayerLocalization.SKILL_DASH_DESC2
                , PlayerLocalization.SKILL_DASH_DESC3),
            // ENFORCER //

            // EXTERMINATOR
            new SkillDisplayConfig(MonsterClass.EXTERMINATOR, PlayerLocalization.SKILL_KERATOSIS
                , PlayerLocalization.SKILL_KERATOSIS_DESC1
                , PlayerLocalization.SKILL_KERATOSIS_DESC2),

            new SkillDisplayConfig(MonsterClass.EXTERMINATOR, PlayerLocalization.SKILL_TENTACLE_VORTEX
                , PlayerLocalization.SKILL_TENTACLE_VORTEX_DESC1),
            // EXTERMINATOR //

            // BEHEMOTH
            new SkillDisplayConfig(MonsterClass.BEHEMOTH, PlayerLocalization.SKILL_UPGRADE_UNKNOWN),

            new SkillDisplayConfig(MonsterClass.BEHEMOTH, PlayerLocalization.SKILL_UPGRADE_UNKNOWN)
            // BEHEMOTH //
        };
        #endregion

        #region Getters
        /// <summary>
        /// NONE returns a default struct; every other value indexes the table directly, with no
        /// bounds check.
        /// </summary>
        public static SkillDisplayConfig GetSkillConfig(SkillUpgradeType type)
        {
            if (type == SkillUpgradeType.NONE)
                return default;

            return skillConfig[(int)type];
        }

        public static LocToken GetClassName(MonsterClass monsterClass)
        {
            switch (monsterClass)
            {
                // Exact matches come first: both dead variants, then ANY. Only after that is the
                // value split into flavor and class.
                case MonsterClass.DEAD:
                case MonsterClass.DARK_DEAD:
                    return PlayerLocalization.CLASS_UNKNOWN;
                default:
                    if (monsterClass == MonsterClass.ANY)
                        return PlayerLocalization.CLASS_ANY;

                    // Keeps only the high four bits, which hold the flavor; the class bits left
                    // after NO_FLAVOR choose the table index.
                    int flavor = (int)monsterClass & 0b11110000;
                    var filteredClass = monsterClass & MonsterClass.NO_FLAVOR;

                    if (flavor == (int)MonsterClass.DARK)
                        return GetClassName(filteredClass, darkClassNames);

                    return GetClassName(filteredClass, classNames);
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static LocToken GetClassName(MonsterClass filteredClass, LocToken[] classNames)
        {
            // The bounds check makes unmapped or combined class values fall back to CLASS_UNKNOWN
            // instead of throwing.
            if (filteredClass < 0 || (int)filteredClass >= classNames.Length)
                return PlayerLocalization.CLASS_UNKNOWN;

            return classNames[(int)filteredClass];
        }
    }
}

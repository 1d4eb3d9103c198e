/*
 * Holds a monster's level for each skill upgrade, its energy charge and the highest class that any
 * positive level belongs to, plus helpers to read and change them. Levels live in a 14-entry array
 * indexed by the upgrade enum. EnsureSkillLevel and SetSkillLevel also raise maxClass through
 * MonsterClassSkills, while UpgradeSkill and DowngradeSkill change only the level. Recharge fills
 * charge up to MaxCharge, and each UseCharge call spends one unit.
 */
using System;
using System.Runtime.CompilerServices;
using Monster.GameConsole;

namespace Monster.Gameplay.Objects
{
    public class MonsterSkillState : ICloneable
    {
        #region Data
        /// <summary>
        /// Grows by 60 for each ENERGY_UNITS level above 1: level 1 gives 240, level 3 gives 360,
        /// and level 0 gives 180.
        /// </summary>
        public int MaxCharge => 240 + 60 * (skillLevels[(int)SkillUpgradeType.ENERGY_UNITS] - 1);

        public int[] skillLevels = new int[14];
        public int charge;
        public MonsterClass maxClass;
        #endregion

        #region Managing state
        /// <summary>
        /// The levels array is cloned, so the copy and the original can change levels
        /// independently.
        /// </summary>
        public object Clone()
        {
            return new MonsterSkillState
            {
                skillLevels = (int[])skillLevels.Clone(),
                charge = charge,
                maxClass = maxClass,
            };
        }
        #endregion

        #region Helpers
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IsAnyEnergyUsingSkillUnlocked()
        {
            // OR-ing the three levels gives a nonzero result exactly when at least one of them is
            // nonzero.
            return (skillLevels[(int)SkillUpgradeType.INFILTRATOR_DEFENSIVE] |
                    skillLevels[(int)SkillUpgradeType.ENFORCER_DEFENSIVE] |
                    skillLevels[(int)SkillUpgradeType.EXTERMINATOR_DEFENSIVE]) != 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public int GetSkillLevel(SkillUpgradeType upgrade)
        {
            return skillLevels[(int)upgrade];
        }

        /// <summary>
        /// Only ever raises a level; a level already at or above minLevel is left as is. maxClass
        /// is raised only when the level actually changes to a positive value and the upgrade's
        /// class is higher.
        /// </summary>
        public void EnsureSkillLevel(SkillUpgradeType upgrade, int minLevel)
        {
            ref int level = ref skillLevels[(int)upgrade];
            if (level < minLevel)
            {
                level = minLevel;

                if (minLevel > 0)
                {
                    MonsterClass skillClass = MonsterClassSkills.GetUpgradeClass(upgrade);
                    if (skillClass > maxClass)
                    {
                        maxClass = skillClass;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike EnsureSkillLevel, this can lower a level, but maxClass is never lowered here; it
        /// rises only when the new level is positive and the upgrade's class is above it.
        /// </summary>
        public void SetSkillLevel(SkillUpgradeType upgrade, int level)
        {
            skillLevels[(int)upgrade] = level;

            if (level > 0)
            {
                MonsterClass skillClass = MonsterClassSkills.GetUpgradeClass(upgrade);
                if (skillClass > maxClass)
                {
                    maxClass = skillClass;
                }
            }
        }

        public void UpgradeSkill(SkillUpgradeType upgrade)
        {
            skillLevels[(int)upgrade]++;
        }

        public void DowngradeSkill(SkillUpgradeType upgrade)
        {
            ref int level = ref skillLevels[(int)upgrade];
            // Clamped at 0, so a skill already at level 0 stays at 0.
            level = Math.Max(0, level - 1);
        }

        public void Recharge()
        {
            charge = MaxCharge;
        }

        /// <summary>
        /// Spends one unit if any is left; at 0 it returns false and leaves charge unchanged.
        /// </summary>
        public bool UseCharge()
        {
            if (charge > 0)
            {
                charge--;
                return true;
            }

            return false;
        }

        public int GetMaxUnlockedAmountOfNodes()
        {
            return MonsterClassSkills.GetMaxNumberOfNodesForClass(maxClass);
        }

        /// <summary>
        /// Logs only skills with a positive level, then a blank line and the max class.
        /// </summary>
        public void DebugPrint(ConsoleColor color)
        {
            for (int i = 0; i < skillLevels.Length; i++)
            {
                if (skillLevels[i] > 0)
                {
                    Out.Log($"{ConColor.Get(color, ConsoleColor.Black)}{EnumPref.ToPreferredString((SkillUpgradeType)i)}",
                        "=", skillLevels[i]);
                }
            }

            Out.Log("");
            Out.Log($"{ConColor.Get(color, ConsoleColor.Black)}Max. class:", EnumPref.ToPreferredString(maxClass));
        }
        #endregion
    }
}

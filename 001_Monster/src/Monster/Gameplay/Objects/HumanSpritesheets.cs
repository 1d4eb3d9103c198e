/*
 * Describes the sprite sheets, voice folders, impact sounds and ragdoll tuning for one kind of
 * human, and holds a fixed table of six such setups in armorConfigurations. Within each table
 * entry, sprites and voices have the same length, so one variant index can address both arrays.
 */
using Monster.Engine;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects
{
    public class HumanSpritesheets
    {
        /// <summary>
        /// One sprite sheet name per appearance variant; entries that list a single name offer only
        /// one look.
        /// </summary>
        public string[] sprites;
        /// <summary>
        /// Voice folder paths ending in a slash, listed in the same order as sprites. In the first
        /// entry, male and female sheets alternate, and male and female voices alternate in step
        /// with them.
        /// </summary>
        public string[] voices;
        /// <summary>
        /// Sound paths for hits on the body and on the head; the armored entries use armor and
        /// helmet variants instead.
        /// </summary>
        public string corpseImpact;
        public string headImpact;

        /// <summary>
        /// These defaults apply to every entry that does not set them in its initializer. In the
        /// table, only isRagdollLayingSupported and isArmored are ever overridden, and only in the
        /// three armored entries.
        /// </summary>
        public bool multichannel = true;
        public bool isSittingAnimated = true;
        public bool isRagdollLayingSupported = true;
        public bool isArmored = false;
        /// <summary>
        /// Ragdoll tuning offsets. No table entry changes them, so all six setups share these
        /// values.
        /// </summary>
        public float ragdollArmCompensation = 3f;
        public float ragdollLowerOffset = 1f;
        public float ragdollMidOffset = 2f;
        public float ragdollUpperOffset = 3f;
        public float ragdollLegsOffset = 0.55f;
        public float ragdollTorsoOffset = 2.5f;

        /// <summary>
        /// Positions 0 and 5 each hold sixteen civilian-style variants. Position 1 holds ten SWAT
        /// variants that are not flagged isArmored and mix male and female voices. Positions 2, 3
        /// and 4 are identical armored setups, each with one sprite sheet and one armor voice,
        /// ragdoll laying disabled, and armor impact sounds.
        /// </summary>
        public static readonly HumanSpritesheets[] armorConfigurations = new[]
            {
                new HumanSpritesheets
                {
                    // Sixteen variants alternating male and female sheets; the voice list below
                    // follows the same alternation, so any index picks a sheet and a voice of
                    // matching gender.
                    sprites = new [] { "RegularMale", "RegularFemale", "RegularMale", "RegularFemale",
                        "RegularMale", "RegularFemale", "RegularMale", "RegularFemale",
                        "RegularMale", "RegularFemale", "RegularMale", "RegularFemale",
                        "RegularMale", "RegularFemale", "RegularMale", "RegularFemale",
                    },
                    voices = new[]
                    {
                        "sounds/humans/male0/",
                        "sounds/humans/fem1/",
                        "sounds/humans/male1/",
                        "sounds/humans/fem2/",
                        "sounds/humans/male2/",
                        "sounds/humans/fem1/",
                        "sounds/humans/male3/",
                        "sounds/humans/fem2/",
                        "sounds/humans/male4/",
                        "sounds/humans/fem1/",
                        "sounds/humans/male5/",
                        "sounds/humans/fem2/",
                        "sounds/humans/male6/",
                        "sounds/humans/fem1/",
                        "sounds/humans/male7/",
                        "sounds/humans/fem2/",
                    },
                    corpseImpact = "sounds/humans/body_hit",
                    headImpact = "sounds/humans/head_hit"
                },
                
                new HumanSpritesheets
                {
                    sprites = new [] { "SWATHuman", "SWATHuman", "SWATHuman", "SWATHuman",
                        "SWATHuman", "SWATHuman", "SWATHuman", "SWATHuman",
                        "SWATHuman", "SWATHuman",
                    },
                    voices = new[]
                    {
                        "sounds/humans/male0/",
                        "sounds/humans/male1/",
                        "sounds/humans/male2/",
                        "sounds/humans/male3/",
                        "sounds/humans/male4/",
                        "sounds/humans/male5/",
                        "sounds/humans/male6/",
                        "sounds/humans/male7/",
                        "sounds/humans/fem1/",
                        "sounds/humans/fem2/",
                    },
                    corpseImpact = "sounds/humans/body_hit",
                    headImpact = "sounds/humans/head_hit"
                },
                
                new HumanSpritesheets
                {
                    sprites = new [] { "SWATHuman" },
                    voices = new[] { "sounds/humans/armor_male/" },
                    corpseImpact = "sounds/humans/body_hit_armor",
                    headImpact = "sounds/humans/head_helmet_hit",
                    isRagdollLayingSupported = false,
                    isArmored = true
                },
                
                new HumanSpritesheets
                {
                    sprites = new [] { "SWATHuman" },
                    voices = new[] { "sounds/humans/armor_male/" },
                    corpseImpact = "sounds/humans/body_hit_armor",
                    headImpact = "sounds/humans/head_helmet_hit",
                    isRagdollLayingSupported = false,
                    isArmored = true
                },
                
                new HumanSpritesheets
                {
                    sprites = new [] { "SWATHuman" },
                    voices = new[] { "sounds/humans/armor_male/" },
                    corpseImpact = "sounds/humans/body_hit_armor",
                    headImpact = "sounds/humans/head_helmet_hit",
                    isRagdollLayingSupported = false,
                    isArmored = true
                },
                
                new HumanSpritesheets
                {
                    sprites = new [] { "ParkaHuman", "ParkaHuman", "ParkaHuman", "ParkaHuman",
                        "ParkaHuman", "ParkaHuman", "ParkaHuman", "ParkaHuman",
                        "ParkaHuman", "ParkaHuman", "ParkaHuman", "ParkaHuman",
                        "ParkaHuman", "ParkaHuman", "ParkaHuman", "ParkaHuman",
                    },
                    voices = new[]
                    {
                        "sounds/humans/male0/",
                        "sounds/humans/fem1/",
                        "sounds/humans/male1/",
                        "sounds/humans/fem2/",
                        "sounds/humans/male2/",
                        "sounds/humans/fem1/",
                        "sounds/humans/male3/",
                        "sounds/humans/fem2/",
                        "sounds/humans/male4/",
                        "sounds/humans/fem1/",
                        "sounds/humans/male5/",
                        "sounds/humans/fem2/",
                        "sounds/humans/male6/",
                        "sounds/humans/fem1/",
                        "sounds/humans/male7/",
                        "sounds/humans/fem2/",
                    },
                    corpseImpact = "sounds/humans/body_hit",
                    headImpact = "sounds/humans/head_hit"
                }
            };
    }
}

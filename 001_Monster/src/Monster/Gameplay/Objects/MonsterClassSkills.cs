/*
 * Tracks which skill profile a monster uses, based on its node count, and routes per-frame update,
 * draw, collision and query calls to that profile's skills. Static tables built in the type
 * initializer map skill-type indices to names and to level-config property keys, which
 * ReadLevelSkills uses to load per-level skill levels into the player's two skill-level sets.
 * Initialize or InitializeForLoad must run before anything else, because it builds the profiles
 * and fills upgradeTypeToSkill. SwitchSkillProfileToClass and DetectClassChange then pick the
 * active profile and class as nodes are gained or lost. The nested Data model saves and restores
 * the class, the parent reference and three defensive skills' state.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Physics.Bodies;
using Monster.SaveState;
using static Monster.Gameplay.Objects.Monster;

namespace Monster.Gameplay.Objects
{
    public class MonsterClassSkills : ISaveable
    {
        // number of nodes that must Exist after a skill profile switch
        public const int singleClassNodeBuffer = 2;

        // the amount one single class has when nodes are maximized
        // this is the amount that all drops of this class are split into
        public const int singleClassTotalNodes = 5;

        // constants for the idle amount, min amount and max amount for both skill profiles
        public const int defaultInfiltratorNodes = 3;
        /// <summary>
        /// The three ranges leave gaps at 6–7 and 13–15 nodes, and counts above 20 fall outside all
        /// of them; SwitchSkillProfileToClass settles the gaps by the direction of the size change
        /// and sends counts above 20 to the behemoth profile.
        /// </summary>
        public const int minInfiltratorNodes = 1;
        public const int maxInfiltratorNodes = 5;
        public const int defaultEnforcerNodes = 10;
        public const int minEnforcerNodes = 8;
        public const int maxEnforcerNodes = 12;
        public const int defaultExterminatorNodes = 18;
        public const int minExterminatorNodes = 16;
        public const int maxExterminatorNodes = 20;

        #region upgrades

        /// <summary>
        /// Display-style names for each skill type, indexed like skillIndexToValue; they are the
        /// suffix of every config key built by GenerateConfigNames.
        /// </summary>
        private static readonly string[] skillTypeNames;

        /// <summary>
        /// Level-property keys that apply to both worlds: the first skillTypeCount entries are
        /// "skill_&lt;name&gt;" and the second half are "dark_skill_&lt;name&gt;".
        /// </summary>
        private static readonly string[] bothWorldsSkillConfigNames;

        /// <summary>
        /// Same layout as bothWorldsSkillConfigNames, but every key carries the "_LW_" prefix, for
        /// example "_LW_skill_&lt;name&gt;" and "_LW_dark_skill_&lt;name&gt;".
        /// </summary>
        private static readonly string[] lightWorldSkillConfigNames;

        /// <summary>
        /// Equal to the length of skillIndexToValue (14); set in the type initializer before the
        /// config-name arrays are built, since GenerateConfigNames sizes and fills them from it.
        /// </summary>
        public static readonly int skillTypeCount;

        /// <summary>
        /// Array that transform from index to skill upgrade type.
        /// </summary>
        public static readonly SkillUpgradeType[] skillIndexToValue = new SkillUpgradeType[14];

        /// <summary>
        /// Returns the name of the skill type at the given index.
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        /// <exception cref="IndexOutOfRangeException"></exception>
        public static string GetSkillTypeName(int i) => skillTypeNames[i];

        /// <summary>
        /// The order matters: skillTypeNames must be filled before skillTypeCount is set and before
        /// GenerateConfigNames runs, because that method reads both. Casting i straight to
        /// SkillUpgradeType assumes the enum's values run from 0 to 13 without gaps.
        /// </summary>
        static MonsterClassSkills()
        {
            // filling up arrays with skill information
            skillTypeNames = new string[skillIndexToValue.Length];
            for (int i = 0; i < skillTypeNames.Length; i++)
            {
                var type = (SkillUpgradeType)i;
                skillIndexToValue[i] = type;
                skillTypeNames[i] = EnumPref.ToPreferredString(type);
            }

            // generating config name arrays
            skillTypeCount = skillIndexToValue.Length;
            // Both calls pass the array as an out parameter so the static readonly fields can be
            // assigned from inside this helper while the type initializer runs.
            GenerateConfigNames(out bothWorldsSkillConfigNames, "");
            GenerateConfigNames(out lightWorldSkillConfigNames, "_LW_");
        }

        /// <summary>
        /// Fills a 2 × skillTypeCount array. For a skill named N with prefix P, index i gets "P" +
        /// "skill_N" and index i + skillTypeCount gets "P" + "dark_skill_N".
        /// </summary>
        private static void GenerateConfigNames(out string[] nameBuffer, string prefix)
        {
            // first half of the array are the names of the both worlds config
            // second half are the names for the dark world
            nameBuffer = new string[skillTypeCount * 2];
            for (int i = 0; i < skillTypeCount; i++)
            {
                nameBuffer[i] = $"{prefix}skill_{skillTypeNames[i]}";
                nameBuffer[i + skillTypeCount] = $"{prefix}dark_skill_{skillTypeNames[i]}";
            }
        }

        /// <summary>
        /// Reads a config from Tiled that set the monster skill state in a level.
        /// </summary>
        /// <param name="manager"></param>
        /// <param name="level"></param>
        public static void ReadLevelSkills(PlayerManager manager, Scene.Reader.TiledLevel level)
        {
            // TiledObjectProperty already parses the int value
            Scene.Reader.TiledObjectProperty valueCarrier;
            // NONE selects the light-world level set and DARK the dark-world one; both are filled
            // from the same loop below.
            var lightWorldSkills = manager.GetSkillLevels(MonsterClass.NONE);
            var darkWorldSkills = manager.GetSkillLevels(MonsterClass.DARK);

            for (int i = 0; i < skillTypeCount; i++)
            {
                var type = skillIndexToValue[i];

                // The both-worlds key is applied first and the "_LW_" key for the same skill after
                // it, so when a level defines both, the "_LW_" value is the last one written.
                if (level.TryGetProperty(bothWorldsSkillConfigNames[i], out valueCarrier))
                    lightWorldSkills.SetSkillLevel(type, valueCarrier.intValue);
            
                if (level.TryGetProperty(bothWorldsSkillConfigNames[i + skillTypeCount], out valueCarrier))
                    darkWorldSkills.SetSkillLevel(type, valueCarrier.intValue);

                if (level.TryGetProperty(lightWorldSkillConfigNames[i], out valueCarrier))
                    lightWorldSkills.SetSkillLevel(type, valueCarrier.intValue);

                if (level.TryGetProperty(lightWorldSkillConfigNames[i + skillTypeCount], out valueCarrier))
                    darkWorldSkills.SetSkillLevel(type, valueCarrier.intValue);
            }
        }

        /// <summary>
        /// The DARK flavor is checked before the class bits, so a dark monster of any class gets
        /// the dark light color.
        /// </summary>
        public static Color GetMonsterLightColor(MonsterClass monsterClass)
        {
            // checking flavor
            if ((monsterClass & MonsterClass.FLAVOR) == MonsterClass.DARK)
                return new Color(0.8f, 0.4f, 0.3f);

            // checking class
            switch (monsterClass & MonsterClass.NO_FLAVOR)
            {
                case MonsterClass.INFILTRATOR:
                    return new Color(0.3f, 0.8f, 0.3f);
                case MonsterClass.ENFORCER:
                    return new Color(0.8f, 0.4f, 0.3f);
                case MonsterClass.EXTERMINATOR:
                    return new Color(0.8f, 0.3f, 0.3f);
                default: // unknown monsters fall back to the infiltrator color
                    return new Color(0.3f, 0.8f, 0.3f);
            }
        }

        /// <summary>
        /// ANY is compared against the whole value before any masking, then the DARK flavor, and
        /// only then the class with its flavor bits stripped. Colors here are 0–255 byte channels,
        /// unlike the 0–1 floats in GetMonsterLightColor.
        /// </summary>
        public static Color GetMonsterClassColor(MonsterClass monsterClass)
        {
            if (monsterClass == MonsterClass.ANY)
                return new Color(185, 52, 101);

            if ((monsterClass & MonsterClass.FLAVOR) == MonsterClass.DARK)
                return new Color(77, 77, 77);

            switch (monsterClass & MonsterClass.NO_FLAVOR)
            {
                case MonsterClass.INFILTRATOR:
                    return new Color(162, 172, 0);
                case MonsterClass.ENFORCER:
                    return new Color(255, 183, 21);
                case MonsterClass.EXTERMINATOR:
                    return new Color(231, 0, 9);
                default: // unknown monsters fall back to the infiltrator color
                    return new Color(162, 172, 0);
            }
        }

        /// <summary>
        /// BEHEMOTH shares the exterminator limits here and in the two sibling methods; the flavor
        /// bits are masked off first, so dark and light monsters of one class get the same counts.
        /// </summary>
        public static int GetMinNumberOfNodesForClass(MonsterClass monsterClass)
        {
            switch (monsterClass & MonsterClass.NO_FLAVOR)
            {
                case MonsterClass.INFILTRATOR:
                    return minInfiltratorNodes;
                case MonsterClass.ENFORCER:
                    return minEnforcerNodes;
                case MonsterClass.EXTERMINATOR:
                case MonsterClass.BEHEMOTH:
                    return minExterminatorNodes;
                default: // otherwise
                    return minInfiltratorNodes;
            }
        }

        public static int GetDefaultNumberOfNodesForClass(MonsterClass monsterClass)
        {
            switch (monsterClass & MonsterClass.NO_FLAVOR)
            {
                case MonsterClass.INFILTRATOR:
                    return defaultInfiltratorNodes;
                case MonsterClass.ENFORCER:
                    return defaultEnforcerNodes;
                case MonsterClass.EXTERMINATOR:
                case MonsterClass.BEHEMOTH:
                    return defaultExterminatorNodes;
                default: // otherwise
                    return minInfiltratorNodes;
            }
        }

        public static int GetMaxNumberOfNodesForClass(MonsterClass monsterClass)
        {
            switch (monsterClass & MonsterClass.NO_FLAVOR)
            {
                case MonsterClass.INFILTRATOR:
                    return maxInfiltratorNodes;
                case MonsterClass.ENFORCER:
                    return maxEnforcerNodes;
                case MonsterClass.EXTERMINATOR:
                case MonsterClass.BEHEMOTH:
                    return maxExterminatorNodes;
                default: // otherwise
                    return minInfiltratorNodes;
            }
        }

        /// <summary>
        /// Returns what class and skill profile the skill variant is targeting.
        /// </summary>
        /// <param name="upgrade"></param>
        /// <returns></returns>
        public static MonsterClass GetUpgradeClass(SkillUpgradeType upgrade)
        {
            // Relies on SkillUpgradeType being ordered in class blocks: every value below
            // INFILTRATOR_DEFENSIVE counts as classless (NONE), values from there up to
            // ENFORCER_DEFENSIVE count as INFILTRATOR, and so on, with everything from
            // BEHEMOTH_DEFENSIVE upward counting as BEHEMOTH.
            if (upgrade < SkillUpgradeType.INFILTRATOR_DEFENSIVE)
                return MonsterClass.NONE;

            if (upgrade < SkillUpgradeType.ENFORCER_DEFENSIVE)
                return MonsterClass.INFILTRATOR;

            if (upgrade < SkillUpgradeType.EXTERMINATOR_DEFENSIVE)
                return MonsterClass.ENFORCER;

            if (upgrade < SkillUpgradeType.BEHEMOTH_DEFENSIVE)
                return MonsterClass.EXTERMINATOR;

            return MonsterClass.BEHEMOTH;
        }

        #endregion

        /// <summary>
        /// Owning monster; its NodeCount drives profile selection and it receives ChangeSizeToClass
        /// when the class has to be snapped to a valid size.
        /// </summary>
        private Monster parent;

        public GrabSkill GrabSkill { get; private set; }

        public ImpersonationSkill ImpersonationSkill { get; private set; }

        public EcholocationSkill EcholocationSkill { get; private set; }

        /// <summary>
        /// Lookup from (int)SkillUpgradeType to the live skill instance; filled only through
        /// SkillProfile.AddSkill while profiles are built, and read by GetSkillByType and the save
        /// model.
        /// </summary>
        public readonly MonsterSkill[] upgradeTypeToSkill = new MonsterSkill[14];

        public SkillProfile tadpole;
        public SkillProfile infiltrator;
        public SkillProfile enforcer;
        public SkillProfile exterminator;
        public SkillProfile behemoth;

        public MonsterClassSkills()
        {
            // No profile is active until SwitchSkillProfileToClass runs, so CurrentSkillProfile
            // stays null and the skill-check members answer false.
            CurrentClass = MonsterClass.NONE;
        }

        public MonsterClassSkills Initialize(GameSystem system, Monster parent)
        {
            this.parent = parent;
            InitializeForLoad(system);

            return this;
        }

        /// <summary>
        /// The grab, impersonation and echolocation instances are created once and shared by every
        /// profile, so their state carries over when the class changes; each profile gets its own
        /// defensive and offensive skill.
        /// </summary>
        public void InitializeForLoad(GameSystem system)
        {
            // classless skills
            GrabSkill = new GrabSkill(system, parent);
            ImpersonationSkill = new ImpersonationSkill(system, parent);
            EcholocationSkill = new EcholocationSkill(system, parent);

            // infiltrator skills
            infiltrator = new SkillProfile(this, MonsterClass.INFILTRATOR)
                .SetGrab(GrabSkill)
                .SetImpersonation(ImpersonationSkill)
                .SetEcholocation(EcholocationSkill)
                .SetDefensive(new LightBendingSkill(system, parent))
                .SetOffensive(new CobwebShootingSkill(system, parent));

            // enforcer skills
            enforcer = new SkillProfile(this, MonsterClass.ENFORCER)
                .SetGrab(GrabSkill)
                .SetImpersonation(ImpersonationSkill)
                .SetEcholocation(EcholocationSkill)
                .SetDefensive(new SpikeArmorSkill(system, parent))
                .SetOffensive(new DashSkill(system, parent));

            // exterminator skills
            exterminator = new SkillProfile(this, MonsterClass.EXTERMINATOR)
                .SetGrab(GrabSkill)
                .SetImpersonation(ImpersonationSkill)
                .SetEcholocation(EcholocationSkill)
                .SetDefensive(new KeratosisSkill(system, parent))
                .SetOffensive(new TentacleVortexSkill(system, parent));

            // Behemoth reuses the exterminator profile object, so a behemoth-sized monster reports
            // EXTERMINATOR as its class and uses exterminator skills.
            behemoth = exterminator;
        }

        /// <summary>
        /// Name of the current monster class.
        /// </summary>
        public LocToken CurrentClassName { get; private set; }

        public MonsterClass CurrentClass { get; private set; }

        /// <summary>
        /// Fetches the current set of skills the parent monster has with its current size.
        /// </summary>
        public SkillProfile CurrentSkillProfile { get; private set; }

        /// <summary>
        /// Fetches the skill from the current skills.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <returns></returns>
        public T GetSkillByType<T>(SkillUpgradeType type) where T : MonsterSkill
            => (T)upgradeTypeToSkill[(int)type];


        public void UpdateFlavor(MonsterClass flavor)
        {
            // Replaces only the flavor bits and keeps the class bits; this does not switch
            // profiles or notify any skill.
            CurrentClass = (flavor & MonsterClass.FLAVOR) | (CurrentClass & MonsterClass.NO_FLAVOR);
        }

        /// <summary>
        /// Checks what profile the parent monster should be using with its current size. 
        /// </summary>
        public void SwitchSkillProfileToClass(MonsterSizeChangeMode changeMode)
        {
            // The needsSizeUpdate result is thrown away, so callers of this overload never trigger
            // ChangeSizeToClass.
            SwitchSkillProfileToClass(changeMode, out var temp);
        }

        /// <summary>
        /// Picks the profile from the node count. Counts inside a range take that range's profile.
        /// For a count in a gap, growth rounds up and needs a size update: 7 nodes growing selects
        /// enforcer, 14 selects exterminator. Any other mode rounds down instead: 7 selects
        /// infiltrator, 14 selects enforcer. A count above 20 keeps behemoth with no size update.
        /// </summary>
        public void SwitchSkillProfileToClass(MonsterSizeChangeMode changeMode, out bool needsSizeUpdate)
        {
            needsSizeUpdate = false;

            int nodeCount = parent.NodeCount;
            var currentSkillProfile = CurrentSkillProfile;
            // Recorded before CurrentSkillProfile is overwritten, so that the old profile can be
            // reset when the class changes.
            var classCheck = currentSkillProfile != null;

            // only checking for the node count exclusively
            if (nodeCount < 1)
            {
                // Zero or fewer nodes means death: no profile, class set to DEAD with the current
                // flavor kept. CurrentClassName is not updated on this path, and the old profile
                // is not reset.
                CurrentSkillProfile = null;
                CurrentClass = (CurrentClass & MonsterClass.FLAVOR) | MonsterClass.DEAD;

                return;
            }

            // Starting value that the range checks below overwrite; it stays only when the count
            // is above every range.
            CurrentSkillProfile = behemoth;

            if (nodeCount >= minInfiltratorNodes && nodeCount <= maxInfiltratorNodes)
                CurrentSkillProfile = infiltrator;
            else if (nodeCount >= minEnforcerNodes && nodeCount <= maxEnforcerNodes)
                CurrentSkillProfile = enforcer;
            else if (nodeCount >= minExterminatorNodes && nodeCount <= maxExterminatorNodes)
                CurrentSkillProfile = exterminator;

            // three possible scenarios that changes the class of the entity:
            // 1: the monster is consuming and doesn't have enough nodes to ascend to the category;
            // 2: the monster is losing nodes and doesn't have enough nodes to remain in the category;
            // 3: it's the wrong consume mode
            else if (changeMode == MonsterSizeChangeMode.GROWTH)
            {
                if (nodeCount > maxInfiltratorNodes && nodeCount < minEnforcerNodes)
                {
                    needsSizeUpdate = true;
                    CurrentSkillProfile = enforcer;
                }
                else if (nodeCount > maxEnforcerNodes && nodeCount < minExterminatorNodes)
                {
                    needsSizeUpdate = true;
                    CurrentSkillProfile = exterminator;
                }
            }
            else
            {
                if (nodeCount > maxInfiltratorNodes && nodeCount < minEnforcerNodes)
                {
                    needsSizeUpdate = true;
                    CurrentSkillProfile = infiltrator;
                }
                else if (nodeCount > maxEnforcerNodes && nodeCount < minExterminatorNodes)
                {
                    needsSizeUpdate = true;
                    CurrentSkillProfile = enforcer;
                }
            }

            // Keeps the existing flavor and takes the class bits from the chosen profile, so a
            // behemoth-sized monster gets EXTERMINATOR through the shared profile.
            CurrentClass = (CurrentClass & MonsterClass.FLAVOR) | (CurrentSkillProfile.monsterClass & MonsterClass.NO_FLAVOR);

            // Skills are reset and reclassed only when the class bits differ from the previous
            // profile's class, or when there was no previous profile. A flavor change alone does
            // not enter this block, and neither does moving between behemoth and exterminator
            // sizes.
            if (currentSkillProfile == null || (CurrentClass & MonsterClass.NO_FLAVOR) != currentSkillProfile.monsterClass)
            {
                // classCheck equals currentSkillProfile != null, so Reset runs only when an old
                // profile existed; the reset happens before ChangeClass on the new profile.
                if (classCheck) currentSkillProfile?.Reset();
                CurrentSkillProfile?.ChangeClass(CurrentClass);
                CurrentClassName = MonsterSkillDisplayedTexts.GetClassName(CurrentClass);
            }
        }

        public void DetectClassChange(MonsterSizeChangeMode changeMode, PlayerManager.NodeResource resource)
        {
            // Used when nodes change during play. If the count landed in a gap, the monster is
            // resized to fit the chosen class, with resource passed on to ChangeSizeToClass.
            SwitchSkillProfileToClass(changeMode, out var sizeChanged);

            if (sizeChanged)
                parent.ChangeSizeToClass(CurrentClass, resource);
        }

        #region Skill Check Methods

        /// <summary>
        /// This and the other checks below answer false while no profile is active, which is the
        /// case before the first switch and after death.
        /// </summary>
        public bool IsSkillDamaging
        {
            get
            {
                if (CurrentSkillProfile == null)
                    return false;

                return CurrentSkillProfile.IsSkillDamaging;
            }
        }
        
        public void OnBodyCollision(Body a, Body b)
        {
            CurrentSkillProfile?.OnBodyCollision(a, b);
        }

        public void OnWallCollision(Body nodeBody, WallCollision wc)
        {
            CurrentSkillProfile?.OnWallCollision(nodeBody, wc);
        }

        /// <summary>
        /// Asks the shared GrabSkill directly rather than the current profile, so it still answers
        /// while no profile is active.
        /// </summary>
        public bool IsHeld(Engine.GameObject userData)
        {
            if (GrabSkill == null)
                return false;

            return GrabSkill.IsHeld(userData);
        }

        public bool MustPreventSizeReduction
        {
            get
            {
                if (CurrentSkillProfile == null)
                    return false;

                return CurrentSkillProfile.MustPreventSizeReduction;
            }
        }

        public bool CanUseSkill
        {
            get
            {
                if (CurrentSkillProfile == null)
                    return false;

                return CurrentSkillProfile.CanUseSkill;
            }
        }

        public bool CanUseNormalMovement
        {
            get
            {
                if (CurrentSkillProfile == null)
                    return false;

                return CurrentSkillProfile.CanUseNormalMovement;
            }
        }

        public bool IsBodyManipulatedBySkill(Body b)
        {
            if (CurrentSkillProfile == null)
                return false;

            return CurrentSkillProfile.IsBodyManipulatedBySkill(b);
        }

        public void OnHurt()
        {
            CurrentSkillProfile?.OnHurt();
        }

        /// <summary>
        /// Falls back to the given root node when there is no grab skill or it has no eating node.
        /// </summary>
        public MonsterNode GetEatingNode(MonsterNode root)
        {
            if (GrabSkill == null || GrabSkill.EatingNode == null)
                return root;

            return GrabSkill.EatingNode;
        }

        public void RemoveBowelAttachments()
        {
            GrabSkill?.RemoveAllBowels();
        }

        public void UpdateBowelAttachments()
        {
            GrabSkill?.UpdateBowels();
        }

        #endregion

        #region Skill Pipeline Methods

        /// <summary>
        /// Per-frame entry point; without an active profile, no skill updates, including the shared
        /// grab skill.
        /// </summary>
        public void Update(Controller controller)
        {
            CurrentSkillProfile?.Update(controller);
        }

        public void DrawBowels(Graphics.BatchManager batches)
        {
            GrabSkill?.DrawBowels(batches);
        }

        public void Draw(Controller controller, Graphics.BatchManager batches)
        {
            CurrentSkillProfile?.Draw(controller, batches);
        }

        public void DrawUI(Controller controller, Graphics.BatchManager batches)
        {
            CurrentSkillProfile?.DrawUI(controller, batches);
        }

        #endregion

        #region Skill Profile

        /// <summary>
        /// Bundles one class's skills. Every method forwards to the skills in a fixed order: grab,
        /// offensive, defensive, impersonation, echolocation. Collision and hurt events reach only
        /// the offensive and defensive skills.
        /// </summary>
        public class SkillProfile
        {
            public MonsterClass monsterClass;

            #region Skill References

            public MonsterSkill Offensive => offensive;

            public MonsterSkill Defensive => defensive;

            public ImpersonationSkill Impersonation => impersonation;

            public EcholocationSkill Echolocation => echolocation;

            private GrabSkill grab;

            private MonsterSkill defensive;
            private MonsterSkill offensive;
            private ImpersonationSkill impersonation;
            private EcholocationSkill echolocation;

            #endregion

            /// <summary>
            /// Owner whose upgradeTypeToSkill table each setter registers its skill into.
            /// </summary>
            private readonly MonsterClassSkills parentSkills;

            public SkillProfile(MonsterClassSkills parentSkills, MonsterClass monsterClass)
            {
                this.monsterClass = monsterClass;
                this.parentSkills = parentSkills;
            }

            #region Skill Setters 

            public SkillProfile SetGrab(GrabSkill skill)
            {
                grab = skill;
                AddSkill(skill);
                return this;
            }

            public SkillProfile SetDefensive(MonsterSkill skill)
            {
                defensive = skill;
                AddSkill(skill);
                return this;
            }

            public SkillProfile SetOffensive(MonsterSkill skill)
            {
                offensive = skill;
                AddSkill(skill);
                return this;
            }

            public SkillProfile SetImpersonation(ImpersonationSkill skill)
            {
                impersonation = skill;
                AddSkill(skill);
                return this;
            }

            public SkillProfile SetEcholocation(EcholocationSkill skill)
            {
                echolocation = skill;
                AddSkill(skill);
                return this;
            }

            private void AddSkill(MonsterSkill skill)
            {
                // The first skill registered for an upgrade type wins. The shared skills are set
                // on the infiltrator profile first, so their slots hold those instances; later
                // profiles passing the same instances change nothing.
                if (parentSkills.upgradeTypeToSkill[(int)skill.upgradeType] == null)
                    parentSkills.upgradeTypeToSkill[(int)skill.upgradeType] = skill;
            }

            #endregion

            #region Method Pipes

            public void OnBodyCollision(Body a, Body b)
            {
                offensive.OnBodyCollision(a, b);
                defensive.OnBodyCollision(a, b);
            }

            public void OnWallCollision(Body nodeBody, WallCollision wc)
            {
                offensive.OnWallCollision(nodeBody, wc);
                defensive.OnWallCollision(nodeBody, wc);
            }

            /// <summary>
            /// Resets all five skills, including the shared ones, so leaving a class also clears
            /// grab, impersonation and echolocation state.
            /// </summary>
            public void Reset()
            {
                grab.Reset();
                offensive.Reset();
                defensive.Reset();
                impersonation.Reset();
                echolocation.Reset();
            }

            public void OnHurt()
            {
                offensive.OnHurt();
                defensive.OnHurt();
            }

            #endregion

            #region Info Checks

            /// <summary>
            /// Uses the non-short-circuit | so every skill's property is read, even after one
            /// already returned true; the result is true if any of them is.
            /// </summary>
            public bool MustPreventSizeReduction => grab.MustPreventSizeReduction
                                                    | offensive.MustPreventSizeReduction
                                                    | defensive.MustPreventSizeReduction;

            public bool IsSkillDamaging => offensive.IsDamaging
                                           | defensive.IsDamaging;

            public bool CanUseSkill => offensive.CanUseSkill
                                       | defensive.CanUseSkill;

            public bool CanUseNormalMovement => offensive.CanUseNormalMovement
                                                | defensive.CanUseNormalMovement;

            public bool IsBodyManipulatedBySkill(Body b) => grab.IsBodyManipulatedBySkill(b)
                                                             | offensive.IsBodyManipulatedBySkill(b)
                                                             | defensive.IsBodyManipulatedBySkill(b);

            #endregion

            #region Pipeline Methods

            /// <summary>
            /// Only grab, offensive and defensive are told about the new class; impersonation and
            /// echolocation are not.
            /// </summary>
            public void ChangeClass(MonsterClass monsterClass)
            {
                grab.ChangeClass(monsterClass);
                offensive.ChangeClass(monsterClass);
                defensive.ChangeClass(monsterClass);
            }

            public void Update(Controller controller)
            {

                // The locals default to false, so with a null controller every skill still updates
                // but sees no input.
                bool grabUse = false;
                bool grabHold = false;
                bool offensive = false;
                bool defensive = false;
                bool utility = false;
                bool impersonate = false;

                if (controller != null)
                {
                    grabUse = controller.interaction;
                    grabHold = controller.interactionTrigger;
                    offensive = controller.offensiveAction;
                    defensive = controller.defensiveAction;
                    utility = controller.utilityAction;
                    impersonate = controller.impersonation;
                }

                // Only grab receives a second input flag; the other skills always get false for
                // it. The locals shadow the offensive and defensive fields, which is why the
                // fields are reached through this.
                grab.Update(controller, grabUse, grabHold);
                this.offensive.Update(controller, offensive, false);
                this.defensive.Update(controller, defensive, false);
                impersonation.Update(controller, impersonate, false);
                echolocation.Update(controller, utility, false);

            }

            public void Draw(Controller controller, Graphics.BatchManager batches)
            {
                grab.Draw(controller, batches);
                offensive.Draw(controller, batches);
                defensive.Draw(controller, batches);
                impersonation.Draw(controller, batches);
                echolocation.Draw(controller, batches);
            }

            public void DrawUI(Controller controller, Graphics.BatchManager batches)
            {
                grab.DrawUI(controller, batches);
                offensive.DrawUI(controller, batches);
                defensive.DrawUI(controller, batches);
                impersonation.DrawUI(controller, batches);
                echolocation.DrawUI(controller, batches);
            }

            #endregion

        }

        #endregion

        #region Save Data

        /// <summary>
        /// Save model. CurrentClass and parent bind at PRE_INIT, and OnSave and OnLoad carry the
        /// three defensive skills' state explicitly.
        /// </summary>
        public class Data : DataModel<MonsterClassSkills>
        {
            //BindMode.PRE_INIT means data itself is finished, but objects that had it shouldn't be created
            //Take care of these objects in the loading method of these classes

            [BindData(DataBindMode.PRE_INIT, recordTypeId: LevelObjectSaveMode.ANY, priority: 74)]
            public MonsterClass CurrentClass;

            /// <summary>
            /// Priority 75 is higher than the 74 used for CurrentClass.
            /// </summary>
            [BindData(DataBindMode.PRE_INIT, recordTypeId: LevelObjectSaveMode.ANY, priority: 75)]
            public Ref parent;
            //MonsterClassSkills does not get initialized until OnPreInitDataBind is called, so make sure to initialize Monster first

            public SpikeArmorSkill.SpikeArmorSkillData spikeArmorData;
            public LightBendingSkill.LightBendingSkillData lightBendingData;
            public KeratosisSkill.KeratosisSkillData keratosisData;

            /// <summary>
            /// The three skills are fetched by upgrade type through upgradeTypeToSkill, so that
            /// table must already hold those instances; the cast in GetSkillByType throws if a slot
            /// holds a different skill type.
            /// </summary>
            public override void OnSave(DataInstances instances, MonsterClassSkills skills)
            {
                SaveData(instances, skills);
                spikeArmorData = skills.GetSkillByType<SpikeArmorSkill>(SkillUpgradeType.ENFORCER_DEFENSIVE).Save(instances);
                lightBendingData = skills.GetSkillByType<LightBendingSkill>(SkillUpgradeType.INFILTRATOR_DEFENSIVE).Save(instances);
                keratosisData = skills.GetSkillByType<KeratosisSkill>(SkillUpgradeType.EXTERMINATOR_DEFENSIVE).Save(instances);
            }

            /// <summary>
            /// LoadData runs first, and then each defensive skill restores its state from the saved
            /// struct, passed by ref.
            /// </summary>
            public override void OnLoad(DataInstances instances, GameSystem game, MonsterClassSkills skills)
            {
                LoadData(instances, game, skills);
                skills.GetSkillByType<SpikeArmorSkill>(SkillUpgradeType.ENFORCER_DEFENSIVE).Load(instances, ref spikeArmorData);
                skills.GetSkillByType<LightBendingSkill>(SkillUpgradeType.INFILTRATOR_DEFENSIVE).Load(instances, ref lightBendingData);
                skills.GetSkillByType<KeratosisSkill>(SkillUpgradeType.EXTERMINATOR_DEFENSIVE).Load(instances, ref keratosisData);
            }
        }

        #endregion

    }
}

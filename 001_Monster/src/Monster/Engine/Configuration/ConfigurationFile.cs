/*
 * Holds every user setting as a ConfigurationField and registers each public field by reflection
 * under a snake_case key. The fields are persisted as a JSON string dictionary in the platform's
 * CONFIG storage. The constructor builds all fields with their defaults and only then calls
 * ReflectOnFields, which reads the field values. Load parses the stored text and feeds each known
 * key to that field's FromString. Apply commits every field, writes cfgVersion plus the
 * non-default or always-saved fields, and raises OnKeyBindingsChanged when a key binding was among
 * the changes. GetSetting, SetSetting and ListSettings give string access by key, and OnChange
 * recomputes IsUnsaved from the fields.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Monster.Engine.Input;
using Monster.Graphics;
using PlatformAPI;

namespace Monster.Engine.Configuration
{
    // User-accessible engine configuration, managed as standalone file.
    public class ConfigurationFile
    {
        // Please increment this any time a change to the config format requires a profile reset.
        public static string configurationFileVersion = "1";

        /// <summary>
        /// Item name, inside StorageCategory.CONFIG, that Load reads and Apply writes.
        /// </summary>
        private const string settingsItemName = "settings";
        /// <summary>
        /// Matches a lowercase letter followed by a capital, e.g. the "rS" in
        /// "controllerSmoothing", giving the key controller_smoothing. Only a
        /// lowercase-then-capital pair is split.
        /// </summary>
        private static readonly Regex capitalLetterRegex = new Regex("([a-z])([A-Z])", RegexOptions.Compiled);

        /// <summary>
        /// Raised at the end of a successful Apply when at least one KeyBindingField had changed;
        /// Load never raises it.
        /// </summary>
        public event OnKeyBindingsChanged OnKeyBindingsChanged;

        public readonly ConfigurationField<bool> showCredits;

        // Graphics block.
        public readonly DisplayResolutionField videoResolution;
        public readonly ConfigurationField<bool> videoVsync;
        public readonly ConfigurationField<bool> videoFullscreen;
        /// <summary>
        /// Defaults to true only when running on macOS.
        /// </summary>
        public readonly ConfigurationField<bool> videoIsFullscreenHw;
        
        // Audio block.
        public readonly ConfigurationField<bool> audioDecompressOnLoad;
        /// <summary>
        /// Volume percentages as whole numbers; Load converts the older fractional form, e.g. 0.5
        /// becomes 50.
        /// </summary>
        public readonly ConfigurationField<int> audioSoundVolume;
        public readonly ConfigurationField<int> audioMusicVolume;

        // Gameplay block.
        public readonly ConfigurationField<bool> gameplayIsHudEnabled;
        public readonly ConfigurationField<bool> gameplayAlternativeLayout;

        // Purchase block: written only by the purchase screen from the store's answer; SetSetting
        // refuses it.
        public readonly ConfigurationField<bool> gamePurchased;

        /// <summary>
        /// Marks the game as counted unlocked without a stored purchase; the activity's OnResume then rechecks the store.
        /// </summary>
        public bool IsGameUnlocked { get; set; }

        // System block.
        public readonly ConfigurationField<bool> systemAltEnterFullscreenToggle;
        /// <summary>
        /// Defaults to true only on Windows. Like every field built with isDefaultValueSaved =
        /// false, it is written to the file only when it differs from its default.
        /// </summary>
        public readonly ConfigurationField<bool> systemWindowedOnFocusLost;

        // Debug block
        public readonly ConfigurationField<bool> debugTentacleRange;
        public readonly ConfigurationField<bool> debugActiveShooter;
        public readonly ConfigurationField<bool> debugHotkeysEnabled;
        public readonly ConfigurationField<bool> debugLightsEnabled;
        public readonly ConfigurationField<bool> debugLightLayerEnabled;
        public readonly ConfigurationField<bool> debugParallaxEnabled;
        public readonly ConfigurationField<bool> debugEternalFogEnabled;
        public readonly ConfigurationField<bool> debugFogEnabled;
        public readonly ConfigurationField<bool> debugLevelLayersEnabled;

        // Localization block.
        public readonly ConfigurationField<string> language;

        // Controls block.
        public readonly ConfigurationField<int> controllerVibration;
        public readonly ConfigurationField<int> controllerSmoothing;
        public readonly ConfigurationField<int> controllerVendor;

        // Keyboard
        public readonly KeyBindingField consoleHotkey;

        // Monster KBM
        public readonly KeyBindingField controlsKbMonsterMove;
        public readonly KeyBindingField controlsKbMonsterLook;
        public readonly KeyBindingField controlsKbMonsterGrabTentacle;
        public readonly KeyBindingField controlsKbMonsterRoar;
        public readonly KeyBindingField controlsKbMonsterOffensive;
        public readonly KeyBindingField controlsKbMonsterDefensive;
        public readonly KeyBindingField controlsKbMonsterInteract;
        public readonly KeyBindingField controlsKbMonsterImpersonation;

        // Monster XBox
        public readonly KeyBindingField controlsGamepadMonsterMove;
        public readonly KeyBindingField controlsGamepadMonsterLook;
        public readonly KeyBindingField controlsGamepadMonsterTentacle;
        public readonly KeyBindingField controlsGamepadMonsterGrab;
        public readonly KeyBindingField controlsGamepadMonsterRoar;
        public readonly KeyBindingField controlsGamepadMonsterOffensive;
        public readonly KeyBindingField controlsGamepadMonsterDefensive;
        public readonly KeyBindingField controlsGamepadMonsterInteract;
        public readonly KeyBindingField controlsGamepadMonsterImpersonation;

        // Human KBM
        public readonly KeyBindingField controlsKbHumanMoveLeft;
        public readonly KeyBindingField controlsKbHumanMoveRight;
        public readonly KeyBindingField controlsKbHumanMoveUp;
        public readonly KeyBindingField controlsKbHumanMoveDown;
        public readonly KeyBindingField controlsKbHumanLook;
        public readonly KeyBindingField controlsKbHumanRun;
        public readonly KeyBindingField controlsKbHumanInteract;
        public readonly KeyBindingField controlsKbHumanUtility;
        public readonly KeyBindingField controlsKbHumanOffensive;
        public readonly KeyBindingField controlsKbHumanDefensive;
        public readonly KeyBindingField controlsKbHumanEndImpersonation;

        // Human XBox
        public readonly KeyBindingField controlsGamepadHumanMoveClimb;
        public readonly KeyBindingField controlsGamepadHumanLook;
        public readonly KeyBindingField controlsGamepadHumanRun;
        public readonly KeyBindingField controlsGamepadHumanInteract;
        public readonly KeyBindingField controlsGamepadHumanUtility;
        public readonly KeyBindingField controlsGamepadHumanOffensive;
        public readonly KeyBindingField controlsGamepadHumanDefensive;
        public readonly KeyBindingField controlsGamepadHumanEndImpersonation;

        /// <summary>
        /// Every registered field, keyed by its snake_case name. This is the only collection that
        /// Load, Apply, Discard, OnChange and the string accessors work on, so a setting missing
        /// here is never saved or loaded.
        /// </summary>
        private readonly Dictionary<string, ConfigurationField> fieldsToSave = new Dictionary<string, ConfigurationField>();
        private readonly EngineSystem engine;
        /// <summary>
        /// Platform storage taken from engine.platform at construction.
        /// </summary>
        private readonly Storage storage;

        /// <summary>
        /// True while at least one field reports IsChanged, as recomputed by OnChange; a successful
        /// Apply and Discard set it back to false.
        /// </summary>
        public bool IsUnsaved { get; private set; }

        /// <summary>
        /// Load sets this while values are copied in from the file and clears it again in its
        /// finally block, even if parsing fails.
        /// </summary>
        public bool supressEvents;

        public ConfigurationFile(EngineSystem engine)
        {
            this.engine = engine;
            this.storage = engine.platform.Storage;
            
            // Fields with isDefaultValueSaved = false are left out of the saved file while they
            // hold their default, e.g. showCredits is written only once it becomes true.
            this.showCredits = new ConfigurationField<bool>(this, false) { isDefaultValueSaved = false };

            this.audioDecompressOnLoad = new ConfigurationField<bool>(this, false);
            this.audioSoundVolume = new ConfigurationField<int>(this, 100);
            this.audioMusicVolume = new ConfigurationField<int>(this, 100);

            this.videoResolution = new DisplayResolutionField(this, DisplayResolution.desktop);
            this.videoFullscreen = new ConfigurationField<bool>(this, true);
            // Platform-dependent defaults are resolved once here, at construction.
            this.videoIsFullscreenHw = new ConfigurationField<bool>(this, RuntimeInformation.IsOSPlatform(OSPlatform.OSX));
            this.videoVsync = new ConfigurationField<bool>(this, true);

            this.gameplayIsHudEnabled = new ConfigurationField<bool>(this, true);
            this.gameplayAlternativeLayout = new ConfigurationField<bool>(this, false) { isDefaultValueSaved = false };
            this.gamePurchased = new ConfigurationField<bool>(this, false) { isDefaultValueSaved = false };

            this.systemAltEnterFullscreenToggle = new ConfigurationField<bool>(this, true) { isDefaultValueSaved = false };
            this.systemWindowedOnFocusLost = new ConfigurationField<bool>(this, RuntimeInformation.IsOSPlatform(OSPlatform.Windows)) { isDefaultValueSaved = false };

            this.controllerVendor = new ConfigurationField<int>(this, -1);
            // The default language comes from platform detection, converted to the localization
            // string form.
            this.language = new ConfigurationField<string>(this, Localization.PlatformLanguageToString((LocalizationLanguage)engine.platform.DetectLanguage()));

            this.debugHotkeysEnabled = new ConfigurationField<bool>(this, false) { isDefaultValueSaved = false };
            this.debugTentacleRange = new ConfigurationField<bool>(this, false) { isDefaultValueSaved = false };
            this.debugActiveShooter = new ConfigurationField<bool>(this, false) { isDefaultValueSaved = false };
            this.debugLightsEnabled = new ConfigurationField<bool>(this, true) { isDefaultValueSaved = false };
            this.debugLightLayerEnabled = new ConfigurationField<bool>(this, true) { isDefaultValueSaved = false };
            this.debugParallaxEnabled = new ConfigurationField<bool>(this, true) { isDefaultValueSaved = false };
            this.debugEternalFogEnabled = new ConfigurationField<bool>(this, true) { isDefaultValueSaved = false };
            this.debugFogEnabled = new ConfigurationField<bool>(this, true) { isDefaultValueSaved = false };
            this.debugLevelLayersEnabled = new ConfigurationField<bool>(this, true) { isDefaultValueSaved = false };
            
            this.controllerVibration = new ConfigurationField<int>(this, 4);
            this.controllerSmoothing = new ConfigurationField<int>(this, 0);

            this.consoleHotkey = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.OemTilde));

            this.controlsKbMonsterMove = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftMouseButton));
            this.controlsKbMonsterLook = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.MouseMove));
            this.controlsKbMonsterGrabTentacle = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.RightMouseButton));
            this.controlsKbMonsterRoar = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftShift));
            this.controlsKbMonsterOffensive = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.E));
            this.controlsKbMonsterDefensive = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.Q));
            this.controlsKbMonsterInteract = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.Space));
            this.controlsKbMonsterImpersonation = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.Tab));

            this.controlsGamepadMonsterMove = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftStickMove));
            this.controlsGamepadMonsterLook = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.RightStickMove));
            this.controlsGamepadMonsterTentacle = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.RightStickMove));
            this.controlsGamepadMonsterGrab = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.RightTrigger));
            this.controlsGamepadMonsterRoar = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftTrigger));
            this.controlsGamepadMonsterOffensive = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.RightShoulder));
            this.controlsGamepadMonsterDefensive = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftShoulder));
            // Gamepad interact bindings use the platform-chosen execute button rather than a fixed
            // GameKeyCode.
            this.controlsGamepadMonsterInteract = new KeyBindingField(this, new KeyCombinationValue(GameInput.platformGamepadExecute));
            this.controlsGamepadMonsterImpersonation = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.PadY));

            this.controlsKbHumanMoveLeft = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.A));
            this.controlsKbHumanMoveRight = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.D));
            this.controlsKbHumanMoveUp = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.W));
            this.controlsKbHumanMoveDown = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.S));
            this.controlsKbHumanLook = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.MouseMove));
            this.controlsKbHumanRun = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftShift));
            this.controlsKbHumanInteract = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.Space));
            this.controlsKbHumanUtility = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.F));
            this.controlsKbHumanOffensive = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftMouseButton));
            this.controlsKbHumanDefensive = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.RightMouseButton));
            this.controlsKbHumanEndImpersonation = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.Tab));

            this.controlsGamepadHumanMoveClimb = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftStickMove));
            this.controlsGamepadHumanLook = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.RightStickMove));
            this.controlsGamepadHumanRun = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftTrigger));
            this.controlsGamepadHumanInteract = new KeyBindingField(this, new KeyCombinationValue(GameInput.platformGamepadExecute));
            this.controlsGamepadHumanUtility = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftShoulder));
            this.controlsGamepadHumanOffensive = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.RightTrigger));
            this.controlsGamepadHumanDefensive = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.LeftShoulder));
            this.controlsGamepadHumanEndImpersonation = new KeyBindingField(this, new KeyCombinationValue(GameKeyCode.PadY));

            // Must stay last: it reads each field's current value, so a field assigned after this
            // call would be registered as null.
            ReflectOnFields();
        }

        private void ReflectOnFields()
        {
            // GetFields with Instance | Public returns only public instance fields, so private
            // fields and properties such as IsGameUnlocked are never registered.
            var cinfo = GetType();
            var fields = cinfo.GetFields(System.Reflection.BindingFlags.Instance
                                                 | System.Reflection.BindingFlags.Public
                                                 | System.Reflection.BindingFlags.FlattenHierarchy);
            var testType = typeof(ConfigurationField);

            for (int i = 0; i < fields.Length; i++)
            {
                var fieldInfo = fields[i];
                // IsSubclassOf is false for the base type itself, so only fields declared as a
                // derived type, such as ConfigurationField<bool> or KeyBindingField, are picked
                // up.
                if (fieldInfo.FieldType.IsSubclassOf(testType))
                {
                    // Dictionary.Add throws on a duplicate key, so two field names that map to the
                    // same snake_case key would make the constructor throw.
                    fieldsToSave.Add(Underline(fieldInfo.Name), fieldInfo.GetValue(this) as ConfigurationField);
                }
            }
        }

        // audioSoundVolume -> audio_sound_volume
        private static string Underline(string name)
        {
            // Each match keeps the lowercase letter, inserts an underscore and lowercases the
            // capital.
            return capitalLetterRegex.Replace(name, match => match.Groups[1].Value + "_" + match.Groups[2].Value.ToLowerInvariant());
        }

        public void ListSettings(List<string> targetList, string search)
        {
            targetList.Clear();
            // An empty search returns every key; otherwise keys are filtered by a case-sensitive
            // substring test. search must not be null, since its Length is read.
            if (search.Length > 0)
            {
                foreach (var setting in fieldsToSave.Keys)
                {
                    if (setting.Contains(search))
                    {
                        targetList.Add(setting);
                    }
                }
            }
            else
            {
                targetList.AddRange(fieldsToSave.Keys);
            }
        }

        public string GetSetting(string setting)
        {
            // Unknown keys give null rather than an exception.
            if (fieldsToSave.TryGetValue(setting, out var field))
            {
                return field.ToString();
            }
            return null;
        }

        public bool SetSetting(string setting, string value)
        {
            // Fails for unknown keys, for gamePurchased, and when the field's FromString rejects
            // the text. Because of the && chain, FromString is never reached in the first two
            // cases.
            return fieldsToSave.TryGetValue(setting, out var field) && field != gamePurchased && field.FromString(value);
        }

        public void Load()
        {
            // When no settings item exists yet, Apply runs instead, so the file is created from
            // the defaults.
            if (storage.StorageItemExists(StorageCategory.CONFIG, settingsItemName))
            {
                try
                {
                    using var context = storage.CreateReadContext(StorageCategory.CONFIG, settingsItemName);
                    var reader = context.GetStorageReader(0, out int binaryBlobSize);
                    // The whole stored item is read as characters in one call, sized by the blob
                    // length the reader reports.
                    var text = new string(reader.ReadChars(binaryBlobSize));

                    var values = engine.JsonUtils.ReadJson<Dictionary<string, string>>(text);
                    supressEvents = true;

                    // Only the presence of cfgVersion is tested, not its value; a file without it
                    // is treated as the old format.
                    if (!values.ContainsKey("cfgVersion"))
                    {
                        // Compat for old conf, it was using float to represent % and we want int precision %.
                        if (values.ContainsKey("audio_sound_volume"))
                        {
                            // E.g. a stored "0.75" becomes "75"; the cast to int drops any
                            // fraction left after scaling.
                            values["audio_sound_volume"] = ((int) (float.Parse(values["audio_sound_volume"]) * 100)).ToString();
                        }
                        if (values.ContainsKey("audio_music_volume"))
                        {
                            values["audio_music_volume"] = ((int)(float.Parse(values["audio_music_volume"]) * 100)).ToString();
                        }
                    }

                    foreach (var value in values)
                    {
                        // Keys with no matching field, including cfgVersion itself, are skipped.
                        if (fieldsToSave.TryGetValue(value.Key, out var field))
                        {
                            field.FromString(value.Value);
                        }
                    }

                    values.Clear();
                }
                catch (Exception ex)
                {
                    // Any failure, whether from storage, JSON or float.Parse, is only logged;
                    // values copied in before the exception stay applied.
                    Out.Error(ex.Message);
                }
                finally
                {
                    supressEvents = false;
                }
            }
            else
            {
                Apply();
            }
        }

        public void Apply()
        {
            try
            {
                using var context = storage.CreateWriteContext(StorageCategory.CONFIG, settingsItemName);
                var writer = context.GetStorageWriter(0);
                bool keybindingsChanged = false;

                var values = new Dictionary<string, string>
                {
                    ["cfgVersion"] = configurationFileVersion
                };
                
                foreach (var pair in fieldsToSave)
                {
                    var field = pair.Value;
                    // IsChanged is read before field.Apply() runs on the same field.
                    if (field is KeyBindingField && field.IsChanged)
                    {
                        keybindingsChanged = true;
                    }
                    field.Apply();

                    // E.g. debugLightsEnabled defaults to true and is not saved while true, but is
                    // written once set to false; fields with isDefaultValueSaved true are always
                    // written.
                    if (field.isDefaultValueSaved || !field.IsDefault)
                    {
                        values.Add(pair.Key, field.ToString());
                    }
                }

                // The whole dictionary is written as one JSON text.
                writer.Write(engine.JsonUtils.WriteJson(values).ToCharArray());
                values.Clear();

                if (keybindingsChanged)
                {
                    // Raised only after the file has been written.
                    OnKeyBindingsChanged?.Invoke();
                }

                // Reached only when nothing above threw; on failure the error is logged and
                // IsUnsaved keeps its value.
                IsUnsaved = false;
            }
            catch (Exception ex)
            {
                Out.Error(ex.Message);
            }
        }

        public void Discard()
        {
            // Each field is told to Discard, and IsUnsaved is then cleared without rescanning.
            foreach (var field in fieldsToSave.Values)
            {
                field.Discard();
            }

            IsUnsaved = false;
        }

        /// <summary>
        /// The field argument is not used. The flag is recomputed by scanning all fields, and the
        /// scan stops at the first one that reports IsChanged.
        /// </summary>
        public void OnChange(ConfigurationField field)
        {
            IsUnsaved = false;

            foreach (var kvp in fieldsToSave)
            {
                var currentField = kvp.Value;
                if (currentField.IsChanged)
                {
                    IsUnsaved = true;
                    break;
                }
            }
        }
    }
}

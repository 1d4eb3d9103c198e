/*
 * A wall power node that a monster drains to recharge its skills. A destructible cover hides the
 * plug, and destroying the cover activates the plug body. Update runs a cycle: a discharge with
 * sparks while output falls, then a delay before the node resets to zero and closes its doors,
 * then recharging while the circuit input is on until output is 1 and the plug can be grabbed
 * again. Draw shows the charge as colored lights, a bar and doors.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.SaveState;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;
using Monster.Graphics;

namespace Monster.Gameplay.Objects
{
    public class PowerNode : GameObject, ISaveable 
    {
        private const float progressLightIntensity = 0.4f;

        private GameSystem game;
        private Chamber chamber;
        private Obstacle cover;
        private Sprite powerNode, chargingBar, fullyChargedBar, lightSprite, leftDoor, rightDoor;
        private FloatRect innerRect;
        private Vector2 position;
        /// <summary>
        /// One battery light per quarter of charge, lit in this order by Draw.
        /// </summary>
        private static readonly Vector2[] lightsOffsets = {
            new Vector2(-21, -20),
            new Vector2( 18, -20),
            new Vector2( 18,  17),
            new Vector2(-21,  17),
        };

        private SoundDescription chargeSound, electricShockSound;
        private SoundSource chargeSource;
        private TimeTracker dischargeTime, sparkTime, drainDelayTime;
        private SweepFloat doorAnimation;
        private AABB aabb;

        private SinglePointBody plugBody;
        private static Vector2 plugOffset = new Vector2(-5, 8);

        private Light[] batteryLights;
        private Light sparkLight;
        private Light progressLight;
        private static Color sparkColor = new Color(64, 255, 255);
        private static Color chargedColor = new Color(64, 255, 255);
        private static Color drainedColor = new Color(255, 0, 0);
        private static Color almostChargedColor = new Color(255, 255, 0);

        private static readonly SoundPath chargeParam = new SoundPath("battery_charge");
        /// <summary>
        /// This index is not saved, so after a load Update skips the parameter push until the next
        /// drain ends.
        /// </summary>
        private int chargeParamIndex = -1;

        private Filter battery;
        private float batteryCharge;
        private float chargingSpeed;
        private bool isDraining;
        private bool isExposed;
        
        /// <summary>
        /// Only the reference is readonly; Initialize edits its fields for reinforced nodes before
        /// the cover is built.
        /// </summary>
        private readonly ObstacleConfig coverConfig;

        private Handle<Monster> chargingMonster;
        
        /// <summary>
        /// Kept in a field so the += in InitializeCore and the -= in SetExposed use the same
        /// delegate.
        /// </summary>
        private readonly Action onDestroyHandler;
        
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0) 
        {
            var system = new PowerNodeSystem();
            system.InitializeForLoad(game);
            return system;
        }

        public override CircuitNode CircuitNode => battery;

        public override bool _Interactive_DisablesCloak => false;

        public override bool _Interactive_CanInteractWithCobweb => true;

        public override bool _Interactive_CanInteract => true;

        public PowerNode() : base(1280u) {
            onDestroyHandler = Cover_OnDestroy;
            coverConfig = new ObstacleConfig {
                spriteNormal = "Objects/power_node_cover",
                spriteDamaged = "Objects/power_node_cover_damaged",
                spriteDemolished = "Objects/power_node_cover_demolished",
                marginSizeX = 0,
            };
        }

        /// <summary>
        /// The cover must already be restored here, because InitializeCore subscribes to it. Either
        /// a destroyed cover or a saved exposed flag leads to SetExposed.
        /// </summary>
        public void InitializeForLoad(GameSystem game) {
            InitializeCore(game);

            if (cover.IsAtLeastDestroyed) isExposed = true;
            if (isExposed) {
                SetExposed();
            }
        }

        /// <summary>
        /// The cover is built before InitializeCore, which subscribes to its OnDestroy.
        /// batteryCharge starts at initOutput, so a node created with output 1 starts full.
        /// </summary>
        public PowerNode Initialize(GameSystem game, Chamber chamber, Vector2 position, float initInput, float initOutput, float chargingSpeed, bool isReinforced) {
            this.chamber = chamber;
            this.position = position;
            this.chargingSpeed = chargingSpeed;
            var size = new Vector2(32, 32);
            if(isReinforced) {
                coverConfig.marginSizeX = 8;
                coverConfig.marginIsInward = false;
                coverConfig.spriteNormal = "Objects/power_node_cover_reinforced";
                coverConfig.spriteDamaged = "Objects/power_node_cover_reinforced_damaged";
                coverConfig.spriteDemolished = "Objects/power_node_cover_reinforced_demolished";
            }
            // The 32x32 cover is centered on position, with its corner at position minus (16, 16).
            cover = new Obstacle().Initialize(game, position - size * 0.5f, (int)size.X, (int)size.Y, isReinforced?2:1, coverConfig);
            chamber.AddObject(cover);
            
            InitializeCore(game);
            battery = game.Circuit.Filter(initInput, initOutput);
            batteryCharge = initOutput;

            return this;
        }

        private void InitializeCore(GameSystem game) {
            this.game = game;

            chargeSound = game.SoundSystem.FindSoundDescription("sounds/power_node/pn_charging");
            electricShockSound = game.SoundSystem.FindSoundDescription("sounds/power_node/electric_shock");

            powerNode = game.Engine.Sprites["Objects/power_node"].Sprite;
            chargingBar = game.Engine.Sprites["Objects/power_node_charging_bar"].Sprite;
            fullyChargedBar = game.Engine.Sprites["Objects/power_node_fully_charged"].Sprite;
            lightSprite = game.Engine.Sprites["Objects/power_node_light"].Sprite;
            leftDoor = game.Engine.Sprites["Objects/power_node_door_left"].Sprite;
            rightDoor = game.Engine.Sprites["Objects/power_node_door_right"].Sprite;
            innerRect = game.Engine.Sprites["Objects/power_node_rect"].Sprite.Rect;
            cover.OnDestroy += onDestroyHandler;
            plugBody = new SinglePointBody(game.Physics, new PhysicalPoint(position + plugOffset), 16, 1) {
                collisionFlags = CollisionMask.INTERACTIVE,
                grabImportance = GrabPriority.DROP_DISCONNECT,
                userData = this
            };

            // The culling box is the node sprite plus 64 units; Draw checks it together with the
            // spark light's box.
            aabb.Update(position, powerNode.Width + 64, powerNode.Height + 64);

            drainDelayTime = new TimeTracker(game.Engine, 2);
            dischargeTime = new TimeTracker(game.Engine, 1);
            sparkTime = new TimeTracker(game.Engine, 0.05f);
            sparkLight = new Light(game, game.Lighting, position, 250f, 16f, sparkColor, false, 1.2f, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
            progressLight = new Light(game, game.Lighting, position, 256, 16f, Color.White, true, progressLightIntensity, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
            batteryLights = new Light[lightsOffsets.Length];
            doorAnimation = new SweepFloat(game.Engine, 0, 0.5f);

            // Each light is centered on its small sprite by adding half the sprite size to its
            // corner offset.
            for (int i = 0, c = batteryLights.Length; i != c; i++) {
                batteryLights[i] = new Light(game, game.Lighting, position + lightsOffsets[i] + lightSprite.Rect.size*0.5f, 0.5f * 64, 16f, sparkColor, false, 1, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
            }
            chargeSource = new SoundSource(game.SoundSystem, game.AISoundSystem);
        }

        /// <summary>
        /// A drain starts only when no monster is charging and output is exactly 1. The monster's
        /// skills are recharged immediately, while Update lowers the output over the discharge.
        /// </summary>
        public override void _Interactive_OnStartInteraction(MonsterNode node, Body own) {
            if (chargingMonster.Value == null && battery.Output == 1.0f) {
                isDraining = true;
                dischargeTime.Set();
                sparkTime.Set();
                var parent = node.parent;
                chargingMonster = new Handle<Monster>(node.parent);
                parent.SkillLevels.Recharge();
            }
        }
        
        /// <summary>
        /// The monster holds plugBody and is forced to release it once discharge finishes.
        /// </summary>
        public override Body _Interactive_OnContinueInteraction(MonsterNode node, Body own, Vector2 force, out bool forceRelease) {
            forceRelease = dischargeTime.IsFinished;
            return plugBody;
        }

        public override void _Interactive_OnStopInteraction(MonsterNode node, Body own) {
        }

        private void Cover_OnDestroy() {
            SetExposed();
        }

        /// <summary>
        /// Unsubscribes so a later destroy event cannot repeat this; isExposed lets Draw show the
        /// progress light.
        /// </summary>
        private void SetExposed() {
            plugBody.Activate();
            cover.OnDestroy -= onDestroyHandler;
            isExposed = true;
        }

		public void Update() {
            chargeSource.Update();
            if (chargeSource.IsPlaying() && chargeParamIndex != -1) {
                chargeSource.SetParameter(chargeParamIndex, batteryCharge);
            }

            // Grabbing is blocked at the start of every update and unblocked only when output
            // reaches 1 with input on, so the plug is grabbable only in that state.
            plugBody.grabImportance |= GrabPriority.CANT_GRAB;

            // Discharge stage: it runs while the timer is active and the monster handle resolves.
            // If the monster is gone, control falls through to the drain-wait stage.
            if (!dischargeTime.IsFinished && chargingMonster.Value != null) {
                var engineFrame = game.Engine.CurrentPhysicsFrame;
                // Sparks fire on physics frames divisible by 23 or 17 (17, 23, 34, 46, 51...),
                // giving an irregular rhythm.
                if (engineFrame%23 == 0 || engineFrame%17==0) {
                    game.SoundSystem.PlayOneShot(position + plugOffset, 1, electricShockSound);

                    Vector2 sparkDir = CarrionVector2Extensions.SafeNormalize(chargingMonster.Value.CurrentPosition - position - plugOffset);

                    game.AllParticles.SpawnDischarge(position + plugOffset, chargingMonster.Value.CurrentPosition, sparkDir, Vector2.Zero, 96);
                    sparkTime.Set();
                }

                // Charge follows the timer down, e.g. progress 0.25 gives 0.75. drainDelayTime
                // restarts every frame, so the delay counts from the last discharge frame.
                battery.Output = batteryCharge = 1f - dischargeTime.Progress;
                drainDelayTime.Set();
                return;
            }

            // Nothing recharges until the delay ends. Then the sound starts with its parameter at
            // 0, the doors close, charge and output drop to 0, and the handle is cleared so a new
            // drain can start.
            if (isDraining) {
                if (drainDelayTime.IsFinished) {
                    game.SoundSystem.PlayOneShot(position + plugOffset, 1, chargeSound);
                    chargeSource.PlaySoundDelayed(chargeSound, position + plugOffset, Vector2.Zero);
                    chargeParamIndex = chargeSource.GetParameterIndex(chargeParam);
                    chargeSource.SetParameter(chargeParamIndex, 0);
                    chargeSource.StartSound();
                    doorAnimation.target = 1;
                    battery.Output = batteryCharge = 0;
                    isDraining = false;
                    chargingMonster = Handle<Monster>.NULL;
                }
                return;
            }
            // Charge rises first by chargingSpeed/60 per update (speed 0.5 takes 120 updates from
            // 0 to 1), then output rises by 1/60. Math.Min makes both land exactly on 1, so the
            // equality tests hold.
            if (battery.IsInputOn) {
                if (batteryCharge < 1) {
                    batteryCharge = Math.Min(1, batteryCharge + chargingSpeed/60f);
                } else {
                    doorAnimation.target = 0;
                    float newOutput = Math.Min(1, battery.Output + 1/60f);
                    battery.Output = newOutput;
                    if (newOutput == 1) {
                        plugBody.grabImportance &= ~GrabPriority.CANT_GRAB;
                    }
                }
            }
		}

        public void Draw(BatchManager batches) {
            // Advanced before culling so the door animation keeps moving while off screen.
            doorAnimation.ProcessLinear();

            if (!game.Camera.IsVisible(sparkLight.aabb) && !game.Camera.IsVisible(aabb)) return;

            powerNode.Draw(position, Color.White);
            
            float powerModifier = 1;

            // The progress light reaches full strength at 10% charge; charge 0.05 gives 0.4 * 0.5
            // = 0.2.
            progressLight.intensity = progressLightIntensity * Math.Min(1, batteryCharge*10);

            if (!isDraining) {
                // Below full charge the color runs from red toward yellow; full charge is cyan.
                Color color = batteryCharge == 1? chargedColor : Color.Lerp(drainedColor, almostChargedColor, batteryCharge);
                // Taken before powerModifier changes, so the battery lights get 0.5.
                float intensity = powerModifier * 0.5f;
                // While output ramps after full charge, output 0.25 gives 1, 0.5 gives 2 and 0.75
                // gives 1.5, easing back toward 1.
                if (batteryCharge == 1 && battery.Output < 1) {
                    float diff = battery.Output < 0.5f? (battery.Output * 4) : MathHelper.Lerp(2, 1, 2 * (battery.Output - 0.5f));
                    powerModifier *= diff;
                    color = Color.Multiply(color, diff);
                }
                progressLight.intensity *= powerModifier;
                progressLight.color = color;
                // The count rounds up, so charge 0.3 gives ceil(1.2) = 2 of 4 lights.
                int numLights = Math.Min(lightsOffsets.Length, (int)MathF.Ceiling(batteryCharge * lightsOffsets.Length));

                for (int i = 0; i < numLights; i++) {
                    batteryLights[i].color = color;
                    batteryLights[i].intensity = intensity;
                    lightSprite.Draw(position + lightsOffsets[i], color);
                }
            }
            
            if (batteryCharge == 1) {
                fullyChargedBar.Draw(position, Color.Multiply(Color.White, powerModifier));
            } else {
                // The clip rectangle starts half a width left of position and is charge times the
                // width wide; a 20-wide bar at 0.5 shows 10.
                var size = new Vector2(chargingBar.Width*batteryCharge, chargingBar.Height);
                chargingBar.DrawClipped(position, Color.Multiply(Color.White, powerModifier), new FloatRect(position - new Vector2(chargingBar.Width*0.5f, size.Y*0.5f), size), false);
            }
            if (doorAnimation.current > 0) {
                var rect = innerRect;
                rect.position = position - rect.size * 0.5f;
                // The offset is 32 at animation 0 and 0 at 1, eased by Smooth01. The doors slide
                // vertically inside innerRect centered on position.
                var doorDistance = 32 * (1-EngineMath.Smooth01(doorAnimation.current));
                leftDoor.DrawClipped(position + new Vector2(0, doorDistance), Color.White, rect, false);
                rightDoor.DrawClipped(position + new Vector2(0, -doorDistance), Color.White, rect, false);
            }
            // Battery lights reach the lighting pass only at full charge, the progress light only
            // once exposed, and the spark light only briefly after each spark.
            if (batteryCharge == 1) {
                for (int i = 0; i < batteryLights.Length; i++) {
                    game.Lighting.DrawLight(batteryLights[i]);
                }
            }
            if (isExposed) {
                game.Lighting.DrawLight(progressLight);
            }
            if (!sparkTime.IsFinished) {
                game.Lighting.DrawLight(sparkLight);
            }
		}

#region Save
        /// <summary>
        /// Timers and door animation are recreated by InitializeCore and bound POST_INIT. The
        /// filter and cover are saved as references and are not rebuilt on load.
        /// </summary>
        public class Data : DataModel<PowerNode>
        {
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 22)] public Ref chamber;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 23)] public Vector2 position;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 25)] public Ref cover;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 26)] public Ref battery;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 28)] public float chargingSpeed;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 29)] public float batteryCharge;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 31)] public bool isDraining;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 32)] public bool isExposed;
            [BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 34)] public Ref chargingMonster;
            [BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY, 36)] public CopiedData.TimeTracker dischargeTime;
            [BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY, 37)] public CopiedData.TimeTracker sparkTime;
            [BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY, 38)] public CopiedData.TimeTracker drainDelayTime;
            [BindData(DataBindMode.POST_INIT, "", false, LevelObjectSaveMode.ANY, 39)] public CopiedData.SweepFloat doorAnimation;

            public override void OnSave(DataInstances instances, PowerNode powerNode) {
                SaveData(instances, powerNode);
            }

            public override void OnLoad(DataInstances instances, GameSystem game, PowerNode powerNode) {
                LoadData(instances, game, powerNode);
            }
        }
#endregion
	}
}

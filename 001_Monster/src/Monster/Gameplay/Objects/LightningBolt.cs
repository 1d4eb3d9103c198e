/*
 * A weather effect that builds up charge and then releases it as a series of flashes at random
 * points between two positions. Each flash tints the chamber sky; a foreground bolt also tints the
 * ambient color and draws a point light. Update runs a two-phase cycle: charge grows each frame at
 * a randomly chosen speed, and once it reaches 1 it is drained in random chunks, one per
 * dischargeCooldown. Draw fades each flash out over that cooldown. Thunder is scheduled from a
 * flash and played after a random delay, with a minimum gap between thunders. Initialize must set
 * chamber before InitializeForLoad captures the original colors.
 */
using Monster.SaveState;
using System;
using Scene = Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Physics;
using Monster.Engine;
using Microsoft.Xna.Framework;
using C = Microsoft.Xna.Framework.Color;
using Monster.Graphics;
using Monster.Common;
using Monster.Sounds;

namespace Monster.Gameplay.Objects
{
    public class LightningBolt : Engine.GameObject, ISaveable
    {
        /// <summary>
        /// Scales the per-frame charge gain: a speed of 0.02 adds 0.005 per frame, so the charge
        /// reaches 1 after 200 frames.
        /// </summary>
        const float chargingSpeedMultiplier = 0.25f;

        GameSystem game;
        Scene.Chamber chamber;
        bool isBackground;

        //Charging related stuff
        float currentCharge;
        /// <summary>
        /// Picked anew by BeginLightning at the start of each charging cycle.
        /// </summary>
        float currentChargingSpeed;

        //Discharging related stuff
        float dischargeIntensity;
        bool isDischarging;
        /// <summary>
        /// Prevents a second thunder from being scheduled while one is still waiting for its delay.
        /// </summary>
        bool thunderScheduled;
        Vector2 thunderPosition;
        /// <summary>
        /// The flash spacing is 0.1 seconds and the minimum gap between thunders is 5 seconds; the
        /// thunder delay is set randomly on each use.
        /// </summary>
        TimeTracker dischargeCooldown;
        TimeTracker soundCooldown;
        TimeTracker thunderDelay;
        SoundDescription thunder;


        Vector2 positionA, positionB;
        float chargingSpeedA, chargingSpeedB;
        float singleDischargeA, singleDischargeB;
        Light light;

        /// <summary>
        /// Captured at load so the chamber's colors can be restored after each discharge cycle.
        /// </summary>
        Color lightColor, originalSkyColor, originalAmbientColor;

        public LightningBolt() { }
        
        public override Scene.ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var result = new LightningBoltSystem();
            result.InitializeForLoad(game);
            return result;
        }

        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;

            isDischarging = false;
            // BeginLightning draws from game.Random, so game must be assigned first.
            BeginLightning();

            light = new Light(game, game.Lighting, Vector2.Zero, 500, 32, lightColor, false, 1, 4, LightCreateMode.DONT_UPDATE_MESH_ON_INIT);
            dischargeCooldown = new TimeTracker(game.Engine, 0.1f);
            soundCooldown = new TimeTracker(game.Engine, 5);
            thunderDelay = new TimeTracker(game.Engine, 1);
            thunder = game.SoundSystem.FindSoundDescription("sounds/weather/thunder");
            
            originalSkyColor = chamber.skyColor;
            // Background bolts never change the ambient color, so they only keep the sky color.
            if (!isBackground)
                originalAmbientColor = chamber.ambientColor;

        }
        

        public LightningBolt Initialize(GameSystem game, Scene.Chamber chamber, Vector2 positionA, Vector2 positionB, float chargingSpeedA, float chargingSpeedB, float singleDischargeA, 
                                         float singleDischargeB, Color lightColor, bool isBackground)
        {
            this.positionA = positionA;
            this.positionB = positionB;
            this.singleDischargeA = singleDischargeA;
            this.singleDischargeB = singleDischargeB;
            this.chargingSpeedA = chargingSpeedA;
            this.chargingSpeedB = chargingSpeedB;
            this.lightColor = lightColor;
            this.isBackground = isBackground;
            this.chamber = chamber;
            InitializeForLoad(game);

            return this;
        }

        public void Update()
        {
            if (!isDischarging)
            {
                currentCharge += currentChargingSpeed * chargingSpeedMultiplier;
                if(currentCharge >= 1)
                {
                    isDischarging = true;
                }
            }
            else if (dischargeCooldown.IsFinished)
            {
                // When the charge is used up, the colors are restored and a new charging cycle
                // begins. The rest of this branch still runs, with the chunk clamped by the zero
                // charge, and it restarts the cooldown.
                if(currentCharge <= 0)
                {//Termina la scarica
                    chamber.skyColor = originalSkyColor;
                    if (!isBackground)
                        chamber.ambientColor = originalAmbientColor;

                    BeginLightning();
                  
                    isDischarging = false;
                }
                
                // The chunk drained is random but never more than what remains: a charge of 0.3
                // against a roll of 0.5 drains 0.3.
                float chargeToLeech = Math.Min(currentCharge, game.Random.NextFloatRange(singleDischargeA, singleDischargeB));
                Vector2 position = Vector2.Lerp(positionA, positionB, game.Random.NextFloat());

                if(!isBackground)
                    light.Position = position;

                // Thunder is scheduled only if the 5-second gap has passed and none is pending. It
                // waits 0.5 to 2 seconds and sounds at this flash's position.
                if(soundCooldown.IsFinished && !thunderScheduled)
                {
                    thunderScheduled = true;
                    thunderPosition = position;
                    thunderDelay.Set(game.Random.NextFloatRange(0.5f, 2));
                }

                // Stored as the brightness of this flash, which Draw fades out over the cooldown.
                dischargeIntensity = chargeToLeech;
                currentCharge -= chargeToLeech;
                dischargeCooldown.Set();
            }

            // Runs in both phases, so a pending thunder plays even after the cycle has returned to
            // charging.
            if(thunderScheduled && thunderDelay.IsFinished)
            {
                game.SoundSystem.PlayOneShot(thunderPosition, 1, thunder);
                soundCooldown.Set();
                thunderScheduled = false;
            }

        }

        void BeginLightning()
        {
            currentCharge = 0;
            // Resets the charge to zero and picks this cycle's charging speed from the range
            // between chargingSpeedA and chargingSpeedB.
            currentChargingSpeed = game.Random.NextFloatRange(chargingSpeedA, chargingSpeedB);
        }

        public void Draw(BatchManager batches)
        {
            if (!dischargeCooldown.IsFinished)
            {
                // The flash fades linearly over the cooldown: a discharge of 0.4 at half progress
                // gives 0.2. The point light uses 1.4 times that value.
                float intensity = (1 - dischargeCooldown.Progress) * dischargeIntensity;
                game.Camera.CurrentChamber.AddSkyColor(lightColor, intensity);
                if (!isBackground)
                {
                    game.Camera.CurrentChamber.AddAmbientColor(lightColor, intensity);
                    light.intensity = intensity * 1.4f;
                    game.Lighting.DrawLight(light);
                }
            }
        }
        

    

        /// <summary>
        /// Save model holding the bolt's configuration and a reference to its chamber. The charge
        /// and timer state are not among its fields.
        /// </summary>
        public class Data : DataModel<LightningBolt>
        {
            [BindData(DataBindMode.PRE_INIT, inValue: 22)]
            public Ref chamber;
            
            [BindData(DataBindMode.PRE_INIT, inValue: 23)]
            public Vector2 positionA;

            [BindData(DataBindMode.PRE_INIT, inValue: 24)]
            public Vector2 positionB;
            
            [BindData(DataBindMode.PRE_INIT, inValue: 25)]
            public float chargingSpeedA;

            [BindData(DataBindMode.PRE_INIT, inValue: 26)]
            public float chargingSpeedB;

            [BindData(DataBindMode.PRE_INIT, inValue: 27)]
            public float singleDischargeA;

            [BindData(DataBindMode.PRE_INIT, inValue: 28)]
            public float singleDischargeB;

            [BindData(DataBindMode.PRE_INIT, inValue: 29)]
            public C lightColor;

            [BindData(DataBindMode.PRE_INIT, inValue: 30)]
            public bool isBackground;
            
            public override void OnSave(DataInstances instances, LightningBolt entity) => SaveData(instances, entity);
            public override void OnLoad(DataInstances instances, GameSystem game, LightningBolt entity) => LoadData(instances, game, entity);
        }
    }
}

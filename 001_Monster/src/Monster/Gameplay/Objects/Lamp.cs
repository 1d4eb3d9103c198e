/*
 * A gameplay lamp that is either hung from a simulated verlet cord or fixed in place, and that
 * lights the scene while its circuit state is on. Initialize records the setup, builds the cord
 * for hanging lamps and then calls InitializeForLoad, which creates the light, physics body,
 * joint, sounds and halo. Saved data can also call InitializeForLoad on its own, with fields
 * filled in by the nested Data model. Each frame, Update advances the cord, detaches it after a
 * hard yank, times the flicker and feeds an intensity to the halo. The draw methods then read the
 * flickerMultiplier, haloPosition and cut-off timer that Update leaves behind. A collision above a
 * speed threshold, or machine-gun damage, destroys the lamp and switches it to a random broken
 * sprite.
 */
using System;
using Monster.Engine;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Physics.Constraints;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Gameplay.Objects.Components;
using Monster.Gameplay.Logic;
using Monster.Gameplay.Logic.Nodes;
using Monster.Graphics;
using MC = Monster.Common;
using Monster.Sounds;
using Monster.SaveState;
using static Microsoft.Xna.Framework.MathHelper;
using static Microsoft.Xna.Framework.Color;
using static Microsoft.Xna.Framework.Vector2;
using Vector2 = Microsoft.Xna.Framework.Vector2;
using Color = Microsoft.Xna.Framework.Color;

namespace Monster.Gameplay.Objects
{
    public class Lamp : GameObject, ISaveable
    {
        /// <summary>
        /// Fraction of the cut-off timer's progress during which the detach flash and halo ramp are
        /// shown; it is also the upper bound of the random factor for the long flicker interval.
        /// </summary>
        const float cutOffEffectProgress = 0.2f;
        /// <summary>
        /// How far the next flicker dims the lamp: flickerMultiplier becomes 1 minus this, so 0.2
        /// gives 80% brightness.
        /// </summary>
        float nextFlickerDepth = 0.2f;
        /// <summary>
        /// Number of remaining Update calls the current dim lasts; it is set to 2 when a flicker
        /// starts.
        /// </summary>
        int flickerCounter;
        /// <summary>
        /// Reset to 1 on every Update and read by the draw methods, so a dim only shows while
        /// flickerCounter runs.
        /// </summary>
        float flickerMultiplier = 1;
        string spriteName;

        readonly CollisionEvent onCollisionEventHandler;
        readonly WallCollisionEvent onWallCollisionEventHandler;

        GameSystem game;
        Vector2 hookPosition;
        Vector2 position;
        State state;
        Light light;
        Sprite cordSprite;
        SpriteCollection lampSprites;
        /// <summary>
        /// Sprite indices in lampSprites: 0 is the intact lamp and 1 is the illumination overlay.
        /// Indices from brokenSpriteStart up to Count are the broken variants.
        /// </summary>
        const int normalSprite = 0;
        const int illuminationSprite = 1, brokenSpriteStart = 2;
        LightHalo halo;
        /// <summary>
        /// Written by Draw or DrawLevelBackground and read by the next Update and DrawAdditive, so
        /// the halo trails the drawn lamp by one frame.
        /// </summary>
        Vector2 haloPosition = Zero;

        /// <summary>
        /// Frames left before the collision changes made while the lamp is held are undone;
        /// _Holdable_Hold sets it to 60.
        /// </summary>
        int holdCounter;
        int brokenSprite;

        /// <summary>
        /// Created in the constructor so that Initialize and the save data can set its position
        /// before InitializeForLoad builds the body on it.
        /// </summary>
        public readonly PhysicalPoint lampPoint;
        SinglePointBody lamp;
        DistanceJoint cordJoint;
        VerletObject cord;


        SoundDescription destructionSound;
        SoundDescription cablePullSound;
        ImpactSound impactSound; 


        /// <summary>
        /// Started when the cord detaches; its Progress drives the spark bursts, the halo ramp and
        /// the flash colors.
        /// </summary>
        MC.TimeTracker cordCutOffEffect;
        bool isHanging;
        bool isDestroyed;
        
        /// <summary>Describes if the cord has been cut recently. CAUTION: if the lamp is static, this parameter is almost useless</summary>
        bool isCordCutOff;


        Color color;
        float intensity;
        float radius;
        /// <summary>
        /// Reciprocal of the configured flickering, or 0 when flicker is off. It multiplies the
        /// long flicker interval: flickering 2 gives 0.5, so the interval is 0.05 to 0.1.
        /// </summary>
        float invFlickering;
        float bleeding;
        bool isCastingShadows;

        /// <summary>
        /// Passed to the DistanceJoint constructor and then overwritten with the joint's Distance.
        /// The save data stores this value, so a reload passes the same distance back.
        /// </summary>
        float cordJointDistance = -1;

        /// <summary>
        /// Engine time at which the next flicker starts; InitializeForLoad schedules it when
        /// flickering is enabled.
        /// </summary>
        double nextFlicker = -922337203685.4775;

        static VerletObjectSettings cordSettings;
        /// <summary>
        /// Shared cord settings, passed by ref to every lamp cord: the defaults, with weight spread
        /// evenly and catenary turned off.
        /// </summary>
        static Lamp()
        {
            cordSettings = VerletObjectSettings.defaultSettings;
            cordSettings.isWeightEquallyDistributed = true;
            cordSettings.isCatenary = false;
        }

        /// <summary>
        /// The collision handlers are cached in readonly fields so the same delegate instances are
        /// subscribed to the body.
        /// </summary>
        public Lamp() : base(1027)
        {
            onCollisionEventHandler = Lamp_OnCollision;
            onWallCollisionEventHandler = Lamp_OnWallCollision;
            lampPoint = new PhysicalPoint(Zero, 1, 0.999f, 1);
        }
        public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
        {
            var result = new LampSystem();
            result.InitializeForLoad(game);
            return result;
        }

        /// <summary>
        /// Exposes the circuit state that switches the lamp, so the circuit can drive it.
        /// </summary>
        public override CircuitNode CircuitNode => state;

        public AABB AABB => lamp.AABB;

        public bool IsCordCutOff => isCordCutOff;

        //Hurtable implementation

        public override bool _Hurtable_IsStunned => isDestroyed;
        /// <summary>
        /// Stunned and dead both simply mirror the destroyed flag.
        /// </summary>
        public override bool _Hurtable_IsDead => isDestroyed;

        public override bool _Holdable_DisablesCloak => false;
        
        /// <summary>
        /// Expects game-independent fields (position, radius, color, spriteName, cord and so on) to
        /// be set already, either by Initialize or by the Data model. The last light argument
        /// depends on isCastingShadows.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            this.game = game;
            cordSprite = game.Engine.Sprites["Objects/lamp_cord"].Sprite;
            lampSprites = game.Engine.Sprites[spriteName];
            light = new Light(game, game.Lighting, position, radius, bleeding, color, isCastingShadows, intensity, isCastingShadows ? 63 : 6, LightCreateMode.UPDATE_MESH_ON_INIT);
            cordCutOffEffect = new MC.TimeTracker(game.Engine, 0.1f);

            lamp = new SinglePointBody(game.Physics, lampPoint, 6, 1, false)
            {
                collisionFlags = CollisionMask.DYNAMIC_OBSTACLE,
                collideWith = (CollisionMask)1872587,
                grabImportance = GrabPriority.BACKGROUND,
                restitution = 0.1f,
                repel = 0.1f,
                userData = this
            };
            // The body reports both body and wall collisions to this lamp, where they can destroy
            // it and play impact sounds.
            lamp.OnCollision += onCollisionEventHandler;
            lamp.OnWallCollision += onWallCollisionEventHandler;

            // The cord exists only for hanging lamps, so fixed lamps get no joint.
            if (cord != null)
            {
                cordJoint = new DistanceJoint(game.Physics, cord.B, lampPoint, cordJointDistance);
                cordJointDistance = cordJoint.Distance;
            }
            halo = new LightHalo(game);
            destructionSound = game.SoundSystem.FindSoundDescription("sounds/demolition/lamp_hit");
            cablePullSound = game.SoundSystem.FindSoundDescription("sounds/demolition/cable_pull");
            impactSound = new ImpactSound(game, "sounds/demolition/lamp_bounce");
            // Schedules the first flicker 0.1 to 0.2 times invFlickering seconds ahead.
            if (invFlickering > 0)
            {
                nextFlicker = game.Engine.time + game.Random.NextFloatRange(0.1f, cutOffEffectProgress) * invFlickering;
            }

        }

        /// <summary>
        /// Flickering is stored inverted, with 0 or a negative value disabling it. The cord must be
        /// built before InitializeForLoad, because that method joins the cord to lampPoint.
        /// </summary>
        public Lamp Initialize(GameSystem game, Vector2 hookPosition, Vector2 position, Color color, float intensity, float radius, float bleeding, bool isCastingShadows, string spriteName,
            bool isHanging, float initState, float flickering)
        {
            this.hookPosition = hookPosition;
            this.position = position;
            if (flickering > 0)
                invFlickering = 1 / flickering;
            else
                invFlickering = 0;


            // Old and current position are set equal so the point begins with no frame-to-frame
            // displacement.
            lampPoint.OldPosition = lampPoint.Position = position;
            this.color = color;
            this.intensity = intensity;
            this.radius = radius;
            this.isCastingShadows = isCastingShadows;
            this.bleeding = bleeding;
            this.spriteName = spriteName;
            this.isHanging = isHanging;
            isDestroyed = false;
            isCordCutOff = false;

            if (isHanging)
            {
                // The cord runs from the hook to a point one segment length short of the lamp,
                // toward the hook, and its hook end is pinned with FixA.
                cord = new VerletObject().Initialize(game, hookPosition, position - (position - hookPosition).SafeNormalize() * cordSettings.segmentLength, ref cordSettings);
                cord.CollideWith = (CollisionMask)1611843;
                cord.CollisionFlags = CollisionMask.NONE;
                cord.FixA(hookPosition);
            }

            InitializeForLoad(game);

            // Created after InitializeForLoad; Update and the draw methods read it every frame.
            state = game.Circuit.State(initState);

            return this;
        }

        /// <summary>
        /// Only hanging lamps toggle their cord, joint and body here; a fixed lamp's body is left
        /// untouched.
        /// </summary>
        public void OnChamberActivate()
        {
            if (isHanging)
            {
                cord.OnChamberActivate();

                cordJoint.Activate();
                lamp.Activate();
                lamp.IsDynamic = true;
            }
        }

        public void OnChamberDeactivate()
        {
            if (isHanging)
            {
                cord.OnChamberDeactivate();


                cordJoint.RemoveReferences();
                lamp.RemoveReferences();
            }
        }

        /// <summary>Releases the first rope's section</summary>
        public PhysicalPoint LooseCord()
        {
            // Only valid for hanging lamps, since the cord is null otherwise. It frees the hook
            // end and returns the cord's first point.
            cord.LooseA();
            return cord[0];
        }


        void Lamp_OnWallCollision(Body b, WallCollision wc)
        {
            // The impact sound plays even after destruction, using the wall collision speed.
            if (!isDestroyed)
                TestDestroy(wc.velocity);

            impactSound.TryPlayImpact(null, b.center.Position, wc.velocity.Length());

        }

        void Lamp_OnCollision(BodyCollision bc)
        {
            if (!isDestroyed)
            {
                // Uses the relative velocity, so a fast body striking a resting lamp can break it.
                // Once the cord has been cut, the falling lamp also hurts what it hits.
                TestDestroy(bc.velocityDifference);

                if(isCordCutOff)
                    GameWorld.SpeedHurt(true, bc.positionDifference, bc.velocityDifference, this, bc.b);
            }

            impactSound.TryPlayImpact(bc.b, bc.a.center.Position, bc.velocityDifference.Length());
        }

        void TestDestroy(Vector2 velocity)
        {
            // The threshold applies to speed magnitude: a velocity of (3, 3) has length about 4.24
            // and breaks the lamp.
            if (velocity.Length() > 4)
                Destroy();
        }

        /// <summary>
        /// Not guarded by itself; each caller checks isDestroyed first. The broken sprite is picked
        /// from the range brokenSpriteStart to Count, with the upper bound excluded.
        /// </summary>
        void Destroy()
        {
            isDestroyed = true;
            brokenSprite = game.Random.Next(brokenSpriteStart, lampSprites.Count);
            game.AllParticles.Sparks.Explode(lamp.center.Position, 40, 3, Zero);
            game.AISoundSystem.PlayOneShot(lamp.center.Position, 1, 1, destructionSound, AISoundType.ENVIRONMENT);
        }

        public void Update()
        {
            if (isHanging)
            {
                cord.Update();
                
                // The cord is cut only once. If its second point moves faster than 8, the hook end
                // is released, the pull sound and cut-off timer start, and the lamp begins
                // colliding with more obstacles.
                if(!isCordCutOff)
                if (cord.Count > 1 && cord[1].Velocity.Length() > 8)
                {
                    cord.LooseA();
                    isCordCutOff = true;
                    game.AISoundSystem.PlayOneShot(cord.A.Position, 1, 1, cablePullSound, AISoundType.ENVIRONMENT);
                    cordCutOffEffect.Set();
                    SetCutOffCollision();
                }

                // Counts down the hold window and restores the normal collisions when it reaches
                // zero.
                if(holdCounter > 0)
                {
                    holdCounter--;
                    if (holdCounter == 0)
                        ResetHoldState();
                }

                // Sparks burst at the freed cord end every 10th physics frame while the timer
                // runs, growing from 4 to 14 as Progress goes from 0 to 1.
                if (isCordCutOff && !cordCutOffEffect.IsFinished && game.Engine.CurrentPhysicsFrame % 10 == 0)
                {
                    game.AllParticles.Sparks.Explode(cord.A.Position, (int)(4 + 10 * cordCutOffEffect.Progress), 4, Zero);
                }
            }

            float currentIntensity = 0;

            flickerMultiplier = 1;
            if (invFlickering > 0 && state.IsOn)
            {
                // Once the scheduled time passes, the code picks a dim depth of 0.1 to 0.3. Two
                // out of three times (Next(3) of 0 or 1) it schedules a quick follow-up flicker
                // 0.06 to 0.15 seconds later; otherwise it uses the long, flickering-scaled
                // interval.
                if (game.Engine.time > nextFlicker)
                {
                    nextFlickerDepth = game.Random.NextFloatRange(0.1f, 0.3f);
                    if(game.Random.Next(3) <= 1)
                        nextFlicker = game.Engine.time + game.Random.NextFloatRange(0.06f, 0.15f);
                    else
                        nextFlicker = game.Engine.time + game.Random.NextFloatRange(0.1f, cutOffEffectProgress) * invFlickering;

                    flickerCounter = 2;
                }
                if(flickerCounter > 0)
                {
                    flickerCounter--;
                    flickerMultiplier = 1 - nextFlickerDepth;
                }
            }

            // Sets the halo intensity. After a cut, a hanging lamp ramps from 0 to 1 over the
            // first 20% of the timer (progress 0.1 gives 0.5), then goes dark. While on, a hanging
            // lamp uses ValueRatio alone and a fixed lamp uses intensity times ValueRatio. A
            // destroyed lamp stays at 0.
            if (isHanging)
            {
                if (!isDestroyed)
                {
                    if (isCordCutOff)
                    {
                        float progress = cordCutOffEffect.Progress;
                        if (progress < cutOffEffectProgress)
                        {
                            var b = progress / cutOffEffectProgress;
                            currentIntensity = b;
                        }
                    }
                    else if (state.IsOn)
                        currentIntensity = state.ValueRatio;
                }

            }
            else if (!isDestroyed)
            {
                if (state.IsOn)
                    currentIntensity = intensity * state.ValueRatio;
            }

            // Uses the haloPosition written by the previous draw.
            halo.Update(haloPosition, currentIntensity * flickerMultiplier);
         }

        void ResetHoldState()
        {
            // Undoes the hold changes: restores the obstacle flag and lets the lamp and cord
            // collide with biomass again.
            lamp.collisionFlags = CollisionMask.DYNAMIC_OBSTACLE;
            lamp.collideWith |= CollisionMask.BIOMASS;
            cord.CollideWith |= CollisionMask.BIOMASS;
        }

        void SetCutOffCollision()
        {
            // After the cut, the falling lamp also collides with moving obstacles and background
            // boxes.
            lamp.collideWith |= CollisionMask.MOVING_OBSTACLE | CollisionMask.BACKGROUND_BOX;
        }

        public void DrawLevelBackground(BatchManager batches)
        {
            // Handles only fixed lamps; Draw renders hanging ones.
            if (!isHanging)
            {
                if (isDestroyed)
                {
                    lampSprites[brokenSprite].DrawRotated(lamp.center.displayPosition, UnitY);
                    return;
                }

                lampSprites[normalSprite].DrawRotated(lamp.center.displayPosition, UnitY);

                if (state.IsOn)
                {
                    haloPosition = lamp.center.displayPosition;
                    light.intensity = intensity * state.ValueRatio * flickerMultiplier;
                    Color illuminationColor = light.color;
                    // Below full intensity the overlay fades with it: an intensity of 0.5 gives
                    // alpha 127.
                    if (light.intensity < 1.0f)
                    {
                        illuminationColor.A = (byte)(255.0f * light.intensity);
                    }
                    lampSprites[illuminationSprite].DrawRotated(lamp.center.displayPosition, UnitY, illuminationColor);

                    game.Lighting.DrawLight(light);
                }
            }
        }
        
        public void DrawCordJoint(BatchManager batches, Vector2 targetPoint)
        {
            if (isHanging)
            {
                // Stretches the cord sprite from targetPoint to the interpolated first cord point,
                // scaling its length to the distance between them. Does nothing for fixed lamps.
                Vector2 n = cord[0].Interpolate(batches.lerp) - targetPoint;
                var normalized = n.SafeNormalize();
                cordSprite.DrawRotated(targetPoint, normalized, White, new Vector2(n.Length(), cordSprite.Height));
            }
        }

        public void Draw(BatchManager batches)
        {
            if (isHanging)
            {
                cord.Draw(batches, cordSprite);

                // The lamp sprite hangs from the cord end, rotated toward the lamp body's centre.
                // The halo sits one sprite height further along that direction.
                Vector2 pointB = cord.B.Interpolate(batches.lerp);
                Vector2 lampCenter = lamp.center.Interpolate(batches.lerp);

                Vector2 lampDirection = (lampCenter - pointB).SafeNormalize();
                haloPosition = pointB + lampDirection * lampSprites.Sprite.Height;

                if (isDestroyed)
                {
                    lampSprites[brokenSprite].DrawRotated(pointB, lampDirection, White);
                    return;
                }

                lampSprites[normalSprite].DrawRotated(pointB, lampDirection, White);

                if (isCordCutOff)
                {
                    float progress = this.cordCutOffEffect.Progress;
                    // During the first 20% of the cut-off timer, the light flashes at the cord
                    // end. It goes from intensity 1 to 4 while its color blends from orange to
                    // blue: b of 0.5 gives 2.5.
                    if (progress < cutOffEffectProgress)
                    {
                        var b = progress / cutOffEffectProgress;
                        light.Position = pointB;
                        light.intensity = 1 + b * 3;
                        light.color = Lerp(new Color(1, .4f, 0), new Color(0, .4f, 1), b);
                        game.Lighting.DrawLight(light);
                    }
                }
                else if (state.IsOn)
                {
                    // The light is drawn at the lamp body's centre, with no scale from the
                    // intensity field, unlike fixed lamps.
                    light.intensity = state.ValueRatio * flickerMultiplier;
                    Color illuminationColor = light.color;
                    if (light.intensity < 1.0f)
                    {
                        illuminationColor.A = (byte)(255.0f * light.intensity);
                    }
                    lampSprites[illuminationSprite].DrawRotated(pointB, lampDirection, illuminationColor);


                    light.Position = lampCenter;
                    game.Lighting.DrawLight(light);
                }
            }
        }

        public void DrawAdditive(BatchManager batches)
        {
            halo.DrawAdditive(batches, haloPosition, light.color);
        }

        //Holdable implementation
        public override Body _Holdable_Hold(Body body, GameObject holder, Vector2 position, Vector2 angle, HoldType holdType = HoldType.GRAB, float smoothness = -1)
        {
            // A negative smoothness means the default of 0.025. Holding opens a 60-frame window,
            // counted down only in Update for hanging lamps.
            body.Hold(position, smoothness < 0 ? 0.025f : smoothness);
            holdCounter = 60;

            // Biomass collisions are removed only if they are still present, so repeated holds
            // within the window just refresh the counter.
            if((lamp.collideWith & CollisionMask.BIOMASS) != 0)
            {
                lamp.collisionFlags = CollisionMask.NONE;
                lamp.collideWith &= ~(CollisionMask.BIOMASS);
                cord.CollideWith &= ~(CollisionMask.BIOMASS);
            }
            return body;
        }

        //Hurtable implementation
        public override void _Hurtable_ForceVulnerability()
        {
        }
        /// <summary>
        /// Only machine-gun fire affects the lamp, and only while it is intact.
        /// </summary>
        public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
        {
            switch (type)
            {
                case HurtType.MACHINE_GUN:
                    return !isDestroyed;
                default:
                    return false;
            }
        }

        public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
        {
            // Absorbed damage always destroys the lamp outright; amount and force are not used.
            if (_Hurtable_AbsorbsDamage(type))
                Destroy();
        }




        /// <summary>
        /// Save model whose fields share names with the lamp's own fields. The cord and state are
        /// stored as references, and lampPoint is stored through a compact point copy.
        /// </summary>
        public class Data : DataModel<Lamp>
        {
            #region Properties
            [BindData(DataBindMode.PRE_INIT, inValue:22)]
            public bool isHanging;

            [BindData(DataBindMode.PRE_INIT, inValue:23)]
            public bool isDestroyed;

            [BindData(DataBindMode.PRE_INIT, inValue:24)]
            public bool isCordCutOff;

            [BindData(DataBindMode.PRE_INIT, inValue:25)]
            public Vector2 position;

            [BindData(DataBindMode.PRE_INIT, inValue:26)]
            public Vector2 hookPosition;

            [BindData(DataBindMode.PRE_INIT, inValue:28)]
            public Color color;

            [BindData(DataBindMode.PRE_INIT, inValue:29)]
            public float radius;

            [BindData(DataBindMode.PRE_INIT, inValue:30)]
            public float intensity;

            [BindData(DataBindMode.PRE_INIT, inValue:31)]
            public float invFlickering;

            [BindData(DataBindMode.PRE_INIT, inValue:32)]
            public float bleeding;

            [BindData(DataBindMode.PRE_INIT, inValue:33)]
            public bool isCastingShadows;

            [BindData(DataBindMode.PRE_INIT, inValue:35)]
            public string spriteName;

            [BindData(DataBindMode.PRE_INIT, inValue:37)]
            public Ref cord;

            [BindData(DataBindMode.PRE_INIT, inValue:38)]
            public Ref state;

            [BindData(DataBindMode.PRE_INIT, inValue:40)]
            public CopiedData.PhysicalPointSmall lampPoint = new CopiedData.PhysicalPointSmall();

            [BindData(DataBindMode.PRE_INIT, inValue:42)]
            public float cordJointDistance;

            [BindData(DataBindMode.PRE_INIT, inValue:43)]
            public int brokenSprite;
            #endregion

            public override void OnSave(DataInstances instances, Lamp lamp) => SaveData(instances, lamp);

            public override void OnLoad(DataInstances instances, GameSystem game, Lamp lamp) => LoadData(instances, game, lamp);
        }
    }
}

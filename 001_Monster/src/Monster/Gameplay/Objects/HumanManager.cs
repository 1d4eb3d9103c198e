/*
 * Owns the pool of human characters and drives them each frame. Update re-sorts the pool by armor
 * type when humans were added, then updates each live human and splits them into prop-using and
 * regular draw lists. It also offers armed humans to two shooter selectors, which let one human
 * per weapon-tier band fire at a time. NoticeSuspects then turns suspects reported through
 * TryNoticeCrime into criminals when a visible human has line of sight to them, and prunes the
 * criminal list. Each human's poolIndex must match its pool slot, because KillHuman returns humans
 * by that index; Initialize must run before any update or draw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay;
using Monster.Gameplay.Weapons;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.SaveState;
using Monster.Sounds;
using Monster.HotReload;

namespace Monster.Gameplay.Objects
{
    public class HumanManager : DisposableResource, ISaveable
    {
        /// <summary>
        /// These constants are column indices into the multichannel color texture. Health-driven
        /// armor variants add 0 to maxHealthVariant to their base column, so SWAT spans columns 12
        /// to 15 and flamethrower spans 16 to 19.
        /// </summary>
        private const int maxHealthVariant = 3;
        private const int maxScientistVariant = 3;
        private const int maxRegularVariant = 11;
        private const int swatVariant = 12;
        private const int hazmatVariant = 20;
        private const int flamethrowerVariant = 16;
        private const int bionicVariant = 21;

        /// <summary>
        /// Reciprocal of the texture width, refreshed on every hot reload; multiplying a column
        /// index by it gives a 0 to 1 texture coordinate.
        /// </summary>
        private float invMultichannelWidth;
        private readonly HumanComparer humanComparer = new HumanComparer();
        
        private readonly ObjectPool<Human> humanPool = new ObjectPool<Human>(16);
        /// <summary>
        /// Rebuilt by each Update, so Draw and DrawPropsUsers draw the split made in the most
        /// recent frame.
        /// </summary>
        private readonly List<Human> propUsers = new List<Human>(32);
        private readonly List<Human> regularHumans = new List<Human>(32);
        /// <summary>
        /// Filled by TryNoticeCrime during the frame, then consumed and cleared by NoticeSuspects.
        /// Repeated entries are harmless, because a suspect already marked criminal is skipped.
        /// </summary>
        public List<Handle<Human>> suspects = new List<Handle<Human>>(4);
        /// <summary>
        /// Kept in step with each human's defaultAffiliation. JustBecomeCriminal and NoticeSuspects
        /// add entries, CleanCriminalRecords removes them, and NoticeSuspects drops released, dead
        /// or no-longer-criminal entries every frame.
        /// </summary>
        public List<Handle<Human>> criminals = new List<Handle<Human>>(4);

        private GameSystem game;

        /// <summary>
        /// Set by GetNewHuman, so the next Update re-sorts the pool and rewrites every poolIndex.
        /// </summary>
        private bool needsSorting = true;
        
        private HotReloadMonoAsset<Texture2D> multichannelHumanColors;

        private ShooterSelector regularShooters;
        private ShooterSelector heavyShooters;
        private int humanVariants;

        public int PropUsersCount => propUsers.Count;
        public int RegularHumansCount => regularHumans.Count;

        public int Count => humanPool.Count;
        public int Allocated => humanPool.TotalCount;

        public Texture2D MultichannelVariantTexture => multichannelHumanColors.Asset;

        /// <summary>
        /// Grants firing rights to one human at a time within a band of weapon tiers. Candidates
        /// gathered through TryAddShooter during the frame are resolved in Update, which picks one
        /// at random. The chosen human holds the right for its weapon's TotalDuration, unless it
        /// stops wanting to shoot or its handle becomes invalid.
        /// </summary>
        private class ShooterSelector
        {
            public readonly int maxWeaponTier;

            private readonly GameSystem game;
            private readonly Color debugColor;
            private readonly TimeTracker shootingTimeQuota;

            /// <summary>
            /// Copied from the quota at the start of Update. While it is true, TryAddShooter
            /// ignores new candidates unless one preempts the current shooter.
            /// </summary>
            private bool isActive;
            private Handle<Human> selectedShooter;

            private readonly List<Human> readyToShoot = new List<Human>(32);

            public ShooterSelector(HumanManager manager, int maxWeaponTier, Color debugColor)
            {
                game = manager.game;
                shootingTimeQuota = new TimeTracker(game.Engine, 0.2f);
                this.debugColor = debugColor;
                this.maxWeaponTier = maxWeaponTier;
            }

            /// <summary>
            /// A detected human preempts a selected shooter that is not detected, by clearing
            /// isActive. Detected humans are always queued, but an undetected one is queued only
            /// while the list is empty, so undetected humans only compete when nobody reached the
            /// list first.
            /// </summary>
            public void TryAddShooter(Human human)
            {
                Human currentHuman = selectedShooter.Value;
                if (currentHuman != null && !currentHuman.AIIsBeingDetected && human.AIIsBeingDetected)
                    isActive = false;
                if (isActive) return;
                if (human.AIIsBeingDetected || readyToShoot.Count == 0)
                    readyToShoot.Add(human);
            }

            public bool CanChangeShooter => shootingTimeQuota.IsFinished;

            public void Update()
            {
                // isActive reflects the quota before any new pick. On a frame where a shooter is
                // chosen after the quota had finished, the validity check below is therefore
                // skipped until the next frame.
                isActive = !shootingTimeQuota.IsFinished;

                if (readyToShoot.Count > 0)
                {
                    Human newShooter = readyToShoot.GetRandom(game.Random);
                    var weapon = newShooter.Weapon;
                    // A human without a weapon gets a quota of 1.
                    float duration = weapon != null ? weapon.TotalDuration : 1f;
                    selectedShooter = new Handle<Human>(newShooter);
                    shootingTimeQuota.Set(duration);
                    readyToShoot.Clear();
                }

                if (!isActive)
                    return;
                // Ends the turn early, freeing the band for new candidates on the next frame.
                if (!selectedShooter.IsValid || !selectedShooter.Value.aiWantsToShoot)
                {
                    selectedShooter = Handle<Human>.NULL;
                    shootingTimeQuota.Finish();
                }
            }

            public bool CanHumanShoot(Human human) => !shootingTimeQuota.IsFinished && selectedShooter.Value == human;

            public void DrawDebug(BatchManager batches)
            {
                if (!shootingTimeQuota.IsFinished && selectedShooter.IsValid)
                {
                    Vector2 pos = selectedShooter.Value._Followable_Position(batches.lerp);
                    var rect = new FloatRect(pos - new Vector2(12, 8), new Vector2(24, 48));
                    batches.pixelBatch.PutRect(rect, debugColor);
                }
            }
        }

        /// <summary>
        /// Orders humans by armorType, so each Update that sorts groups the pool by armor kind.
        /// </summary>
        private class HumanComparer : IComparer<Human>
        {
            public int Compare(Human x, Human y) => x.armorType.CompareTo(y.armorType);
        }

        public HumanManager()
        {
        }

        /// <summary>
        /// The pool's contents come from loaded data, so each poolIndex is reset to its slot before
        /// KillHuman can rely on it.
        /// </summary>
        public void InitializeForLoad(GameSystem game)
        {
            Initialize(game);
            for (int i = 0; i < humanPool.Count; i++)
                humanPool[i].poolIndex = i;
        }

        public HumanManager Initialize(GameSystem game)
        {
            this.game = game;

            multichannelHumanColors = game.Engine.HotReloadManager.LoadWatched<Texture2D>("Textures/Humans/MultichannelVariants");
            // Subscribing before the first direct call makes later hot reloads refresh the column
            // count as well.
            multichannelHumanColors.OnHotReload += HumanColorsReload;
            HumanColorsReload(multichannelHumanColors);

            // Tiers up to 2 go to the regular selector and tiers 3 and 4 to the heavy one; the
            // colors are used only by the debug overlay.
            regularShooters = new ShooterSelector(this, maxWeaponTier: 2, Color.Yellow);
            heavyShooters = new ShooterSelector(this, maxWeaponTier: 4, Color.Red);

            return this;
        }

        private void HumanColorsReload(HotReloadMonoAsset<Texture2D> obj)
        {
            Texture2D tex = obj.Asset;
            humanVariants = tex.Width;
            invMultichannelWidth = 1f / humanVariants;
        }
        
        protected override void DisposeManaged() => multichannelHumanColors?.Dispose();

        /// <summary>
        /// Returns a color whose alpha selects a texture column. An explicit config.color wins.
        /// Unarmored and parka humans get a random column: scientists from 0 up to
        /// maxScientistVariant, others from the range below swatVariant. Hazmat uses one fixed
        /// column, and other armor kinds get a health-based column from ChangeHealthVariant.
        /// Example: with a texture 32 wide, column 5 gives alpha (5 + 0.5) / 32, about 0.17, which
        /// is the middle of that column.
        /// </summary>
        public Color RandomizeVariant(HumanConfig config, float normalizedHealth)
        {
            if (config.color >= 0)
                return new Color(0, 0, 0, config.color);
            
            if (config.armor == ArmorType.NONE || config.armor == ArmorType.PARKA)
            {
                float variant = config.isScientist ? game.Random.Next(0, maxScientistVariant + 1) : game.Random.Next(swatVariant - 8, swatVariant);
                return new Color(0, 0, 0, (variant + 0.5f) * invMultichannelWidth);
            }
            if (config.armor == ArmorType.HAZMAT)
                return new Color(0, 0, 0, (hazmatVariant + 0.5f) * invMultichannelWidth);
            
            Color color = new Color(0, 0, 0);
            ChangeHealthVariant(ref color, normalizedHealth, config.armor);
            return color;
        }

        /// <summary>
        /// Adds ceil(maxHealthVariant * normalizedHealth) to the armor's base column. Example for
        /// SWAT: health 0.5 gives ceil(1.5) = 2, so column 14 and a byte alpha of 255 * 14.5 /
        /// width. Health 0 gives column 12 and full health gives column 15. Armor kinds not listed
        /// leave color unchanged.
        /// </summary>
        public void ChangeHealthVariant(ref Color color, float normalizedHealth, ArmorType armor)
        {
            switch (armor)
            {
                case ArmorType.FLAMETHROWER:
                    color.A = (byte)(255 * (flamethrowerVariant + Math.Ceiling(maxHealthVariant * normalizedHealth) + 0.5) * invMultichannelWidth);
                    break;
                case ArmorType.SWAT:
                    color.A = (byte)(255 * (swatVariant + Math.Ceiling(maxHealthVariant * normalizedHealth) + 0.5) * invMultichannelWidth);
                    break;
                case ArmorType.SWAT_SHOTGUN:
                    color.A = (byte)(255 * (bionicVariant + Math.Ceiling(maxHealthVariant * normalizedHealth) + 0.5) * invMultichannelWidth);
                    break;
            }
        }

        /// <summary>
        /// A poolIndex of -1 marks a human that was already returned, so a second kill is ignored.
        /// The human handed back as mostRecent is passed to OnReturnToPool. A refused return means
        /// poolIndex no longer matched the pool, and that is treated as fatal.
        /// </summary>
        public void KillHuman(Human killed)
        {
            int index = killed.poolIndex;
            if (index == -1) return;
            if (humanPool.ReturnToPool(index, out Human mostRecent))
                killed.OnReturnToPool(mostRecent);
            else
                throw new Exception("Something desynchronized in the HumanManager.");
        }

        public bool CanHumanShoot(Human h) => regularShooters.CanHumanShoot(h) || heavyShooters.CanHumanShoot(h);

        /// <summary>
        /// Writes one entry per corpse piece into the caller's arrays, starting at count and
        /// stopping once responses is full; count ends at the number of filled entries. Living,
        /// armored and corpse-less humans are skipped, as are corpses outside aabb. A corpse cut in
        /// half can add two entries, upper then lower, with a capacity check between them.
        /// </summary>
        public void GetCorpsesInAABB(AABB aabb, Vector2[] positions, EcholocationResponse[] responses, ref int count)
        {
            for(int i = 0, size = humanPool.Count; i < size; i++)
            {
                if (count >= responses.Length)
                    return;
                Human h = humanPool[i];
                if (!h._Hurtable_IsDead || !h._Character_IsCorpseSpawned || h.IsArmored || !aabb.Overlaps(h._Character_Corpse._Followable_AABB))
                    continue;
                Corpse corpse = h._Character_Corpse;
                if (corpse.IsCutInHalf)
                {
                    if (corpse.hasUpper)
                    {
                        positions[count] = corpse.BodyUpper.center.Position;
                        responses[count++] = EcholocationResponse.CORPSE;
                        if (count >= responses.Length)
                            return;
                    }
                    if (corpse.hasLower)
                    {
                        positions[count] = corpse.BodyLower.center.Position;
                        responses[count++] = EcholocationResponse.CORPSE;
                    }
                }
                else
                {
                    positions[count] = corpse.BodyMiddle.center.Position;
                    responses[count++] = EcholocationResponse.CORPSE;
                }
            }
        }

        /// <summary>
        /// Must run before Draw and DrawPropsUsers each frame, since it rebuilds their lists.
        /// </summary>
        public void Update()
        {
            propUsers.Clear();
            regularHumans.Clear();

            if (needsSorting)
            {
                // Sorting moves humans between slots, so every poolIndex is rewritten to keep
                // KillHuman's lookups valid.
                humanPool.Sort(humanComparer);
                for (int i = 0, size = humanPool.Count; i < size; i++)
                    humanPool[i].poolIndex = i;
                needsSorting = false;
            }

            int poolIndex = 0;
            int totalCount = humanPool.Count;
            // human.Update can kill the human, which sets its poolIndex to -1. In that case the
            // same slot is read again without advancing and the bound shrinks by one, so a human
            // moved into the freed slot is still updated this frame.
            while (poolIndex < totalCount)
            {
                Human human = humanPool[poolIndex];
                human.Update();
                if (human.poolIndex != -1)
                {
                    ++poolIndex;
                    if (human.aiWantsToShoot)
                    {
                        // Unarmed humans get tier 1000, above both selectors' limits, so they
                        // never enter a shooter queue.
                        int tier = human.Weapon != null ? human.Weapon.tier : 1000;
                        if (tier <= regularShooters.maxWeaponTier)
                            regularShooters.TryAddShooter(human);
                        else if (tier <= heavyShooters.maxWeaponTier)
                            heavyShooters.TryAddShooter(human);
                    }
                    if (human.IsUsingProp)
                        propUsers.Add(human);
                    else
                        regularHumans.Add(human);
                }
                else
                    totalCount--;
            }
            
            // Runs after every candidate has been offered, so the selectors choose from this
            // frame's full set; suspects are judged after all humans have moved.
            ChooseActiveShooter();
            NoticeSuspects();
        }

        public void PostPhysicsUpdate()
        {
            for (int i = 0, size = humanPool.Count; i < size; i++)
            {
                Human h = humanPool[i];
                h.PostPhysicsUpdate();
            }
        }

        private void ChooseActiveShooter()
        {
            regularShooters.Update();
            heavyShooters.Update();
        }

        /// <summary>
        /// Only queues a non-criminal human; whether anyone saw the suspect is decided later in
        /// NoticeSuspects. Non-human objects are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TryNoticeCrime(GameObject obj)
        {
            if (obj is Human human && human.defaultAffiliation != AffiliationType.CRIMINALS)
                suspects.Add(new Handle<Human>(human));
        }

        /// <summary>
        /// Adds the target body of each criminal whose handle still resolves, skipping the shooter
        /// itself.
        /// </summary>
        public void AddCriminalsToSight(Human shooter, List<Body> bodies)
        {
            for(int i = 0, size = criminals.Count; i < size; i++)
            {
                Handle<Human> criminal = criminals[i];
                if (criminal.Value == shooter)
                    continue;
                if (criminal.Value != null)
                    bodies.Add(criminal.Value.GetTargetBody());
            }
        }
        
        public void DrawPropsUsers(BatchManager batches)
        {
            DrawHumanBatch(batches, propUsers);
        }
        
        public void Draw(BatchManager batches)
        {
            DrawHumanBatch(batches, regularHumans);
        }

        /// <summary>
        /// Binds the current variant texture to the multichannel effect before the batch begins, so
        /// a hot-reloaded texture shows on the next draw.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void DrawHumanBatch(BatchManager batches, List<Human> humans)
        {
            VariantEnemy variants = game.VariantEnemy;

            if (multichannelHumanColors != null) 
                variants.SetupEffect(multichannelHumanColors.Asset);

            batches.BeginFastSpritePixel(variants.MultichannelEffect, variants.MultichannelMatrixParameter,
                variants.MultichannelTextureParameter);

            for (int i = 0, size = humans.Count; i < size; i++)
            {
                Human h = humans[i];
                h.Draw(batches);
            }

            batches.EndFastSpritePixel();
        }
        
        /// <summary>
        /// Draws every pooled human rather than only this frame's lists, then draws the shooter
        /// debug boxes when the setting is on.
        /// </summary>
        public void DrawAdditive(BatchManager batches)
        {
            for (int i = 0, size = humanPool.Count; i < size; i++)
            {
                Human h = humanPool[i];
                h.DrawAdditive(batches);
            }

            if(game.Engine.Settings.debugActiveShooter.Value)
                regularShooters.DrawDebug(batches);
            if(game.Engine.Settings.debugActiveShooter.Value)
                heavyShooters.DrawDebug(batches);
        }

        /// <summary>
        /// The weapon type overrides config.armor: flamethrowers, assault rifles and shotguns force
        /// their armor kind, which then drives the sprite variant. A free pooled human is revived
        /// and reconfigured; otherwise a new human is built from config and added. In both cases
        /// needsSorting is set, so the new human's slot may change on the next Update.
        /// </summary>
        public Human GetNewHuman(Vector2 feetPosition, HumanConfig config)
        {
            Human human;
            int index;
            Weapon weapon = config.weaponType != null ? Weapon.CreateWeapon(game, config.weaponType) : null;
            
            if (weapon is Flamethrower)
                config.armor = ArmorType.FLAMETHROWER;
            else if (weapon is AssaultRifle)
                config.armor = ArmorType.SWAT;
            else if(weapon is Shotgun)
                config.armor = ArmorType.SWAT_SHOTGUN;
            
            if (!humanPool.GetFree(out human, out index))
            {
                human = new Human().Initialize(game, this, feetPosition, config);
                humanPool.Add(human);
            }
            else
            {
                human.OnRevive();
                human.SetFeetPosition(feetPosition);
                human.ConfigureArmorAndVariant(config);
                
                if (weapon != null)
                    weapon.SetBaseSpritesheet(human.spriteSkin.baseSpritesheet);

                human.Weapon = weapon;
                human.CanDropWeapon = false;
                human.IsScientist = config.isScientist;
                human.direction = config.facingDirection;
                human.propAction = config.propAction;
            }

            human.poolIndex = index;
            needsSorting = true;

            return human;
        }

        /// <summary>
        /// The affiliation check keeps this path from adding the same human to criminals twice.
        /// </summary>
        public void JustBecomeCriminal(Human human)
        {
            if (human.defaultAffiliation != AffiliationType.CRIMINALS)
            {
                human.defaultAffiliation = AffiliationType.CRIMINALS;
                criminals.Add(new Handle<Human>(human));
            }
        }

        /// <summary>
        /// Resets affiliation to HUMANS and removes only the first matching entry from criminals;
        /// non-criminals are left untouched.
        /// </summary>
        public void CleanCriminalRecords(Human human)
        {
            if (human.defaultAffiliation != AffiliationType.CRIMINALS) 
                return;
            
            human.defaultAffiliation = AffiliationType.HUMANS;
            for (int i = 0, size = criminals.Count; i < size; i++)
            {
                if (criminals[i].Value != human)
                    continue;
                
                criminals.RemoveAt(i);
                break;
            }
        }

        /// <summary>
        /// Checks each suspect against the characters in the buckets covering the camera view. A
        /// witness counts only if all of these hold: it is a human other than the suspect, it is on
        /// screen, it has no spawned corpse, and the ray from its eyes to the suspect is unblocked.
        /// It also must not be facing away from a suspect more than 64 units off horizontally,
        /// unless it uses platformer physics. The first such witness marks the suspect criminal and
        /// hears a terrifying sound at the suspect's position.
        /// </summary>
        private void NoticeSuspects()
        {
            int amount = suspects.Count;

            if (amount > 0)
            {
                AABB mainAABB = new AABB();
                mainAABB.Update(game.Camera.BoundsWithinChamber);
                var lvl = game.Level;
                Layer fg = lvl.ForegroundLayer;
                BucketSpan buckets = AABBUtils.GetBucketSpan(ref mainAABB, fg.bucketsW, fg.bucketsH);
                PhysicsSystem ph = game.Physics;
                List<Body> buffer = game.mainThreadBuffers.bodies;
                RaycastResult seen;

                for (int i = 0; i < amount; ++i)
                {
                    Human suspect = suspects[i].Value;
                    if (suspect == null || suspect.defaultAffiliation == AffiliationType.CRIMINALS)
                        continue;
                    
                    Vector2 pos1;
                    // A suspect whose corpse has spawned is judged where the corpse lies.
                    if (suspect._Character_IsCorpseSpawned)
                        pos1 = suspect._Character_Corpse.BodyMiddle.center.Position;
                    else
                        pos1 = suspect.EyesPosition;

                    game.Physics.QueryBucketUnique(buckets, CollisionMask.CHARACTER, buffer);

                    for (int j = 0, size = buffer.Count; j < size; j++)
                    {
                        Body body = buffer[j];
                        Human witness = body.userData as Human;
                        if (witness == null)
                            continue;
                        
                        // Example: a witness with direction 1 and the suspect 100 units to its
                        // left gives deltaX = -100, so the suspect is behind and beyond 64, and
                        // that witness is skipped.
                        int deltaX = (int)(pos1.X - witness.EyesPosition.X);
                        bool isBehind = deltaX * witness.direction < 0;

                        if (witness == suspect || !game.Camera.IsVisible(body.AABB) || (isBehind && Math.Abs(deltaX) > 64 && !witness.IsPlatformerPhysics))
                            continue;

                        if (witness == null || witness._Character_IsCorpseSpawned || ph.Raycast(new Segment(witness.EyesPosition, pos1),
                            CollisionMask.BLOCK_GROUND_INOUT | CollisionMask.FOREGROUND, out seen))
                            continue;

                        criminals.Add(new Handle<Human>(suspect));
                        witness._Hearing_HearSound(pos1, 1, AISoundType.TERRIFYING);
                        suspect.defaultAffiliation = AffiliationType.CRIMINALS;
                        break;
                    }
                }
                
                // Cleared after the pass, so each reported suspect gets exactly one check.
                suspects.Clear();
            }
            
            // Walks backwards so that RemoveAt does not shift entries not yet visited.
            for (int i = criminals.Count - 1; i >= 0; --i)
            {
                Human criminal = criminals[i].Value;
                if (criminal == null || criminal._Hurtable_IsDead || criminal.defaultAffiliation != AffiliationType.CRIMINALS)
                    criminals.RemoveAt(i);
            }
        }

        /// <summary>
        /// Binds the suspect and criminal lists in the PRE_INIT phase and the pool in the POST_INIT
        /// phase; saving and loading are delegated to SaveData and LoadData.
        /// </summary>
        public class HumanManagerData : DataModel<HumanManager>
        {
            [BindData(DataBindMode.PRE_INIT)] public RefList suspects;
            [BindData(DataBindMode.PRE_INIT)] public RefList criminals;
            [BindData(DataBindMode.POST_INIT)] public RefList humanPool = new RefList();

            public override void OnSave(DataInstances instances, HumanManager manager) => SaveData(instances, manager);
        
            public override void OnLoad(DataInstances instances, GameSystem game, HumanManager manager) => LoadData(instances, game, manager);
        }
    }
}

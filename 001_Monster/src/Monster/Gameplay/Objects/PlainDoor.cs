/*
 * Runs one swinging door whose openness is a swept value, wingOffset, from 0 for closed to 1 for
 * fully open. Initialize stores position, strength and side, then calls InitializeForLoad, which
 * must run before Update or drawing because it creates the config, sounds, sprites, timers, the
 * static base body, four sliding trigger bodies and the animation. Each Update advances the sweep,
 * plays creak and closing sounds, and slides the triggers with collision flags derived from the
 * offset. Monster grabs drive the offset directly through the interaction callbacks. Strong enough
 * knocks, tentacle vortex hits or explosions replace the door with an Obstacle through Destroy.
 */
using System;
using Microsoft.Xna.Framework;
using Monster.Engine;
using Monster.Engine.Materials;
using Monster.Graphics;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.Scene;
using Monster.SaveState;
using Monster.Animation;
using Monster.Sounds;
using Monster.Common;
using Monster.Gameplay.Objects.Components;

namespace Monster.Gameplay.Objects
{
  public class PlainDoor : GameObject, ISaveable
  {
    /// <summary>
    /// Distance the triggers slide sideways at full opening, also used as the vertical offset of
    /// the base body and of the hinge.
    /// </summary>
    private const float wingDistance = 24f;
    /// <summary>
    /// This value serves several roles: knock and AI timer length, creak and close volume, the
    /// "nearly closed" offset cutoff, animation scale and the sweep speed easing factor.
    /// </summary>
    private const float interactionForceThreshold = 0.2f;
    private const float closeTime = 0.5f;
    private const float shutTime = 0.3f;
    /// <summary>
    /// Minimum change of the offset in one update for a creak to play.
    /// </summary>
    private const float creakThresholdDelta = 0.01f;
    /// <summary>
    /// Closing at a sweepSpeed above this plays the shut sound instead of the close sound. Speed is
    /// 1 / Lerp(0.5, 0.3, force), so force 1 gives 3.33 (shut), force 0 gives 2 (close), and the
    /// crossover is at force 0.5.
    /// </summary>
    private const float shutThresholdSpeed = 2.5f;

    private static readonly PlainDoorConfig defaultConfig = new PlainDoorConfig();
    /// <summary>
    /// Indexed by strength: 0 and 1 share the default set, 2 is wooden, 3 bars, 4 steel.
    /// InitializeForLoad uses the default set for any index outside the array.
    /// </summary>
    private static readonly PlainDoorConfig[] doorConfigs = new PlainDoorConfig[]{
      defaultConfig,
      defaultConfig,
      new PlainDoorConfig{
        spriteOpenedLeft = "Objects/door_wooden_left",
        spriteOpenedRight = "Objects/door_wooden_right",
        spriteClosed = "Objects/door_wooden_closed",
        spriteFrame = "Objects/door_frame_wooden",
        spriteFrameBack = "Objects/door_wooden_back_frame",
        spriteFrameHolderUp = "Objects/door_wooden_frame_holder_up",
        spriteFrameHolderDown = "Objects/door_wooden_frame_holder_down",
        knockSound = "sounds/demolition/obstacles/wood_pound_strong",
        creakSound = "sounds/doors/door_creak_wooden",
        closeSound = "sounds/doors/door_close_wooden",
        shutSound = "sounds/doors/door_shut_wooden",
        lockSound = "sounds/doors/door_lock_wooden"
      },
      new PlainDoorConfig{
        spriteOpenedLeft = "Objects/door_bars_left",
        spriteOpenedRight = "Objects/door_bars_right",
        spriteClosed = "Objects/door_bars_closed",
        spriteFrame = "Objects/door_frame_bars",
        spriteFrameBack = "Objects/door_bars_back_frame",
        spriteFrameHolderUp = "Objects/door_bars_frame_holder_up",
        spriteFrameHolderDown = "Objects/door_bars_frame_holder_down",
        knockSound = "sounds/demolition/obstacles/brick_pound_strong",
        creakSound = "sounds/doors/door_creak_bars",
        closeSound = "sounds/doors/door_close_bars",
        shutSound = "sounds/doors/door_shut_bars",
        lockSound = "sounds/doors/door_lock_bars"
      },
      new PlainDoorConfig()
      {
        spriteOpenedLeft = "Objects/door_steel_left",
        spriteOpenedRight = "Objects/door_steel_right",
        spriteClosed = "Objects/door_steel_closed",
        spriteFrame = "Objects/door_frame_steel",
        spriteFrameBack = "Objects/door_steel_back_frame",
        spriteFrameHolderUp = "Objects/door_steel_frame_holder_up",
        spriteFrameHolderDown = "Objects/door_steel_frame_holder_down",
        knockSound = "sounds/demolition/obstacles/reinforced_pound_strong",
        creakSound = "sounds/doors/door_creak_steel",
        closeSound = "sounds/doors/door_close_steel",
        shutSound = "sounds/doors/door_shut_steel",
        lockSound = "sounds/doors/door_lock_steel"
      }
    };

    /// <summary>
    /// Filters who hears the door's sounds, based on the door's current user.
    /// </summary>
    private class SoundSieve : IAISoundSieve
    {
      public PlainDoor parent;
      public bool CanObjectHearSound(GameObject obj)
      {
        // user is cleared three seconds after the last Open or Close, after which every listener
        // but null hears.
        var aggressor = parent.user.Value;
        if (aggressor == obj || obj == null) return false;
        if (aggressor == null) return true;
        // Only listeners the user is aggressive toward hear, with the user passed first.
        return Affiliations.IsAggressive(aggressor.Affiliation, obj.Affiliation);
      }
    }

    /// <summary>
    /// These defaults are the set used by strengths 0 and 1 and by the out-of-range fallback.
    /// </summary>
    private class PlainDoorConfig
    {
      public string spriteOpenedLeft = "Objects/door_grating_left",
        spriteOpenedRight = "Objects/door_grating_right",
        spriteClosed = "Objects/door_grating_closed",
        spriteFrame = "Objects/door_frame_grating",
        spriteFrameBack = "Objects/door_grating_back_frame",
        spriteFrameHolderUp = "Objects/door_grating_frame_holder_up",
        spriteFrameHolderDown = "Objects/door_grating_frame_holder_down",
        knockSound = "sounds/demolition/obstacles/vent_pound_strong",
        creakSound = "sounds/doors/door_creak_grating",
        closeSound = "sounds/doors/door_close_grating",
        shutSound = "sounds/doors/door_shut_grating",
        lockSound = "sounds/doors/door_lock_grating";
    }

    /// <summary>
    /// Animation curve that ignores time and blends its two vectors by how closed the door is.
    /// </summary>
    public class ReactiveDoorState : AnimationCurve<AnimationState, Vector2>
    {
      private readonly PlainDoor parent;
      private Vector2 state, nextState;
      private readonly float scale;

      public ReactiveDoorState(PlainDoor parent, Vector2 state, Vector2 nextState, float scale = 0.2f)
      {
        this.parent = parent;
        this.scale = scale;
        this.state = state;
        this.nextState = nextState;
      }
      public override Vector2 GetValue(ref AnimationState p, float random, float normalizedTime)
      {
        // t = 1 - offset, so a closed door (offset 0) returns nextState and a fully open one
        // returns state; at offset 0.25 the result is 75% of the way toward nextState.
        return Vector2.Lerp(state, nextState, MathHelper.Clamp(1f - parent.wingOffset.current, 0f, 1));
      }
    }

    public bool canBeLocked = true;
    private bool canCreak = true;
    /// <summary>
    /// isOpened is the desired end position; Update makes the sweep target follow it. isLockedForAI
    /// only blocks CanAIInteract.
    /// </summary>
    public bool isOpened, isLocked, isLockedForAI;
    /// <summary>
    /// Selects the config and the skill levels needed to break the door; only strength 0 or 1 can
    /// be torn off by grabbing.
    /// </summary>
    private int strength;
    private bool isLeft;
    /// <summary>
    /// -1 for left doors, +1 for right; mirrors trigger travel, the hinge and the grab direction.
    /// </summary>
    private float directionMultiplier;
    private bool isDemolished;
    private Chamber chamber;
    private PlainDoorConfig config;
    private Sprite frameForeground, frameBackground, frameHolderUp, frameHolderDown;
    private Sprite closedSprite, openedSprite;
    private GameSystem game;
    private Vector2 position;
    private SoundDescription knockSound, creakSound, closeSound, shutSound, lockSound;
    private float oldWingOffset;
    private AABB aabb;
    private AnimationNode doorAnimation;
    private AnimationSystem animation;
    private SweepFloat wingOffset;
    private SinglePointBody baseBody;
    /// <summary>
    /// Four triggers stacked down the doorway; closeDetectOffsets holds their positions when
    /// closed.
    /// </summary>
    private SinglePointBody[] closeDetectTriggers;
    private Vector2[] closeDetectOffsets;
    /// <summary>
    /// obstacleTimer is reset whenever something stands in the swing area, and interactionCooldown
    /// on every grab tick; while it runs, Open and Close are ignored and the target does not follow
    /// isOpened.
    /// </summary>
    private TimeTracker obstacleTimer, aiTimer, interactionCooldown, shutSoundTimer, creakSoundTimer, knockTime, aiInteractionCooldown;
    private ObstacleConfig destroyedDoorConfig;
    private SoundSieve soundSieve;
    private Handle user;
    private TimeTracker userHoldTimer;
    private GrabForceTrack grabTrack;
    /// <summary>
    /// Created once in the constructor, so every trigger subscribes the same delegate instance.
    /// </summary>
    private readonly CollisionEvent detectObstaclesHandler;
    /// <summary>
    /// True while the triggers are being slid; blocks CanInteract.
    /// </summary>
    private bool isMovingBodies;

    public PlainDoor() : base(Interface.HURTABLE | Interface.INTERACTIVE | Interface.MATERIAL)
    {
      detectObstaclesHandler = DetectObstacles;
    }

    public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0)
    {
      var system = new PlainDoorSystem();
      system.InitializeForLoad(game);

      return system;
    }

    /// <summary>
    /// Reads position, strength, isLeft and isOpened, so these must already be set, by Initialize
    /// or by loaded data.
    /// </summary>
    public void InitializeForLoad(GameSystem game)
    {
      this.game = game;
      directionMultiplier = isLeft ? -1 : 1;
      config = defaultConfig;
      if (strength >= 0 && strength < doorConfigs.Length) config = doorConfigs[strength];
      soundSieve = new SoundSieve { parent = this };
      knockSound = game.SoundSystem.FindSoundDescription(config.knockSound);
      lockSound = game.SoundSystem.FindSoundDescription(config.lockSound);
      closeSound = game.SoundSystem.FindSoundDescription(config.closeSound);
      shutSound = game.SoundSystem.FindSoundDescription(config.shutSound);
      creakSound = game.SoundSystem.FindSoundDescription(config.creakSound);
      closedSprite = game.Engine.Sprites[config.spriteClosed].Sprite;
      if (isLeft) openedSprite = game.Engine.Sprites[config.spriteOpenedLeft].Sprite;
      else openedSprite = game.Engine.Sprites[config.spriteOpenedRight].Sprite;
      closeDetectTriggers = new SinglePointBody[4];
      closeDetectOffsets = new Vector2[closeDetectTriggers.Length];
      // Static body 24 units below the door position that marks the hinge side, with
      // AI_INTERACTIVE flags and nothing to collide with.
      baseBody = new SinglePointBody(game.Physics, new PhysicalPoint(position + new Vector2(0f, wingDistance), 1f, 1f, 0f), 16f, 1f, false)
      {
        collisionFlags = CollisionMask.AI_INTERACTIVE,
        collideWith = CollisionMask.NONE,
        userData = this,
        sponge = 0f,
        IsDynamic = false
      };
      baseBody.Activate();
      for (int i = 0; i < closeDetectTriggers.Length; i++)
      {
        // Closed positions are 6, 18, 30 and 42 units below the door position.
        var offset = position + new Vector2(0, 6 + 12 * i);
        closeDetectOffsets[i] = offset;
        closeDetectTriggers[i] = new SinglePointBody(game.Physics, new PhysicalPoint(offset, 1f, 1f, 0f), 10f, 1f, false)
        {
          collideWith = CollisionMask.DOOR | CollisionMask.MONSTER_CONTROLLABLE | CollisionMask.PLATFORM | CollisionMask.BOUNDARY,
          collisionFlags = CollisionMask.DOOR_WALL,
          grabImportance = GrabPriority.USEFUL_PLUS,
          sponge = 0f,
          repel = 0f,
          restitution = 0f,
          IsDynamic = false,
          userData = this
        };
        closeDetectTriggers[i].Activate();

        closeDetectTriggers[i].OnCollision += detectObstaclesHandler;
      }
      // The debris obstacle shows the opened sprite for all three damage states.
      destroyedDoorConfig = new ObstacleConfig
      {
        marginSizeX = 0,
        spriteNormal = isLeft ? config.spriteOpenedLeft : config.spriteOpenedRight,
        spriteDamaged = isLeft ? config.spriteOpenedLeft : config.spriteOpenedRight,
        spriteDemolished = isLeft ? config.spriteOpenedLeft : config.spriteOpenedRight,
        minDeformation = .5f,
        maxDeformation = 1.5f
      };
      frameForeground = game.Engine.Sprites[config.spriteFrame].Sprite;
      frameBackground = game.Engine.Sprites[config.spriteFrameBack].Sprite;
      frameHolderUp = game.Engine.Sprites[config.spriteFrameHolderUp].Sprite;
      frameHolderDown = game.Engine.Sprites[config.spriteFrameHolderDown].Sprite;
      knockTime = new TimeTracker(game.Engine, interactionForceThreshold);
      obstacleTimer = new TimeTracker(game.Engine, .1f);
      aiTimer = new TimeTracker(game.Engine, interactionForceThreshold);
      interactionCooldown = new TimeTracker(game.Engine, 1f);
      shutSoundTimer = new TimeTracker(game.Engine, .1f);
      creakSoundTimer = new TimeTracker(game.Engine, .1f);
      userHoldTimer = new TimeTracker(game.Engine, 3f);
      aiInteractionCooldown = new TimeTracker(game.Engine, 3f);
      // Grab forces are measured along the door's opening direction.
      grabTrack = new GrabForceTrack(new Vector2(directionMultiplier, 0), 1.25f, 2);

      aabb = new AABB();
      // Visibility box spans the opened sprite, extended leftward for left doors, with 20 units
      // padding on every side; both draw methods skip drawing when it is off camera.
      aabb.Update(new FloatRect(position.X + (isLeft ? -openedSprite.Width : 0f) - 20f, position.Y - 20f, openedSprite.Width + 40f, openedSprite.Height + 40f));
      // Must come before the detector update below, because it creates wingOffset.
      CreateAnimation();

      // Triggers are teleported to match the starting offset instead of swept; a loaded open right
      // door puts each trigger 24 units right of its closed position.
      UpdateDetectorStates(out CollisionMask mask, out float sponge);

      for (int i = 0; i < closeDetectTriggers.Length; i++)
      {
        var trigger = closeDetectTriggers[i];
        trigger.sponge = sponge;
        trigger.collisionFlags = mask;
        trigger.TeleportTo(closeDetectOffsets[i] + new Vector2(wingOffset.current * wingDistance * directionMultiplier, 0f));
      }
    }
    /// <summary>
    /// Returns the door so creation can be chained.
    /// </summary>
    public PlainDoor Initialize(GameSystem game, Chamber chamber, Vector2 position, int strength, bool isLeft)
    {
      this.isLeft = isLeft;
      this.strength = strength;
      this.position = position;
      this.chamber = chamber;
      InitializeForLoad(game);
      return this;
    }

    /// <summary>
    /// Collision handler for the triggers, with bc.a as the trigger and bc.b as the other body.
    /// </summary>
    private void DetectObstacles(BodyCollision bc)
    {
      var own = bc.a;
      var other = bc.b;
      if (own is global::Monster.Physics.Bodies.SinglePointBody)
      {
        if (other.userData is MonsterNode node)
        {
          var direction = (other.center.Position - own.center.Position).SafeNormalize();
          // Knocks are rate-limited to one per 0.2 seconds by knockTime.
          if (knockTime.IsFinished && node.IsDamaging(bc, 3f))
          {
            knockTime.Set();
            // With enough enforcer skill the door breaks, with the collision velocity difference
            // tripled as the break force; otherwise it only plays a loud knock.
            if (node.parent.SkillLevels.GetSkillLevel(SkillUpgradeType.ENFORCER_OFFENSIVE) >= Obstacle.GetRequiredDashLevel(strength))
            {
              Destroy(own, bc.velocityDifference * 3);
            }
            else if (knockSound != null)
            {
              game.AISoundSystem.PlayOneShot(own.center.Position, 0.6f, 0.4f, knockSound, AISoundType.TERRIFYING);
            }
          }
        }
        // A door caught mid-swing (offset between 0.1 and 0.9) makes touching listeners hear it,
        // at most once per 0.2 seconds; the sound is CONVERSATION while a grab happened within the
        // last second, ENVIRONMENT otherwise.
        if ((wingOffset.current > 0.1f) && (wingOffset.current < 0.9f) && aiTimer.IsFinished)
        {
          var gameObject = other.userData;
          if (gameObject != null)
          {
            if ((gameObject.interfaces & Interface.CAN_HEAR_SOUNDS) == Interface.CAN_HEAR_SOUNDS)
            {
              if (soundSieve.CanObjectHearSound(gameObject))
              {
                aiTimer.Set();
                gameObject._Hearing_HearSound(own.center.Position, 1f,
                  interactionCooldown.IsFinished ? AISoundType.ENVIRONMENT : AISoundType.CONVERSATION);
              }
            }
          }
        }
      }
      // The door's own bodies never count as obstacles.
      if (other.userData == this) return;
      // Anything whose X lies between hinge and tip keeps obstacleTimer running, which disables
      // CanInteract, raises the grab minimum to 0.75 and can bounce a closing door open.
      if (GetSideDistance(other.center.Position) == 0)
      {
        obstacleTimer.Set();
      }
    }

    /// <summary>
    /// Same knock gate as DetectObstacles, but checks the exterminator skill against the tentacle
    /// vortex requirement.
    /// </summary>
    public void UnattachByTentacleVortex(Monster monster, Vector2 force, Body ownBody)
    {
      if (knockTime.IsFinished)
      {
        knockTime.Set();
        if (monster.SkillLevels.GetSkillLevel(SkillUpgradeType.EXTERMINATOR_OFFENSIVE) >= Obstacle.GetRequiredTentacleVortexLevel(strength))
        {
          Destroy(ownBody, force);
        }
        else
        {
          game.AISoundSystem.PlayOneShot(ownBody.center.Position, 0.6f, 0.4f, knockSound, AISoundType.TERRIFYING);
        }
      }
    }

    /// <summary>
    /// Skin 0 is the opened sprite and skin 1 the closed one, each driven by offset-based curves.
    /// For a right door, center + hinge is (16, 25), blending toward (0, 24) as the door closes.
    /// </summary>
    private void CreateAnimation()
    {
      var center = new Vector2(32f * directionMultiplier, 1);
      var hinge = new Vector2(-directionMultiplier * 16, wingDistance);
      doorAnimation = new AnimationNode(game, Color.White, 1f)
        .AddSkin(openedSprite, new ReactiveDoorState(this, Vector2.One, new Vector2(0, 1), interactionForceThreshold),
          new ReactiveDoorState(this, center + hinge, new Vector2(0, hinge.Y), interactionForceThreshold))
        .AddSkin(closedSprite, new ReactiveDoorState(this, new Vector2(0, 1), Vector2.One, interactionForceThreshold));
      // The sweep starts at the stored end position with speed 2.
      wingOffset = new SweepFloat(game.Engine, isOpened ? 1 : 0, 2f);
      animation = new AnimationSystem(game, doorAnimation);
    }

    /// <summary>
    /// A lock request is dropped entirely when locking is not allowed. The lock flag only
    /// accumulates here; Open or an obstacle bounce in Update clears it.
    /// </summary>
    public void Close(GameObject user, float force, bool isLocked)
    {
      if (!CanBeLocked && isLocked) return;
      if (!interactionCooldown.IsFinished) return;
      aiInteractionCooldown.Set();
      isOpened = false;
      this.isLocked |= isLocked;
      wingOffset.sweepSpeed = 1f / MathHelper.Lerp(0.5f, shutTime, force);
      this.user = new Handle(user);
      userHoldTimer.Set();
    }
    public bool CanInteract => obstacleTimer.IsFinished && !isMovingBodies;
    /// <summary>
    /// Opening always unlocks and, unlike Close, has no lock check.
    /// </summary>
    public void Open(GameObject user, float force)
    {
      if (!interactionCooldown.IsFinished) return;
      aiInteractionCooldown.Set();
      isOpened = true;
      isLocked = false;
      wingOffset.sweepSpeed = 1f / MathHelper.Lerp(0.5f, shutTime, force);
      this.user = new Handle(user);
      userHoldTimer.Set();
    }

    public override MaterialType _Material_GetMaterial => openedSprite.Material;
    public int Strength => strength;
    public override bool _Interactive_DisablesCloak => false;
    /// <summary>
    /// The current user is always allowed unless the door is locked for AI; others must wait three
    /// seconds after the last Open or Close, and, if the door is open, until nothing blocks it.
    /// </summary>
    public bool CanAIInteract(GameObject user)
    {
      if (isLockedForAI) return false;
      if (this.user.Value == user) return true;
      return aiInteractionCooldown.IsFinished && (!isOpened || obstacleTimer.IsFinished);
    }
    /// <summary>
    /// Returns 0 strictly between the hinge X and the first trigger X, 1 at or left of that span
    /// and -1 right of it. Hinge 100, tip 112: x = 105 gives 0, 100 gives 1, 120 gives -1. A closed
    /// door has an empty span, so it never returns 0.
    /// </summary>
    public float GetSideDistance(Vector2 position)
    {
      float leftPos = baseBody.center.Position.X, rightPos = closeDetectTriggers[0].center.Position.X;
      if (leftPos > rightPos) EngineMath.Swap(ref leftPos, ref rightPos);
      if (position.X > leftPos && position.X < rightPos) return 0f;
      if (position.X <= leftPos) return 1f;
      return -1f;
    }

    public void Update()
    {
      grabTrack.Update(wingOffset.current);
      // While a grab happened within the last second the grab sets the target itself.
      if (interactionCooldown.IsFinished) wingOffset.target = isOpened ? 1 : 0;
      if (userHoldTimer.IsFinished) user = Handle.NULL;
      animation.Update();
      wingOffset.ProcessLinearInUpdate();
      // Creaks at most once per swing: canCreak is re-armed only outside the 0.2 to 0.8 band and
      // is cleared on the first update inside it, so a creak needs that first update to move more
      // than 0.01.
      if (wingOffset.current < interactionForceThreshold || wingOffset.current > 0.8f)
      {
        canCreak = true;
      }
      else
      {
        if (canCreak && creakSoundTimer.IsFinished && Math.Abs(wingOffset.current - oldWingOffset) > creakThresholdDelta)
        {
          game.AISoundSystem.PlayOneShot(position, 1f, interactionForceThreshold, creakSound, AISoundType.ENVIRONMENT, false, soundSieve);
          creakSoundTimer.Set();
        }
        canCreak = false;
      }
      // Fires on the update where the offset reaches exactly 0 from a non-zero value; lock beats
      // shut, shut beats close.
      if (shutSoundTimer.IsFinished && wingOffset.current == 0 && oldWingOffset != 0)
      {
        shutSoundTimer.Set();
        if (isLocked)
        {
          game.AISoundSystem.PlayOneShot(position, 1f, interactionForceThreshold, lockSound, AISoundType.ENVIRONMENT, false, soundSieve);
        }
        else if (wingOffset.sweepSpeed > shutThresholdSpeed)
        {
          game.AISoundSystem.PlayOneShot(position, 1f, 1f, shutSound, AISoundType.TERRIFYING, false, soundSieve);
        }
        else
        {
          game.AISoundSystem.PlayOneShot(position, 1f, interactionForceThreshold, closeSound, AISoundType.ENVIRONMENT, false, soundSieve);
        }
      }
      // Something blocking a door that is closing and between 0.2 and 0.5 makes it reopen and
      // unlock.
      if (!obstacleTimer.IsFinished && wingOffset.target == 0f && wingOffset.current > interactionForceThreshold &&
          wingOffset.current < 0.5f)
      {
        isOpened = true;
        isLocked = false;
      }
      // Bodies are slid while the offset changes and for one more update after it stops, because
      // the clear below runs after the move.
      if (wingOffset.current != oldWingOffset)
      {
        isMovingBodies = true;
      }

      if (isMovingBodies)
      {
        UpdateDetectorStates(out CollisionMask mask, out float sponge);
        for (int i = 0; i < closeDetectTriggers.Length; i++)
        {
          var trigger = closeDetectTriggers[i];
          trigger.sponge = sponge;
          trigger.collisionFlags = mask;
          trigger.MoveTo(closeDetectOffsets[i] + new Vector2(wingOffset.current * wingDistance * directionMultiplier, 0f));
        }
      }
      if (oldWingOffset == wingOffset.current)
      {
        isMovingBodies = false;
      }
      oldWingOffset = wingOffset.current;
    }

    /// <summary>
    /// Starts from the first trigger's current flags, so bits not touched by the matching band keep
    /// their previous values. Sponge falls from 1 when closed to 0 when open.
    /// </summary>
    private void UpdateDetectorStates(out CollisionMask collisionFlags, out float sponge)
    {
      collisionFlags = closeDetectTriggers[0].collisionFlags;
      sponge = 1f - wingOffset.current;

      // Up to 0.2 open the triggers act as an obstacle and object; between that and 1 they obscure
      // AI and drop DOOR_WALL; fully open drops the obstacle and object bits.
      if (wingOffset.current <= interactionForceThreshold)
      {
        collisionFlags |= CollisionMask.INCOMPLETE_OBSTACLE | CollisionMask.OBJECT;
        collisionFlags &= ~CollisionMask.AI_OBSCURER;
      }
      else if (wingOffset.current < 1)
      {
        collisionFlags |= CollisionMask.AI_OBSCURER;
        collisionFlags &= ~CollisionMask.DOOR_WALL;
      }
      else
      {
        collisionFlags &= ~(CollisionMask.INCOMPLETE_OBSTACLE | CollisionMask.OBJECT);
      }
    }

    /// <summary>
    /// Only the back frame is drawn in this pass.
    /// </summary>
    public void Draw(BatchManager batches)
    {
      if (!game.Camera.IsVisible(aabb)) return;
      frameBackground.Draw(position, Color.White);
    }

    public void DrawForeground(BatchManager batches)
    {
      if (!game.Camera.IsVisible(aabb)) return;
      if (!isDemolished)
      {
        // More than half open, the wing is drawn half a unit higher.
        var forwardOffset = wingOffset.current > 0.5f ? new Vector2(0f, -.5f) : Vector2.Zero;
        animation.Draw(0, batches, position + forwardOffset, 1f, 1f);
        animation.Draw(1, batches, position + forwardOffset, 1f, 1f);
      }
      // Frame holders are drawn even after demolition; the lower one sits 48 units down.
      frameHolderUp.Draw(position, Color.White);
      frameHolderDown.Draw(position + new Vector2(0f, 48), Color.White);
      if (!isDemolished)
      {
        frameForeground.Draw(position, Color.White);
      }
    }

    public override void _Interactive_OnStartInteraction(MonsterNode node, Body own)
    {
    }

    /// <summary>
    /// The tracked grab force sets the offset directly, with no sweep.
    /// </summary>
    public override Body _Interactive_OnContinueInteraction(MonsterNode node, Body own, Vector2 force, out bool forceRelease)
    {
      forceRelease = false;
      grabTrack.TrackForce(force);
      var relative = grabTrack.ScaledForce;
      interactionCooldown.Set();
      var canUnlock = !isLocked;
      if (!isLocked)
      {
        // An obstacle in the swing area keeps a grabbed door at least 0.75 open.
        var minForce = obstacleTimer.IsFinished ? 0f : 0.75f;
        float value = relative;
        // Clamping, or a lock, marks the grab as unable to move the door freely, which the
        // tear-off check uses.
        if (value < minForce)
        {
          value = minForce;
          canUnlock = false;
        }
        if (value > 1f)
        {
          value = 1f;
          canUnlock = false;
        }

        wingOffset.target = wingOffset.current = value;
      }
      float requiredForce = Math.Abs(relative);
      float speed = 1f / MathHelper.Lerp(0.5f, shutTime, MathHelper.Min(1f, requiredForce));
      // Faster speeds apply at once; slower ones ease in by 20% per tick, so 3.33 toward 2 becomes
      // 3.07.
      if (speed > wingOffset.sweepSpeed) wingOffset.sweepSpeed = speed;
      else wingOffset.sweepSpeed += (speed - wingOffset.sweepSpeed) * interactionForceThreshold;
      // A weak door pulled past its limits, or pulled while locked, tears off, and the new body
      // replaces own for the grabber.
      if (strength <= 1 && !canUnlock && grabTrack.CanTearOff)
      {
        return Destroy(own, grabTrack.GetRelativeForce2f(wingOffset.current));
      }
      return own;
    }

    /// <summary>
    /// On release an unlocked door settles to the nearer end, switching only when past 0.5; at
    /// exactly 0.5 it keeps its state. Locked doors are left as they are.
    /// </summary>
    public override void _Interactive_OnStopInteraction(MonsterNode node, Body own)
    {
      if (!isLocked)
      {
        if (!isOpened)
        {
          if (wingOffset.current > 0.5f) isOpened = true;
        }
        else
        {
          if (wingOffset.current < 0.5f) isOpened = false;
        }
        wingOffset.target = isOpened ? 1 : 0;
      }
    }
    /// <summary>
    /// Works only once and returns null after that. Spawns a 32 by 48 obstacle of the same strength
    /// centred on the door, adds it to the chamber, removes the door's own bodies, then detaches a
    /// piece and pushes it with the force.
    /// </summary>
    public Body Destroy(Body own, Vector2 force)
    {
      if (isDemolished) return null;
      isDemolished = true;

      var hold = new Obstacle().Initialize(game, position + new Vector2(-16, 0), 32, 48, strength, destroyedDoorConfig, true);

      chamber.AddObject(hold, ObjectSystemAssignMode.SORT_IMMEDIATELY);
      RemoveBaseReferences();
      var unattached = hold.Unattach(force, own, 3f, 1.2f);
      hold.OnChamberActivate();
      unattached.AddForce(force);
      return unattached;
    }

    /// <summary>
    /// Also called after loading a demolished door, because InitializeForLoad always creates the
    /// bodies.
    /// </summary>
    private void RemoveBaseReferences()
    {
      for (int i = 0; i < closeDetectTriggers.Length; i++)
      {
        closeDetectTriggers[i].RemoveReferences();
      }
      baseBody.RemoveReferences();
    }

    public override void _Hurtable_ForceVulnerability()
    {
    }

    /// <summary>
    /// Every hit is absorbed, but only explosions have an effect.
    /// </summary>
    public override bool _Hurtable_AbsorbsDamage(HurtType type, Body affectedBody = null)
    {
      return true;
    }
    public override void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Vector2 force, Vector2 position, Body affectedBody = null)
    {
      if (type != HurtType.EXPLOSION) return;
      // Falls back to the base body when no body was hit.
      Destroy(affectedBody ?? baseBody, force);
    }
    public override bool _Hurtable_IsDead => isDemolished;
    public override bool _Hurtable_IsStunned => isDemolished;
    public override bool _Interactive_CanInteractWithCobweb => false;
    public override bool _Interactive_CanInteract => CanInteract;
    /// <summary>
    /// Locking needs the door unlocked, lockable and with nothing blocking it.
    /// </summary>
    public bool CanBeLocked => !isLocked && canBeLocked && obstacleTimer.IsFinished;
    public Vector2 Position => position;

    public class Data : DataModel<PlainDoor>
    {
      [BindData(DataBindMode.PRE_INIT)] public int strength;

      /// <summary>
      /// The sweep state is the only field bound after initialization, replacing the one
      /// CreateAnimation built.
      /// </summary>
      [BindData(DataBindMode.POST_INIT)] public global::Monster.SaveState.CopiedData.SweepFloat wingOffset = new global::Monster.SaveState.CopiedData.SweepFloat();

      /// <summary>
      /// These are the fields InitializeForLoad and the door's state read.
      /// </summary>
      [BindData(DataBindMode.PRE_INIT)] public Ref chamber;
      [BindData(DataBindMode.PRE_INIT)] public Vector2 position;
      [BindData(DataBindMode.PRE_INIT)] public bool isLeft, isOpened, isLocked, isLockedForAI, isDemolished, canBeLocked;

      public override void OnSave(DataInstances instances, PlainDoor door)
      {
        SaveData(instances, door);
      }
      public override void OnLoad(DataInstances instances, GameSystem game, PlainDoor door)
      {
        LoadData(instances, game, door);
        if (isDemolished) door.RemoveBaseReferences();
      }
    }
  }
}

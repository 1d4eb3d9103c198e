/*
 * Defines level props that break when hit hard enough and, for many kinds, leave a loose physics
 * obstacle behind. A static table of per-kind blueprint objects is indexed by the prop's type. The
 * chosen blueprint sets the prop's sprites, animation graph, draw layer, sounds, light, collider
 * radius and optional obstacle, and the prop then runs one shared lifecycle. Damage can come from
 * a collision callback on a point body, from the obstacle being torn off, or from destruction
 * spreading up from a prop below, and each of these ends in Destroy. Update drives idle sound,
 * animation and tear-off checks each frame, Draw renders the base animation plus a clipped overlay
 * and light, and the nested Data class lists the fields kept in saves.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Monster.Animation;
using Monster.Animation.Curves;
using Monster.Engine;
using Monster.Gameplay.Logic;
using Monster.Graphics;
using Monster.Particles;
using Monster.Physics;
using Monster.Physics.Bodies;
using Monster.SaveState;
using Monster.Scene;
using static Monster.Scene.Lighting;
using Monster.Sounds;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#nullable enable

namespace Monster.Gameplay.Objects {
  /// <summary>
  /// Per-kind behavior lives in the nested blueprint classes, which write their results straight
  /// into this prop's private fields. The blueprint table is static and shared by every prop, so a
  /// blueprint must keep no per-prop state of its own; everything specific to one prop is stored on
  /// the parent passed in.
  /// </summary>
  public class DestructibleProp : GameObject, ISaveable {
    /// <summary>
    /// Only identifies the object to the base class as a circuit object; the prop has no animation,
    /// position or circuit node until Initialize or InitializeForLoad has run.
    /// </summary>
    public DestructibleProp() : base(Interface.CIRCUIT_OBJECT) { }
    /// <summary>
    /// Creates and prepares the DestructiblePropSystem that owns props of this kind; the subtype
    /// argument is not read, so every call builds the same kind of system.
    /// </summary>
    public override ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0) {
      DestructiblePropSystem destructiblePropSystem = new DestructiblePropSystem();
      destructiblePropSystem.InitializeForLoad(game);
      return destructiblePropSystem;
    }
    /// <summary>
    /// Screen rectangles for the monitor kinds, indexed by the prop's variant in
    /// ComputerMonitorBlueprint. The position part is the screen's offset from the prop position
    /// and the size part is the frame size before scaling, so variant 1 places an 18 by 10 frame at
    /// offset (0, -3). Monitor variants must therefore stay within 0..2.
    /// </summary>
    private static readonly FloatRect[] screenSizes = new FloatRect[] { new FloatRect(3f, -3f, 8f, 10f), new FloatRect(0f, -3f, 18f, 10f), new FloatRect(-4f, -3f, 8f, 10f) };
    /// <summary>
    /// Parameter path of the idle sound that receives the masked chamber index in PlayIdleSound.
    /// </summary>
    private static readonly SoundPath instanceParamPath = "instance";
    /// <summary>
    /// Parameter path of the idle sound that receives soundMode, set both in PlayIdleSound and in
    /// SetSoundMode.
    /// </summary>
    private static readonly SoundPath modeParamPath = "mode";
    /// <summary>
    /// One blueprint per prop kind, looked up by FindBlueprint with (int)type, so the order here
    /// must follow the numbering of DestructiblePropType and the length must agree with the bound
    /// of 35 checked there. The three monitor entries share one class and differ only in screen
    /// sprite, screen animation time and light color.
    /// </summary>
    private static readonly PropBlueprint[] blueprints = new PropBlueprint[35] {
      new ToiletBlueprint(),
      new SinkBlueprint(),
      new TVStockBlueprint(),
      new TVNewsBlueprint(),
      new TVCodeBlueprint(),
      new TVBlueprint(),
      new TVNoiseBlueprint(),
      new FanBlueprint(),
      new ComputerBlueprint(),
      new OfficeDeskBlueprint(),
      new OfficeChairBlueprint(),
      new ComputerMonitorBlueprint("Objects/computer_screen_1", 20f, new Color(0.1f, 0.6f, 0.6f)),
      new ComputerMonitorBlueprint("Objects/computer_screen_2", 1f, new Color(0.2f, 0.6f, 0.6f)),
      new ComputerMonitorBlueprint("Objects/computer_screen_3", 4f, new Color(0.6f, 0.3f, 0.1f)),
      new UrinalBlueprint(),
      new ForkliftWreckBlueprint(),
      new MechWreckBlueprint(),
      new MinecartWreckBlueprint(),
      new JunkyardCraneClampBlueprint(),
      new JunkyardCraneBlueprint(),
      new MinecartBlueprint(),
      new BufferStopBlueprint(),
      new AdBlueprint(),
      new ShipWindowBlueprint(),
      new CabinetBlueprint(),
      new VendingMachineBlueprint(),
      new DrawerBlueprint(),
      new LabGlasswareBlueprint(),
      new LabMicroscopeBlueprint(),
      new LabTubeRackBlueprint(),
      new LabBurnerBlueprint(),
      new MainframeBlueprint(),
      new EmptyJarBlueprint(),
      new LockerBlueprint(),
      new RadioBlueprint()
    };
    /// <summary>
    /// Assigned first in InitializeForLoad; every blueprint Setup dereferences it, which is why the
    /// blueprint is only looked up and run after this assignment.
    /// </summary>
    private GameSystem? game;
    /// <summary>
    /// Stays null when type falls outside the table; the null-conditional calls then skip Setup,
    /// SetupObstacle and OnDestroy.
    /// </summary>
    private DestructibleProp.PropBlueprint? blueprint;
    /// <summary>
    /// Draw layer chosen by the blueprint's Setup and read through the Layer property.
    /// </summary>
    private DestructiblePropLayer layer;
    private DestructiblePropType type;
    /// <summary>
    /// Exists only when hasBody is still true after Setup; it feeds Body_OnCollision and is
    /// detached in SetDestroyed.
    /// </summary>
    private SinglePointBody? body;
    /// <summary>
    /// Particle system for the burst in Destroy. Each blueprint's OnDestroy sets or clears it just
    /// before Destroy reads it; null means no burst.
    /// </summary>
    private CPUParticleSystem? explosionParticles;
    private Chamber? chamber;
    /// <summary>
    /// Loose physics object that stands in for the broken prop. SetupObstacle builds it at the prop
    /// position, and it is only added to the chamber when Destroy runs for the first time.
    /// </summary>
    private Obstacle? obstacle;
    /// <summary>
    /// Index into the kind's sprite collection; LabGlassware also indexes its sprite array with it,
    /// the radio picks its music from it and the monitors index screenSizes with it.
    /// </summary>
    private int variant;
    /// <summary>
    /// Sprite index for the destroyed skins, read only by the toilet, sink and urinal blueprints.
    /// </summary>
    private int destroyedVariant;
    /// <summary>
    /// Particle count handed to Explode together with explosionParticles.
    /// </summary>
    private int explosionParticlesAmount;
    public bool isFront;
    /// <summary>
    /// Set only by a SetupObstacle override, so when true obstacle is non-null; Destroy and Update
    /// rely on that pairing.
    /// </summary>
    private bool spawnsObstacle;
    /// <summary>
    /// Set by SetDestroyed or restored from a save, and nothing in this class clears it again.
    /// </summary>
    private bool isDestroyed;
    /// <summary>
    /// True between OnChamberActivate and OnChamberDeactivate; Update touches the sound source only
    /// while it holds.
    /// </summary>
    private bool chamberActive;
    /// <summary>
    /// Blueprints that need no point collider clear this in Setup; InitializeForLoad reads it after
    /// Setup to decide whether a body is built.
    /// </summary>
    private bool hasBody = true;
    /// <summary>
    /// Radius of the point body; the bottom-anchored kinds also raise position by it so the
    /// collider sits on the marker's lower edge.
    /// </summary>
    private float radius = 1f;
    /// <summary>
    /// Lowered by hard collisions in Body_OnCollision; the TV kinds raise the starting value to 20
    /// in CreateBaseTVAnimation, and SetDestroyed forces it to 0.
    /// </summary>
    private float health = 10f;
    /// <summary>
    /// Length of the idle sound, set only by the radio. A positive value makes PlayIdleSound start
    /// at Engine.time modulo this length; zero starts the sound from its beginning.
    /// </summary>
    private float globalIdlePlaybackTime = 0f;
    /// <summary>
    /// Height of the strip above the prop searched by FindStacks; zero turns off both FindStacks
    /// and PropagateDestruction.
    /// </summary>
    private float upwardDestructionPropagation;
    /// <summary>
    /// Previous and current unit direction of the fan rotor; Draw interpolates between them with
    /// batches.lerp, and every other kind keeps both at UnitX.
    /// </summary>
    private Vector2 oldDirection = Vector2.UnitX;
    private Vector2 direction = Vector2.UnitX;
    private AnimationSystem? animation;
    private AnimationSystem? animationLayer;
    private Light? light;
    private CircuitNode? circuitNode;
    /// <summary>
    /// Corner of the level marker with the smallest coordinates. Blueprints derive position from it
    /// and markerSize, while the point body is placed at this corner itself.
    /// </summary>
    private Vector2 originalPosition;
    /// <summary>
    /// Point where the prop is drawn, heard and lit: the marker center for most kinds, or the
    /// bottom center raised by radius for the bottom-anchored kinds.
    /// </summary>
    private Vector2 position;
    /// <summary>
    /// Marker size after the rounding in Initialize; FindStacks uses it as the footprint of this
    /// prop and of every candidate above it.
    /// </summary>
    private Vector2 markerSize;
    /// <summary>
    /// Clip rectangle handed to DrawScissored for the overlay layer; set only by blueprints that
    /// have a screen or rotor.
    /// </summary>
    private FloatRect animatedPart;
    /// <summary>
    /// Extra per-frame step that Update runs while the prop is intact; only TVBlueprint sets it, so
    /// the sound mode follows channel changes.
    /// </summary>
    private Action<DestructibleProp>? CustomAction;
    /// <summary>
    /// Owning system, set through SetParent and scanned by FindStacks for props stacked above.
    /// </summary>
    private DestructiblePropSystem? parentSystem;
    /// <summary>
    /// Props resting above this one, filled by FindStacks and broken by PropagateDestruction; the
    /// list is saved through Data so a load keeps the links.
    /// </summary>
    private readonly List<DestructibleProp> stackedProps = new List<DestructibleProp>(0);
    /// <summary>
    /// Null until Initialize assigns a node or a load restores it. SetDestroyed, IsOn, IsOff,
    /// Update and Draw dereference it with !, so none of them may run before then.
    /// </summary>
    public override CircuitNode? CircuitNode { get { return circuitNode; } }
    public DestructiblePropLayer Layer { get { return layer; } }
    /// <summary>
    /// Must be called before FindStacks; with no parent, FindStacks clears stackedProps and finds
    /// nothing.
    /// </summary>
    public void SetParent(DestructiblePropSystem parentSystem) {
      this.parentSystem = parentSystem;
    }
    /// <summary>
    /// Rebuilds all runtime state from the saved fields (type, variant, originalPosition,
    /// markerSize, isDestroyed) and is also the second half of Initialize. The order matters: game
    /// must be set before the blueprint is found and run, and Setup must finish before the body is
    /// built because Setup decides hasBody and radius.
    /// </summary>
    public void InitializeForLoad(GameSystem game) {
      this.game = game;
      // Sets blueprint from type; a type with no table entry leaves it null and the
      // null-conditional call below skips Setup.
      FindBlueprint();
      blueprint?.Setup(this, originalPosition, markerSize);
      // A static point body at originalPosition with the radius chosen by Setup. It collides with
      // the player, level and bullet-phase masks, and userData lets collision code get back to
      // this prop.
      if (hasBody) {
        body = new SinglePointBody(
          this.game.Physics, 
          new PhysicalPoint(originalPosition, 1f, 1f, 1f), 
          radius, 
          1f, 
          false, 
          1.0f)
        {
          collideWith = CollisionMask.PLAYER | CollisionMask.LEVEL | CollisionMask.BULLET_PHASE,
          collisionFlags = CollisionMask.NONE,
          userData = this,
          IsDynamic = false,
          sponge = 0.0f
        };
        // The delegate is kept in a field so SetDestroyed can remove this exact handler later.
        onCollisionEventHandler = new CollisionEvent(Body_OnCollision);
        body.OnCollision += onCollisionEventHandler;
        body.Activate();
      }
      // A prop saved as destroyed is put back into the destroyed state at once: its new body loses
      // the handler and references, and the circuit is switched off. No sound, particles or
      // obstacle release happen here, since those belong to Destroy.
      if (isDestroyed) {
        SetDestroyed();
      }
    }
    /// <summary>
    /// Sets up a newly placed prop from level data and returns it for chaining. The obstacle and
    /// the circuit node are created only here; on load they come from the saved obstacle,
    /// spawnsObstacle and circuitNode fields instead.
    /// </summary>
    public DestructibleProp Initialize(
      GameSystem game, Chamber chamber,
      Vector2 position, Vector2 markerSize,
      DestructiblePropType type, int variant, int destroyedVariant, 
      bool isOn)
    {
      this.chamber = chamber;
      this.type = type;
      this.variant = variant;
      this.destroyedVariant = destroyedVariant;
      // Halves the marker, rounds it with ReturnRound and doubles it again, so the half-size that
      // blueprints add to center the prop is the rounded value.
      this.markerSize = CarrionVector2Extensions.ReturnRound(markerSize * 0.5f) * 2.0f;
      originalPosition = position;
      // Runs before the circuit node exists. That works only because a new prop is not yet
      // destroyed, so SetDestroyed, which reads circuitNode, is not reached.
      InitializeForLoad(game);
      // Runs after Setup so the obstacle can be moved to the position Setup computed.
      blueprint?.SetupObstacle(this);
      // The circuit state starts at 1 when the prop is on and 0 otherwise; the on/off animation
      // conditions, the overlay drawing, the light and the idle sound all read it.
      circuitNode = game.Circuit.State(isOn ? 1f : 0f);
      return this;
    }
    /// <summary>
    /// Turns hard impacts into damage. Speeds below 6.5 are ignored, and any faster impact
    /// subtracts its full length from health. With the default 10, a hit of 8 leaves 2, and a later
    /// hit of 7 brings it to -5. That destroys the prop with three times the impact velocity, at
    /// the center of the collision's first point.
    /// </summary>
    private void Body_OnCollision(BodyCollision collision) {
      Vector2 velocityDifference = collision.velocityDifference;
      float length = velocityDifference.Length();
      if (length < 6.5f) return;
      health -= length;
      if (health <= 0f) {
        Destroy(velocityDifference * 3.0f, collision.a.center.Position);
      }
    }
    /// <summary>
    /// Stores the chamber's index for the idle sound's instance parameter and lets Update drive
    /// sound again. The obstacle is activated only for a destroyed prop, because before destruction
    /// it has not been released into the chamber.
    /// </summary>
    public void OnChamberActivate(int index) {
      this.index = index;
      if (isDestroyed) {
        obstacle?.OnChamberActivate();
      }
      chamberActive = true;
    }
    /// <summary>
    /// Undoes OnChamberActivate: a released obstacle is deactivated, any idle sound is stopped and
    /// released at once, and Update leaves sound alone until the next activation.
    /// </summary>
    public void OnChamberDeactivate() {
      if (isDestroyed) {
        obstacle?.OnChamberDeactivate();
      }
      if (soundSource != null) {
        soundSource.Stop();
        soundSource.ReleaseNow();
      }
      chamberActive = false;
    }
    private CollisionEvent? onCollisionEventHandler;
    private SoundSource? soundSource;
    private SoundDescription? idleSound;
    private int idleInstanceParamIndex;
    private int idleModeParamIndex;
    /// <summary>
    /// Index from OnChamberActivate; only its lowest two bits reach the sound.
    /// </summary>
    private int index;
    /// <summary>
    /// Last mode passed to SetSoundMode, kept so PlayIdleSound can apply it again whenever the loop
    /// restarts.
    /// </summary>
    private float soundMode;
    /// <summary>
    /// Starts the idle loop at the prop position and sets its two parameters. The parameter indices
    /// are looked up after the sound is queued and stored, so SetSoundMode can reuse them while it
    /// plays. Kinds without a sound source or idle sound get no sound at all.
    /// </summary>
    private void PlayIdleSound() {
      if (soundSource != null && idleSound != null) {
        soundSource.PlaySoundDelayed(idleSound, position, Vector2.Zero);
        idleInstanceParamIndex = soundSource.GetParameterIndex(instanceParamPath);
        idleModeParamIndex = soundSource.GetParameterIndex(modeParamPath);
        // Masks the index to 0..3, so chamber index 6 gives instance 2.
        soundSource.SetParameter(idleInstanceParamIndex, index & 3);
        soundSource.SetParameter(idleModeParamIndex, soundMode);
        // With a positive length, every prop starts at the same point of one shared timeline: at
        // Engine.time 125.5 and a length of 60, playback starts 5.5 in. Props playing the same
        // sound therefore stay in step, however late each one starts.
        if (globalIdlePlaybackTime > 0.0f) {
          soundSource.StartSound((float)(this.game!.Engine.time % globalIdlePlaybackTime));
        } else {
          soundSource.StartSound();
        }
      }
    }
    /// <summary>
    /// Records the mode for later restarts and, when a sound exists, pushes it to the running loop
    /// through the stored parameter index.
    /// </summary>
    private void SetSoundMode(float mode) {
      soundMode = mode;
      if (soundSource != null && idleSound != null) {
        soundSource.SetParameter(idleModeParamIndex, mode);
      }
    }
    /// <summary>
    /// Found by the blueprint's Setup; when null, Destroy plays no one-shot.
    /// </summary>
    private SoundDescription? destructionSound;
    /// <summary>
    /// Breaks the prop. The once-only steps (releasing the obstacle and spreading to stacked props)
    /// run only if the prop was intact before this call. The one-shot sound, the blueprint's
    /// OnDestroy, the particle burst and stopping the idle loop run on every call. OnDestroy runs
    /// before the burst because it is what chooses explosionParticles and their amount.
    /// </summary>
    public void Destroy(Vector2 vel, Vector2 pointOfDestruction) {
      // Captured before SetDestroyed, which sets isDestroyed to true.
      bool wasDestroyed = isDestroyed;
      SetDestroyed();
      if (wasDestroyed == false) {
        if (spawnsObstacle) {
          // Activates the obstacle, calls Unattach on its body nearest the point of destruction
          // with the velocity scaled by 40, and adds it to the chamber with immediate sorting.
          obstacle!.OnChamberActivate();
          obstacle.Unattach(vel * 40.0f, obstacle.GetClosestBody(pointOfDestruction), 6.0f, 1.2f);
          chamber!.AddObject(obstacle, ObjectSystemAssignMode.SORT_IMMEDIATELY);
        }
        // SetDestroyed has already run, so if a chain of stacked props leads back to this one,
        // PropagateDestruction there sees isDestroyed and skips it; that is what keeps chains from
        // looping.
        if (upwardDestructionPropagation > 0) {
          PropagateDestruction(vel);
        }
      }
      // Played as a one-shot through the AI sound system at the prop position with the type
      // TERRIFYING.
      if (destructionSound != null) {
        game!.AISoundSystem.PlayOneShot(position, 1f, 1f, destructionSound, AISoundType.TERRIFYING);
      }
      blueprint?.OnDestroy(this);
      // explosionParticles was just chosen by OnDestroy; the burst moves with an eighth of the
      // impact velocity.
      if (explosionParticles != null) {
        explosionParticles.Explode(position, explosionParticlesAmount, 3f, vel * 0.125f);
      }
      // Stops the idle loop; Update will not start it again because the prop is now destroyed.
      if (soundSource != null) {
        soundSource.Stop();
      }
    }
    /// <summary>
    /// Collects the props resting on top of this one for PropagateDestruction. It searches a strip
    /// as wide as markerSize.X that lies against this prop's smaller-Y edge and reaches
    /// upwardDestructionPropagation further out. A candidate counts when its own marker rectangle
    /// overlaps that strip. It needs parentSystem and each candidate's position and markerSize to
    /// be set, so it belongs after every prop has been set up.
    /// </summary>
    public void FindStacks() {
      if (upwardDestructionPropagation > 0) {
        stackedProps.Clear();
        Vector2 position = this.position;
        // Example: position (100, 50), markerSize (20, 16) and a propagation of 10 give the corner
        // (90, 32), so the strip spans x 90..110 and y 32..42 and touches this prop's edge at y
        // 42.
        Vector2 pos = position - new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f + upwardDestructionPropagation);
        FloatRect selectRect = new FloatRect(pos.X, pos.Y, markerSize.X, upwardDestructionPropagation);
        if (parentSystem != null) {
          // Counts down from the last entry; the direction only affects the order of stackedProps.
          for (int i = parentSystem.Count; --i >= 0;) {
            DestructibleProp destructible = parentSystem[i];
            // Props without an obstacle, such as toilets, sinks and the TV kinds, are never
            // collected as stacked.
            if (ReferenceEquals(destructible, this) == false && destructible.obstacle != null) {
              Vector2 otherPosition = destructible.position;
              Vector2 otherMarkerSize = destructible.markerSize;
              FloatRect rect = new FloatRect(otherPosition.X - otherMarkerSize.X * 0.5f, otherPosition.Y - otherMarkerSize.Y * 0.5f, otherMarkerSize.X, otherMarkerSize.Y);
              if (selectRect.Intersects(rect)) {
                stackedProps.Add(destructible);
              }
            }
          }
        }
      }
    }
    /// <summary>
    /// Breaks each stacked prop that is still intact. Each gets the incoming velocity plus a small
    /// push of 0.05 along the direction from this prop to it. Each of those runs its own
    /// propagation in turn, so destruction climbs a whole stack.
    /// </summary>
    private void PropagateDestruction(Vector2 vel) {
      if (upwardDestructionPropagation > 0) {
        for (int i = 0, count = stackedProps.Count; i < count; i++) {
          if (stackedProps[i].isDestroyed == false) {
            // Example: a stacked prop 10 units away on the smaller-Y side and vel (2, 0) give a
            // push of (0, -0.05) and a new velocity of (2, -0.05).
            Vector2 nextVel = CarrionVector2Extensions.SafeNormalize(stackedProps[i].position - position) * 0.05f + vel;
            stackedProps[i].Destroy(nextVel, position);
          }
        }
      }
    }
    /// <summary>
    /// Puts the prop into the destroyed state without any effects; Destroy and the load path both
    /// use it. Health is forced to 0, the body stops reporting collisions and its references are
    /// removed, and an on circuit node is switched off. Switching the node off also ends the
    /// on-only overlay, light and idle sound.
    /// </summary>
    private void SetDestroyed() {
      health = 0.0f;
      isDestroyed = true;
      if (hasBody) {
        body!.OnCollision -= onCollisionEventHandler;
        body.RemoveReferences();
      }
      // The node is written only when it is on, so a node already at 0 is left untouched.
      if (circuitNode!.IsOn) {
        circuitNode.SetState(0f);
      }
    }
    /// <summary>
    /// Maps type to its table entry; any value outside 0..34 leaves blueprint as it was.
    /// </summary>
    private void FindBlueprint() {
      int id = (int)type;
      if (id >= 0 && id < 35) {
        blueprint = blueprints[id];
      }
    }
    /// <summary>
    /// Conditions for animation connections. The AnimationState argument is ignored; IsOn and IsOff
    /// answer from the circuit node and IsDestroyed from isDestroyed.
    /// </summary>
    private bool IsOn(AnimationState state) {
      return circuitNode!.IsOn;
    }
    private bool IsOff(AnimationState state) {
      return circuitNode!.IsOn == false;
    }

    private bool IsDestroyed(AnimationState state) {
      return this.isDestroyed;
    }
    /// <summary>
    /// Per-frame step. Sound is handled only while the chamber is active, and the base animation
    /// advances every frame, including after destruction. The custom action, the overlay layer and
    /// the tear-off check run only while the prop is intact, and the overlay stands still while the
    /// circuit is off.
    /// </summary>
    public void Update() {
      if (soundSource != null && chamberActive) {
        soundSource.Update(position);
        // An on, intact prop keeps its idle loop alive and starts it again whenever it is not
        // playing.
        if (circuitNode!.IsOn && isDestroyed == false) {
          if (soundSource.IsPlaying() == false) {
            PlayIdleSound();
          }
        } else {
          // An off or destroyed prop has any playing loop stopped and released at once.
          if (soundSource.IsPlaying()) {
            soundSource.Stop();
            soundSource.ReleaseNow();
          }
        }
      }
      animation!.Update();
      if (isDestroyed == false) {
        CustomAction?.Invoke(this);
        if (circuitNode!.IsOn) {
          animationLayer?.Update();
        }
        // When the obstacle reports that it was torn off, the prop is broken with zero velocity at
        // the obstacle's middle.
        if (spawnsObstacle && obstacle!.IsTornOff) {
          Destroy(Vector2.Zero, obstacle.GetMiddlePosition());
        }
      }
    }
    /// <summary>
    /// Draws the base animation at position, then, only while intact and on, the overlay clipped to
    /// animatedPart and the light. The overlay's direction is the normalized blend of oldDirection
    /// and direction by batches.lerp, which only the fan changes.
    /// </summary>
    public void Draw(BatchManager batches) {
      animation!.Draw(batches, position);
      if (isDestroyed == false && circuitNode!.IsOn) {
        animationLayer?.DrawScissored(batches, position, CarrionVector2Extensions.SafeNormalize(Vector2.Lerp(oldDirection, direction, batches.lerp)), Color.White, animatedPart);
        if (light != null) {
          game!.Lighting.DrawLight(light);
        }
      }
    }
    /// <summary>
    /// Strategy for one prop kind. Setup runs from InitializeForLoad on every creation and load,
    /// and each Setup here assigns animation, which Update and Draw dereference. OnDestroy runs on
    /// every Destroy call. SetupObstacle runs only from Initialize and, where overridden, sets
    /// spawnsObstacle and obstacle together.
    /// </summary>
    public abstract class PropBlueprint {
      public abstract void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize);
      public abstract void OnDestroy(DestructibleProp parent);
      /// <summary>
      /// By default there is no obstacle, so spawnsObstacle stays false and a broken prop leaves
      /// nothing behind.
      /// </summary>
      public virtual void SetupObstacle(DestructibleProp parent) { }
    }
    /// <summary>
    /// Save model for a prop; OnSave and OnLoad hand the listed fields to the base SaveData and
    /// LoadData. Position, blueprint, body, animations, sounds and lights are not listed;
    /// InitializeForLoad rebuilds them from type, variant, originalPosition, markerSize and
    /// isDestroyed.
    /// </summary>
    public class Data : DataModel<DestructibleProp> {
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 24)] public Ref parentSystem;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 26)] public float health;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 27)] public bool isDestroyed;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 28)] public bool spawnsObstacle;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 29)] public bool isFront;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 31)] public DestructiblePropType type;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 32)] public DestructiblePropLayer layer;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 34)] public Vector2 originalPosition;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 35)] public Vector2 markerSize;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 36)] public int variant;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 37)] public int destroyedVariant;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 39)] public Ref circuitNode;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 40)] public Ref chamber;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 41)] public Ref obstacle;
      [SaveState.BindData(DataBindMode.PRE_INIT, "", false, LevelObjectSaveMode.ANY, 43)] public RefList stackedProps;

      public override void OnSave(DataInstances instances, DestructibleProp destructible) {
        SaveData(instances, destructible);
      }
      public override void OnLoad(DataInstances instances, GameSystem game, DestructibleProp destructible) {
        LoadData(instances, game, destructible);
      }
    }
    /// <summary>
    /// Vending machine without a point collider: collisions cannot damage it, so it breaks through
    /// its obstacle being torn off, through propagation from below or through a direct Destroy. It
    /// adds a red light and a heavy obstacle of mass 5.
    /// </summary>
    public class VendingMachineBlueprint : PropBlueprint {
      private const string sprite = "Objects/vending_machine";
      private const string spriteDamaged = "Objects/vending_machine";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[VendingMachineBlueprint.sprite][parent.variant], null);
        // The destroyed node gets no skin.
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        // Centered on the marker.
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        // Intact obstacle-bearing props up to 10 units above it break along with it.
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        // Red light at position, drawn by Draw only while the prop is on and intact.
        parent.light = new Light(parent.game, parent.game.Lighting, parent.position, 128f, 16f, new Color(0.9f, 0.3f, 0.3f), false, 0.7f, 6, LightCreateMode.UPDATE_MESH_ON_INIT);
      }
      /// <summary>
      /// Uses the shared electronics effect: a discharge and no particle burst.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        ComputerBlueprint.OnElectronicsDestroy(parent);
      }
      /// <summary>
      /// The obstacle always uses sprite variant 0, whatever the prop's variant. With radius 12 the
      /// two size arguments come to 24 and 48.
      /// </summary>
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 12;
        _ = parent.game!.Engine.Sprites[VendingMachineBlueprint.sprite][0];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = sprite, spriteDamaged = spriteDamaged, spriteDemolished = spriteDamaged,
          spriteVariant = 0, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 20, restitution = 0.2f, mass = 5,
          speedHurtModifier = 5
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, collisionRadius * 2, collisionRadius * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Background fan: a still duct sprite plus a rotor overlay that turns only while powered,
    /// because Update advances animationLayer only when the circuit is on. It has no body and no
    /// obstacle, so only a direct Destroy breaks it, and FindStacks never collects it.
    /// </summary>
    public class FanBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        Sprite sprite = parent.game!.Engine.Sprites["Objects/fan_duct"].Sprite;
        parent.animation = new AnimationSystem(
          parent.game,
          new AnimationNode(parent.game, Color.White, 0.5f, 0).AddSkin(sprite),
          1f
        );
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
        // Each time the process runs, rotates direction by the angle of (1, -0.1), about 5.7
        // degrees, and keeps the previous value for the blend in Draw.
        AnimationProcess fanProcess = new AnimationProcess((AnimationNode state) => {
          parent.oldDirection = parent.direction;
          parent.direction = CarrionVector2Extensions.SafeNormalize(Vector2Extensions.ComplexMul(parent.direction, CarrionVector2Extensions.SafeNormalize(new Vector2(1f, -0.1f))));
        });
        AnimationNode rotorAnimation = new AnimationNode(parent.game, Color.White, 1f, 0).AddSkin(parent.game.Engine.Sprites["Objects/fan_rotor"]).SetProcess(fanProcess);
        parent.animationLayer = new AnimationSystem(parent.game, rotorAnimation, 1f);
        parent.position = originalPosition + markerSize * 0.5f;
        // The clip rectangle starts at position and has the duct sprite's width and height.
        parent.animatedPart = new FloatRect(parent.position, new Vector2(sprite.Width, sprite.Height));
        parent.hasBody = false;
      }
      /// <summary>
      /// Rubble burst of 30 pieces.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 30;
      }
    }
    /// <summary>
    /// Forklift wreck without a collider. It breaks into a radius-12 obstacle with a horizontal
    /// margin of 5, health 50 and size arguments 72 and 48.
    /// </summary>
    public class ForkliftWreckBlueprint : PropBlueprint {
      private static readonly string wreckSprite = "Objects/forklift_wreck";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        // The sprite variant comes from the prop; the destroyed node gets no skin.
        animationNormal.AddSkin(parent.game!.Engine.Sprites[wreckSprite][parent.variant], null);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      /// <summary>
      /// No burst; the released obstacle is the only visible effect.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 12;
        _ = parent.game!.Engine.Sprites[wreckSprite][parent.variant];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = wreckSprite, spriteDamaged = wreckSprite, spriteDemolished = wreckSprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = false, startWithEnabledPhysics = false,
          marginSizeX = 5, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 50, restitution = 0.2f, mass = 3,
          speedHurtModifier = 5
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, collisionRadius * 6, collisionRadius * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Minecart wreck without a collider; it breaks into a radius-8 obstacle with a horizontal
    /// margin of 2 and size arguments 64 and 32.
    /// </summary>
    public class MinecartWreckBlueprint : PropBlueprint {
      private static readonly string wreckSprite = "Objects/minecart_wreck";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[wreckSprite][parent.variant], null);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 8;
        _ = parent.game!.Engine.Sprites[wreckSprite][parent.variant];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = wreckSprite, spriteDamaged = wreckSprite, spriteDemolished = wreckSprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = false, startWithEnabledPhysics = false,
          marginSizeX = 2, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 50, restitution = 0.2f, mass = 3,
          speedHurtModifier = 5
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, collisionRadius * 8, collisionRadius * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Crane clamp without a collider; it breaks into a radius-12 obstacle with size arguments 48
    /// and 48.
    /// </summary>
    public class JunkyardCraneClampBlueprint : PropBlueprint {
      private static readonly string sprite = "Objects/junkyard_crane_clamp";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[sprite][parent.variant], null);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 12;
        _ = parent.game!.Engine.Sprites[sprite][parent.variant];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = sprite, spriteDamaged = sprite, spriteDemolished = sprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = false, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 50, restitution = 0.2f, mass = 3,
          speedHurtModifier = 5
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, collisionRadius * 4, collisionRadius * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Crane with no collider, no obstacle and no propagation: only a direct Destroy breaks it, and
    /// it leaves nothing behind.
    /// </summary>
    public class JunkyardCraneBlueprint : PropBlueprint {
      private static readonly string sprite = "Objects/junkyard_crane";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[sprite][parent.variant], null);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
    }
    /// <summary>
    /// Intact minecart; same obstacle shape as the minecart wreck: radius 8, margin 2, size
    /// arguments 64 and 32.
    /// </summary>
    public class MinecartBlueprint : PropBlueprint {
      private static readonly string sprite = "Objects/minecart";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[sprite][parent.variant], null);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 8;
        _ = parent.game!.Engine.Sprites[sprite][parent.variant];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = sprite, spriteDamaged = sprite, spriteDemolished = sprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = false, startWithEnabledPhysics = false,
          marginSizeX = 2, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 50, restitution = 0.2f, mass = 3,
          speedHurtModifier = 5
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, collisionRadius * 8, collisionRadius * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Mech wreck without a collider; it breaks into a radius-10 obstacle with a horizontal margin
    /// of 3 and size arguments 40 and 40.
    /// </summary>
    public class MechWreckBlueprint : PropBlueprint {
      private static readonly string wreckSprite = "Objects/mech_wreck";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[wreckSprite][parent.variant], null);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 10;
        _ = parent.game!.Engine.Sprites[wreckSprite][parent.variant];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = wreckSprite, spriteDamaged = wreckSprite, spriteDemolished = wreckSprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = false, startWithEnabledPhysics = false,
          marginSizeX = 3, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 50, restitution = 0.2f, mass = 3,
          speedHurtModifier = 5
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, collisionRadius * 4, collisionRadius * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Buffer stop that keeps the default point body with radius 8 and also spawns an obstacle, so
    /// collisions, tear-off and direct calls can all break it. It sets no propagation height, so it
    /// does not spread destruction upward.
    /// </summary>
    public class BufferStopBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/minecart_buffer_stop"][parent.variant]);
        parent.radius = 8f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        // Bottom-anchored: with originalPosition (100, 200) and markerSize (16, 24) the position
        // is (108, 216), the marker's bottom center raised by the radius 8.
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      /// <summary>
      /// Fixed deformation of 1, health 25 and restitution 0.4; radius 5 gives size arguments 10
      /// and 20.
      /// </summary>
      public override void SetupObstacle(DestructibleProp parent) {
        _ = parent.game!.Engine.Sprites["Objects/minecart_buffer_stop"][parent.variant];
        int collisionRadius = 5;
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = "Objects/minecart_buffer_stop", spriteDamaged = "Objects/minecart_buffer_stop", spriteDemolished = "Objects/minecart_buffer_stop",
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 1f, maxDeformation = 1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 25, restitution = 0.4f,
          speedHurtModifier = 2.5f
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, collisionRadius * 2, collisionRadius * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Background sign that moves between a white and a black node as the circuit turns off and on.
    /// It has no body and no obstacle, and its nodes are given no skin here.
    /// </summary>
    public class AdBlueprint : PropBlueprint {
      private static readonly string[] variants = new string[0];
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 0.5f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.Black, 0.5f, 0u, false, false);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsOff));
        animationDestroyed.AddConnection(AnimationConnection.ProceedTo(animationNormal, parent.IsOn));
        parent.animation = new AnimationSystem(parent.game!, animationNormal, 1f);
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
        parent.position = originalPosition + markerSize * 0.5f;
        parent.hasBody = false;
      }
      /// <summary>
      /// Rubble burst of 30 pieces when Destroy is called directly.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 30;
      }
    }
    /// <summary>
    /// Background window with one node: no destroyed transition, no body, no obstacle and an empty
    /// OnDestroy.
    /// </summary>
    public class ShipWindowBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        Sprite sprite = parent.game!.Engine.Sprites["Objects/ship_window"].Sprite;
        parent.animation = new AnimationSystem(
          parent.game,
          new AnimationNode(parent.game, Color.White, 0.5f, 0).AddSkin(sprite),
          1f
        );
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
        parent.hasBody = false;
        parent.position = originalPosition + markerSize * 0.5f;
      }
      public override void OnDestroy(DestructibleProp parent) {}
    }
    /// <summary>
    /// Cabinet without a collider; it breaks into an obstacle drawn with the damaged sprite.
    /// </summary>
    public class CabinetBlueprint : PropBlueprint {
      private const string sprite = "Objects/cabinet";
      private const string spriteDamaged = "Objects/cabinet_damaged";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[CabinetBlueprint.sprite][parent.variant]);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      /// <summary>
      /// Fires its own rubble burst of 25 right away and clears explosionParticles, so Destroy adds
      /// no second burst.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
        parent.game!.AllParticles.Rubble.Explode(parent.position, 25, 3f, Vector2.Zero);
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 12;
        // slightly spaced out
        int spacing = 2;
        _ = parent.game!.Engine.Sprites[CabinetBlueprint.sprite][0];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = CabinetBlueprint.spriteDamaged, spriteDamaged = CabinetBlueprint.spriteDamaged, spriteDemolished = CabinetBlueprint.spriteDamaged,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 20, restitution = 0.2f, spacing = spacing, mass = 5,
          speedHurtModifier = 5
        };
        // Spacing 2 widens both size arguments: (12 + 2) * 2 = 28 and (12 + 2) * 4 = 56.
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Drawer without a collider; like the cabinet, it breaks into an obstacle drawn with the
    /// damaged sprite.
    /// </summary>
    public class DrawerBlueprint : PropBlueprint {
      private const string sprite = "Objects/drawer";
      private const string spriteDamaged = "Objects/drawer_damaged";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[DrawerBlueprint.sprite][parent.variant]);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      /// <summary>
      /// Fires its own rubble burst of 25 and clears explosionParticles, so Destroy adds no second
      /// burst.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
        parent.game!.AllParticles.Rubble.Explode(parent.position, 25, 3f, Vector2.Zero);
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 12;
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = DrawerBlueprint.spriteDamaged, spriteDamaged = DrawerBlueprint.spriteDamaged, spriteDemolished = DrawerBlueprint.spriteDamaged,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 20, restitution = 0.2f, mass = 5,
          speedHurtModifier = 5
        };
        // The size arguments are swapped compared with the cabinet: 48 and 24.
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, collisionRadius * 4, collisionRadius * 2, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Glassware whose sprite is picked from three names by variant, so the variant must be 0, 1 or
    /// 2 in both Setup and SetupObstacle.
    /// </summary>
    public class LabGlasswareBlueprint : PropBlueprint {
      private static readonly string[] sprites = new string[3] { "Objects/lab_equipment_1", "Objects/lab_equipment_2", "Objects/lab_equipment_3" };
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[sprites[parent.variant]].Sprite);
        // No one-shot on destruction; the obstacle carries its own breaking sound.
        parent.destructionSound = null;
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      /// <summary>
      /// Fragile obstacle: health 3, mass 0.5, glass particles and its own bounce and breaking
      /// sounds.
      /// </summary>
      public override void SetupObstacle(DestructibleProp parent) {
        string sprite = sprites[parent.variant];
        int collisionRadius = 6;
        int spacing = 0;
        // Variants 0 and 1 get spacing 6, giving size arguments 24 and 48; variant 2 keeps 0 and
        // gets 12 and 24.
        if (parent.variant < 2) {
          spacing = 6;
        }
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = sprite, spriteDamaged = sprite, spriteDemolished = sprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 3, restitution = 0.2f, spacing = spacing, mass = 0.5f,
          speedHurtModifier = 5, poundWeakSound = "sounds/demolition/lamp_bounce", poundStrongSound = "sounds/demolition/lamp_bounce",
          damagedDestructionSound = "sounds/demolition/breaking_window", destructionParticle = ObstacleDestructionParticle.GLASS
        };
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Burner with separate on and off nodes that follow the circuit state; both lead to the
    /// destroyed node once the prop breaks.
    /// </summary>
    public class LabBurnerBlueprint : PropBlueprint {
      private const string burnerOn = "Objects/lab_equipment_4";
      private const string burnerOff = "Objects/lab_equipment_4_off";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        // Both lit and unlit nodes run at 0.25 instead of the 1 used by the destroyed node.
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 0.25f, 0u, false, false);
        AnimationNode animationOff = new AnimationNode(parent.game!, Color.White, 0.25f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[LabBurnerBlueprint.burnerOn]);
        animationOff.AddSkin(parent.game!.Engine.Sprites[LabBurnerBlueprint.burnerOff]);
        animationOff.AddConnection(AnimationConnection.ProceedTo(animationNormal, parent.IsOn));
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationOff, parent.IsOff));
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        animationOff.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        // The loose obstacle always shows the unlit sprite, whatever state the burner was in when
        // it broke.
        string sprite = LabBurnerBlueprint.burnerOff;
        int collisionRadius = 6;
        int spacing = 0;
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = sprite, spriteDamaged = sprite, spriteDemolished = sprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 3, restitution = 0.2f, spacing = spacing, mass = 0.5f,
          speedHurtModifier = 5,
          destructionParticle = ObstacleDestructionParticle.GLASS
        };
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Tube rack with a single sprite; destruction makes no one-shot sound and leaves a fragile
    /// glass obstacle.
    /// </summary>
    public class LabTubeRackBlueprint : PropBlueprint {
      private const string sprite = "Objects/lab_equipment_6";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[LabTubeRackBlueprint.sprite].Sprite);
        parent.destructionSound = null;
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 6;
        int spacing = 0;
        // Variants 0 and 1 get spacing 6, giving size arguments 24 and 48; any other variant keeps
        // 0 and gets 12 and 24.
        if (parent.variant < 2) {
          spacing = 6;
        }
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = LabTubeRackBlueprint.sprite, spriteDamaged = LabTubeRackBlueprint.sprite, spriteDemolished = LabTubeRackBlueprint.sprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 3, restitution = 0.2f, spacing = spacing, mass = 0.5f,
          speedHurtModifier = 5, poundWeakSound = "sounds/demolition/lamp_bounce", poundStrongSound = "sounds/demolition/lamp_bounce",
          damagedDestructionSound = "sounds/demolition/breaking_window", destructionParticle = ObstacleDestructionParticle.GLASS
        };
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Microscope without a collider; it breaks into a fragile radius-6 obstacle with glass
    /// particles and size arguments 12 and 24.
    /// </summary>
    public class LabMicroscopeBlueprint : PropBlueprint {
      private const string sprite = "Objects/lab_equipment_5";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[LabMicroscopeBlueprint.sprite][parent.variant]);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 6;
        int spacing = 0;
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = LabMicroscopeBlueprint.sprite, spriteDamaged = LabMicroscopeBlueprint.sprite, spriteDemolished = LabMicroscopeBlueprint.sprite,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 3, restitution = 0.2f, spacing = spacing, mass = 0.5f,
          speedHurtModifier = 5,
          destructionParticle = ObstacleDestructionParticle.GLASS
        };
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Mainframe without a collider whose screen overlay and green light exist only for variants
    /// 0..2; other variants keep a null animationLayer and light, which Update and Draw skip.
    /// </summary>
    public class MainframeBlueprint : PropBlueprint {
      private static readonly string[] displays = new string[3] { "Objects/mainframe_sine", "Objects/mainframe_glitches", "Objects/mainframe_cell" };
      private const string sprite = "Objects/mainframe";
      private const string spriteDamaged = "Objects/mainframe_damaged";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[MainframeBlueprint.sprite][parent.variant]);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        if (parent.variant >= 0 && parent.variant < 3) {
          SpriteCollection spriteCollection = parent.game!.Engine.Sprites[displays[parent.variant]];
          Vector2 offset = new Vector2(spriteCollection.Sprite.Width, spriteCollection.Sprite.Height);
          parent.animatedPart = new FloatRect(parent.position, offset);
          // The screen starts at a random progress, so neighbouring mainframes do not play in
          // step.
          AnimationNode animationScreen = new AnimationNode(parent.game, Color.White, 2f, 0u).AddSkin(spriteCollection);
          parent.animationLayer = new AnimationSystem(parent.game, animationScreen, 1f);
          animationScreen.SetProgress(parent.game.Random.NextFloat());
          parent.light = new Light(parent.game, parent.game.Lighting, parent.position, 32f, 16f, new Color(0.3f, 0.9f, 0.1f), false, 0.4f, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
        }
      }
      /// <summary>
      /// Uses the shared electronics effect: a discharge and no particle burst.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        ComputerBlueprint.OnElectronicsDestroy(parent);
      }
      /// <summary>
      /// The obstacle always uses the damaged sprite at variant 0, with size arguments 24 and 48.
      /// </summary>
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 12;
        _ = parent.game!.Engine.Sprites[MainframeBlueprint.spriteDamaged][0];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = MainframeBlueprint.spriteDamaged, spriteDamaged = MainframeBlueprint.spriteDamaged, spriteDemolished = MainframeBlueprint.spriteDamaged,
          spriteVariant = 0, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 20, restitution = 0.2f, mass = 5,
          speedHurtModifier = 5
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, collisionRadius * 2, collisionRadius * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Jar with no collider, no obstacle, no propagation and no link to its destroyed node; only a
    /// direct Destroy breaks it, and FindStacks never collects it.
    /// </summary>
    public class EmptyJarBlueprint : PropBlueprint {
      private const string sprite = "Objects/empty_jar";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[EmptyJarBlueprint.sprite].Sprite);
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
    }
    /// <summary>
    /// Background locker whose destroyed node shows the broken locker while the door flies off as
    /// the obstacle.
    /// </summary>
    public class LockerBlueprint : PropBlueprint {
      private const string sprite = "Objects/locker_bg";
      private const string spriteDestroyed = "Objects/locker_destroyed";
      private const string spriteDoor = "Objects/locker_door";
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        parent.hasBody = false;
        animationNormal.AddSkin(parent.game!.Engine.Sprites[LockerBlueprint.sprite][parent.variant]);
        animationDestroyed.AddSkin(parent.game!.Engine.Sprites[LockerBlueprint.spriteDestroyed][parent.variant]);
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.upwardDestructionPropagation = 10f;
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 8;
        int spacing = 8;
        parent.spawnsObstacle = true;
        // Spacing 8 gives size arguments (8 + 8) * 2 = 32 and (8 + 8) * 4 = 64.
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = LockerBlueprint.spriteDoor, spriteDamaged = LockerBlueprint.spriteDoor, spriteDemolished = LockerBlueprint.spriteDoor,
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 0.9f, maxDeformation = 1.1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, maxHealth = 10, restitution = 0.2f, spacing = spacing, mass = 1.5f,
          speedHurtModifier = 5
        };
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Radio that keeps its point body of radius 8, switches between on and off skins with the
    /// circuit, and plays looping music while on and intact.
    /// </summary>
    public class RadioBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationOff = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/radio"][parent.variant]);
        animationOff.AddSkin(parent.game!.Engine.Sprites["Objects/radio_off"][parent.variant]);
        parent.radius = 8f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
        // Variants share tracks in pairs through integer division: variants 0 and 1 use radio_0,
        // variants 2 and 3 use radio_1.
        parent.idleSound = parent.game.SoundSystem.FindSoundDescription("music/diegetic/radio_" + (parent.variant / 2));
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        parent.soundSource = new SoundSource(parent.game.SoundSystem, parent.game.AISoundSystem);
        // Setting the loop length makes PlayIdleSound start every radio on the same track at the
        // same point of the shared timeline.
        parent.globalIdlePlaybackTime = parent.idleSound.GetLength();
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationOff, parent.IsOff));
        animationOff.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        animationOff.AddConnection(AnimationConnection.ProceedTo(animationNormal, parent.IsOn));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
      }
      public override void OnDestroy(DestructibleProp parent) {
        OnElectronicsDestroy(parent);
      }
      /// <summary>
      /// Clears explosionParticles and spawns one discharge from position toward a point 20 units
      /// away in a random direction.
      /// </summary>
      public static void OnElectronicsDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
        Vector2 random = RandomExtensions.OnUnitCircle(parent.game!.Random);
        parent.game.AllParticles.SpawnDischarge(parent.position, parent.position + random * 20f, random, Vector2.Zero, 20, 1f, 0.2f, 0);
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 6;
        int spacing = 1;
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = "Objects/radio_off", spriteDamaged  = "Objects/radio_off", spriteDemolished = "Objects/radio_off",
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 1f, maxDeformation = 1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, spacing = spacing, maxHealth = 5, restitution = 0.2f
        };
        // Unlike the computer, the size arguments here put the larger value first: 28 and 14.
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 4, (collisionRadius + spacing) * 2, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Desktop computer that keeps its point body of radius 8, switches between on and off skins
    /// with the circuit and is anchored at the marker's bottom center.
    /// </summary>
    public class ComputerBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationOff = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/computer"][parent.variant]);
        animationOff.AddSkin(parent.game!.Engine.Sprites["Objects/computer_off"][parent.variant]);
        parent.radius = 8f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationOff, parent.IsOff));
        animationOff.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        animationOff.AddConnection(AnimationConnection.ProceedTo(animationNormal, parent.IsOn));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
      }
      public override void OnDestroy(DestructibleProp parent) {
        OnElectronicsDestroy(parent);
      }
      /// <summary>
      /// Shared electronics effect, also used by the monitor, mainframe, vending machine and TV
      /// kinds. It clears explosionParticles, so callers that also want rubble must assign it after
      /// this call.
      /// </summary>
      public static void OnElectronicsDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
        Vector2 random = RandomExtensions.OnUnitCircle(parent.game!.Random);
        parent.game.AllParticles.SpawnDischarge(parent.position, parent.position + random * 20f, random, Vector2.Zero, 20, 1f, 0.2f, 0);
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 6;
        int spacing = 1;
        _ = parent.game!.Engine.Sprites["Objects/computer_destroyed"][parent.variant];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = "Objects/computer_destroyed", spriteDamaged = "Objects/computer_destroyed", spriteDemolished = "Objects/computer_destroyed",
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 1f, maxDeformation = 1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, spacing = spacing, maxHealth = 5, restitution = 0.2f
        };
        // Spacing 1 gives size arguments 14 and 28.
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Monitor kind configured per table entry with a screen sprite, a screen animation time and a
    /// light color; the instance holds only these read-only settings.
    /// </summary>
    public class ComputerMonitorBlueprint : PropBlueprint {
      private readonly string screenSprite;
      private readonly float animationTime;
      private readonly Color screenColor;
      public ComputerMonitorBlueprint(string screenSprite, float animationTime, Color screenColor) {
        this.screenSprite = screenSprite;
        this.animationTime = animationTime;
        this.screenColor = screenColor;
      }
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/computer_monitor"][parent.variant]);
        // sound and collider
        parent.radius = 8f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
        // add screen
        FloatRect animFrame = DestructibleProp.screenSizes[parent.variant];
        Vector2 vector = animFrame.position;
        SpriteCollection screenSprite = parent.game!.Engine.Sprites[this.screenSprite];
        Vector2 animFrameSize = new Vector2(animFrame.size.X * screenSprite.Sprite.InvWidth, animFrame.size.Y * screenSprite.Sprite.InvHeight);
        // The clip rectangle starts at the screen offset and has the full size of the screen
        // sprite.
        parent.animatedPart = new FloatRect(parent.position + vector, new Vector2(screenSprite.Sprite.Width, screenSprite.Sprite.Height));
        AnimationNode animationScreen = new AnimationNode(parent.game, Color.White, this.animationTime, 0u).AddSkin(screenSprite, new Constant<Vector2>(animFrameSize), new Constant<Vector2>(vector));
        parent.animationLayer = new AnimationSystem(parent.game, animationScreen, 1f);
        // A random start progress keeps neighbouring monitors out of step.
        animationScreen.SetProgress(parent.game.Random.NextFloat());
        // A smaller propagation height of 4 than most kinds.
        parent.upwardDestructionPropagation = 4f;
        parent.light = new Light(parent.game, parent.game.Lighting, parent.position, 32f, 16f, screenColor, false, 0.4f, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
      }
      public override void OnDestroy(DestructibleProp parent) {
        ComputerBlueprint.OnElectronicsDestroy(parent);
      }
      /// <summary>
      /// Fragile loose monitor: health 3, restitution 0.3, size arguments 14 and 28.
      /// </summary>
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 6;
        int spacing = 1;
        _ = parent.game!.Engine.Sprites["Objects/computer_monitor_destroyed"][parent.variant];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = "Objects/computer_monitor_destroyed", spriteDamaged = "Objects/computer_monitor_destroyed", spriteDemolished = "Objects/computer_monitor_destroyed",
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 1f, maxDeformation = 1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, spacing = spacing, maxHealth = 3, restitution = 0.3f
        };
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Desk that keeps its point body of radius 8 and spreads destruction 5 units upward, for
    /// example to a monitor standing on it.
    /// </summary>
    public class OfficeDeskBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/computer_desk"][parent.variant]);
        parent.radius = 8f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/restroom_hardware");
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
        parent.upwardDestructionPropagation = 5f;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      /// <summary>
      /// The obstacle's shape comes from the destroyed sprite: d is half its height and s is half
      /// its width minus 2 * d. A 64 by 16 sprite gives d 8, s 16, spacing 8 and size arguments 64
      /// and 48. When the width is under four times the height, s becomes negative.
      /// </summary>
      public override void SetupObstacle(DestructibleProp parent) {
        Sprite sprite = parent.game!.Engine.Sprites["Objects/computer_desk_destroyed"][parent.variant];
        int d = (int)(sprite.Height / 2f);
        int s = (int)(sprite.Width * 0.5f - d * 2);
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = "Objects/computer_desk_destroyed", spriteDamaged = "Objects/computer_desk_destroyed", spriteDemolished = "Objects/computer_desk_destroyed",
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 1f, maxDeformation = 1f, unitRadius = d,
          unitRealRadius = d+2, spacing = s / 2, maxHealth = 5, restitution = 0.4f
        };
        parent.obstacle = new Obstacle().Initialize(parent.game, Vector2.Zero, (int)sprite.Width, (d + s) * 2, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Chair with a point body of radius 8 drawn in front of characters; it breaks into a loose
    /// chair obstacle with size arguments 14 and 28.
    /// </summary>
    public class OfficeChairBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/office_chair"][parent.variant]);
        parent.radius = 8f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_FRONT;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/restroom_hardware");
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
      }
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = null;
      }
      public override void SetupObstacle(DestructibleProp parent) {
        int collisionRadius = 6;
        int spacing = 1;
        _ = parent.game!.Engine.Sprites["Objects/office_chair"][parent.variant];
        parent.spawnsObstacle = true;
        ObstacleConfig obstacleConfig = new ObstacleConfig {
          spriteNormal = "Objects/office_chair", spriteDamaged = "Objects/office_chair", spriteDemolished = "Objects/office_chair",
          spriteVariant = parent.variant, marginIsInward = false, drawSingleSprite = true, startWithEnabledPhysics = false,
          marginSizeX = 0, marginSizeY = 0, minDeformation = 1f, maxDeformation = 1f, unitRadius = collisionRadius,
          unitRealRadius = collisionRadius+2, spacing = spacing, maxHealth = 5, restitution = 0.2f
        };
        parent.obstacle = new Obstacle().Initialize(parent.game!, Vector2.Zero, (collisionRadius + spacing) * 2, (collisionRadius + spacing) * 4, 1, obstacleConfig);
        parent.obstacle.TeleportMiddleTo(parent.position);
      }
    }
    /// <summary>
    /// Urinal with a point body of radius 7 whose destroyed node shows the skin picked by
    /// destroyedVariant; it leaves no obstacle.
    /// </summary>
    public class UrinalBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/urinal"][parent.variant]);
        animationDestroyed.AddSkin(parent.game!.Engine.Sprites["Objects/urinal_destroyed"][parent.destroyedVariant]);
        parent.radius = 7f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/restroom_hardware");
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
      }
      /// <summary>
      /// Small rubble burst of 6 pieces.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 6;
      }
    }
    /// <summary>
    /// Sink with a point body of radius 7 and a destroyed skin picked by destroyedVariant; it
    /// leaves no obstacle.
    /// </summary>
    public class SinkBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/sink"][parent.variant]);
        animationDestroyed.AddSkin(parent.game!.Engine.Sprites["Objects/sink_destroyed"][parent.destroyedVariant]);
        parent.radius = 7f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/restroom_hardware"); 
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
      }
      /// <summary>
      /// Small rubble burst of 6 pieces.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 6;
      }
    }
    /// <summary>
    /// Toilet with a point body of radius 7 and a destroyed skin picked by destroyedVariant; it
    /// leaves no obstacle.
    /// </summary>
    public class ToiletBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game!.Engine.Sprites["Objects/toilet"][parent.variant]);
        animationDestroyed.AddSkin(parent.game!.Engine.Sprites["Objects/toilet_destroyed"][parent.destroyedVariant]);
        parent.radius = 7f;
        parent.layer = DestructiblePropLayer.CHARACTER_LAYER_BACK;
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/restroom_hardware"); 
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y) - Vector2.UnitY * parent.radius;
      }
      /// <summary>
      /// Rubble burst of 12 pieces.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 12;
      }
    }
    /// <summary>
    /// TV channel flags; the combined flags of the playing channel set the idle sound mode.
    /// </summary>
    public static class TVFlags {
      public const uint CODE = 0, NEWS = 1, NOISE = 2, STOCK = 3;
    }
    /// <summary>
    /// TV that cycles through four channels on its overlay: code, then stock, then news, then
    /// noise, then back to code. Stock moves on after one cycle and the others after four. The idle
    /// sound's mode follows the current channel through the custom action.
    /// </summary>
    public class TVBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        // The code and stock channels scroll their sprite, code by 62 along Y and stock by 80
        // along X.
        AnimationNode animationCode = new AnimationNode(parent.game!, Color.White, 2f, 0u, false, false).AddSkin(parent.game!.Engine.Sprites["Objects/tv_code"].Sprite, null, new LerpVector2(Vector2.Zero, new Vector2(0f, -62f)));
        AnimationNode animationStock = new AnimationNode(parent.game!, Color.White, 8f, 0u, false, false).AddSkin(parent.game!.Engine.Sprites["Objects/tv_stock"].Sprite, null, new LerpVector2(Vector2.Zero, new Vector2(-80f, 0f)));
        AnimationNode animationNews = new AnimationNode(parent.game!, Color.White, 2f, 0u, false, false).AddSkin(parent.game!.Engine.Sprites["Objects/tv_news"], null);
        AnimationNode animationNoise = new AnimationNode(parent.game!, Color.White, 0.2f, 0u, false, false).AddSkin(parent.game!.Engine.Sprites["Objects/tv_noise"], null);
        AnimationConnection.Condition endOfControlCondition = (AnimationState state) => { return state.cycles >= 4; };
        AnimationConnection.Condition endOfAdCondition = (AnimationState state) => { return state.cycles >= 1; };
        animationCode.flags = TVFlags.CODE;
        animationNews.flags = TVFlags.NEWS;
        animationNoise.flags = TVFlags.NOISE;
        animationStock.flags = TVFlags.STOCK;
        animationCode.AddConnection(AnimationConnection.ProceedTo(animationStock, endOfControlCondition));
        animationStock.AddConnection(AnimationConnection.ProceedTo(animationNews, endOfAdCondition));
        animationNews.AddConnection(AnimationConnection.ProceedTo(animationNoise, endOfControlCondition));
        animationNoise.AddConnection(AnimationConnection.ProceedTo(animationCode, endOfControlCondition));
        parent.soundSource = new SoundSource(parent.game.SoundSystem, parent.game.AISoundSystem);
        parent.idleSound = parent.game.SoundSystem.FindSoundDescription("sounds/environment/tv");
        parent.destructionSound = parent.game.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
        // Starts on one of the four channels at random, so neighbouring TVs show different things;
        // the chosen node becomes the overlay's starting node.
        switch (parent.game.Random.Next(0, 4)) {
          case 0:
            parent.animationLayer = new AnimationSystem(parent.game, animationCode, 1f);
            break;
          case 1:
            parent.animationLayer = new AnimationSystem(parent.game, animationStock, 1f);
            break;
          case 2:
            parent.animationLayer = new AnimationSystem(parent.game, animationNews, 1f);
            break;
          case 3:
            parent.animationLayer = new AnimationSystem(parent.game, animationNoise, 1f);
            break;
        }
        // Sets the starting mode before any sound plays, so the first PlayIdleSound already uses
        // it.
        parent.SetSoundMode(parent.animationLayer!.GetCombinedFlags());
        TVBlueprint.CreateBaseTVAnimation(parent, originalPosition, markerSize);
        // Runs each intact frame from Update and keeps the mode matching the channel shown.
        parent.CustomAction = CustomAction;
      }
      private static void CustomAction(DestructibleProp prop) {
        prop.SetSoundMode(prop.animationLayer!.GetCombinedFlags());
      }
      /// <summary>
      /// Shared base of every TV kind: on, off and destroyed skins driven by the circuit and
      /// isDestroyed, a point body of radius 16, a health of 20, a centered position, a 26 by 14
      /// clip rectangle for the overlay and a white light. It runs inside Setup, so the body built
      /// afterwards in InitializeForLoad gets this radius.
      /// </summary>
      public static void CreateBaseTVAnimation(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNormal = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationOff = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        AnimationNode animationDestroyed = new AnimationNode(parent.game!, Color.White, 1f, 0u, false, false);
        animationNormal.AddSkin(parent.game?.Engine.Sprites["Objects/tv"][parent.variant]);
        animationOff.AddSkin(parent.game?.Engine.Sprites["Objects/tv_off"][parent.variant]);
        animationDestroyed.AddSkin(parent.game?.Engine.Sprites["Objects/tv_destroyed"][parent.variant]);
        parent.radius = 16f;
        parent.health = 20f;
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        animationNormal.AddConnection(AnimationConnection.ProceedTo(animationOff, parent.IsOff));
        animationOff.AddConnection(AnimationConnection.ProceedTo(animationDestroyed, parent.IsDestroyed));
        animationOff.AddConnection(AnimationConnection.ProceedTo(animationNormal, parent.IsOn));
        parent.animation = new AnimationSystem(parent.game, animationNormal, 1f);
        parent.position = originalPosition + new Vector2(markerSize.X * 0.5f, markerSize.Y * 0.5f);
        parent.animatedPart = new FloatRect(parent.position, new Vector2(26f, 14f));
        parent.light = new Light(parent.game, parent.game!.Lighting, parent.position, 32f, 16f, Color.White, false, 0.4f, 63, LightCreateMode.UPDATE_MESH_ON_INIT);
      }
      /// <summary>
      /// OnElectronicsDestroy clears explosionParticles, so the rubble of 30 has to be assigned
      /// after it, as done here.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        ComputerBlueprint.OnElectronicsDestroy(parent);
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 30;
      }
    }
    /// <summary>
    /// Single-channel TV that only shows the scrolling stock overlay, with its own idle sound; no
    /// custom action, so the sound mode stays at its default.
    /// </summary>
    public class TVStockBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationStock = new AnimationNode(parent.game!, Color.White, 4f, 0u, false, false).AddSkin(parent.game!.Engine.Sprites["Objects/tv_stock"].Sprite, null, new LerpVector2(Vector2.Zero, new Vector2(-80f, 0f)));
        parent.animationLayer = new AnimationSystem(parent.game!, animationStock, 1f);
        parent.soundSource = new SoundSource(parent.game!.SoundSystem, parent.game!.AISoundSystem);
        parent.idleSound = parent.game!.SoundSystem.FindSoundDescription("sounds/environment/tv_stock");
        TVBlueprint.CreateBaseTVAnimation(parent, originalPosition, markerSize);
        parent.destructionSound = parent.game!.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
      }
      /// <summary>
      /// Discharge first, then a rubble burst of 30, in that order because the discharge step
      /// clears explosionParticles.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        ComputerBlueprint.OnElectronicsDestroy(parent);
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 30;
      }
    }
    /// <summary>
    /// Single-channel TV that only shows the news overlay, with its own idle sound and no channel
    /// switching.
    /// </summary>
    public class TVNewsBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNews = new AnimationNode(parent.game!, Color.White, 2f, 0u, false, false).AddSkin(parent.game!.Engine.Sprites["Objects/tv_news"], null);
        parent.animationLayer = new AnimationSystem(parent.game!, animationNews, 1f);
        parent.soundSource = new SoundSource(parent.game!.SoundSystem, parent.game!.AISoundSystem);
        parent.idleSound = parent.game!.SoundSystem.FindSoundDescription("sounds/environment/tv_news");
        TVBlueprint.CreateBaseTVAnimation(parent, originalPosition, markerSize);
        parent.destructionSound = parent.game!.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
      }
      /// <summary>
      /// Discharge first, then a rubble burst of 30, in that order because the discharge step
      /// clears explosionParticles.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        ComputerBlueprint.OnElectronicsDestroy(parent);
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 30;
      }
    }
    /// <summary>
    /// Single-channel TV that only shows the code overlay, scrolling 62 along Y every 4 units of
    /// animation time, with its own idle sound.
    /// </summary>
    public class TVCodeBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationCode = new AnimationNode(parent.game!, Color.White, 4f, 0u, false, false).AddSkin(parent.game!.Engine.Sprites["Objects/tv_code"].Sprite, null, new LerpVector2(Vector2.Zero, new Vector2(0f, -62f)));
        parent.animationLayer = new AnimationSystem(parent.game!, animationCode, 1f);
        parent.soundSource = new SoundSource(parent.game!.SoundSystem, parent.game!.AISoundSystem);
        parent.idleSound = parent.game!.SoundSystem.FindSoundDescription("sounds/environment/tv_code");
        TVBlueprint.CreateBaseTVAnimation(parent, originalPosition, markerSize);
        parent.destructionSound = parent.game!.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
      }
      /// <summary>
      /// Discharge first, then a rubble burst of 30, in that order because the discharge step
      /// clears explosionParticles.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        ComputerBlueprint.OnElectronicsDestroy(parent);
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 30;
      }
    }
    /// <summary>
    /// Single-channel TV that only shows the fast noise overlay, with its own idle sound and no
    /// channel switching.
    /// </summary>
    public class TVNoiseBlueprint : PropBlueprint {
      public override void Setup(DestructibleProp parent, Vector2 originalPosition, Vector2 markerSize) {
        AnimationNode animationNoise = new AnimationNode(parent.game!, Color.White, 0.2f, 0u, false, false).AddSkin(parent.game!.Engine.Sprites["Objects/tv_noise"], null);
        parent.animationLayer = new AnimationSystem(parent.game!, animationNoise, 1f);
        parent.soundSource = new SoundSource(parent.game!.SoundSystem, parent.game!.AISoundSystem);
        parent.idleSound = parent.game!.SoundSystem.FindSoundDescription("sounds/environment/tv_noise");
        TVBlueprint.CreateBaseTVAnimation(parent, originalPosition, markerSize);
        parent.destructionSound = parent.game!.SoundSystem.FindSoundDescription("sounds/demolition/destructibles/tv");
        parent.layer = DestructiblePropLayer.LEVEL_BACKGROUND;
      }
      /// <summary>
      /// Discharge first, then a rubble burst of 30, in that order because the discharge step
      /// clears explosionParticles.
      /// </summary>
      public override void OnDestroy(DestructibleProp parent) {
        ComputerBlueprint.OnElectronicsDestroy(parent);
        parent.explosionParticles = parent.game!.AllParticles.Rubble;
        parent.explosionParticlesAmount = 30;
      }
    }
  }
}

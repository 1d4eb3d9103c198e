	/*
	 * Abstract base for the component that decides who drives a game object: the owner's own AI
	 * controller, or another controller during impersonation. The constructor takes the AI from
	 * the parent, which must carry HAS_BRAIN. SetController, SetAI, StartImpersonation and
	 * EndImpersonation swap currentController, and only StartImpersonation keeps a
	 * PlayerImpersonation for aiming. Update runs the current controller and then clears
	 * CanInteract. RecognizeInteraction therefore has to be called again after each Update for
	 * interaction to stay available.
	 */
	using System.Runtime.CompilerServices;
	using Microsoft.Xna.Framework;
	using Monster.Engine;
	using Monster.Engine.Input;
	using Monster.Graphics;
	using Monster.Sounds;

	namespace Monster.Gameplay.Objects.Components
	{
		public abstract class Brain : GameObject
		{
			public readonly GameObject parent;
		    public LocToken InteractionToken { get; private set; }

		    protected readonly Controller ai;
			protected Controller currentController;

			private PlayerImpersonation parentImpersonation;

			public abstract bool IsImpersonableByTadpole { get; }
			public abstract bool CanTransformInto { get; }

			public abstract override AABB _Followable_AABB { get; }
			public abstract override Vector2 _Followable_ChamberPosition { get; }
			public abstract override Vector2 _Followable_Velocity { get; }
			public abstract override Vector2 _Followable_Position(float lerp);
			public abstract Vector2 BowelPosition(float lerp);

			public virtual float RangeMultiplier => 1;

			public Controller Controller => currentController;
			public readonly float CameraOffset;

			public readonly ControlsVariant controlsVariant;

			/// <summary>
			/// True only while a controller other than the stored AI is installed; a null
			/// controller counts as not impersonated.
			/// </summary>
			public bool IsBeingImpersonated
			{
				[MethodImpl(MethodImplOptions.AggressiveInlining)]
				get => !ReferenceEquals(ai, currentController) && currentController != null;
			}

			public bool CanInteract { get; protected set; }
			public virtual bool OverrideDistanceConstraint => false;
			public virtual bool CanBreakImpersonation => true;
			public virtual bool Monsterless => false;
			public virtual bool ShowCursor => true;

			public virtual void CompleteUltimateImpersonation() { }

			public virtual int HostilityLevel => 1;
			public virtual ThreatLevel ThreatLevel => ThreatLevel.GENERIC_DANGER;

			public virtual int NodesWorth => 0;

			/// <summary>
			/// While impersonated through a PlayerImpersonation, the aim is the vector from
			/// worldPosition to that impersonation's aim point in the world. Otherwise it is the
			/// current controller's raw aimX and aimY.
			/// </summary>
			public Vector2 GetZeroedAim(Vector2 worldPosition)
			{
				if (IsBeingImpersonated && parentImpersonation != null)
				{
					return parentImpersonation.ControllerAim.worldPosition - worldPosition;
				}

				return new Vector2(currentController.aimX, currentController.aimY);
			}

			protected Brain(GameObject parent, float cameraOffset, ControlsVariant controlsVariant)
				: base(Interface.FOLLOWABLE)
			{
				// The owner must carry the HAS_BRAIN interface bit, the same interface that provides
				// _HasBrain_AI read below.
				if ((parent.interfaces & Interface.HAS_BRAIN) != Interface.HAS_BRAIN)
				{
					throw new System.Exception($"Brain owner needs to implement {Interface.HAS_BRAIN}");
				}

				this.parent = parent;
				this.CameraOffset = cameraOffset;
				this.controlsVariant = controlsVariant;
				// The AI is captured once here, and SetAI and EndImpersonation always return to
				// this same instance.
				ai = parent._HasBrain_AI;
				currentController = ai;
			}

			/// <summary>
			/// Clears parentImpersonation, so GetZeroedAim falls back to the new controller's own
			/// aim values.
			/// </summary>
			public void SetController(Controller controller)
			{
				this.currentController = controller;
				this.parentImpersonation = null;
			}

			public void SetAI()
			{
				this.currentController = this.ai;
				this.parentImpersonation = null;
			}

			/// <summary>
			/// Returns this, so an override can hand back a different Brain for the impersonation
			/// to use.
			/// </summary>
			public virtual Brain StartImpersonation(Controller controller, PlayerImpersonation impersonation)
			{
				this.currentController = controller;
				this.parentImpersonation = impersonation;
				CanInteract = false;

				return this;
			}

			public virtual void EndImpersonation()
			{
				SetAI();
				CanInteract = false;
			}

			public virtual void Panic(Vector2 position) { }

			public virtual void DrawTransformation(BatchManager batches) { }

			public virtual void DetectEnemy(Vector2 position) { }

			public virtual void HearSound(Vector2 position, float intensity, AISoundType soundType) { }

			public void Reset()
			{
				currentController?.Reset();
			}

			/// <summary>
			/// CanInteract is cleared after the controller runs, so a RecognizeInteraction made
			/// before this call does not survive into the next frame.
			/// </summary>
			public void Update()
			{
				currentController?.Update();
				CanInteract = false;
			}

			public void RecognizeInteraction(LocToken interactionToken)
			{
                CanInteract = true;
			    InteractionToken = interactionToken;
			}
		}
	}

/*
 * Base class for game objects, combining a dispose pattern that runs its cleanup hooks once with a
 * wide set of optional capability members grouped by prefix, such as bomb target, character,
 * hurtable and interactive. Most capability members throw NotImplementedException by default. A
 * subclass overrides the ones it supports, and callers must only use what the object actually
 * provides. A few members return a neutral value instead of throwing: Affiliation, the bomb
 * target's TargetObject, camouflage invisibility, the impersonation prompt defaults and the
 * material. Dispose runs both the managed and unmanaged cleanup hooks, while DisposeInFinalizer
 * runs only the unmanaged one.
 */
using System;

namespace Monster.Engine
{
    public abstract class GameObject : IDisposable
    {
        /// <summary>
        /// Set only by the uint constructor, so objects built with the parameterless constructor
        /// keep zero; being readonly, it cannot change after construction.
        /// </summary>
        public readonly uint interfaces;
        public uint generation;

        /// <summary>
        /// Guards the cleanup hooks so repeated Dispose calls return early instead of releasing
        /// resources twice.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// Override to release managed resources; it runs only on the Dispose() path and never from
        /// DisposeInFinalizer.
        /// </summary>
        protected virtual void DisposeManaged()
        {
        }

        /// <summary>
        /// Override to release unmanaged resources; it runs on both the Dispose() and finalizer
        /// paths, so it must not rely on other managed objects, which may already be finalized.
        /// </summary>
        protected virtual void DisposeUnmanaged()
        {
        }

        protected bool IsDisposed => isDisposed;

        private void Dispose(bool disposeManaged)
        {
            if (isDisposed)
                return;

            if (disposeManaged)
            {
                DisposeManaged();
            }
            DisposeUnmanaged();
            // The flag is set only after both hooks return, so if either hook throws, the object
            // stays undisposed and a later Dispose runs the hooks again.
            isDisposed = true;
        }

        /// <summary>
        /// For use from a derived finalizer: it passes false so DisposeManaged is skipped, because
        /// during finalization the managed references may already have been finalized.
        /// </summary>
        protected void DisposeInFinalizer()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Once cleanup has run, finalization is no longer needed, so the GC can skip any
            // finalizer a subclass declares.
            GC.SuppressFinalize(this);
        }

        public GameObject() { }
        public GameObject(uint interfaces) => this.interfaces = interfaces;

        [LuaExclude]
        public virtual Scene.ObjectSystem CreateParentObjectSystem(GameSystem game, uint subtype = 0) => null;

        public virtual uint Affiliation => (uint)Gameplay.AffiliationType.NONE;

        // BombTarget
        public virtual bool _BombTarget_IsTeleporting
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual BlastShieldConfig _BombTarget_BlastShield
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _BombTarget_StickToBomb()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike its neighbours, this has a working default: the object reports itself as the
        /// target, so only a subclass that should hand back a different object needs to override
        /// it.
        /// </summary>
        public virtual GameObject _BombTarget_TargetObject => this;
        [LuaExclude]
        public virtual GameObject _BombTarget_GetNewPart(GameObject currentPart, Microsoft.Xna.Framework.Vector2 position)
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _BombTarget_ReceiveFullBlast()
        {
            throw new NotImplementedException();
        }

        // Camouflage
        public virtual bool _Camouflage_IsInvisible => false;
        /// <summary>
        /// This throws by default even though _Camouflage_IsInvisible returns false, so calling it
        /// on an object without camouflage support raises NotImplementedException.
        /// </summary>
        [LuaExclude]
        public virtual void _Camouflage_BypassInvisibility(bool hard = false)
        {
            throw new NotImplementedException();
        }

        // Character
        public virtual bool _Character_HasCorpse
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _Character_FallDown(HurtType type, Microsoft.Xna.Framework.Vector2 force)
        {
            throw new NotImplementedException();
        }
        public virtual Gameplay.Objects.Corpse _Character_Corpse
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual bool _Character_IsCorpseSpawned
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual bool _Character_IsVariant
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual Microsoft.Xna.Framework.Graphics.Texture2D _Character_VariantTexture
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual Microsoft.Xna.Framework.Color _Character_Variant
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _Character_GetInVehicle(Gameplay.Objects.BaseObjects.Vehicle vehicle)
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _Character_GetOutOfVehicle()
        {
            throw new NotImplementedException();
        }

        // CircuitInteractive
        public virtual Gameplay.Logic.CircuitNode CircuitNode
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }

        // CustomInteractionUI
        [LuaExclude]
        public virtual void _CustomInteractionUI_String(Graphics.GlyphedString str)
        {
        }

        // Droppable
        [LuaExclude]
        public virtual void _Droppable_BeforeStore()
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _Droppable_BeforeDrop(Microsoft.Xna.Framework.Vector2 dropPosition)
        {
            throw new NotImplementedException();
        }

        // Followable
        public virtual AABB _Followable_AABB
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual Microsoft.Xna.Framework.Vector2 _Followable_Position(float lerp)
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual Microsoft.Xna.Framework.Vector2 _Followable_JammerPosition(float lerp)
        {
            // Falls back to _Followable_Position with the same lerp, so overriding only that
            // method supplies both positions; if neither is overridden, this throws through the
            // fallback.
            return _Followable_Position(lerp);
        }
        public virtual Microsoft.Xna.Framework.Vector2 _Followable_ChamberPosition
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual Microsoft.Xna.Framework.Vector2 _Followable_Velocity
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }

        // HasBody
        public virtual Physics.Bodies.Body _HasBody_OwnBody
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }

        // HasBrain
        public virtual Controller _HasBrain_AI
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual Gameplay.Objects.Components.Brain _HasBrain_Brain
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }

        // HasPassengers
        public virtual int _HasPassengers_PassengerCount
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }

        // Hearing
        [LuaExclude]
        public virtual void _Hearing_HearSound(Microsoft.Xna.Framework.Vector2 position, float intensity, Sounds.AISoundType soundType)
        {
            throw new NotImplementedException();
        }

        // Holdable
        [LuaExclude]
        public virtual Physics.Bodies.Body _Holdable_Hold(Physics.Bodies.Body body, GameObject holder, Microsoft.Xna.Framework.Vector2 position, Microsoft.Xna.Framework.Vector2 angle, HoldType holdType = HoldType.GRAB, float smoothness = -1)
        {
            throw new NotImplementedException();
        }
        public virtual bool _Holdable_DisablesCloak
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }

        // Hurtable
        [LuaExclude]
        public virtual void _Hurtable_ForceVulnerability()
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual bool _Hurtable_AbsorbsDamage(HurtType type, Physics.Bodies.Body affectedBody = null)
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _Hurtable_Hurt(HurtType type, GameObject aggressor, float amount, Microsoft.Xna.Framework.Vector2 force, Microsoft.Xna.Framework.Vector2 position, Physics.Bodies.Body affectedBody = null)
        {
            throw new NotImplementedException();
        }
        public virtual bool _Hurtable_IsStunned
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual bool _Hurtable_IsDead
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }

        // Impaleable
        public virtual bool _Impaleable_UsesTheWholeArmor
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        /// <summary>
        /// The out parameter need not be assigned here because the method throws, but an override
        /// must assign removeExistingSpikes on every return path.
        /// </summary>
        [LuaExclude]
        public virtual bool _Impaleable_IsBodyPartImpalable(Physics.Bodies.Body b, out bool removeExistingSpikes)
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual Physics.Bodies.Body _Impaleable_GetClosestPart(Microsoft.Xna.Framework.Vector2 position)
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual Microsoft.Xna.Framework.Vector2 _Impaleable_GetImpalementPosition(float lerp, Physics.Bodies.Body b)
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual Microsoft.Xna.Framework.Vector2 _Impaleable_GetImpalementNormal(Physics.Bodies.Body b)
        {
            throw new NotImplementedException();
        }

        // ImpersonationInteractive
        public virtual LocToken _ImpersonationInteractive_InteractionToken =>
            Gameplay.PlayerLocalization.INTERACTION_UNSPECIFIED;
        /// <summary>
        /// Together with the token above, this gives prompt defaults of the unspecified interaction
        /// text and the OPEN animation, so a subclass overriding only the interaction handler still
        /// gets values instead of an exception.
        /// </summary>
        public virtual Gameplay.InteractionAnimationType _ImpersonationInteractive_Animation =>
            Gameplay.InteractionAnimationType.OPEN;
        /// <summary>
        /// A no-op by default, unlike the throwing members around it, so it can be called on any
        /// object.
        /// </summary>
        public virtual void _ImpersonationInteractive_OnRecognizeInteraction()
        {
        }
        /// <summary>
        /// This throws by default even though the token and animation have defaults, so any object
        /// that shows an impersonation prompt must override it.
        /// </summary>
        public virtual bool _ImpersonationInteractive_CanDisplayPrompt
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _ImpersonationInteractive_OnImpersonationInteraction(GameObject interacting, Microsoft.Xna.Framework.Vector2 direction)
        {
            throw new NotImplementedException();
        }

        // Interactive
        [LuaExclude]
        public virtual void _Interactive_OnStartInteraction(Gameplay.Objects.MonsterNode node, Physics.Bodies.Body own)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// An override must assign forceRelease on every return path; the default throws before
        /// assigning it.
        /// </summary>
        [LuaExclude]
        public virtual Physics.Bodies.Body _Interactive_OnContinueInteraction(Gameplay.Objects.MonsterNode node, Physics.Bodies.Body own, Microsoft.Xna.Framework.Vector2 force, out bool forceRelease)
        {
            throw new NotImplementedException();
        }
        [LuaExclude]
        public virtual void _Interactive_OnStopInteraction(Gameplay.Objects.MonsterNode node, Physics.Bodies.Body own)
        {
            throw new NotImplementedException();
        }
        public virtual bool _Interactive_DisablesCloak
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual bool _Interactive_CanInteract
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }
        public virtual bool _Interactive_CanInteractWithCobweb
        {
            [LuaExclude]
            get => throw new NotImplementedException();
        }

        // Material
        public virtual Engine.Materials.MaterialType _Material_GetMaterial => Engine.Materials.MaterialType.NONE;
    }
}

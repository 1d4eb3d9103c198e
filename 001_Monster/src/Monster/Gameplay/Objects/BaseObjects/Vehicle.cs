/*
 * Abstract base for objects that carry passengers. Mount and UnmountAtIndex keep the passengers
 * list and seatsOccupied in step, tell the passenger it got in or out, and raise OnGetIn or
 * OnGetOut. The first passenger decides the vehicle's affiliation and exposed brain. Each frame,
 * UpdateVehicleController chooses between the AI controller and the controller of an impersonated
 * first passenger, and lets that passenger leave through an interaction gated by a cooldown.
 * ValidatePassengers drops passengers whose object is gone or dead. Initialize must run before the
 * cooldown is used.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Monster.Common;
using Monster.Engine;
using Monster.Gameplay.Objects.Components;
using Monster.Physics.Bodies;

namespace Monster.Gameplay.Objects.BaseObjects
{
    public abstract class Vehicle : GameObject
    {
        protected GameSystem game;
        /// <summary>
        /// Seat limit; it is also the starting capacity of the passengers list.
        /// </summary>
        protected readonly int maxPassengers;
        /// <summary>
        /// Mount and UnmountAtIndex change this together with the passengers list, so it matches
        /// passengers.Count.
        /// </summary>
        protected int seatsOccupied;
        /// <summary>
        /// True while the AI is in control. The first frame of impersonation only clears it, so an
        /// interaction press is ignored on that frame.
        /// </summary>
        private bool newImpersonation;

        protected List<PassengerHandle> passengers;

        /// <summary>
        /// ThreatLevel reports alarmedThreat only after an alarm and only while the vehicle is not
        /// destroyed; any unmount clears the alarm.
        /// </summary>
        protected ThreatLevel alarmedThreat;
        protected bool hasBeenAlarmed;

        /// <summary>
        /// Aim taken from the active controller each frame.
        /// </summary>
        protected Vector2 zeroedAim;

        protected Controller aiController;
        /// <summary>
        /// Whichever controller UpdateVehicleController picked on its last call: either
        /// aiController or the impersonated passenger's controller.
        /// </summary>
        protected Controller currentController;

        /// <summary>
        /// Created by Initialize with a length of 0.5; it gates both CanImpersonationMount and
        /// unmounting by interaction.
        /// </summary>
        protected TimeTracker impersonationCooldown;
        
        /// <summary>
        /// Every vehicle gets HAS_PASSENGERS and FOLLOWABLE added to the interfaces the subclass
        /// asks for.
        /// </summary>
        protected Vehicle(int maxPassengers, uint interfaces) : base((Interface.HAS_PASSENGERS | Interface.FOLLOWABLE) | interfaces)
        {
            this.maxPassengers = maxPassengers;
            passengers = new List<PassengerHandle>(maxPassengers);
        }


        public override int _HasPassengers_PassengerCount => seatsOccupied;

        public event VehiclePassengerCountChange OnGetIn;
        public event VehiclePassengerCountChange OnGetOut;
        
        public virtual int HostilityLevel => 3;
        
        public virtual ThreatLevel ThreatLevel => IsDestroyed || !hasBeenAlarmed ? ThreatLevel.NONE : alarmedThreat;
        
        public bool IsFull => seatsOccupied >= maxPassengers;

        public int SeatsOccupied => seatsOccupied;

        /// <summary>
        /// Null when the vehicle is empty, and also when the first handle no longer yields an
        /// object.
        /// </summary>
        public GameObject FirstPassenger => seatsOccupied <= 0 ? null : passengers[0].BaseValue;

        public bool IsDestroyed { get; protected set; }

        public bool CanImpersonationMount => impersonationCooldown.IsFinished;

        protected abstract bool HideBrain { get; }

        public override Controller _HasBrain_AI => aiController;

        /// <summary>
        /// Exposes the first passenger's brain unless the vehicle is empty, the subclass hides it,
        /// or that passenger's object is gone.
        /// </summary>
        public override Objects.Components.Brain _HasBrain_Brain => 
            seatsOccupied <= 0 || HideBrain || passengers[0].BaseValue == null ? null : passengers[0].BaseValue._HasBrain_Brain;
        
        public abstract int Direction { get; }

        public abstract Vector2 ExitPosition { get; }
        
        public abstract override Vector2 _Followable_Velocity { get; }
        public abstract override Vector2 _Followable_ChamberPosition { get; }


        /// <summary>
        /// An empty vehicle, or one whose first passenger's object is gone, counts as
        /// HUMAN_DEVICES; otherwise it takes the first passenger's affiliation.
        /// </summary>
        public override uint Affiliation
        {
            get
            {
                if (seatsOccupied == 0)
                    return (uint)AffiliationType.HUMAN_DEVICES;
                if (passengers[0].BaseValue != null)
                    return passengers[0].BaseValue.Affiliation;
                return (uint)AffiliationType.HUMAN_DEVICES;
            }
        }

        public abstract override Vector2 _Followable_Position(float lerp);

        public abstract override AABB _Followable_AABB { get; }

        public void Initialize(GameSystem game)
        {
            impersonationCooldown = new TimeTracker(game.Engine, 0.5f);
        }

        /// <summary>
        /// Adds the passenger to the mount list if there is enough room
        /// </summary>
        /// <returns>true only if the passenger successfully mounted the vehicle</returns>
        public bool Mount(GameObject passenger)
        {
            // Fails at once when the handle yields no object for the passenger.
            if (!PassengerHandle.CreatePassengerHandle(passenger, out var info))
                return false;

            // A destroyed or full vehicle refuses the passenger. Otherwise the steps run in order:
            // append, count the seat, tell the passenger, raise OnGetIn.
            if (!IsDestroyed && seatsOccupied < maxPassengers)
            {
                passengers.Add(info);
                var passengerObject = info.BaseValue;
                ++seatsOccupied;
                passengerObject?._Character_GetInVehicle(this);
                OnGetIn?.Invoke(info);
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// If we are allowed to interact with the vehicle, set the cooldown
        ///
        /// This is so an entity is not continously entering and exiting a vehicle 
        /// </summary>
        /// <returns>true if we are able to set the cooldown, aka interact with the vehicle</returns>
        public bool SetImpersonationCooldown()
        {
            if (impersonationCooldown.IsFinished)
            {
                impersonationCooldown.Set();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Removes the passenger from the mount list if the character is actively mounted
        /// (not necessaryily as its first, but somewhere in the pool)
        /// </summary>
        public bool Unmount(GameObject passenger)
        {
            // The passenger is matched by handle equality anywhere in the list; only the first
            // match is removed, and the call returns false if there is no match.
            var firstPassenger = new Handle(passenger);

            for (int i = 0, end = passengers.Count; i < end; ++i)
            {
                if (passengers[i].Equals(firstPassenger))
                    return UnmountAtIndex(i);
            }

            return false;
        }

        /// <summary>
        /// Removes the passenger at the given index
        /// </summary>
        private bool UnmountAtIndex(int index)
        {
            // Unmount only passes indices it found, so -1 never reaches this point from it.
            if (index == -1)
                return false;

            var passengerInfo = passengers[index];
        
            // Removing index 0 promotes the next passenger to first, which changes Affiliation and
            // the exposed brain.
            --seatsOccupied;
            passengers.RemoveAt(index);
            
            var passenger = passengerInfo.BaseValue;
            passenger?._Character_GetOutOfVehicle();
            
            OnGetOut?.Invoke(passengerInfo);
            // Uses aiController and game here, so both must be assigned before any passenger
            // leaves; the alarm is also cleared.
            aiController.Reset();
            game.MusicState.UpdateEnemies();
            hasBeenAlarmed = false;
        
            return true;
        }

        /// <summary>
        /// Runs the AI unless the first passenger's brain is being impersonated; in that case the
        /// passenger's brain supplies the aim and the controller. After the first impersonated
        /// frame, an interaction press unmounts that passenger, but only if the cooldown can be
        /// set.
        /// </summary>
        protected void UpdateVehicleController(Vector2 aimOrigin)
        {
            var firstPassenger = FirstPassenger?._HasBrain_Brain;
            if (firstPassenger == null || !firstPassenger.IsBeingImpersonated)
            {
                aiController.Update();
                zeroedAim.X = aiController.aimX;
                zeroedAim.Y = aiController.aimY;
                currentController = aiController;
                newImpersonation = true;
            }
            else
            {
                firstPassenger.Update();
                zeroedAim = firstPassenger.GetZeroedAim(aimOrigin);
                currentController = firstPassenger.Controller;
                if (!newImpersonation)
                {
                    if (currentController.interaction)
                        if (SetImpersonationCooldown())
                            Unmount(firstPassenger.parent);
                }
                else newImpersonation = false;
            }
            
            // Checked after any unmount above, so a vehicle that has just been emptied does not
            // latch the alarm.
            if (seatsOccupied > 0 && currentController.isAlarmed)
                hasBeenAlarmed = true;
        }

        protected void ValidatePassengers()
        {
            // Iterates backwards because UnmountAtIndex removes entries. For example, in [A, B, C]
            // with A and C dead, i=2 removes C, i=1 keeps B and i=0 removes A, which leaves [B].
            for (var i = passengers.Count - 1; i >= 0; --i)
            {
                var passenger = passengers[i];
                if (passenger.BaseValue == null || passenger.BaseValue._Hurtable_IsDead)
                {
                    UnmountAtIndex(i);
                }
            }
        }

        protected void NotifyPassengerAboutEnemy(Vector2 enemyPosition)
        {
            if (seatsOccupied <= 0) return;
            
            // Only the first passenger's brain is told about the enemy; a missing object or brain
            // is skipped.
            var passenger = passengers[0];
            passenger.BaseValue?._HasBrain_Brain?.DetectEnemy(enemyPosition);
        }

        public abstract void Destroy();
        public abstract Body MainBody { get; }
        public abstract override Body _HasBody_OwnBody { get; }
    }
}

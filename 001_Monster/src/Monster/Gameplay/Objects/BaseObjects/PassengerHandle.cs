using System;
using Monster.Engine;

namespace Monster.Gameplay.Objects.BaseObjects
{
    /// <summary>
    /// Handle to a passenger that must be hurtable, have a body and have a brain.
    /// </summary>
    public struct PassengerHandle : IHandle, IEquatable<PassengerHandle>, IEquatable<Handle>
    {
        private const uint requiredInterfaces = Interface.HURTABLE | Interface.HAS_BODY | Interface.HAS_BRAIN;

        public Type ValueType => typeof(GameObject);
        public GameObject BaseValue => passengerObject.Value; 
        
        private readonly Handle passengerObject;

        public PassengerHandle(GameObject obj)
        {
            // The handle is built with the required interfaces, so an object lacking any of them
            // can yield a null BaseValue.
            passengerObject = new Handle(obj, requiredInterfaces);
        }

        public static bool CreatePassengerHandle(GameObject obj, out PassengerHandle passengerInfo)
        {
            passengerInfo = new PassengerHandle(obj);
            // False when the object was rejected by the handle's interface requirements.
            return passengerInfo.BaseValue != null;
        }

        /// <summary>
        /// Returns true if the objects are equal (same pool index and generation), while false
        /// if they are not.  NOTE: this doesn't check if the IHandleRequirement.ValueType's
        /// are the same.
        /// </summary>
        public bool Equals(PassengerHandle other)
        {
            return passengerObject.Equals(other.passengerObject);
        }

        /// <summary>
        /// Returns true if the ObjectHandle is equal to the BaseValue handle, while false
        /// if they are not.  NOTE: this doesn't check if the IHandleRequirement.ValueType's
        /// are the same.
        /// </summary>
        public bool Equals(Handle other)
        {
            return passengerObject.Equals(other);
        }
    }
}

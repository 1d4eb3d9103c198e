using System;

namespace Monster.Gameplay.Objects.BaseObjects
{
    /// <summary>
    /// Delegate of the event, triggered when the passenger counter changes.
    /// </summary>
    /// <param name="passenger">
    /// The passenger that is entering or leaving the vehicle.
    /// </param>
    /// <seealso cref="Vehicle.callback_passengerCountChange"/>
    public delegate void VehiclePassengerCountChange(PassengerHandle passenger);

}

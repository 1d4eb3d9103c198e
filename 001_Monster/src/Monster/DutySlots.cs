/*
 * Spreads periodic work across physics frames: each DutyCounter numbers its IsOnDuty calls and
 * answers true only when that number matches the current frame in the low bits. DutySlots builds
 * one counter per task, and Reset zeroes them all.
 */
namespace Monster
{
	/// <summary>
	///   This is used to lighten the load on some actions which don't need to happen every frame.
	/// </summary>
	public class DutySlots
	{
		public readonly DutyCounter enemyDetector;
		public readonly DutyCounter panicPropagator;
		public readonly DutyCounter monsterStructureCheck;
		public readonly DutyCounter flameLightUpdate;
		public readonly DutyCounter flameDamageDetector;
		public readonly DutyCounter bloodStain;
		public readonly DutyCounter spikeArmorUpdate;
		public readonly DutyCounter lightHaloCollisionDetection;
		public readonly DutyCounter pathfinding;

		public DutySlots(EngineSystem system)
		{
			// These numbers represent how offset each thing is.
			//  Higher numbers are less frequent.
			enemyDetector = new DutyCounter(system, 2);
			pathfinding = new DutyCounter(system, 4);

			panicPropagator = new DutyCounter(system, 2);
			monsterStructureCheck = new DutyCounter(system, 4);
			flameLightUpdate = new DutyCounter(system, 4);
			flameDamageDetector = new DutyCounter(system, 4);
			bloodStain = new DutyCounter(system, 3);
			spikeArmorUpdate = new DutyCounter(system, 2);
			lightHaloCollisionDetection = new DutyCounter(system, 2);
		}

		public void Reset()
		{
			enemyDetector.Reset();
			pathfinding.Reset();
			panicPropagator.Reset();
			monsterStructureCheck.Reset();
			flameLightUpdate.Reset();
			bloodStain.Reset();
			flameDamageDetector.Reset();
			spikeArmorUpdate.Reset();
			lightHaloCollisionDetection.Reset();
		}

		public class DutyCounter
		{
			private readonly uint maxSlots;
			private readonly uint maxSlotsM1;
			private uint currentSlot;

			private readonly EngineSystem system;

			public DutyCounter(EngineSystem system, uint maxSlotsBits)
			{
				// maxSlotsBits is an exponent: 2 gives 4 slots and mask 3, while 4 gives 16 slots
				// and mask 15.
				maxSlots = 1u << (int)maxSlotsBits;
				maxSlotsM1 = maxSlots - 1;
				this.system = system;
			}

			public void Reset()
			{
				currentSlot = 0;
			}

			public bool IsOnDuty()
			{
				// The call count, not a fixed id, picks the slot, so the k-th caller after Reset
				// is on duty when k and the frame agree in the low bits; with mask 3 on frame 6,
				// calls 2, 6 and 10 return true.
				return ((currentSlot++) & maxSlotsM1) == (system.CurrentPhysicsFrame & maxSlotsM1);
			}
		}
	}
}

/*
 * Defines the behemoth offensive skill as a nested skill class that logs once per press. A log
 * entry with the current skill level is written on the first frame trigger is true. A frame where
 * trigger is false re-arms it, and Draw renders nothing.
 */
using Monster.Engine;
using Monster.Graphics;
using Monster.Scene;
using Monster.Physics.Bodies;
using Microsoft.Xna.Framework;

namespace Monster.Gameplay.Objects
{
	public partial class Monster
	{
		public class TailArmorSkill : MonsterSkill
		{
			/// Ability receives input at this time (change trigger/auxTrigger to respond)
			bool isTriggered;

			public TailArmorSkill(GameSystem system, Monster parent)
							: base (system, parent, SkillUpgradeType.BEHEMOTH_OFFENSIVE, false)
			{
			}

			public override void Update(Controller controller, bool trigger, bool auxTrigger)
			{
				if (trigger)
				{
					if (!isTriggered)
					{
						Out.Log(upgradeType, "level", parent.SkillLevels.GetSkillLevel(upgradeType), "triggered - tail armor");
						isTriggered = true;
					}
				}
				else
				{
					// Clearing here on release is what lets the next press log again.
					isTriggered = false;
				}
			}

			public override void Draw(Controller controller, BatchManager batches)
			{
			}
		}
    }
}

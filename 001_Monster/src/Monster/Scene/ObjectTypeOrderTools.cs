/*
 * Tells whether objects of an order count as saved progress: the eight orders listed, NONE among
 * them, return false, and every other order returns true.
 */
namespace Monster.Scene
{
    public static class ObjectTypeOrderTools
    {
		public static bool IsSavedAsProgress(this ObjectTypeOrder order)
		{
			switch (order)
			{
				case ObjectTypeOrder.MONSTER:
				case ObjectTypeOrder.NONE:
				case ObjectTypeOrder.HUMAN:
				case ObjectTypeOrder.TREE:
				case ObjectTypeOrder.FOG:
				case ObjectTypeOrder.LIGHTNING_BOLT:
				case ObjectTypeOrder.RAIN_SPLASHES:
				case ObjectTypeOrder.ETERNAL_FOG:
					return false;
				default:
					return true;
			}
		}
	}
}

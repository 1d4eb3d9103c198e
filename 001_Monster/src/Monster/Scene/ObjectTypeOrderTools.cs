namespace Monster.Scene
{
    public static class ObjectTypeOrderTools
    {
		/// <summary>
		/// Returns false for players, enemies, particles and weather-like kinds, which are rebuilt
		/// rather than kept in saved progress. Any order not listed, including new enum values, is
		/// saved by default.
		/// </summary>
		public static bool IsSavedAsProgress(ObjectTypeOrder order)
		{
			switch (order)
			{
				case ObjectTypeOrder.PLAYER:
				case ObjectTypeOrder.UNKNOWN:
				case ObjectTypeOrder.ENEMY:
				case ObjectTypeOrder.BOSS:
				case ObjectTypeOrder.PARTICLE:
				case ObjectTypeOrder.PIT:
				case ObjectTypeOrder.TREE:
				case ObjectTypeOrder.MIST:
				case ObjectTypeOrder.WEATHER:
				case ObjectTypeOrder.LIGHTNING:
				case ObjectTypeOrder.RAIN:
				case ObjectTypeOrder.SNOW:
				case ObjectTypeOrder.ETERNAL_FOG:
					return false;
				default:
					return true;
			}
		}
	}
}

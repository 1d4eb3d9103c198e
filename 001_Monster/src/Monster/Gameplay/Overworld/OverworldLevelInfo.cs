/*
 * Summarises a level's completion counts in three categories. It derives an averaged percentage,
 * the summed totals and a localized status token: secure, breached or destroyed.
 */
using Monster.Engine;

namespace Monster.Gameplay.Overworld
{
	public struct OverworldLevelInfo
	{
		public int goalsOpened;
		public int goalsCount;
		public int jarsSolved;
		public int jarsCount;
		public int optionalsSolved;
		public int optionalsCount;

		/// <summary>
		/// Averages whole-number percentages per category and skips any category whose count is
		/// zero. For example, goals 1/3 give 33, jars 2/2 give 100 and optionals are skipped, so
		/// the result is (33+100)/2 = 66. With every count zero it returns 0.
		/// </summary>
		public int TotalProgress
		{
			get
			{
				int percentSum = 0;
				int categoryCount = 0;
				if (goalsCount != 0)
				{
					percentSum += goalsOpened * 100 / goalsCount;
					categoryCount++;
				}
				if (jarsCount != 0)
				{
					percentSum += jarsSolved * 100 / jarsCount;
					categoryCount++;
				}
				if (optionalsCount != 0)
				{
					percentSum += optionalsSolved * 100 / optionalsCount;
					categoryCount++;
				}
				if (categoryCount != 0)
				{
					return percentSum / categoryCount;
				}
				return 0;
			}
		}

		public int TotalSolved => goalsOpened + jarsSolved + optionalsSolved;

		public int TotalCount => goalsCount + jarsCount + optionalsCount;

		public bool IsValid => goalsCount > 0;

		public LocToken GetProgressToken(bool isOverworld, out bool isSecured)
		{
			int totalSolved = TotalSolved;
			// This check runs before the all-solved check. So outside the overworld, a level with
			// nothing solved reads as secure even when its total count is zero.
			if (totalSolved == 0 && !isOverworld)
			{
				isSecured = true;
				return PlayerLocalization.LEVEL_SECURE;
			}
			if (TotalCount == totalSolved)
			{
				isSecured = false;
				return PlayerLocalization.LEVEL_DESTROYED;
			}
			isSecured = false;
			return PlayerLocalization.LEVEL_BREACHED;
		}
	}
}

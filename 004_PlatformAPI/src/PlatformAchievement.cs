/*
 * Achievements by index, with COUNT last at 21. Loops from 0 to COUNT-1 visit every achievement,
 * as the Galaxy ClearAchievements does, so new entries must go before COUNT.
 */
namespace PlatformAPI
{
	public enum PlatformAchievement
	{
		BEAT_LAB,
		BEAT_JUNKYARD,
		BEAT_MINES,
		BEAT_JUNKYARD2,
		BEAT_JUNGLE,
		BEAT_WATER,
		BEAT_BUREAU,
		BEAT_WATER2,
		BEAT_NUCLEAR,
		BEAT_WEAPONS,
		BEAT_BUNKER,

		BREAK_FREE,
		FIRST_HEAD_RIPPED_OFF,
		FIRST_HUMAN_EATEN,

		FIND_FIRST_SECRET,
		FIND_3_SECRETS,
		FIND_6_SECRETS,
		FIND_ALL_SECRETS,

		BEAT_SEQUENCE0,
		BEAT_SEQUENCE1,
		BEAT_SEQUENCE2,

		COUNT
	}
}

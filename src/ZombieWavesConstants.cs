/*
 * Holds constant identifier strings for five kill-count achievements and one top-scores
 * leaderboard.
 */
using UnityEngine;

public static class ZombieWavesConstants
{
	/// <summary>
	/// Entries are not in kill order, so callers should use them by name rather than position.
	/// </summary>
	public const string achievement_kill_300_zombies = "ACHIEVEMENT_KILL_300_ZOMBIES_ID";
	public const string achievement_kill_200_zombies = "ACHIEVEMENT_KILL_200_ZOMBIES_ID";
	public const string achievement_kill_500_zombies = "ACHIEVEMENT_KILL_500_ZOMBIES_ID";
	public const string achievement_kill_100_zombies = "ACHIEVEMENT_KILL_100_ZOMBIES_ID";
	public const string leaderboard_top_scores = "LEADERBOARD_TOP_SCORES_ID";
	public const string achievement_kill_400_zombies = "ACHIEVEMENT_KILL_400_ZOMBIES_ID";
}

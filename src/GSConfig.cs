public class GSConfig {

	// The game's leaderboard id: replace it with the id from the Play Console.
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
}

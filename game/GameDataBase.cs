/// <summary>
/// PlayerPrefs key names shared by the race scripts, and the values KeysSetter writes on a first
/// start. The default speeds lie between the hurdle slowdown (3) and the top speed (4).
/// </summary>
public static class GameDataBase {

	public const string Speed_P1 = "Speed_P1";
	public const string Speed_P2 = "Speed_P2";
	public const string Speed_P3 = "Speed_P3";
	public const string Speed_P4 = "Speed_P4";
	public const string Speed_P5 = "Speed_P5";

	public const string Stamina_P1 = "Stamina_P1";
	public const string Stamina_P2 = "Stamina_P2";
	public const string Stamina_P3 = "Stamina_P3";
	public const string Stamina_P4 = "Stamina_P4";
	public const string Stamina_P5 = "Stamina_P5";

	public const string Jump_P1 = "Jump_P1";
	public const string Jump_P2 = "Jump_P2";
	public const string Jump_P3 = "Jump_P3";
	public const string Jump_P4 = "Jump_P4";
	public const string Jump_P5 = "Jump_P5";

	public const string InstalledFirstTime = "InstalledFirstTime";
	public const string NumberOfListElementsForCheckpoints = "NumberOfListElementsForCheckpoints";
	public const string RaceLaps = "RaceLaps";
	public const string RaceType = "RaceType";
	public const string TopSpeedOn = "TopSpeedOn";
	public const string HerdulAvoidanceOn = "HerdulAvoidanceOn";
	public const string PlayerSpeed = "PlayerSpeed";

	// checkpoints.LAPS_POSITION_OF_AI_PLAYER builds these names by hand: keep them as they are.
	public const string AI_Player1_lc = "AI_Player1_lc";
	public const string AI_Player2_lc = "AI_Player2_lc";
	public const string AI_Player3_lc = "AI_Player3_lc";
	public const string AI_Player4_lc = "AI_Player4_lc";

	public const float Speed_Default_P1 = 3.8f;
	public const float Speed_Default_P2 = 3.8f;
	public const float Speed_Default_P3 = 3.8f;
	public const float Speed_Default_P4 = 3.8f;
	public const float Speed_Default_P5 = 3.8f;

	public const float Stamina_Default_P1 = 5f;
	public const float Stamina_Default_P2 = 5f;
	public const float Stamina_Default_P3 = 5f;
	public const float Stamina_Default_P4 = 5f;
	public const float Stamina_Default_P5 = 5f;

	public const float Jump_Default_P1 = 2f;
	public const float Jump_Default_P2 = 2f;
	public const float Jump_Default_P3 = 2f;
	public const float Jump_Default_P4 = 2f;
	public const float Jump_Default_P5 = 2f;

	// Seconds each power-up lasts.
	public const float TopSpeedOnTime = 5f;
	public const float HerdulAvoidanceOnTime = 3f;
}

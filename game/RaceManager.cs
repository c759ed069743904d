using UnityEngine;

/// <summary>
/// Holds the race state that the runners and checkpoints read and write. A race starts in Race.
/// </summary>
public class RaceManager : MonoBehaviour {

	public enum GameState { Race, GameOver }
	public enum GameoverTag { None, YouWon, YouLost }

	public static RaceManager Instance;

	public GameState gameState = GameState.Race;
	public bool gameOver;
	public GameoverTag gameoverTag = GameoverTag.None;

	void Awake()
	{
		Instance = this;
	}
}

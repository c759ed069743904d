using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The standings board's texts, wired in the scene; checkpoints writes them every frame.
/// </summary>
public class RankingSystem : MonoBehaviour {

	public static RankingSystem Instance;

	public Text POS_1_Text;
	public Text POS_2_Text;
	public Text POS_3_Text;
	public Text POS_4_Text;
	public Text POS_5_Text;

	public Text POS_1_Lap_Text;
	public Text POS_2_Lap_Text;
	public Text POS_3_Lap_Text;
	public Text POS_4_Lap_Text;
	public Text POS_5_Lap_Text;

	void Awake()
	{
		Instance = this;
	}
}

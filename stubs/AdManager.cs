// Stand-in for the game's ad service, which the garage finds as the component named "AdManager".
// It shows no ad and gives no reward: it logs which ad would show.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	void showChartboostAds() { Debug.Log("AdManager: Chartboost ad would show"); }

	void showApplovinAds() { Debug.Log("AdManager: AppLovin ad would show"); }
}

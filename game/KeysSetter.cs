/*
 * Seeds per-player defaults on the first run, resets race progress keys in PlayerPrefs on every
 * scene load, and then removes its own GameObject. Awake does all the work. A stored flag chooses
 * the branch: the first-run branch writes speed, stamina and jump defaults for five players and
 * sets the flag, while the later-run branch zeroes currentCheckpoint. Both branches then fall
 * through to the shared race resets.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

//--------------------This hold all resets for players and computer that are not in the game data base ------------------------
public class KeysSetter : MonoBehaviour {

    void Awake()
    {

        // The flag reads "true" only after the first-run branch has stored it, so any other stored
        // value, or a missing key, runs this branch again; clearing PlayerPrefs therefore restores
        // the defaults.
        if (PlayerPrefs.GetString(GameDataBase.InstalledFirstTime) != "true")
        {

            PlayerPrefs.SetFloat(GameDataBase.Speed_P1, GameDataBase.Speed_Default_P1);
            PlayerPrefs.SetFloat(GameDataBase.Speed_P2, GameDataBase.Speed_Default_P2);
            PlayerPrefs.SetFloat(GameDataBase.Speed_P3, GameDataBase.Speed_Default_P3);
            PlayerPrefs.SetFloat(GameDataBase.Speed_P4, GameDataBase.Speed_Default_P4);
            PlayerPrefs.SetFloat(GameDataBase.Speed_P5, GameDataBase.Speed_Default_P5);

            PlayerPrefs.SetFloat(GameDataBase.Stamina_P1, GameDataBase.Stamina_Default_P1);
            PlayerPrefs.SetFloat(GameDataBase.Stamina_P2, GameDataBase.Stamina_Default_P2);
            PlayerPrefs.SetFloat(GameDataBase.Stamina_P3, GameDataBase.Stamina_Default_P3);
            PlayerPrefs.SetFloat(GameDataBase.Stamina_P4, GameDataBase.Stamina_Default_P4);
            PlayerPrefs.SetFloat(GameDataBase.Stamina_P5, GameDataBase.Stamina_Default_P5);


            PlayerPrefs.SetFloat(GameDataBase.Jump_P1, GameDataBase.Jump_Default_P1);
            PlayerPrefs.SetFloat(GameDataBase.Jump_P2, GameDataBase.Jump_Default_P2);
            PlayerPrefs.SetFloat(GameDataBase.Jump_P3, GameDataBase.Jump_Default_P3);
            PlayerPrefs.SetFloat(GameDataBase.Jump_P4, GameDataBase.Jump_Default_P4);
            PlayerPrefs.SetFloat(GameDataBase.Jump_P5, GameDataBase.Jump_Default_P5);


            // Marks the defaults as written, so later loads take the else branch and leave speed,
            // stamina and jump values that were changed since then untouched.
            PlayerPrefs.SetString(GameDataBase.InstalledFirstTime, "true");


            // Reads each player's three values back from PlayerPrefs and logs them as warnings,
            // one message per player.
            Debug.LogWarning("  Keys >>>>> " + GameDataBase.Speed_P1 + " = " + PlayerPrefs.GetFloat(GameDataBase.Speed_P1) + " ------------ " + GameDataBase.Stamina_P1 + " = " + PlayerPrefs.GetFloat(GameDataBase.Stamina_P1) + " ------------ " + GameDataBase.Jump_P1 + " = " + PlayerPrefs.GetFloat(GameDataBase.Jump_P1) + " \n   ******************************* END Player1 Keys ************************ ");
            Debug.LogWarning("  Keys >>>>> " + GameDataBase.Speed_P2 + " = " + PlayerPrefs.GetFloat(GameDataBase.Speed_P2) + " ------------ " + GameDataBase.Stamina_P2 + " = " + PlayerPrefs.GetFloat(GameDataBase.Stamina_P2) + " ------------ " + GameDataBase.Jump_P2 + " = " + PlayerPrefs.GetFloat(GameDataBase.Jump_P2) + " \n  ******************************* END Player2 Keys  ************************ ");
            Debug.LogWarning("  Keys >>>>> " + GameDataBase.Speed_P3 + " = " + PlayerPrefs.GetFloat(GameDataBase.Speed_P3) + " ------------ " + GameDataBase.Stamina_P3 + " = " + PlayerPrefs.GetFloat(GameDataBase.Stamina_P3) + " ------------ " + GameDataBase.Jump_P3 + " = " + PlayerPrefs.GetFloat(GameDataBase.Jump_P3) + " \n  ******************************* END Player3 Keys  ************************ ");
            Debug.LogWarning("  Keys >>>>> " + GameDataBase.Speed_P4 + " = " + PlayerPrefs.GetFloat(GameDataBase.Speed_P4) + " ------------ " + GameDataBase.Stamina_P4 + " = " + PlayerPrefs.GetFloat(GameDataBase.Stamina_P4) + " ------------ " + GameDataBase.Jump_P4 + " = " + PlayerPrefs.GetFloat(GameDataBase.Jump_P4) + " \n   ******************************* END Player4 Keys  ************************ ");
            Debug.LogWarning("  Keys >>>>> " + GameDataBase.Speed_P5 + " = " + PlayerPrefs.GetFloat(GameDataBase.Speed_P5) + " ------------ " + GameDataBase.Stamina_P5 + " = " + PlayerPrefs.GetFloat(GameDataBase.Stamina_P5) + " ------------ " + GameDataBase.Jump_P5 + " = " + PlayerPrefs.GetFloat(GameDataBase.Jump_P5) + " \n   ******************************* END Player5 Keys  ************************ ");


            PlayerPrefs.SetInt(GameDataBase.NumberOfListElementsForCheckpoints, 0);
            Debug.LogWarning("  Keys >>>>> " + GameDataBase.NumberOfListElementsForCheckpoints + " = " + PlayerPrefs.GetInt(GameDataBase.NumberOfListElementsForCheckpoints));

            Debug.LogWarning(GameDataBase.InstalledFirstTime + " = " + PlayerPrefs.GetString(GameDataBase.InstalledFirstTime) + " \n   =============================== Keys Setter End =========================== ");

            // Destroy only schedules removal for the end of the frame, so execution continues past
            // the if/else and the shared resets below still run on a first run; currentCheckpoint
            // is not zeroed on that path.
            Destroy(this.gameObject);

        }
        else
        {
           //Normal Keys here
           PlayerPrefs.SetInt("currentCheckpoint", 0);

        }



        //////IMPORTANT FOR KEY RESET ------/////
        PlayerPrefs.SetInt("currentLap", 0);
        // These resets run on every load, first run or not, so each scene begins with zeroed lap,
        // win and race-lap values in PlayerPrefs.
        PlayerPrefs.SetInt("win", 0);
        PlayerPrefs.SetInt(GameDataBase.RaceLaps, 0);
        // Laps.Awake writes the real checkpoint count to this key, and Unity fixes no Awake order
        // across objects, so if Laps runs first its count is overwritten with zero here.
        PlayerPrefs.SetInt(GameDataBase.NumberOfListElementsForCheckpoints, 0);



        // Removes the setter object after the resets, leaving the stored keys as its only lasting
        // effect.
        Destroy(this.gameObject); ;


    }

    void Update()
    {


    } // END UPDATE

} // END CLASS

/*
 * Leapfrogs two stage objects so that another stage lies beyond whichever edge the player crosses.
 * aktifStage names the stage the player is on. Each unpaused frame, once the player passes that
 * stage's Kenar2 or drops below its Kenar1, the other stage is moved so its centre lies half its
 * Uzunluk past that edge, and aktifStage flips. Both Uzunluk values are measured once in Start, so
 * the edge objects must be in place before the first frame.
 */
using UnityEngine;

public class StageMoveController : MonoBehaviour
{
    GameObject player;
    public GameObject Stage1;
    public GameObject Stage2;
    public GameObject Stage1_Kenar1;
    public GameObject Stage1_Kenar2;
    public GameObject Stage2_Kenar1;
    public GameObject Stage2_Kenar2;
    float Stage1Uzunluk;
    float Stage2Uzunluk;
    /// <summary>
    /// Only "Stage1" and "Stage2" are handled; any other value makes Update do nothing.
    /// </summary>
    string aktifStage;
    
    void Start()
    {
        player = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)");
        aktifStage = "Stage1";
        // Example: edges at x = -10 and 10 give a Stage1Uzunluk of 20.
        Stage1Uzunluk = (Mathf.Abs(Stage1_Kenar2.transform.position.x) + Mathf.Abs(Stage1_Kenar1.transform.position.x));
        // Example: edges at x = 10 and 30 give a Stage2Uzunluk of 30 - 10 = 20.
        Stage2Uzunluk = (Mathf.Abs(Stage2_Kenar2.transform.position.x) - Mathf.Abs(Stage2_Kenar1.transform.position.x));
    }

    void Update()
    {
        if (StateManager.state != GameState.PAUSED)
        {
            // Within each case, the x > 0 and x < 0 blocks run the same two edge tests, so no
            // switch happens on a frame where the player is at exactly x = 0.
            switch (aktifStage)
            {
                case "Stage1":
                    if (player.transform.position.x > 0)
                    {

                        if (player.transform.position.x > Stage1_Kenar2.transform.position.x)
                        {
                            // Example: Kenar2 at 10 and a Stage2Uzunluk of 20 put Stage2's centre
                            // at 20, so it spans 10 to 30 if its pivot is its centre.
                            Stage2.transform.position = new Vector3(Stage1_Kenar2.transform.position.x + Stage2Uzunluk / 2, Stage2.transform.position.y, Stage2.transform.position.z);
                            // Only the incoming stage moves. Later frames test Stage2's edges
                            // instead, so Stage1 stays put until the player leaves Stage2.
                            aktifStage = "Stage2";
                        }
                        if (player.transform.position.x < Stage1_Kenar1.transform.position.x)
                        {
                            Stage2.transform.position = new Vector3(Stage1_Kenar1.transform.position.x - Stage2Uzunluk / 2, Stage2.transform.position.y, Stage2.transform.position.z);
                            aktifStage = "Stage2";
                        }
                    }
                    if (player.transform.position.x < 0)
                    {
                        if (player.transform.position.x < Stage1_Kenar1.transform.position.x)
                        {
                            Stage2.transform.position = new Vector3(Stage1_Kenar1.transform.position.x - Stage2Uzunluk / 2, Stage2.transform.position.y, Stage2.transform.position.z);
                            aktifStage = "Stage2";
                        }
                        if (player.transform.position.x > Stage1_Kenar2.transform.position.x)
                        {
                            Stage2.transform.position = new Vector3(Stage1_Kenar2.transform.position.x + Stage2Uzunluk / 2, Stage2.transform.position.y, Stage2.transform.position.z);
                            aktifStage = "Stage2";
                        }
                    }
                    break;
                case "Stage2":
                    
                    if (player.transform.position.x > 0)
                    {
                        if (player.transform.position.x > Stage2_Kenar2.transform.position.x)
                        {
                            // This is the same placement in reverse: Stage1 is moved half of
                            // Stage1Uzunluk beyond the Stage2 edge just crossed.
                            Stage1.transform.position = new Vector3(Stage2_Kenar2.transform.position.x + Stage1Uzunluk / 2, Stage1.transform.position.y, Stage1.transform.position.z);
                            aktifStage = "Stage1";
                        }
                        if ( player.transform.position.x < Stage2_Kenar1.transform.position.x)
                        {
                            Stage1.transform.position = new Vector3(Stage2_Kenar1.transform.position.x - Stage1Uzunluk / 2, Stage1.transform.position.y, Stage1.transform.position.z);
                            aktifStage = "Stage1";
                        }
                    }
                    if (player.transform.position.x < 0)
                    {
                        if ( player.transform.position.x < Stage2_Kenar1.transform.position.x)
                        {
                            Stage1.transform.position = new Vector3(Stage2_Kenar1.transform.position.x - Stage1Uzunluk / 2, Stage1.transform.position.y, Stage1.transform.position.z);
                            aktifStage = "Stage1";
                        }
                        if ( player.transform.position.x > Stage2_Kenar2.transform.position.x)
                        {
                            Stage1.transform.position = new Vector3(Stage2_Kenar2.transform.position.x + Stage1Uzunluk / 2, Stage1.transform.position.y, Stage1.transform.position.z);
                            aktifStage = "Stage1";
                        }
                    }
                    break;
            }
        
        }

    }
}

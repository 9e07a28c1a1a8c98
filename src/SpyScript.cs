/*
 * Moves an enemy along world X each unpaused frame, showing a warning label and looping its move
 * sound while it is within the background width of the origin, and resolves its trigger contacts.
 * A "Player" contact makes a red splash and takes one health; a sword contact counts only while
 * GameController.isPlayerCutting is set, and then stores the hit direction, adds a point and makes
 * a black splash. Both splashes destroy the enemy, and both recolor then clone one shared scene
 * object that Start finds by name.
 */
using UnityEngine;

public class SpyScript : MonoBehaviour
{
    GameObject bloodSplash;
    Animator animPlayer;
    GameObject player;

    void Start()
    {
        // Instantiated objects get a "(Clone)" suffix, so the player is found by its prefab name
        // plus that suffix; if there is none, Find returns null and this line throws.
        animPlayer = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)").gameObject.GetComponent<Animator>();
        bloodSplash = GameObject.Find("BloodSplash");
        player = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)");
    }

    void Update()
    {
        if (StateManager.state != GameState.PAUSED)
        {
            if (!SoundEffectManager.Instance.moveAudioSource.isPlaying)
            {
                SoundEffectManager.Instance.PlaySpyMoveSound();
            }

            // The enemy moves one step per frame in world space, not scaled by deltaTime; a
            // negative spyFootstepLength moves it left.
            transform.Translate(GameController.Instance.spyFootstepLength, 0, 0, Space.World);

            // Example with a background width of 20: x = -15 shows the warning, and x = 25 clears
            // it and stops the sound.
            if (Mathf.Abs(transform.position.x) < GameController.Instance.getBgWidth())
            {
                iGUICode_Stage1.getInstance().lblHazardComing.label.text = "Warning !";

                if (!SoundEffectManager.Instance.moveAudioSource.isPlaying)
                {
                    SoundEffectManager.Instance.PlaySpyMoveSound();
                }
            }
            else
            {
                iGUICode_Stage1.getInstance().lblHazardComing.label.text = string.Empty;
                SoundEffectManager.Instance.StopSpyMoveSound();
            }
        }
    }

    /// <summary>
    /// The tests run in order, so a name containing "Player" is checked first, and sword names do
    /// nothing unless the player is mid-cut.
    /// </summary>
    void OnTriggerEnter(Collider carpilanNesne)
    {
        if (carpilanNesne.name.Contains("Player"))
        {
            // Destroy inside the splash method is deferred to the end of the frame, so the lines
            // after it in this call still run.
            BloodIsSplashing();
            HealthManager.Instance.addPlayerCurrentHealthInGame(-1);
            SoundEffectManager.Instance.StopSpyMoveSound();
            iGUICode_Stage1.getInstance().lblHazardComing.label.text = string.Empty;
        }
        else if (carpilanNesne.name == "Sword1" && GameController.isPlayerCutting)
        {
            // SwipeController sends this direction as the animation value on the next slash.
            StateManager.weaponComingDirection = WeaponComingDirection.HORIZONTAL;
            ScoreManager.Instance.addCurrentScore(1);
            BloodIsSplashingEnemy();
            SoundEffectManager.Instance.StopSpyMoveSound();
            iGUICode_Stage1.getInstance().lblHazardComing.label.text = string.Empty;
        }
        else if (carpilanNesne.name == "Sword2" && GameController.isPlayerCutting)
        {
            StateManager.weaponComingDirection = WeaponComingDirection.HORIZONTAL;
            ScoreManager.Instance.addCurrentScore(1);
            BloodIsSplashingEnemy();
            SoundEffectManager.Instance.StopSpyMoveSound();
            iGUICode_Stage1.getInstance().lblHazardComing.label.text = string.Empty;
        }
        else if (carpilanNesne.name.Contains("SwordUp") && GameController.isPlayerCutting)
        {
            StateManager.weaponComingDirection = WeaponComingDirection.VERTICAL;
            BloodIsSplashingEnemy();
            ScoreManager.Instance.addCurrentScore(1);
            SoundEffectManager.Instance.PlayHurtSound();
            SoundEffectManager.Instance.StopSpyMoveSound();
            iGUICode_Stage1.getInstance().lblHazardComing.label.text = string.Empty;
        }
    }

    void BloodIsSplashingEnemy()
    {
        // The clone sits at y 0 and 0.3 lower on Z, with a random roll between 0 and 355 degrees;
        // the black color takes bloodAlphaMiktari plus 0.3 as its alpha.
        Quaternion newRotation = Quaternion.Euler(0, -180, Random.Range(0f, 355f));
        // The scale and position are written to the scene's template "BloodSplash" after the
        // clone is made, so they take effect on the next splash spawned.
        bloodSplash.transform.renderer.material.color = new Color(0, 0, 0, GameController.Instance.bloodAlphaMiktari + 0.3f);
        Instantiate(bloodSplash, new Vector3(transform.position.x, 0, transform.position.z - 0.3F), newRotation);
        Vector3 bloodLocalScale = new Vector3(Random.Range(1.0F, 3.5F), Random.Range(1.5F, 3.5F), Random.Range(1.5F, 3.5F));
        bloodSplash.transform.localScale = bloodLocalScale;
        bloodSplash.transform.position = new Vector3(transform.position.x, 0, transform.position.z);
        SoundEffectManager.Instance.PlayBloodSplashSound();
        Destroy(gameObject);
    }

    void BloodIsSplashing()
    {
        Quaternion newRotation = Quaternion.Euler(0, -180, Random.Range(0f, 355f));
        bloodSplash.transform.renderer.material.color = new Color(206/255f, 0, 0, GameController.Instance.bloodAlphaMiktari);
        Instantiate(bloodSplash, new Vector3(transform.position.x, 0, transform.position.z - 0.3F), newRotation);
        Vector3 bloodLocalScale = new Vector3(Random.Range(1.0F, 3.5F), Random.Range(1.5F, 3.5F), Random.Range(1.5F, 3.5F));
        bloodSplash.transform.localScale = bloodLocalScale;
        bloodSplash.transform.position = new Vector3(transform.position.x, 0, transform.position.z - 0.3F);
        SoundEffectManager.Instance.PlayBloodSplashSound();
        Destroy(gameObject);

        // Every "BloodSplash(Clone)" in the scene, including the one just made, is removed after
        // 0.22 s, so player splashes only flash; enemy splashes are not cleared this way.
        foreach (GameObject gObject in FindObjectsOfType(typeof(GameObject)))
        {
            if (gObject.name == "BloodSplash(Clone)")
            {
                Destroy(gObject, 0.22f);
            }
        }
    }
}

/*
 * Spins an object and eases it toward the player each unpaused frame, then resolves its trigger
 * contacts. A sword contact while GameController.isPlayerCutting is set stores the hit direction,
 * spawns a spark clone and adds a point. A "Player" contact spawns a red splash and takes one
 * health. Both paths destroy the object, and Start finds the templates and the player clone by
 * name.
 */
using UnityEngine;
using System.Collections;

public class WeaponScript : MonoBehaviour
{

    GameObject player;
    GameObject bloodSplash;
    GameObject explosion_enemy;

    Animator animPlayer;
  
    void Awake()
    {

    }

    void Start()
    {

        bloodSplash = GameObject.Find("BloodSplash");
        explosion_enemy = GameObject.Find("explosion_enemy");
        player = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)");
        animPlayer = player.gameObject.GetComponent<Animator>();

    }

    void Update()
    {
        if (StateManager.state != GameState.PAUSED)
        {

            try
            {
                // Both rotations are fixed amounts per frame, not per second.
                transform.Rotate(Vector3.back * 50);
                transform.Rotate(Vector3.up * 5);
                // Example: at 60 fps t is 0.025, so a 10-unit gap becomes 9.75; the object slows
                // as it nears the player instead of moving at a fixed speed.
                transform.position = Vector3.Lerp(transform.position, player.transform.position, Time.deltaTime * 1.5f);

            }
            catch (UnityException)
            {
                

            }
        }
    }

    void OnTriggerEnter(Collider carpilanNesne)
    {


        // Unlike SpyScript, sword names are tested before "Player", so a name matching both counts
        // as a sword hit when the player is cutting.
        if (carpilanNesne.name.Contains("SwordUp") && GameController.isPlayerCutting)
        {

            // SwipeController sends this as the next slash animation value.
            StateManager.weaponComingDirection = WeaponComingDirection.VERTICAL;
            WeaponIsSparkling(carpilanNesne);
            ScoreManager.Instance.addCurrentScore(1);

        }
        else if (carpilanNesne.name == "Sword1" && GameController.isPlayerCutting)
        {

            StateManager.weaponComingDirection = WeaponComingDirection.HORIZONTAL;
            WeaponIsSparkling(carpilanNesne);
            ScoreManager.Instance.addCurrentScore(1);

        }
        else if (carpilanNesne.name == "Sword2" && GameController.isPlayerCutting)
        {

            StateManager.weaponComingDirection = WeaponComingDirection.HORIZONTAL;
            WeaponIsSparkling(carpilanNesne);
            ScoreManager.Instance.addCurrentScore(1);

        }
        else if (carpilanNesne.name.Contains("Player"))
        {

            BloodIsSplashing();
            HealthManager.Instance.addPlayerCurrentHealthInGame(-1);



        }
    }

    void WeaponIsSparkling(Collider carpilanNesne)
    {
        
        
        // The spark copies this object's position and rotation. Destroy is deferred to the end of
        // the frame, so the scan below still runs and clears every spark clone, including the new
        // one, after 0.2 s.
        Instantiate(explosion_enemy, transform.position, transform.rotation);
        SoundEffectManager.Instance.PlayWeaponClashSound();
        Destroy(gameObject);

        foreach (GameObject gObject in FindObjectsOfType(typeof(GameObject)))
        {
				if (gObject.name == "explosion_enemy(Clone)")
				{
					Destroy(gObject, 0.2f);
				}
        }
    }

    void BloodIsSplashing()
    {

        Quaternion newRotation = Quaternion.Euler(0, -180, Random.Range(0f, 355f));
        bloodSplash.transform.renderer.material.color = new Color(206/255f, 0, 0, GameController.Instance.bloodAlphaMiktari);
        // This is the same red splash as SpyScript's player hit, but its clones are cleared after
        // 0.2 s and the template's position is left alone.
        Instantiate(bloodSplash, new Vector3(transform.position.x, 0, transform.position.z - 0.3F), newRotation);

        // The scale is written to the template after the Instantiate above, so it applies to the
        // next splash.
        Vector3 bloodLocalScale = new Vector3(Random.Range(1.0F, 3.5F), Random.Range(1.5F, 3.5F), Random.Range(1.5F, 3.5F));
        bloodSplash.transform.localScale = bloodLocalScale;
        SoundEffectManager.Instance.PlayBloodSplashSound();
        Destroy(gameObject);

        foreach (GameObject gObject in FindObjectsOfType(typeof(GameObject)))
        {
			if (gObject.name == "BloodSplash(Clone)")
            {
                Destroy(gObject, 0.2f);
            }
        }
    }

    void OnTriggerExit(Collider carpilanNesne)
    {

    }

    IEnumerator BloodFadeOut(GameObject sprite, float time)
    {
        float alfa = 1f;
        while (time >= 0)
        {
            alfa -= 1f / time;
            time -= Time.deltaTime;
            Color current = sprite.transform.renderer.material.color;
            sprite.transform.renderer.material.color = new Color(current.r, current.g, current.b, alfa);
            yield return null;
        }
        sprite.transform.position = new Vector3(-1, -18, 7);
    }

    IEnumerator FlareGizle(GameObject sprite, bool gizle)
    {
        while (true)
        {
            yield return new WaitForSeconds(0.01f);
            sprite.transform.position = new Vector3(-1, -18, 7);
        }
    }
}

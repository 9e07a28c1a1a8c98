/*
 * Shows the next and previous arrow images while the player stays put and hides them once the
 * player moves. Every 2 seconds, starting with a first check at 3 seconds, the player's floored x
 * is compared with the value from the last check.
 */
using UnityEngine;

public class GoPrevNextArrowsScript : MonoBehaviour
{
	public GUITexture imgNext;
	public GUITexture imgPrev;
	
	private float 	currentTime;
	private float nextActionTime = 3f;
	
	private GameObject player;
	private float playerPos1;
	private float playerPos2;
	float altPrev = 0;
	float ustPrev = 0;
	
	float altNext = 0;
	float ustNext = 0;



	void Start()
	{
		player = GameObject.Find(GameController.Instance.getPlayerName() + "(Clone)");
		// Each arrow may drift up to 0.1 above or below its starting height.
		altNext = imgNext.transform.position.y - 0.1f;
		ustNext = imgNext.transform.position.y + 0.1f;
		
		altPrev = imgPrev.transform.position.y - 0.1f;
		ustPrev = imgPrev.transform.position.y + 0.1f;
		
		imgNext.active = true;
		imgPrev.active = true;
		
		playerPos1 = player.transform.position.x;
		playerPos2 = playerPos1;
	}
	
	void Update()
	{
		currentTime += Time.deltaTime;
		playerPos2 = player.transform.position.x;
		
		if (currentTime > nextActionTime)
		{
			nextActionTime = currentTime + 2f;
			
			playerPos2 = Mathf.FloorToInt(playerPos2);
			playerPos1 = Mathf.FloorToInt(playerPos1);
		
			// Because of flooring, positions of 3.2 and 3.7 count as standing still, while 2.9 and
			// 3.1 count as moving.
			if(playerPos2 == playerPos1)
			{
				imgNext.active = true;
				imgPrev.active = true;
				
				// Lerp weights the current height by Time.timeScale times 0.99, so at normal speed
				// a y of 0.5 and a random 0.58 give 0.5008, a slight jitter.
				imgNext.transform.position = new Vector3(imgNext.transform.position.x,Mathf.Lerp(Random.Range(altNext,ustNext),imgNext.transform.position.y, Time.timeScale * 0.99f),imgNext.transform.position.z);
				imgPrev.transform.position = new Vector3(imgPrev.transform.position.x,Mathf.Lerp(Random.Range(altPrev,ustPrev),imgPrev.transform.position.y, Time.timeScale * 0.99f),imgPrev.transform.position.z);
				
				playerPos1 = playerPos2;
			}
			else
			{
				imgNext.active = false;
				imgPrev.active = false;
				playerPos1 = player.transform.position.x;
			}
		}
	}
}

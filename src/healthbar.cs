/*
 * Tracks the player ship's health in both a UI slider and the "CurrentHealth" PlayerPrefs key;
 * each hit subtracts damage from the saved value, and once it reaches zero or below, Death plays a
 * blast sound, destroys the ship, spawns the explosion and calls GameOver on the game controller
 * found in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Healthbar : MonoBehaviour {
	
	public int currenthealth;
	public Slider Health;
    private GameControllerFinal gameControllerFinal;
    public GameObject exp;

    public int starthealth = 100;
	
	void Awake () {
		
		// TakeDamage subtracts from this stored value rather than from currenthealth, so it must
		// be reset first; for example, 100 minus a hit of 30 saves 70.
		PlayerPrefs.SetInt("CurrentHealth", starthealth);
		
		Health.enabled = true;
		currenthealth = starthealth;

        GameObject GC = GameObject.FindGameObjectWithTag("GameControllerFinal");

        if (GC != null)
        {
            gameControllerFinal = GC.GetComponent<GameControllerFinal>();
        }
        if (gameControllerFinal == null)
        {
            Debug.Log("Cannot Find 'GameController'.");
        }
    }
	
	public void TakeDamage(int amount) {
        StartCoroutine(GameControllerFinal.Inst.redA());

        // Only a living ship takes hits, so death runs once.
        if (currenthealth > 0){
			
			int savedHealth = PlayerPrefs.GetInt("CurrentHealth");
			
			currenthealth = savedHealth - amount;
			
			
			Health.value = currenthealth;
			PlayerPrefs.SetInt("CurrentHealth", currenthealth);
			if (currenthealth <= 0) {

				Death();
			}
		}
	}

    public void Death() {
        AudioManager.instance.PlayOneShotClip(AudioManager.instance.PlayerBlast);
        Destroy(gameObject);
        Instantiate(exp, transform.position, transform.rotation);
        gameControllerFinal.GameOver();
    }
}

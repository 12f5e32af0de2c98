/*
 * Moves a collectible star that drifts along the Bonus object's backward axis or reacts to the
 * player's Magnet flag. When it touches the player it adds 20 score, plays the coin clip and
 * destroys itself. Start looks up the player, controller and Bonus references once.
 */
using UnityEngine;

public class StarMovement : MonoBehaviour
{
	Transform tm;
	Rigidbody Rb;
	public float speed;
	private GameControllerFinal gameControllerFinal;
	GameObject pr;
	PlayerController pc;

	void Start ()			
	{
		pr = GameObject.FindGameObjectWithTag ("Player");
		pc = pr.GetComponent<PlayerController> ();
		GameObject gameControllerObject = GameObject.FindGameObjectWithTag ("GameControllerFinal");
		if (gameControllerObject != null) {
			gameControllerFinal = gameControllerObject.GetComponent<GameControllerFinal> ();
		}
		if (gameControllerFinal == null) {
			Debug.Log ("Cannot Find 'GameController'.");
		}

		tm = GameObject.FindGameObjectWithTag ("Bonus").GetComponent<Transform> ();
		Rb = GetComponent<Rigidbody> ();
	}


	public void Update ()
	{
		if (pc.Magnet) {
			// MoveTowards with a negative step moves away from the target, so a positive speed
			// pushes the star away from the player.
			Rb.transform.position = Vector3.MoveTowards (transform.position, pr.transform.position, -speed * Time.deltaTime);
		} else if (Rb != null && tm != null) {
			{
				Rb.velocity = tm.forward *-30;
			}
		}
	}


	void OnTriggerEnter (Collider other)
	{
		// Contacts with these tags, or with an object that shares this tag, are ignored.
		if (other.CompareTag ("Boundary") || other.CompareTag ("Enemy") || other.CompareTag ("EnemyBolt") || other.CompareTag ("Asteroid") || other.CompareTag ("Boss") || other.CompareTag ("Laser") || other.CompareTag ("Bonus") || other.CompareTag ("PlayerBolt")|| other.CompareTag ("Triple")|| other.CompareTag ("LaserPower")) {
			return;
		}
		if (other.tag == this.gameObject.tag) {
			return;
		}

		if (other.CompareTag ("Player")) {
			Destroy (gameObject);
			gameControllerFinal.AddScore (20);
			AudioManager.instance.PlayOneShotClip (AudioManager.instance.Coin);

		}
	}
}

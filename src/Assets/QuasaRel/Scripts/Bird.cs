/*
 * Moves an object across the scene: for startFlyDuration seconds it grows, then every frame it
 * travels along its negative forward axis and turns at random every three seconds. It destroys
 * itself when it leaves a fixed x/z box, or shrinks once its random trip time passes and is
 * destroyed ten seconds later.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

	private float currentStartFlyDuration;
	public float startFlyDuration = 3f;
	private float timeToChangeDirection = 3f;
	private float timeOnDirection;
	
	public float speed = 1f;
	private int lastTurn;

	public float tripDuration;
	private float timeOnTrip;

	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes the maximum, so the trip lasts a whole number
		// of seconds from 30 to 179.
		tripDuration = Random.Range( 30, 180);
	}
	
	// Update is called once per frame
	void Update () {

		if(currentStartFlyDuration < startFlyDuration)
		{
			currentStartFlyDuration += Time.deltaTime;
			if(this.transform.localScale.x < 5f)
			{
				this.transform.localScale *= 1f + Time.deltaTime;
			}
		}
		else
		{
			if(timeOnDirection < timeToChangeDirection)
			{
				timeOnDirection += Time.deltaTime;
			}
			else
			{
				timeOnDirection = 0f;
				ChangeDirection();

			}
		} 
		Move();

		if(this.transform.position.x < -150f)
		{
			Destroy(this.gameObject);
		}

		if(this.transform.position.x > 150f)
		{
			Destroy(this.gameObject);
		}

		if(this.transform.position.z > 130f)
		{
			Destroy(this.gameObject);
		}

		if(this.transform.position.z < -120f)
		{
			Destroy(this.gameObject);
		}

		timeOnTrip += Time.deltaTime;

		if(timeOnTrip > tripDuration)
		{
			this.transform.localScale /= 1f + Time.deltaTime/10f;
		}

		if(timeOnTrip > tripDuration + 10f)
		{
			Destroy(this.gameObject);
		}

	}

	void Move()
	{
		Vector3 velocity = - this.transform.forward;
		this.transform.position += (velocity) * Time.deltaTime * speed;
	}

	void ChangeDirection()
	{

		int turn = 0;
		// Half the time turn stays 2, which rotates nothing. Otherwise lastTurn is repeated 80% of
		// the time and flipped 20%, so overall the object goes straight 50%, repeats its turn 40%
		// and reverses it 10%.
		if(Random.Range(0, 10) < 5)
			turn = 2;
		//80% posibilidad hacer la última giro tomada
		else if(Random.Range(0, 10) < 8)
			turn = lastTurn;
		else
		{
			turn = 1 - lastTurn;
			lastTurn = 1 - lastTurn;
		}
		if(turn == 0)
		{
			this.transform.Rotate(Vector3.down, 15f);
		}
		else if(turn == 1)
		{
			this.transform.Rotate(Vector3.up, 15f);
		}
	}
}

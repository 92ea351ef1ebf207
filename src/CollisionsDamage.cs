using UnityEngine;

public class CollisionsDamage : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnCollisionEnter(Collision other)// occurs when collision is entered with this car
	{
		Debug.Log(other.transform.name);
		if (other.transform.tag == "Player")
		{
			// Only collisions with an object tagged "Player" hurt. Two such hits take 100 down to
			// 0.
			this.health -= this.damage;
			Debug.Log("health :" + this.health);
		}
		if (this.health < 1 && base.gameObject.GetComponentInChildren<RCC_Camera>())
		{
			// Unparenting the camera keeps this car from carrying it once health is below 1.
			base.gameObject.GetComponentInChildren<RCC_Camera>().transform.SetParent(null);// powerloss aka car was busted, used this because once camera was child of police case, it was locked into police force
		}
	}

	public GameObject Fire;

	private int health = 100;

	private int damage = 50;
}

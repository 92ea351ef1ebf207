using UnityEngine;
using UnityEngine.UI;

public class CarHealth : MonoBehaviour
{
	private void Start()
	{
		cur_Health = max_Health;
		setHealthBar();
	}

	public void setHealthBar()
	{
		// With 70 of 100 the bar is 0.7 wide. Negative health clamps to 0.
		float leftScale = cur_Health / max_Health;
		healthBar.transform.localScale = new Vector3(Mathf.Clamp(leftScale, 0f, 1f), healthBar.transform.localScale.y, healthBar.transform.localScale.z);// clamps and used childmesh healthbar rotated for custom turn around healthbar depending on cars position
	}

	public void TakeDamage(float amount)
	{
		cur_Health -= amount;
		setHealthBar();// updates healthbar
	}

	private void Update()
	{
		// Death is handled here rather than in TakeDamage, so it takes effect on the frame after
		// health reaches zero.
		if (cur_Health <= 0f)
		{
			dead = true;// if dead pops UI
			base.gameObject.GetComponent<RCC_AICarController>().enabled = false;
			GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().ShowBusted();// getting UI gameObject and showing busted off text
			// Untagging removes the car from "Enemy" searches, so CarDamager stops hitting it and
			// EnemyManager stops counting it.
			base.transform.root.tag = "Untagged";
			base.GetComponent<CarHealth>().enabled = false;
			base.gameObject.transform.FindChild("red-arrow-left-png-6").gameObject.SetActive(false); // removes arrow extention childmesh off at death

		}
		if (dead)
		{
			base.gameObject.GetComponent<RCC_AICarController>().enabled = false;
			GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().ShowBusted();
			base.transform.root.tag = "Untagged";
			base.GetComponent<CarHealth>().enabled = false;
			// The rest of this Update still runs after disabling, and the component then stops
			// updating. This makes cur_cars rise once per busted car.
			this.dead = false;
			base.gameObject.GetComponent<CarHealth>().enabled = false;
			GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().cur_cars++;
			Debug.Log(GameObject.Find("UICanvas").gameObject.GetComponent<UIScript>().cur_cars);
		}
	}

	public Image healthBar;

	public float cur_Health;

	public float max_Health = 100f;

	public bool dead;
}

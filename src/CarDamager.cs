using System.Collections;
using UnityEngine;

public class CarDamager : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (!damageOn)
		{
			// While damage is off, every frame starts another one-second wait, and the first to
			// finish re-enables damage.
			base.StartCoroutine(delay());// re-enables damage after a delay if damage is off
		}
	}

	private void OnCollisionEnter(Collision other)
	{
		if (other.transform.root.tag == "Enemy" && damageOn)
		{
			other.gameObject.transform.root.GetComponent<CarHealth>().TakeDamage(damage);// used transform.root.getComponent in case car falls over or we hit a childmesh inside their car
			if (damageOn)
			{
				score += 4;
				ScoreManager.score = score;
				// Each hit adds its 4 to TotalScore, so three hits raise it by 12.
				PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + 4);
				Debug.Log(score);
			}
			// The one-second cooldown stops a single crash from counting repeatedly. Waits left from the
			// last cooldown are stopped, so none of them ends this one early.
			damageOn = false;
			base.StopAllCoroutines();
		}
	}

	private IEnumerator delay()
	{
		yield return new WaitForSeconds(1f);
		damageOn = true;
	}

	private bool damageOn = true;

	public float damage = 10f;

	public int score;

}

using UnityEngine;

public class EnemyManager : MonoBehaviour
{
	private void Start()
	{
		this.successShown = false;
		this.timer = 1f;
	}

	private void Update()
	{
		this.timer -= Time.deltaTime;
		// successShown makes Dia_Success fire only once, when no object tagged "Enemy" remains.
		if (GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && !this.successShown)
		{
			this.timer = 1f;
			this.successShown = true;
			GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
		}
	}

	private bool successShown;

	private float timer;
}

using UnityEngine;

public class EnemyManager : MonoBehaviour
{
	private void Start()
	{
		this.check = false;
		this.index = 1f;
	}

	private void Update()
	{
		this.index -= Time.deltaTime;
		// check makes Dia_Success fire only once, when no object tagged "Enemy" remains.
		if (GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && !this.check)
		{
			this.index = 1f;
			this.check = true;
			GameObject.FindGameObjectWithTag("Canvas").GetComponent<UIScript>().Dia_Success();
		}
	}

	private bool check;

	private float index;
}

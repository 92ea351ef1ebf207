/*
 * Runs a list of timed actions set in the inspector. In Awake each entry is dispatched by its
 * action: activating or deactivating its target after its delay through a coroutine, destroying it
 * with Unity's delayed Destroy, or reloading the first loaded scene. Entries whose action is Call
 * match no case and are skipped.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Utility
{
	public class TimedObjectActivator : MonoBehaviour
	{
		private void Awake()
		{
			// All entries start together in Awake, so each delay counts from Awake and not from
			// the previous entry.
			foreach (TimedObjectActivator.Entry current in this.entries.entries)
			{
				switch (current.action)
				{
				case TimedObjectActivator.Action.Activate:
					base.StartCoroutine(this.Activate(current));
					break;

				case TimedObjectActivator.Action.Deactivate:
					base.StartCoroutine(this.Deactivate(current));
					break;

				case TimedObjectActivator.Action.Destroy:
					UnityEngine.Object.Destroy(current.target, current.delay);
					break;

				case TimedObjectActivator.Action.ReloadLevel:
					base.StartCoroutine(this.ReloadLevel(current));
					break;
				}
			}
		}

		private IEnumerator Activate(TimedObjectActivator.Entry entry)
		{
			yield return new WaitForSeconds(entry.delay);
			entry.target.SetActive(true);
		}

		private IEnumerator Deactivate(TimedObjectActivator.Entry entry)
		{
			yield return new WaitForSeconds(entry.delay);
			entry.target.SetActive(false);
		}

		private IEnumerator ReloadLevel(TimedObjectActivator.Entry entry)
		{
			yield return new WaitForSeconds(entry.delay);
			// GetSceneAt(0) is the first of the currently loaded scenes, and it is loaded again by
			// name.
			SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
		}

		public TimedObjectActivator.Entries entries = new TimedObjectActivator.Entries();

		public enum Action
		{
			Activate,
			Deactivate,
			Destroy,
			ReloadLevel,
			Call
		}

		[Serializable]
		public class Entry
		{
			public GameObject target;

			public TimedObjectActivator.Action action;

			public float delay;
		}

		[Serializable]
		public class Entries
		{
			public TimedObjectActivator.Entry[] entries;
		}
	}
}

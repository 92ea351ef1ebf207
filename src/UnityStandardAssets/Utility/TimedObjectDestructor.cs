/*
 * Destroys its game object m_TimeOut seconds after Awake. When m_DetachChildren is set, it first
 * detaches the children so they survive.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class TimedObjectDestructor : MonoBehaviour
	{
		private void Awake()
		{
			base.Invoke("DestroyNow", this.m_TimeOut);
		}

		private void DestroyNow()
		{
			if (this.m_DetachChildren)
			{
				base.transform.DetachChildren();
			}
			UnityEngine.Object.DestroyObject(base.gameObject);
		}

		[SerializeField]
		private bool m_DetachChildren;

		[SerializeField]
		private float m_TimeOut = 1f;
	}
}

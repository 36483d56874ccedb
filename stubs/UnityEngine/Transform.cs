// Stand-in for the Unity engine's Transform: position, rotation and scale of a GameObject and its
// place in the hierarchy. Positions are kept in world space; moving a parent leaves its children.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		private Transform parentTransform;

		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up {
			get { return rotation * Vector3.up; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Transform root {
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount {
			get { return children.Count; }
		}

		/// <summary>
		/// An out-of-range index throws the List's ArgumentOutOfRangeException here, while Unity
		/// throws its own exception for a child that is out of bounds.
		/// </summary>
		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}

		public void LookAt (Transform target)
		{
			LookAt (target, Vector3.up);
		}

		public void LookAt (Transform target, Vector3 worldUp)
		{
			Vector3 direction = target.position - position;
			if (direction.magnitude > 0)
				rotation = Quaternion.LookRotation (direction, worldUp);
		}
	}
}

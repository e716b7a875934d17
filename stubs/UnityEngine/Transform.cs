// Stand-in for the Unity engine (UnityEngine): the transform, with parent and child math and scale.
using System.Collections.Generic;

namespace UnityEngine {

	public enum Space { World, Self }

	public class Transform : Component {
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Vector3 scale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value.normalized; } }
		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = (parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value).normalized; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Scales are multiplied axis by axis and any parent rotation is ignored, unlike Unity,
		/// whose lossyScale accounts for rotated parents.
		/// </summary>
		internal Vector3 lossyScale { get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		// Setting the parent keeps the world pose.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				Engine.ChangeActivity(gameObject, () => Reparent(value));
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				scale = new Vector3(Divide(s.x, ps.x), Divide(s.y, ps.y), Divide(s.z, ps.z));
			}
		}

		internal void Reparent (Transform p) {
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		internal Vector3 TransformPoint (Vector3 p) {
			Vector3 v = localPos + localRot * Vector3.Scale(scale, p);
			return parentTransform == null ? v : parentTransform.TransformPoint(v);
		}
		internal Vector3 InverseTransformPoint (Vector3 w) {
			Vector3 v = Quaternion.Inverse(localRot) * ((parentTransform == null ? w : parentTransform.InverseTransformPoint(w)) - localPos);
			return new Vector3(Divide(v.x, scale.x), Divide(v.y, scale.y), Divide(v.z, scale.z));
		}
		static float Divide (float a, float b) { return b == 0 ? 0 : a / b; }

		public void Translate (Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate (Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : rotation * translation; }

		public void Rotate (Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate (Vector3 eulers, Space relativeTo) {
			if (relativeTo == Space.Self) localRotation = localRot * Quaternion.Euler(eulers);
			else rotation = Quaternion.Euler(eulers) * rotation;
		}

		public void LookAt (Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}
}

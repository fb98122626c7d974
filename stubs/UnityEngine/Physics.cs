// Stand-in for Unity's physics (no physics engine): enabled BoxColliders of active objects are axis-aligned boxes
// (position plus center, size across); overlaps send the trigger and collision messages, and rays meet the boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			// Moves by the whole motion with no collision checks, unlike Unity's
			// CharacterController, which stops at colliders.
			if (enabled)
				transform.position += motion;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct RaycastHit
	{
		public Transform transform;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		internal static void Step()
		{
			BoxCollider[] boxes = Boxes();
			var overlapping = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.gameObject == b.gameObject || !Overlap(a, b))
						continue;
					overlapping.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					if (a.isTrigger || b.isTrigger)
					{
						a.gameObject.Send("OnTriggerEnter", b);
						b.gameObject.Send("OnTriggerEnter", a);
					}
					else
					{
						a.gameObject.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.Send("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			// Only OnTriggerExit is sent here; Unity also sends OnCollisionExit and the Stay
			// messages.
			foreach (var (a, b) in touching)
				if (!overlapping.Contains((a, b)) && (a.isTrigger || b.isTrigger))
				{
					a.gameObject.Send("OnTriggerExit", b);
					b.gameObject.Send("OnTriggerExit", a);
				}
			touching = overlapping;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			float[] o = Axes(origin), d = Axes(direction * (1 / (float)Math.Sqrt(direction.sqrMagnitude)));
			foreach (var box in Boxes().Where(b => (layerMask & 1 << b.gameObject.layer) != 0))
			{
				float[] low = Axes(Center(box) - box.size * 0.5f), high = Axes(Center(box) + box.size * 0.5f);
				float near = 0, far = maxDistance;
				for (int k = 0; k < 3; k++)
				{
					if (d[k] == 0)
					{
						if (o[k] < low[k] || o[k] > high[k])
							far = -1;
						continue;
					}
					float t1 = (low[k] - o[k]) / d[k], t2 = (high[k] - o[k]) / d[k];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < hitInfo.distance)
					hitInfo = new RaycastHit { transform = box.transform, distance = near };
			}
			return hitInfo.transform != null;
		}

		static BoxCollider[] Boxes()
		{
			return Engine.objects.Where(g => g.activeInHierarchy && !g.destroyed).SelectMany(g => g.GetComponents<BoxCollider>()).Where(b => b.enabled).ToArray();
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 d = Center(a) - Center(b), reach = (a.size + b.size) * 0.5f;
			return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
		}

		static Vector3 Center(BoxCollider box)
		{
			return box.transform.position + box.center;
		}

		static float[] Axes(Vector3 v)
		{
			return new[] { v.x, v.y, v.z };
		}
	}
}

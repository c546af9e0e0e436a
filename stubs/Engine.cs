//stand-in for the engine's player loop: the host calls Step once a frame and Clear to change scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float resumeAt;
		}

		static List<Routine> routines = new List<Routine>();
		static HashSet<Tuple<Collider, Collider>> overlapping = new HashSet<Tuple<Collider, Collider>>();
		internal static List<Object> destroyed = new List<Object>();

		//Start once, Update, trigger messages, coroutines, OnGUI, then the destroyed objects go
		public static void Step()
		{
			foreach (MonoBehaviour script in All<MonoBehaviour>())
				if (!script.started)
				{
					script.started = true;
					IEnumerator start = Send(script, "Start") as IEnumerator;
					if (start != null)
						script.StartCoroutine(start);
				}
			foreach (MonoBehaviour script in All<MonoBehaviour>())
				Send(script, "Update");
			Triggers();
			foreach (Routine routine in routines.ToArray())
				if (Time.time >= routine.resumeAt)
					Resume(routine);
			GUI.labels.Clear();
			foreach (MonoBehaviour script in All<MonoBehaviour>())
				Send(script, "OnGUI");
			foreach (Object obj in destroyed)
				GameObject.live.Remove(obj as GameObject);
			destroyed.Clear();
			routines.RemoveAll(r => !GameObject.live.Contains(r.owner.gameObject));
			Time.time += Time.deltaTime;
			Time.frameCount++;
		}

		//the old scene's objects go
		public static void Clear()
		{
			GameObject.live.Clear();
			routines.Clear();
			overlapping.Clear();
			destroyed.Clear();
			GUI.labels.Clear();
			Application.levelRequested = null;
		}

		internal static List<T> All<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject obj in GameObject.live.ToArray())
				foreach (Component component in obj.components)
					if (component is T)
						found.Add((T)component);
			return found;
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Resume(routine);
		}

		//WaitForSeconds counts game time; any other yield waits one frame
		static void Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
			{
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.time + (wait != null ? wait.seconds : Time.deltaTime);
		}

		static object Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke(script, args);
		}

		//OnTriggerEnter goes to the scripts of both when a collider starts to overlap a trigger
		static void Triggers()
		{
			List<BoxCollider> boxes = All<BoxCollider>();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					// Unlike Unity, a trigger message needs no Rigidbody on either object here,
					// and only OnTriggerEnter is sent, never Stay or Exit.
					if ((a.isTrigger || b.isTrigger) && Overlap(a, b))
					{
						Tuple<Collider, Collider> pair = Tuple.Create<Collider, Collider>(a, b);
						now.Add(pair);
						if (!overlapping.Contains(pair))
						{
							Enter(a, b);
							Enter(b, a);
						}
					}
				}
			overlapping = now;
		}

		static void Enter(Collider collider, Collider other)
		{
			foreach (Component script in collider.gameObject.components.FindAll(c => c is MonoBehaviour))
				Send((MonoBehaviour)script, "OnTriggerEnter", other);
		}

		static bool Overlap(BoxCollider a, BoxCollider b)
		{
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2
				&& Math.Abs(p.z - q.z) < (a.size.z + b.size.z) / 2;
		}
	}
}

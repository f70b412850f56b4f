// A plain stand-in for the Unity engine, not the engine's code: the scene objects, their components and the
// behaviours' messages, written from what the scripts in src/ call. Engine.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal float destroyAt = float.PositiveInfinity;
		internal bool destroyed;

		/// <summary>
		/// Copies a GameObject with its components and their field values into the scene; a copied field that
		/// points at a part of the original points at the copy's.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = (GameObject)source.MemberwiseClone ();
			copy.name += "(Clone)";
			copy.destroyAt = float.PositiveInfinity;
			copy.components = new List<Component> ();
			var map = new Dictionary<object, object> { [source] = copy };
			foreach (var component in source.components) {
				var clone = (Component)component.MemberwiseClone ();
				if (clone is MonoBehaviour behaviour)
					behaviour.awoken = behaviour.started = false;
				map[component] = clone;
				copy.components.Add (clone);
			}
			foreach (var part in map.Values)
				for (var type = part.GetType (); type != typeof (Object); type = type.BaseType)
					foreach (var field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						var value = field.GetValue (part);
						if (value != null && map.TryGetValue (value, out object mapped))
							field.SetValue (part, mapped);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.inScene = true;
			Engine.scene.Add (copy);
			return copy;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj)
		{
			obj.destroyed = true;
		}

		/// <summary>Counts scaled time; of several calls the first to run out wins.</summary>
		public static void Destroy (Object obj, float t)
		{
			obj.destroyAt = Math.Min (obj.destroyAt, Time.timeSinceLevelLoad + t);
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal bool inScene;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) : this (name, true)
		{
		}

		/// <summary>
		/// With inScene false it is a prefab: kept out of the scene (never updated, found, hit or touched),
		/// only Instantiate copies it.
		/// </summary>
		public GameObject (string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = AddComponent<Transform> ();
			if (inScene)
				Engine.scene.Add (this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf {
			get { return active; }
		}

		public void SetActive (bool value)
		{
			active = value;
		}

		public T GetComponent<T> () where T : class
		{
			foreach (var component in components)
				if (component is T found)
					return found;
			return null;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject Find (string name)
		{
			return Engine.Live ().Find (g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.Live ().FindAll (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public void Translate (Vector3 translation)
		{
			position += translation;
		}

		public void Rotate (Vector3 eulers)
		{
			rotation.eulerAngles += eulers;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>
	/// Invoke, InvokeRepeating and StartCoroutine find the method by name, private ones too; a name not found is
	/// logged and nothing runs. They count scaled time and end with their object.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			InvokeRepeating (methodName, time, 0);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			var method = Engine.Find (this, methodName);
			if (method != null)
				Engine.tasks.Add (new Engine.Task { owner = this, method = method, due = Time.timeSinceLevelLoad + time, repeat = repeatRate });
		}

		public void StartCoroutine (string methodName)
		{
			var method = Engine.Find (this, methodName);
			if (method != null)
				Engine.Step (new Engine.Task { owner = this, routine = (IEnumerator)Engine.Call (this, method) });
		}

		public void StopAllCoroutines ()
		{
			Engine.tasks.RemoveAll (t => t.owner == this && t.routine != null);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}
}

// Stand-in for the Unity engine, which is not on this machine: game objects and their transforms.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, and a tag that no object carries just gives null
		/// from FindGameObjectWithTag, whereas Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;

		// A new object joins the running scene, active.
		public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) < 0 ? new Transform() : new RectTransform())
		{
			Engine.scene.Add(this);
		}

		internal GameObject(string name, Transform transform)
		{
			this.name = name;
			this.transform = transform;
			Attach(transform);
		}

		public Transform transform { get; }

		public bool activeSelf => active;

		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool wasActive = activeInHierarchy;
			active = value;
			if (!wasActive && activeInHierarchy)
			{
				Engine.Wake(this);
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			if (activeInHierarchy && Engine.scene.Contains(this))
			{
				component.Activate();
			}
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return default(T);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				component.Call(methodName, value);
			}
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position
		{
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation
		{
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		public Vector3 localEulerAngles
		{
			// This stub can only set localEulerAngles; in Unity the property can also be read.
			set => localRotation = Quaternion.Euler(value.x, value.y, value.z);
		}

		public Transform Find(string name)
		{
			return children.Find(child => child.gameObject.name == name);
		}

		// Moves along the transform's own axes.
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public class RectTransform : Transform
	{
	}
}

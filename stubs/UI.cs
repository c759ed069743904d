// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events): a Text holds its text and
// colour; a Button runs its onClick, as the scene wires it, when clicked while interactable.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) { listeners.Add(call); }

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color = new Color(0.196f, 0.196f, 0.196f);
	}

	public class Button : Component
	{
		public bool interactable = true;
		public Events.UnityEvent onClick { get; } = new Events.UnityEvent();

		/// <summary>A pointer click: runs onClick only while shown and interactable, and says whether it ran.</summary>
		public bool Click()
		{
			if (!interactable || !gameObject.activeInHierarchy)
				return false;
			onClick.Invoke();
			return true;
		}
	}
}

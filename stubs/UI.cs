// Stand-in for Unity UI (UnityEngine.UI, UnityEngine.Events): Button with onClick and interactable,
// Image with its colour, ScrollRect. A tap on an enabled, interactable Button calls its onClick.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call) => listeners.Add(call);

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				try
				{
					call();
				}
				catch (System.Exception e)
				{
					Engine.Report(e);
				}
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour, IClickable
	{
		public bool interactable { get; set; } = true;

		public Events.UnityEvent onClick { get; private set; } = new Events.UnityEvent();

		void IClickable.Click()
		{
			if (interactable)
			{
				onClick.Invoke();
			}
		}

		internal override Component Copy() => new Button { interactable = interactable };
	}

	public class Image : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class ScrollRect : Behaviour
	{
	}
}

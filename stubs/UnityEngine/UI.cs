// Stand-in for Unity's UI (uGUI): Button and Image. A Button covers a screen rectangle (pixels from the
// top left, set by the scene); a click or a tap that lands in it selects it and runs its onClick
// listeners, before the frame's Updates, as the engine's event system does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
	public class Selectable : Behaviour
	{
		public Rect screenRect;
		public void Select() => GUI.selected = this;
		public static Selectable current => GUI.selected;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();
			public void AddListener(Action call) => listeners.Add(call);
			public void Invoke() { foreach (var call in listeners.ToList()) call(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		/// Runs the click of the button under point (pixels from the top left), if any.
		internal static void Click(Vector2 point)
		{
			var button = Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Button>())
				.LastOrDefault(b => b.enabled && b.screenRect.Contains(point));
			if (button == null) return;
			button.Select();
			button.onClick.Invoke();
		}
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}

// Small working replacement for the iGUI menu library. Each element is a component on its own
// object under the screen's root or under the window or panel that holds it; the code-behind script
// sits beside the iGUIRoot. A click on an element that is not passive, while it and every element
// above it is enabled, calls the code-behind's "<name>_Click"; opening or closing a window or panel
// calls its "<name>_Enable" or "<name>_Disable" where there is one; a slide panel whose active
// panel changes runs the iGUIAction components on it.
using UnityEngine;

namespace iGUI
{
	public class iGUIElement : MonoBehaviour
	{
		public bool passive;
		public float scale = 1;
		public GUIContent label = new GUIContent();

		public void setEnabled(bool value)
		{
			enabled = value;
			if (this is iGUIWindow || this is iGUIPanel) CallCodeBehind(name + (value ? "_Enable" : "_Disable"));
		}

		public void setScale(float value) { scale = value; }

		/// <summary>For the host: whether the element takes input, as it does only while it and every element above it is enabled and it is not passive.</summary>
		public bool takesInput()
		{
			if (passive) return false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				iGUIElement e = t.gameObject.GetComponent<iGUIElement>();
				if (e != null && !e.enabled) return false;
			}
			return true;
		}

		/// <summary>For the host: a click, which only an element that takes input takes. Returns whether it did.</summary>
		public bool click()
		{
			if (!takesInput()) return false;
			CallCodeBehind(name + "_Click");
			return true;
		}

		void CallCodeBehind(string method)
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent<iGUIRoot>() != null) t.gameObject.SendMessage(method, this, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class iGUIRoot : iGUIElement { }
	public class iGUIButton : iGUIElement { }
	public class iGUILabel : iGUIElement { }
	public class iGUIImage : iGUIElement { }
	public class iGUIPanel : iGUIElement { }
	public class iGUIContainer : iGUIElement { }
	public class iGUIWindow : iGUIElement { }

	public class iGUISwitch : iGUIElement
	{
		public bool value;

		public void setValue(bool value, bool animate) { this.value = value; }
	}

	public class iGUIFloatHorizontalSlider : iGUIElement
	{
		public float value;

		public void setValue(float value) { this.value = value; }
	}

	public class iGUISlidePanel : iGUIElement
	{
		public int activePanel;
		public int itemCount;

		public void setActivePanel(int index)
		{
			if (index == activePanel) return;
			activePanel = index;
			foreach (iGUIAction action in gameObject.GetComponents<iGUIAction>()) action.act(this);
		}
	}

	/// <summary>What a slide panel runs when its active panel changes.</summary>
	public abstract class iGUIAction : MonoBehaviour
	{
		public abstract void act(iGUIElement caller);
	}
}

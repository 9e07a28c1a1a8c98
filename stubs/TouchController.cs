// Small working replacement for the touch-stick asset: a TouchController holds one stick and one
// zone, whose state the host sets (a finger on the stick, a tap on the zone).
using UnityEngine;

public class TouchController : MonoBehaviour
{
	public TouchStick[] sticks = { new TouchStick() };
	public TouchZone[] zones = { new TouchZone() };

	public TouchStick GetStick(int id) { return sticks[id]; }
	public TouchZone GetZone(int id) { return zones[id]; }
}

public class TouchStick
{
	/// <summary>Set by the host: a finger holds the stick at this x (-1 to 1).</summary>
	public bool pressed;
	public float x;
	bool enabled = true;

	public bool Pressed() { return enabled && pressed; }
	public Vector3 GetVec3d(bool normalize, float deadZone) { return new Vector3(x, 0, 0); }
	public void Enable(bool value) { enabled = value; }
}

public class TouchZone
{
	int pressedFrame = -1;

	/// <summary>For the host: a tap in the coming frame.</summary>
	public void Tap() { pressedFrame = Time.frameCount + 1; }

	/// <summary>Pressed in this frame.</summary>
	public bool UniPressed() { return pressedFrame == Time.frameCount; }
}

using UnityEngine;

// Convenience class used to access time ignoring 
// the Time Scale
public class RealTime : MonoBehaviour 
{
	public static float time { get { return Time.unscaledTime; } }
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}

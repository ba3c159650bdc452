using UnityEngine;

namespace InputManager
{
	public static class TouchManager
	{
		// the touches of this frame
		public static Touch[] GetTouchList()
		{
			return Input.touches;
		}
	}
}

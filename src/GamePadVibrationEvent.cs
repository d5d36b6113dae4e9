/*
 * Mutable value type holding a remaining time and left and right amounts for gamepad vibration. As
 * a struct, it is copied on assignment, so changing a copy's TimeLeft leaves the stored event
 * unchanged.
 */
namespace WagonAdventure
{
	public struct GamePadVibrationEvent
	{
		private int timeLeft;
		private float leftAmount;
		private float rightAmount;

		public GamePadVibrationEvent(int time, float left, float right)
		{
			timeLeft = time;
			leftAmount = left;
			rightAmount = right;
		}

		public int TimeLeft
		{
			get { return timeLeft; }
			set { timeLeft = value; }
		}

		public float LeftAmount
		{
			get { return leftAmount; }
			set { leftAmount = value; }
		}

		public float RightAmount
		{
			get { return rightAmount; }
			set { rightAmount = value; }
		}
	}
}

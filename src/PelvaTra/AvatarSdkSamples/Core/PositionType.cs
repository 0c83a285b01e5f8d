/*
 * Declares PositionType: SCALE, three axis values, then YAW, PITCH and ROLL.
 */
namespace PelvaTra.AvatarSdkSamples.Core
{
	public enum PositionType
	{
		SCALE,
		AXIS_X,
		AXIS_Y,
		AXIS_Z,
		YAW,
		PITCH,
		ROLL
	}
}

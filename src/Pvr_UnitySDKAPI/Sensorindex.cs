/*
 * Sensor selection, with Default as zero.
 */
namespace Pvr_UnitySDKAPI
{
	public enum Sensorindex
	{
		Default,
		FirstSensor,
		SecondSensor
	}
}

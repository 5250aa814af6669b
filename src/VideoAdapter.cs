/*
 * Declares the BaseAdapter contract a grid uses to count and fill its cells, plus two enums with
 * fixed numeric values for battery and Bluetooth states.
 */
using UnityEngine;

public interface BaseAdapter {

	//返回当前Adapter数据集的长度：用于确定网格布局网格元素个数、决定强制停靠位置
	int Size();

	//用于填充网格布局元素：按序号获得数据，获得目标GameObject，设置数据，web图片加载（WWW()、Http POST等）
	void getView(int index,GameObject gObj);
	
}
//enum
public enum BatteryStatus
{
	BATTERY_STATUS_UNKNOWN = 1,
	BATTERY_STATUS_CHARGING = 2,
	BATTERY_STATUS_DISCHARGING = 3,
	BATTERY_STATUS_NOT_CHARGING = 4,
	BATTERY_STATUS_FULL = 5
};

public enum BluetoothStatus
{
	STATE_OFF         = 10,
	STATE_TURNING_ON  = 11,
	STATE_ON          = 12,
	STATE_TURNING_OFF = 13,
}

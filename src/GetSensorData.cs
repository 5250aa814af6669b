/*
 * Lazily created singleton that enables the gyroscope on Start and reads the head pose from
 * DralaVikManager.SDK. GetAngleZaixsDown returns the pose's Euler x angle, which
 * Quaternion.eulerAngles gives in the 0 to 360 degree range, while the gyroscope is enabled, and 0
 * otherwise.
 */
using static SDKNative;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GetSensorData : MonoBehaviour
{
    private static GetSensorData _instance = null;

    public static GetSensorData Instance
    {
        get
        {
            if (_instance == null)
            {
                // The first access creates a new GameObject carrying this component; later
                // accesses return that same instance.
                _instance = new GameObject("GetSensorData").AddComponent<GetSensorData>();
            }
            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }
    public Quaternion ori;
    public Quaternion end;


    //方法概述:开始
    private void Start()
    {
        //开启陀螺仪
        Input.gyro.enabled = true;
    }



    //方法概述:获取Z轴方向角度数据
    public float GetAngleZaixsDown()
    {
        float angle = 0;
        if (Input.gyro.enabled)
        {
            angle = DralaVikManager.SDK.headPose.Orientation.eulerAngles.x;

        }
        VelbebexDebug.Log("GetAngleZaixsDown angle is x=" + angle);
        return angle;
    }
}

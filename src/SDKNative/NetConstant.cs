/*
 * Fills the Web endpoint settings and this class's static request fields from device queries and
 * fixed Structs values. setWebServer must run before anything reads these fields; until then they
 * hold empty strings.
 */
using UnityEngine;
using static SDKNative;

    /// <summary>
    /// The content service's address and the fields every request carries. They come from the
    /// device when setWebServer runs.
    /// </summary>
    public class NetConstant
    {
        public static string baseURL = string.Empty;
        public static string apikey = string.Empty;
        public static string mPlatform = string.Empty;
        public static string phoneType = string.Empty;
        public static string ua = string.Empty;

        static public void setWebServer()
        {
            //sdk 设置
            Web.StatisticsServerURL = DeviceAPI.GetServerMapURL();
            Web.MediaInformationRequestURL = DeviceAPI.GetApiMapURL();
            Web.CloseForkURL = DeviceAPI.GetApiMapHttpsURL();
            Web.MovieURL = DeviceAPI.GetApiMapURL();
            Web.ControlBaseURL = DeviceAPI.GetCctpServerURL();
            Web.ControlBasePort = Structs.ControlSocketServerPort;
            Web.HttpRedirectServerURL = Structs.HttpRedirectServerURL;
            Web.HttpPrefetsServerURL = Structs.HttpPrefetsServerURL;
            Web.OTAServerURL = Structs.OTAServerURL;
            Web.ImagesServerURL = DeviceAPI.GetImageMapURL();
            // Three background image URLs built on the image server address, differing only in the
            // type query: 0, 1 and 2.
            Web.HomeBG = new string[]{
                Web.ImagesServerURL+"media/category/stitch/background?type=0",
                Web.ImagesServerURL+"media/category/stitch/background?type=1",
                Web.ImagesServerURL+"media/category/stitch/background?type=2",
            };
            Web.VipId = DeviceAPI.GetCpId();
            Web.MediaApiServerURL = DeviceAPI.GetMediaApiServerURL();
            Web.PayInfoServerURL = DeviceAPI.GetPayInfoServerURL();
            Web.PayApiServerUrl = DeviceAPI.GetPayApiServerURL();

            // baseURL copies MovieURL, which comes from the same API map URL as
            // MediaInformationRequestURL.
            baseURL = Web.MovieURL;
            apikey = DeviceAPI.ReadSetting("apikey");
            // Every platform other than iPhone is reported as android, including the editor.
            mPlatform = Application.platform == RuntimePlatform.IPhonePlayer ? "ios" : "android";
            phoneType = DeviceAPI.GetPhoneType();
        }
    }

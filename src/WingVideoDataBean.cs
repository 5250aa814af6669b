/*
 * URLModel holds one play URL per resolution, and ParseCodecURLByVideoResolutionType picks the
 * best available URL at or below a requested resolution. Each case tries the requested level
 * first, then steps down through 4K, 2K, FHD, HD and SD. The first non-empty URL is wrapped in a
 * new VideoResolution that records the level actually chosen. It never steps up: asking for HD
 * when only Url4K is set returns null. Null is also returned when every URL at or below the
 * request is null or empty, or when the resolution type is not listed in the switch.
 */
using LitJson;
using System;


    public class URLModel
    {
        public const String ErrorJson = "JsonData object";
        /// <summary>
        /// Null and empty strings both count as missing when a URL is chosen.
        /// </summary>
        public String UrlSD { get; set; }
        public String UrlHD { get; set; }
        public String UrlFHD { get; set; }
        public String Url2K { get; set; }
        public String Url4K { get; set; }

        public URLModel()
        {
        }

        /// <summary>
        /// Example: requesting PVR_RESOLUTION_2K with Url2K and UrlFHD empty and UrlHD set returns
        /// UrlHD with Resolution PVR_RESOLUTION_HD, so callers should read Resolution from the
        /// result rather than assume their request was met.
        /// </summary>
        public VideoResolution ParseCodecURLByVideoResolutionType(VideoResolutionType videoResolutionType)
        {
            // Stays null unless one of the branches below finds a URL.
            VideoResolution resolution = null;

            switch (videoResolutionType)
            {
                // 4K is the only case that can reach every URL; each later case starts one level
                // lower.
                case VideoResolutionType.PVR_RESOLUTION_4K:
                    if (!string.IsNullOrEmpty(Url4K))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = Url4K;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_4K;
                    }
                    else if (!string.IsNullOrEmpty(Url2K))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = Url2K;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_2K;
                    }
                    else if (!string.IsNullOrEmpty(UrlFHD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlFHD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_FHD;
                    }
                    else if (!string.IsNullOrEmpty(UrlHD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlHD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_HD;
                    }
                    else if (!string.IsNullOrEmpty(UrlSD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlSD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_SD;
                    }
                    break;
                // Url4K is never considered here, even when it is set.
                case VideoResolutionType.PVR_RESOLUTION_2K:
                    if (!string.IsNullOrEmpty(Url2K))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = Url2K;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_2K;
                    }
                    else if (!string.IsNullOrEmpty(UrlFHD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlFHD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_FHD;
                    }
                    else if (!string.IsNullOrEmpty(UrlHD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlHD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_HD;
                    }
                    else if (!string.IsNullOrEmpty(UrlSD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlSD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_SD;
                    }
                    break;

                case VideoResolutionType.PVR_RESOLUTION_FHD:
                    if (!string.IsNullOrEmpty(UrlFHD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlFHD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_FHD;
                    }
                    else if (!string.IsNullOrEmpty(UrlHD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlHD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_HD;
                    }
                    else if (!string.IsNullOrEmpty(UrlSD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlSD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_SD;
                    }
                    break;
                case VideoResolutionType.PVR_RESOLUTION_HD:
                    if (!string.IsNullOrEmpty(UrlHD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlHD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_HD;
                    }
                    else if (!string.IsNullOrEmpty(UrlSD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlSD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_SD;
                    }
                    break;
                // SD has no lower level to fall back to, so an empty UrlSD gives null.
                case VideoResolutionType.PVR_RESOLUTION_SD:
                    if (!string.IsNullOrEmpty(UrlSD))
                    {
                        resolution = new VideoResolution();
                        resolution.PlayUrl = UrlSD;
                        resolution.Resolution = VideoResolutionType.PVR_RESOLUTION_SD;
                    }
                    break;
            }

            return resolution;
        }
    }

    /// <summary>
    /// Result of ParseCodecURLByVideoResolutionType: the chosen URL and the level it belongs to.
    /// CodecType is not set by that method and keeps the enum's default.
    /// </summary>
    public class VideoResolution
    {
        public string PlayUrl { get; set; }
        public CodecType CodecType { get; set; }
        public VideoResolutionType Resolution { get; set; }

        public VideoResolution()
        {

        }
    }

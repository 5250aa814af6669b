/*
 * Converts between the string codes carried in video data and the provider, media, logo and
 * resolution enums in both directions, and classifies a model's movie type as 3D or 360. Unknown
 * strings map to an UNKNOWN, OTHER or NULL member, and the reverse maps turn those members into
 * fixed fallback codes, so an unknown code does not survive a round trip.
 */
using System;
using UnityEngine;

public class ModelTools
{
	public const String PROVIDER_VELBEBEX = "velbebex";
	public const String PROVIDER_ZENVIDEX = "zenvidex";
	
	/// <summary>
	/// The match is exact and case-sensitive. A null argument gives PVR_PROVIDER_UNKNOWN because
	/// Equals is called on the constant, not on the argument.
	/// </summary>
	public static MovieProvider GetProvider(string provider)
	{
		if (PROVIDER_VELBEBEX.Equals(provider)){
			return MovieProvider.PVR_PROVIDER_VELBEBEX;
		}else if (PROVIDER_ZENVIDEX.Equals(provider)) {
			return MovieProvider.PVR_PROVIDER_ZENVIDEX;
		}
		return MovieProvider.PVR_PROVIDER_UNKNOWN;
	}
	/// <summary>
	/// Codes "0" through "8" map in order. Null or any other string gives PVR_MEDIA_OTHER, which
	/// GetMediaType(MediaType) writes back as "9".
	/// </summary>
	public static MediaType GetMediaType(string mediaType)
	{
		switch(mediaType) {
			case "0":
				return MediaType.PVR_MEDIA_FILM;
			case "1":
				return MediaType.PVR_MEDIA_TV;
			case "2":
				return MediaType.PVR_MEDIA_ART;
			case "3":
				return MediaType.PVR_MEDIA_3D;
			case "4":
				return MediaType.PVR_MEDIA_PAY;
			case "5":
				return MediaType.PVR_MEDIA_CARTOON;
			case "6":
				return MediaType.PVR_MEDIA_DOC;
			case "7":
				return MediaType.PVR_MEDIA_DIS;
			case "8":
				return MediaType.PVR_MEDIA_SHORT;
			default:
				return MediaType.PVR_MEDIA_OTHER;
		}
	}
	/// <summary>
	/// Logo codes start at "1". The code "0", null and any other value become PVR_LOGO_NULL, for
	/// which DownloadPoster hides its left label.
	/// </summary>
	public static LogoType GetLogoType(string logo)
	{
		switch(logo) {
			case "1":
				return LogoType.PVR_LOGO_ACTIVITY;
			case "2":
				return LogoType.PVR_LOGO_FEE;
			case "3":
				return LogoType.PVR_LOGO_NEW;
			case "4":
				return LogoType.PVR_LOGO_PLAN;
			case "5":
				return LogoType.PVR_LOGO_HOT;
			case "6":
				return LogoType.PVR_LOGO_SPECIAL;
			case "7":
				return LogoType.PVR_LOGO_EXTEND;
			case "8":
				return LogoType.PVR_LOGO_VIP;
			default:
				return LogoType.PVR_LOGO_NULL;
		}
		
	}
	/// <summary>
	/// Only "1", "2" and "3" are recognised; null and anything else give PVR_RESOLUTION_UNKNOWN.
	/// </summary>
	public static ResolutionType GetResolutionType(string type)
	{
		switch(type) {
			case "1":
				return ResolutionType.PVR_RESOLUTION_720P;
			case "2":
				return ResolutionType.PVR_RESOLUTION_1080P;
			case "3":
				return ResolutionType.PVR_RESOLUTION_HD;
			default:
				return ResolutionType.PVR_RESOLUTION_UNKNOWN;
		}
	}
	
	/// <summary>
	/// Returns null for any provider other than the two named ones, including PVR_PROVIDER_UNKNOWN,
	/// so callers must handle a null code.
	/// </summary>
	public static string GetProvider(MovieProvider provider)
	{
        string ret = null;
		switch(provider) {
			case MovieProvider.PVR_PROVIDER_VELBEBEX:
				ret = PROVIDER_VELBEBEX;
				break;
			case MovieProvider.PVR_PROVIDER_ZENVIDEX:
				ret = PROVIDER_ZENVIDEX;
				break;
		}
		return ret;
	}
	public static string GetMediaType(MediaType mediaType)
	{
		switch(mediaType) {
			case MediaType.PVR_MEDIA_FILM:
				return "0";
			case MediaType.PVR_MEDIA_TV:
				return "1";
			case MediaType.PVR_MEDIA_ART:
				return "2";
			case MediaType.PVR_MEDIA_3D:
				return "3";
			case MediaType.PVR_MEDIA_PAY:
				return "4";
			case MediaType.PVR_MEDIA_CARTOON:
				return "5";
			case MediaType.PVR_MEDIA_DOC:
				return "6";
			case MediaType.PVR_MEDIA_DIS:
				return "7";
			case MediaType.PVR_MEDIA_SHORT:
				return "8";
			default:
				return "9";
		}
	}
	public static string GetLogoType(LogoType logo)
	{
		switch(logo) {
			case LogoType.PVR_LOGO_ACTIVITY:
				return "1";
			case LogoType.PVR_LOGO_FEE:
				return "2";
			case LogoType.PVR_LOGO_NEW:
				return "3";
			case LogoType.PVR_LOGO_PLAN:
				return "4";
			case LogoType.PVR_LOGO_HOT:
				return "5";
			case LogoType.PVR_LOGO_SPECIAL:
				return "6";
			case LogoType.PVR_LOGO_EXTEND:
				return "7";
			case LogoType.PVR_LOGO_VIP:
				return "8";
			default:
				return "0";
		}
		
	}
	public static string GetResolutionType(ResolutionType type)
	{
		switch(type) {
			case ResolutionType.PVR_RESOLUTION_720P:
				return "1";
			case ResolutionType.PVR_RESOLUTION_1080P:
				return "2";
			case ResolutionType.PVR_RESOLUTION_HD:
				return "3";
			default:
				return "0";
		}
	}

	/// <summary>
	/// The model must be non-null. The four stereo layouts UPDOWN, DOWNUP, LEFTRIGHT and RIGHTLEFT
	/// count as both 3D here and 360 in Is360Video, so a model can satisfy both checks.
	/// </summary>
	public static bool Is3DVideo(HistoryModel model)
    {
        return model.Movietype == MovieType.PVR_MOVIE_3D || model.Movietype == MovieType.PVR_MOVIE_3D_RIGHTLEFT
            || model.Movietype == MovieType.PVR_MOVIE_3D_DOWNUP || model.Movietype == MovieType.PVR_MOVIE_UPDOWN
            || model.Movietype == MovieType.PVR_MOVIE_DOWNUP || model.Movietype == MovieType.PVR_MOVIE_LEFTRIGHT
            || model.Movietype == MovieType.PVR_MOVIE_RIGHTLEFT;
    }

    /// <summary>
    /// Covers 360, 180 and every 3D180 layout. PVR_MOVIE_3D_RIGHTLEFT and PVR_MOVIE_3D_DOWNUP count
    /// as 3D only.
    /// </summary>
    public static bool Is360Video(HistoryModel model)
    {
        return model.Movietype == MovieType.PVR_MOVIE_360 || model.Movietype == MovieType.PVR_MOVIE_3D180_UPDOWN
            || model.Movietype == MovieType.PVR_MOVIE_3D180_RIGHTLEFT || model.Movietype == MovieType.PVR_MOVIE_3D180_LEFTRIGHT
            || model.Movietype == MovieType.PVR_MOVIE_3D180_DOWNUP || model.Movietype == MovieType.PVR_MOVIE_180
            || model.Movietype == MovieType.PVR_MOVIE_UPDOWN || model.Movietype == MovieType.PVR_MOVIE_DOWNUP
            || model.Movietype == MovieType.PVR_MOVIE_LEFTRIGHT || model.Movietype == MovieType.PVR_MOVIE_RIGHTLEFT;
    }

}

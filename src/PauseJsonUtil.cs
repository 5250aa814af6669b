/*
 * Holds a fixed list of remote sample image URLs and two LitJson parsers for gallery listings.
 * Both parsers expect a top-level object whose "gallery" member is an array of objects, each
 * carrying a "dirName" value. They differ only in what they build from it: pauseJsonForDir returns
 * the raw names in an array, while pauseJsonForImage turns each name into a file URL in a linked
 * list. Neither parser keeps any state between calls.
 */
using UnityEngine;
using LitJson;
using System.Collections.Generic;
using System;

/// <summary>
/// Static holder for sample image URLs; nothing in it is computed.
/// </summary>
public class ImageUrlList
{

	/// <summary>
	/// readonly stops the field from being pointed at another array, but its elements can still be
	/// overwritten, so code that shares it should leave the entries alone. All entries are absolute
	/// http JPEG URLs in a fixed order.
	/// </summary>
	public static readonly string[] imageArray = {"http://img.my.csdn.net/uploads/201407/26/1406383299_1976.jpg","http://img.my.csdn.net/uploads/201407/26/1406383291_6518.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383291_8239.jpg","http://img.my.csdn.net/uploads/201407/26/1406383290_9329.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383290_1042.jpg","http://img.my.csdn.net/uploads/201407/26/1406383275_3977.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383265_8550.jpg","http://img.my.csdn.net/uploads/201407/26/1406383264_3954.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383264_4787.jpg","http://img.my.csdn.net/uploads/201407/26/1406383264_8243.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383248_3693.jpg","http://img.my.csdn.net/uploads/201407/26/1406383243_5120.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383242_3127.jpg","http://img.my.csdn.net/uploads/201407/26/1406383242_9576.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383242_1721.jpg","http://img.my.csdn.net/uploads/201407/26/1406383219_5806.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383214_7794.jpg","http://img.my.csdn.net/uploads/201407/26/1406383213_4418.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383213_3557.jpg","http://img.my.csdn.net/uploads/201407/26/1406383210_8779.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383172_4577.jpg","http://img.my.csdn.net/uploads/201407/26/1406383166_3407.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383166_2224.jpg","http://img.my.csdn.net/uploads/201407/26/1406383166_7301.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383165_7197.jpg","http://img.my.csdn.net/uploads/201407/26/1406383150_8410.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383131_3736.jpg","http://img.my.csdn.net/uploads/201407/26/1406383130_5094.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383130_7393.jpg","http://img.my.csdn.net/uploads/201407/26/1406383129_8813.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383100_3554.jpg","http://img.my.csdn.net/uploads/201407/26/1406383093_7894.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383092_2432.jpg","http://img.my.csdn.net/uploads/201407/26/1406383092_3071.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383091_3119.jpg","http://img.my.csdn.net/uploads/201407/26/1406383059_6589.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383059_8814.jpg","http://img.my.csdn.net/uploads/201407/26/1406383059_2237.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406383058_4330.jpg","http://img.my.csdn.net/uploads/201407/26/1406383038_3602.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382942_3079.jpg","http://img.my.csdn.net/uploads/201407/26/1406382942_8125.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382942_4881.jpg","http://img.my.csdn.net/uploads/201407/26/1406382941_4559.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382941_3845.jpg","http://img.my.csdn.net/uploads/201407/26/1406382924_8955.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382923_2141.jpg","http://img.my.csdn.net/uploads/201407/26/1406382923_8437.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382922_6166.jpg","http://img.my.csdn.net/uploads/201407/26/1406382922_4843.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382905_5804.jpg","http://img.my.csdn.net/uploads/201407/26/1406382904_3362.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382904_2312.jpg","http://img.my.csdn.net/uploads/201407/26/1406382904_4960.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382900_2418.jpg","http://img.my.csdn.net/uploads/201407/26/1406382881_4490.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382881_5935.jpg","http://img.my.csdn.net/uploads/201407/26/1406382880_3865.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382880_4662.jpg","http://img.my.csdn.net/uploads/201407/26/1406382879_2553.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382862_5375.jpg","http://img.my.csdn.net/uploads/201407/26/1406382862_1748.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382861_7618.jpg","http://img.my.csdn.net/uploads/201407/26/1406382861_8606.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382861_8949.jpg","http://img.my.csdn.net/uploads/201407/26/1406382841_9821.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382840_6603.jpg","http://img.my.csdn.net/uploads/201407/26/1406382840_2405.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382840_6354.jpg","http://img.my.csdn.net/uploads/201407/26/1406382839_5779.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382810_7578.jpg","http://img.my.csdn.net/uploads/201407/26/1406382810_2436.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382809_3883.jpg","http://img.my.csdn.net/uploads/201407/26/1406382809_6269.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382808_4179.jpg","http://img.my.csdn.net/uploads/201407/26/1406382790_8326.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382789_7174.jpg","http://img.my.csdn.net/uploads/201407/26/1406382789_5170.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382789_4118.jpg","http://img.my.csdn.net/uploads/201407/26/1406382788_9532.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382767_3184.jpg","http://img.my.csdn.net/uploads/201407/26/1406382767_4772.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382766_4924.jpg","http://img.my.csdn.net/uploads/201407/26/1406382766_5762.jpg",
		"http://img.my.csdn.net/uploads/201407/26/1406382765_7341.jpg"};

}

public class PauseJsonUtil
{

	// 解析相册列表json，返回目录名数组
	public static string[] pauseJsonForDir(string listStr)
	{
		// JsonMapper.ToObject builds a generic JsonData tree, so the member names below are looked
		// up at run time and are not checked against any class.
		JsonData photoLists = JsonMapper.ToObject(listStr);
		JsonData pitchDataList = photoLists["gallery"];
		// Logs the element count of the gallery array, which is also the length of the returned
		// array.
		Debug.Log("pauseJsonForDir-> " + pitchDataList.Count);
		// Sized up front from the array count, so an empty gallery array gives an empty array, not
		// null.
		string[] albumArray = new string[pitchDataList.Count];
		for (int i = 0; i < pitchDataList.Count; i++)
		{
			// ToString on a string JsonData returns its text, and the JSON order is kept. For
			// example, {"gallery":[{"dirName":"a"},{"dirName":"b"}]} returns ["a","b"].
			albumArray[i] = pitchDataList[i]["dirName"].ToString();
		}
		return albumArray;
	}


	// 解析某个album的json文件，返回图片路径列表
	public static LinkedList<String> pauseJsonForImage(string listStr)
	{
		JsonData photoLists = JsonMapper.ToObject (listStr);
		JsonData pitchDataList = photoLists ["gallery"];
		Debug.Log("pauseJsonForImage-> " + pitchDataList.Count);
		// Filled with AddLast only, so the list order matches the JSON array order.
		LinkedList<String> imageUrlList = new LinkedList<String>();
        string imageUrl;
        for (int i = 0; i < pitchDataList.Count; i++)
		{
			imageUrl = "file://" +  pitchDataList[i]["dirName"].ToString();
            imageUrlList.AddLast(imageUrl);
        }

		return imageUrlList;
	}
}

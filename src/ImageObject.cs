/*
 * Pairs a picture's path with the GameObject that displays it. ImageMainController sets both, and
 * ImageLoader loads ImagePath onto mObject's renderer. ThumbnailPath and IsRender are plain stored
 * values.
 */
using UnityEngine;

public class ImageObject {


    public GameObject mObject;

    private string imagePath;//显示的图片地址
    private string thumbnailPath;//储存缩略图地址
    private bool isRender;//是否已经渲染过<无需更改>

    public string ImagePath
    {
        set {
            this.imagePath = value;
        }
        get {
            return this.imagePath;
        }

    }

    public string ThumbnailPath
    {
        set
        {
            this.thumbnailPath = value;
        }
        get
        {
            return this.thumbnailPath;
        }

    }

    public bool IsRender
    {
        set {
            this.isRender = value;
        }

        get {
            return this.isRender;
        }
    }



}

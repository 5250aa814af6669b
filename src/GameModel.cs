using UnityEngine;
using LitJson;

/// <summary>
/// Data holder for one game entry. Each private string field is exposed by an m-prefixed property
/// that reads and writes it directly, with no checks or conversion. Every value is a string,
/// including ones that look numeric or like dates, so callers parse them.
/// </summary>
public class GameModel  {

    private string id ;

    private string provider;

    private string title;

    private string alias;

    private string _package;

    private string versionCode;

    private string versionName;

    private string language;

    private string fee;

    private string size;

    private string comment;

    private string introduction;

    private string posterVert;

    private string posterHor;

    private string downloadUrl;

    private string videoImages;

    private string images;

    private string videos;

    private string leftTagImage;

    private string packageType;

    private string installPath;

    private string installManner;

    private string fileCountInZip;

    private string fileNameInZip;

    private string downloadCount;

    private string forceUpgrade;

    private string categoryid;

    private string featured;

    private string weight;

    private string score;

    private string tags;

    private string status;

    private string pubDate;

    private string upgradeDate;

    private string sha1;

    /// <summary>
    /// Getter and setter pass the id straight through; null or empty is stored as given.
    /// </summary>
    public string mId
    {
        get
        {
            return id;
        }

        set
        {
            id = value;
        }
    }

    public string mProvider
    {
        get
        {
            return provider;
        }

        set
        {
            provider = value;
        }
    }

    public string mTitle
    {
        get
        {
            return title;
        }

        set
        {
            title = value;
        }
    }

    public string mAlias
    {
        get
        {
            return alias;
        }

        set
        {
            alias = value;
        }
    }

    /// <summary>
    /// Backs the _package field; the property name keeps the underscore after m.
    /// </summary>
    public string m_Package
    {
        get
        {
            return _package;
        }

        set
        {
            _package = value;
        }
    }

    /// <summary>
    /// Stored as text, so comparing two version codes as strings orders "10" before "9".
    /// </summary>
    public string mVersionCode
    {
        get
        {
            return versionCode;
        }

        set
        {
            versionCode = value;
        }
    }

    public string mLanguage
    {
        get
        {
            return language;
        }

        set
        {
            language = value;
        }
    }

    public string mFee
    {
        get
        {
            return fee;
        }

        set
        {
            fee = value;
        }
    }

    /// <summary>
    /// The size is held as a string, and this class never turns it into a number.
    /// </summary>
    public string mSize
    {
        get
        {
            return size;
        }

        set
        {
            size = value;
        }
    }

    public string mComment
    {
        get
        {
            return comment;
        }

        set
        {
            comment = value;
        }
    }

    public string mIntroduction
    {
        get
        {
            return introduction;
        }

        set
        {
            introduction = value;
        }
    }

    /// <summary>
    /// The vertical and horizontal posters are separate fields; setting one leaves the other
    /// unchanged.
    /// </summary>
    public string mPosterVert
    {
        get
        {
            return posterVert;
        }

        set
        {
            posterVert = value;
        }
    }

    public string mPosterHor
    {
        get
        {
            return posterHor;
        }

        set
        {
            posterHor = value;
        }
    }

    /// <summary>
    /// Holds the download address exactly as assigned; no format check is made.
    /// </summary>
    public string mDownloadUrl
    {
        get
        {
            return downloadUrl;
        }

        set
        {
            downloadUrl = value;
        }
    }

    /// <summary>
    /// mVideoImages, mImages and mVideos each hold a single string; any list inside it is not split
    /// here.
    /// </summary>
    public string mVideoImages
    {
        get
        {
            return videoImages;
        }

        set
        {
            videoImages = value;
        }
    }

    public string mImages
    {
        get
        {
            return images;
        }

        set
        {
            images = value;
        }
    }

    public string mVideos
    {
        get
        {
            return videos;
        }

        set
        {
            videos = value;
        }
    }

    public string mLeftTagImage
    {
        get
        {
            return leftTagImage;
        }

        set
        {
            leftTagImage = value;
        }
    }

    /// <summary>
    /// The package type, install path and install manner are independent strings, with no rule
    /// tying them together.
    /// </summary>
    public string mPackageType
    {
        get
        {
            return packageType;
        }

        set
        {
            packageType = value;
        }
    }

    public string mInstallPath
    {
        get
        {
            return installPath;
        }

        set
        {
            installPath = value;
        }
    }

    public string mInstallManner
    {
        get
        {
            return installManner;
        }

        set
        {
            installManner = value;
        }
    }

    /// <summary>
    /// The file count in the zip is a string, so a caller must parse it before using it as a count.
    /// </summary>
    public string mFileCountInZip
    {
        get
        {
            return fileCountInZip;
        }

        set
        {
            fileCountInZip = value;
        }
    }

    public string mFileNameInZip
    {
        get
        {
            return fileNameInZip;
        }

        set
        {
            fileNameInZip = value;
        }
    }

    /// <summary>
    /// The download count is a string as well; no increment logic lives in this class.
    /// </summary>
    public string mDownloadCount
    {
        get
        {
            return downloadCount;
        }

        set
        {
            downloadCount = value;
        }
    }

    /// <summary>
    /// Kept as raw text; callers decide which values count as true.
    /// </summary>
    public string mForceUpgrade
    {
        get
        {
            return forceUpgrade;
        }

        set
        {
            forceUpgrade = value;
        }
    }

    /// <summary>
    /// The category id is a plain string, with no link to the category models.
    /// </summary>
    public string mCategoryid
    {
        get
        {
            return categoryid;
        }

        set
        {
            categoryid = value;
        }
    }

    public string mFeatured
    {
        get
        {
            return featured;
        }

        set
        {
            featured = value;
        }
    }

    public string mWeight
    {
        get
        {
            return weight;
        }

        set
        {
            weight = value;
        }
    }

    /// <summary>
    /// The weight and score are strings, so sorting on them as text is not numeric ordering.
    /// </summary>
    public string mScore
    {
        get
        {
            return score;
        }

        set
        {
            score = value;
        }
    }

    /// <summary>
    /// Tags are one string; no separator is assumed or applied here.
    /// </summary>
    public string mTags
    {
        get
        {
            return tags;
        }

        set
        {
            tags = value;
        }
    }

    public string mStatus
    {
        get
        {
            return status;
        }

        set
        {
            status = value;
        }
    }

    /// <summary>
    /// The publish and upgrade dates are unparsed strings, and no format is enforced.
    /// </summary>
    public string mPubDate
    {
        get
        {
            return pubDate;
        }

        set
        {
            pubDate = value;
        }
    }

    public string mUpgradeDate
    {
        get
        {
            return upgradeDate;
        }

        set
        {
            upgradeDate = value;
        }
    }

    /// <summary>
    /// Stores the given sha1 text; no hash is computed or checked in this class.
    /// </summary>
    public string mSha1
    {
        get
        {
            return sha1;
        }

        set
        {
            sha1 = value;
        }
    }
}

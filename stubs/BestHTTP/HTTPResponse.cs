// Stand-in for the BestHTTP library's response (BestHTTP.HTTPResponse): the status and body of a finished
// request. Written from how the project calls it; not BestHTTP's code.
using System.Text;
using UnityEngine;

namespace BestHTTP
{
    public class HTTPResponse
    {
        Texture2D texture;

        public int StatusCode { get; private set; }
        public string Message { get; private set; }
        public byte[] Data { get; private set; }

        internal HTTPResponse(int statusCode, string message, byte[] data)
        {
            StatusCode = statusCode;
            Message = message ?? "";
            Data = data;
        }

        /// <summary>2xx, or 304 Not Modified.</summary>
        public bool IsSuccess
        {
            get { return (StatusCode >= 200 && StatusCode < 300) || StatusCode == 304; }
        }

        public string DataAsText
        {
            get { return Data == null ? null : Encoding.UTF8.GetString(Data); }
        }

        /// <summary>The body loaded as an image, made once.</summary>
        public Texture2D DataAsTexture2D
        {
            get
            {
                if (Data == null) return null;
                if (texture == null)
                {
                    texture = new Texture2D(2, 2);
                    texture.LoadImage(Data);
                }
                return texture;
            }
        }
    }
}

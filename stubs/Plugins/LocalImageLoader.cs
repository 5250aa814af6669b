// Stand-in for the local image loader plug-in (ImageLoaderPlugin.LocalImageLoader): it reads an image
// file from the device's storage off the main loop and hands its bytes to the completion callback on
// the main loop (the project's LocalImageLoaderResponse makes the texture). Not the plug-in's code.
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;

namespace ImageLoaderPlugin
{
    public class LocalImageLoader
    {
        readonly Action<LocalImageLoader, LocalImageLoaderResponse> onComplete;
        readonly bool async;

        public string Url { get; private set; }
        public object Tag { get; set; }

        /// <summary>url is a file path (or file:// URL); with async false the file is read at once.</summary>
        public LocalImageLoader(string url, bool async, Action<LocalImageLoader, LocalImageLoaderResponse> onComplete)
        {
            Url = url;
            this.async = async;
            this.onComplete = onComplete;
        }

        public void StartLoad()
        {
            if (async) Task.Run(() => { LocalImageLoaderResponse response = Read(); Engine.Post(() => onComplete(this, response)); });
            else onComplete(this, Read());
        }

        /// <summary>The file's bytes, or null (logged) when it can't be read.</summary>
        LocalImageLoaderResponse Read()
        {
            try
            {
                string path = Url.StartsWith("file://") ? new Uri(Url).LocalPath : Url;
                LocalImageLoaderResponse response = new LocalImageLoaderResponse();
                response.Data = File.ReadAllBytes(path);
                return response;
            }
            catch (Exception e)
            {
                Debug.LogWarning("LocalImageLoader " + Url + ": " + e.Message);
                return null;
            }
        }
    }
}

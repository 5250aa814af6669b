/*
 * Holds raw image bytes and decodes them into a Texture2D the first time DataAsTexture2D is read,
 * then returns that same texture on every later read; when Data is null it returns null.
 */
using UnityEngine;

namespace ImageLoaderPlugin
{   
    public class LocalImageLoaderResponse
    {        
        public byte[] Data { get; internal set; }

        protected Texture2D texture;
        public Texture2D DataAsTexture2D
        {
            get
            {
                if (Data == null)
                    return null;

				if(texture != null)
				  return texture;
				
				// LoadImage resizes the zero-sized texture to the decoded image's dimensions.
				texture = new Texture2D(0, 0);
                texture.LoadImage(Data);
                return texture;
            }
        }
    }
}

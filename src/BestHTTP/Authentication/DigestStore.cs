using System;
using System.Collections.Generic;

namespace BestHTTP.Authentication
{
    /// <summary>
    /// Holds one Digest per host name. Uri.Host has no port or path, so every port and path on a
    /// host shares one entry.
    /// </summary>
    internal static class DigestStore
    {
        /// <summary>
        /// Stored digest(s).
        /// Key is the host name.
        /// </summary>
        private static Dictionary<string, Digest> Digests = new Dictionary<string, Digest>();
        private static object Locker = new object();

        /// <summary>
        /// Get the digest from the store for this host. It returns null if the Uri isn't protected.
        /// </summary>
        public static Digest Get(System.Uri uri)
        {
            // Every access takes Locker, because Dictionary does not support concurrent use.
            lock(Locker)
            {
                Digest digest;
                if (Digests.TryGetValue(uri.Host, out digest))
                {
                    // A stored digest is returned only if it covers this uri. Otherwise the result
                    // is null, the same as for an unknown host.
                    if (!digest.IsUriProtected(uri))
                        return null;
                    return digest;
                }

                return null;
            }
        }

        /// <summary>
        /// Get the Digest for the uri from the store. It will create a new one if there's no digest stored for the Uri.
        /// </summary>
        public static Digest GetOrCreate(System.Uri uri)
        {
            lock (Locker)
            {
                Digest digest = null;
                // Unlike Get, this returns an existing digest without checking IsUriProtected.
                if (!Digests.TryGetValue(uri.Host, out digest))
                    Digests.Add(uri.Host, digest = new Digest(uri));

                return digest;
            }
        }

        /// <summary>
        /// Remove all Digest that stored for this uri.
        /// </summary>
        /// <param name="uri"></param>
        public static void Remove(System.Uri uri)
        {
            // Drops the whole host entry. An unknown host is not an error.
            lock(Locker)
                Digests.Remove(uri.Host);
        }
    }
}

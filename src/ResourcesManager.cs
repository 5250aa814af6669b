/*
 * Thin static wrappers over Unity's Resources loading: one returns every Texture under a path, the
 * other a single asset.
 */
using System;
using UnityEngine;


public class ResourcesManager 
{ 
    /// 读取路径下的所有资源 
    public static Texture[] LoadAll(string path) 
    { 
        var versions = Resources.LoadAll<Texture>(path); 
        return versions; 
    } 
    /// 读取路径下的资源 
    public static UnityEngine.Object Load(string path) 
    { 
        var version = Resources.Load(path); 
        return version; 
    } 
}

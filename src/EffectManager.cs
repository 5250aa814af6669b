/*
 * Pools effect GameObjects per Type. A request reuses a queued object for that type or
 * instantiates a new one from ResourcesManager. RemoveEffect hides an object by setting its scale
 * to zero and queues it for reuse. The queues live in a static dictionary keyed by the enum name,
 * so every caller shares one pool, whatever the Instance singleton holds. The public AddEffect
 * overloads take an object from the private one, then parent it and reset its position and scale.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// ------------------------------------------------
/// unity event effect manager
/// ------------------------------------------------
public class EffectManager {

    /// <summary>
    /// This prefix is joined directly to the enum name to form the resource name, with no separator
    /// added, so it must be set before the first instantiation.
    /// </summary>
    public static string path;
    public enum Type{
        None,
        Circle,
        Rect,
    }

    private static EffectManager _instance;
    public static EffectManager Instance{
        get{
            if(_instance == null){
                _instance = new EffectManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// new Type() gives the enum's default value, None.
    /// </summary>
    public Type effType = new Type();
	public EffectManager()
	{

	}

    /// <summary>
    /// Maps an enum name to its idle objects. A queue is created on the first request for a type,
    /// and RemoveEffect looks up queues by the literal names Circle and Rect.
    /// </summary>
    static Dictionary<string, Queue<GameObject>> effectDic = new Dictionary<string, Queue<GameObject>>();

    /// <summary>
    /// Adds the effect.
    /// </summary>
    /// <returns>The effect.</returns>
    /// <param name="">Type of effect.</param>
    static GameObject AddEffect(Type _type){
        GameObject go = null;
        string name = _type.ToString();
        if(effectDic.ContainsKey(name))
        {
            Queue<GameObject> tQueue = effectDic[name];
            if(tQueue.Count == 0)
            {
                go = Object.Instantiate(ResourcesManager.Load(EffectManager.path + name)) as GameObject;
                return go;
            }else{
                go = tQueue.Dequeue();
                // Undoes the zero scale that RemoveEffect set on objects it pooled.
                go.transform.localScale = Vector3.one;
                return go;
            }
        }else{
            Queue<GameObject> tQueue = new Queue<GameObject>();
            effectDic.Add(name, tQueue);
			go = Object.Instantiate(ResourcesManager.Load(EffectManager.path + name)) as GameObject;
            return go;
        }
    }

    /// <summary>
    /// Adds the normal effect.[Scale = 1,1,1]
    /// </summary>
    /// <returns>The normal effect.</returns>
    /// <param name="">Type of effect</param>
    /// <param name="">Parent</param>
    public static GameObject AddEffect(Type _type, Transform parent){
        GameObject go = AddEffect(_type);

        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        return go;
    }

    /// <summary>
    /// Adds the normal effect.
    /// </summary>
    /// <returns>The normal effect.</returns>
    /// <param name="">Type of effect.</param>
    /// <param name="">Parent.</param>
    /// <param name="">Local position.</param>
    public static GameObject AddEffect(Type _type, Transform parent, Vector3 pos){
        GameObject go = AddEffect(_type);

        go.transform.parent = parent;
        go.transform.localPosition = pos;
        go.transform.localScale = Vector3.one;

        return go;
    }

    public static void RemoveEffect(Type _type, GameObject _go){
        if(_type == Type.Circle)
        {
            // Throws KeyNotFoundException if no Circle effect was ever requested, because the
            // queue only comes into being in AddEffect.
            Queue<GameObject> tQueue = effectDic["Circle"];
            tQueue.Enqueue(_go);
            
        }else if(_type == Type.Rect){
            Queue<GameObject> tQueue = effectDic["Rect"];
            tQueue.Enqueue(_go);
        }

        // Objects of Type None are not queued but still get zero scale.
        _go.transform.localScale = Vector3.zero;
    }
}

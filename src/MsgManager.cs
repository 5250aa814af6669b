/*
 * Keeps a handler list for each message id and calls every handler in registration order when that
 * id is sent; handlers add and remove themselves.
 */
using System.Collections.Generic;
/// <summary>
/// 消息处理类
/// </summary>
public class MsgManager : SingleTon<MsgManager>
{
    Dictionary<MsgID, List<IMsgHandle>> map = new Dictionary<MsgID, List<IMsgHandle>>();
	
    /// <summary>
    /// 注册的事件
    /// </summary>
    /// <param name="id"></param>
    /// <param name="msg"></param>
	public void RegistMsg(MsgID id,IMsgHandle msg)
	{
        if(map.ContainsKey(id))
        {
            // A handler already listed for this id is not added a second time.
            if (!map[id].Contains(msg))
                map[id].Add(msg);
        }
        else
        {
            List<IMsgHandle> lsMsg = new List<IMsgHandle>();
            lsMsg.Add(msg);
            map.Add(id, lsMsg);
        }
	}
    /// <summary>
    /// 事件处理
    /// </summary>
    /// <param name="id"></param>
    /// <param name="bundle"></param>
	public void SendMsg(MsgID id,Bundle bundle = null)
	{

        // Ids with no list are ignored; the bundle, null by default, is passed unchanged to every
        // handler.
        if (map.ContainsKey(id))
            foreach (var v in map[id])
                v.HandleMessage(id,bundle);
	}
    /// <summary>
    /// 注销事件
    /// </summary>
    public void RemoveMsg(MsgID id, IMsgHandle msg)
    {
        // Removing leaves the id's list in the map, even if it becomes empty.
        if (map.ContainsKey(id))
            map[id].Remove(msg);
    }
}

/// <summary>
/// Declares new virtual CallObjectMethod overloads that hide, rather than override, the base ones
/// and return false; a call made through a BaseNativeInterfaces reference still reaches the base
/// methods, which return true.
/// </summary>
public class IOSNativeInterfaces : BaseNativeInterfaces
{
	public IOSNativeInterfaces ()
	{
		
	}

	public virtual bool CallObjectMethod (string name, params object[] args)
	{
		return false;
	}

	public virtual bool CallObjectMethod<T> (ref T result, string name)
	{
		return false;
	}

	public virtual bool CallObjectMethod<T> (ref T result, string name, params object [] args)
	{
		return false;
	}


}

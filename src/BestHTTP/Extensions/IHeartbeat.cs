/*
 * Contract for objects that receive a periodic update with an elapsed TimeSpan.
 */
using System;

namespace BestHTTP.Extensions
{
	public interface IHeartbeat
	{
		void OnHeartbeatUpdate(TimeSpan dif);
	}
}

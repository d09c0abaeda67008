namespace Batch.Internal
{
	using UnityEngine;
	
	
	/**
	 * Base class for all Batch's modules. It contains the bridge that will be
	 * used by the module to do the call to the real plugin.
	 */
	public abstract class ModuleBase
	{
		internal Bridge bridge;
		
		/// <summary>
		/// Every module reaches the native plugin only through this bridge.
		/// </summary>
		internal ModuleBase(Bridge _bridge)
		{
			bridge = _bridge;
		}
	}
}

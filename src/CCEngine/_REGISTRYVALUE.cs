using System;
using Microsoft.Win32;

namespace CCEngine
{
	/// <summary>
	/// One invalid value that a RegistryCleaner scan found.
	/// </summary>
	public class _REGISTRYVALUE
	{
		public RegistryKey RegistryKey;
		public string RegistryValueName;

		public _REGISTRYVALUE(RegistryKey p_Key, string p_ValueName)
		{
			RegistryKey = p_Key;
			RegistryValueName = p_ValueName;
		}
	}
}

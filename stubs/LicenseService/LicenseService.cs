// Stand-in for the maker's licence service, which is not part of this project and can't be
// reached here. It refuses every key.
using System;

namespace LicenseService
{
	public class LicenseService
	{
		/// <summary>
		/// Asks the service whether p_Key unlocks product p_nProductId. The stand-in always says no.
		/// </summary>
		public static bool Validate(int p_nProductId, string p_Key)
		{
			return false;
		}
	}
}

using System;
using System.Resources;

namespace Common
{
	/// <summary>
	/// The program's strings. Created once with the resource base name before GetString is read.
	/// </summary>
	public class AppResources
	{
		private static ResourceManager m_ResourceManager;

		public AppResources(string p_BaseName)
		{
			m_ResourceManager = new ResourceManager(p_BaseName, typeof(AppResources).Assembly);
		}

		public static string GetString(string p_Name)
		{
			return m_ResourceManager.GetString(p_Name);
		}
	}
}

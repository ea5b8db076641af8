using System;

namespace CCEngine
{
	/// <summary>
	/// A storage that FileStorageWiper can clean: the device itself (Index 0) or a storage card.
	/// </summary>
	public class Storage
	{
		public string Name;
		public uint Index;

		public Storage(string p_Name, uint p_nIndex)
		{
			Name = p_Name;
			Index = p_nIndex;
		}
	}

	/// <summary>
	/// The two steps of a trace clean.
	/// </summary>
	public enum TCleanerOperatoin
	{
		FillStorage,
		FillDummyFolders
	}
}

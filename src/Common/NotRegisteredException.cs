using System;

namespace Common
{
	/// <summary>
	/// Thrown by LicenseForm.ShowDialog when the trial is over and no key was accepted.
	/// </summary>
	public class NotRegisteredException : Exception
	{
	}
}

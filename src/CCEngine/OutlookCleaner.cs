using System;
using System.Collections;
using Microsoft.WindowsMobile.PocketOutlook;

namespace CCEngine
{
	/// <summary>
	/// Deletes duplicate contacts from the device's contact store.
	/// </summary>
	public class OutlookCleaner
	{
		private OutlookSession m_Session;

		public void Init()
		{
			m_Session = new OutlookSession();
		}

		/// <summary>
		/// Deletes every contact whose first name, last name, e-mail address and mobile number
		/// repeat an earlier contact's, and returns how many it deleted.
		/// </summary>
		public int ClearContacts()
		{
			Hashtable seen = new Hashtable();
			ArrayList duplicates = new ArrayList();
			foreach (Contact contact in m_Session.Contacts.Items)
			{
				string sKey = contact.FirstName + "\n" + contact.LastName + "\n" +
					contact.Email1Address + "\n" + contact.MobileTelephoneNumber;
				if (seen.ContainsKey(sKey))
					duplicates.Add(contact);
				else
					seen.Add(sKey, contact);
			}
			foreach (Contact contact in duplicates)
				contact.Delete();
			return duplicates.Count;
		}

		public void Release()
		{
			m_Session.Dispose();
			m_Session = null;
		}
	}
}

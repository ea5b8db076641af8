// Stand-in for Pocket Outlook, the device's contact store, which is not part of this project.
// It has the device API's names and only the members that CCEngine.OutlookCleaner calls. The
// contacts live in DEVICE_ROOT/contacts.txt (unset: ./device/contacts.txt), one contact a line:
// first name;last name;e-mail address;mobile number. A missing file is an empty contact list.
using System;
using System.Collections;
using System.IO;

namespace Microsoft.WindowsMobile.PocketOutlook
{
	public class OutlookSession : IDisposable
	{
		private ContactFolder m_Contacts;

		public OutlookSession()
		{
			string root = Environment.GetEnvironmentVariable("DEVICE_ROOT");
			if (root == null || root.Length == 0)
				root = Path.Combine(Directory.GetCurrentDirectory(), "device");
			m_Contacts = new ContactFolder(Path.Combine(root, "contacts.txt"));
		}

		public ContactFolder Contacts
		{
			get { return m_Contacts; }
		}

		public void Dispose()
		{
		}
	}

	public class ContactFolder
	{
		private ContactCollection m_Items;

		internal ContactFolder(string p_File)
		{
			m_Items = new ContactCollection(p_File);
		}

		public ContactCollection Items
		{
			get { return m_Items; }
		}
	}

	public class ContactCollection : IEnumerable
	{
		private string m_File;
		private ArrayList m_Contacts = new ArrayList();

		internal ContactCollection(string p_File)
		{
			m_File = p_File;
			if (!File.Exists(p_File))
				return;
			foreach (string line in File.ReadAllLines(p_File))
			{
				if (line.Length > 0)
					m_Contacts.Add(new Contact(this, (line + ";;;").Split(';')));
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_Contacts.GetEnumerator();
		}

		internal void Remove(Contact p_Contact)
		{
			m_Contacts.Remove(p_Contact);
			string[] lines = new string[m_Contacts.Count];
			for (int i = 0; i < lines.Length; i++)
			{
				Contact contact = (Contact)m_Contacts[i];
				lines[i] = contact.FirstName + ";" + contact.LastName + ";" + contact.Email1Address + ";" + contact.MobileTelephoneNumber;
			}
			File.WriteAllLines(m_File, lines);
		}
	}

	public class Contact
	{
		private ContactCollection m_Owner;
		public string FirstName;
		public string LastName;
		public string Email1Address;
		public string MobileTelephoneNumber;

		internal Contact(ContactCollection p_Owner, string[] p_Fields)
		{
			m_Owner = p_Owner;
			FirstName = p_Fields[0];
			LastName = p_Fields[1];
			Email1Address = p_Fields[2];
			MobileTelephoneNumber = p_Fields[3];
		}

		public void Delete()
		{
			m_Owner.Remove(this);
		}
	}
}

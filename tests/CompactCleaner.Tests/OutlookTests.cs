/*
 * Checks that the Outlook button removes repeated lines from contacts.txt. Only exact repeats of
 * an earlier line are removed, the first occurrence of each line is kept, the original order
 * stays, and lblMsgOutlook reports how many lines were removed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CompactCleaner;
using Xunit;

namespace CompactCleaner.Tests
{
	public class OutlookTests
	{
		[Fact]
		public void ClearDuplicatesKeepsTheFirstOfEachContact()
		{
			using (Device device = new Device())
			{
				string contacts = device.DevicePath("contacts.txt");
				// The third and fourth differ from the first in one field each: not duplicates.
				File.WriteAllLines(contacts, new string[] {
					"Ann;Lee;ann@example.com;555-0101",
					"Bob;Ray;bob@example.com;555-0102",
					"Ann;Lee;ann@example.org;555-0101",
					"Ann;Lee;ann@example.com;555-0109",
					"Ann;Lee;ann@example.com;555-0101",
					"Bob;Ray;bob@example.com;555-0102" });
				MainForm form = device.Start();

				Device.Click(form, "btnOutlook");

				// The fifth and sixth lines repeat the first and second, so the count is 2, and
				// the message ends with a newline.
				Assert.Equal("2 duplicate contacts deleted\n", ((Label)Device.Field(form, "lblMsgOutlook")).Text);
				// The survivors keep their first positions, so removal does not reorder the file.
				Assert.Equal(new string[] {
					"Ann;Lee;ann@example.com;555-0101",
					"Bob;Ray;bob@example.com;555-0102",
					"Ann;Lee;ann@example.org;555-0101",
					"Ann;Lee;ann@example.com;555-0109" }, File.ReadAllLines(contacts));
				form.Dispose();
			}
		}
	}
}

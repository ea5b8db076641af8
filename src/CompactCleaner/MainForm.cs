/*
 * Runs several device cleaning jobs from one tabbed window: cache items picked by check boxes, a
 * registry scan and repair, duplicate contact and shortcut removal, and trace wiping of storages.
 * The constructor shows a welcome dialog, checks registration, builds the controls, fills in
 * localized text and the storage list, and makes sure an application folder exists under Program
 * Files. Most handlers create a fresh cleaner object and write its result into a label or list.
 * Only the trace wiper is kept as a field, because it fills the storage list at start-up and its
 * worker threads report back through an event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using CCEngine;
using Common;
using MiniCompact;

namespace CompactCleaner
{
	public class MainForm : Form
	{
		/// <summary>
		/// Shared between the wiper's terminate event and the UI thread: CleanStorage resets it to
		/// false before each step, TCleaner_Terminate sets it to true, and the polling loop leaves
		/// when it reads true.
		/// </summary>
		bool m_bTCleanerThreadTerminated;
		#region Class Member
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.Label lblGeneral;
		private TabControl tabMain;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Button btnRegScan;
		private System.Windows.Forms.ListView lstRegistry;
		private System.Windows.Forms.ColumnHeader columnHeader;
		private System.Windows.Forms.Button btnRegRepair;
		private System.Windows.Forms.Button btnRegSelectAll;
		private System.Windows.Forms.Button btnRegClearAll;
		private System.Windows.Forms.Button BtnRegBackup;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Button btnOutlook;
		private System.Windows.Forms.Label lblMsgOutlook;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Label lblShortcuts;
		private System.Windows.Forms.Button btnShortcut;
		private System.Windows.Forms.PictureBox picboxOutlook;
		private System.Windows.Forms.PictureBox picboxShortcut;
		private System.Windows.Forms.ImageList imglstGreenRed;
		private System.Windows.Forms.CheckBox chkLastPrograms;
		private System.Windows.Forms.CheckBox chkHistory;
		private System.Windows.Forms.CheckBox chkURLPath;
		private System.Windows.Forms.CheckBox chkCache;
		private System.Windows.Forms.Button btnMain;
		private System.Windows.Forms.Label lblMsg;
		private System.Windows.Forms.CheckBox chkCookies;
		private PictureBox picboxTemp;
		private Panel panelCookies;
		private PictureBox picboxCookies;
		private Panel panelTemp;
		private Panel panelHistory;
		private PictureBox picboxURL;
		private PictureBox picboxHistory;
		private Panel panelUsed;
		private PictureBox picboxLastProgram;
		private Panel panelURLCache;
		private TabPage tabTCleaner;
		private ListView lstStorages;
		private ColumnHeader colStorage;
		private Button btnCleanTrace;
		private Label lblTraces;
		private ProgressBar progbarTraceCleaner;
		/// <summary>
		/// Starts true; a mouse-up on the form clears it so that the next Resize skips the
		/// relayout, and Form1_Resize then sets it back to true.
		/// </summary>
		private bool ModeChange = true;
		private Panel pnlTrace;
		/// <summary>
		/// The one wiper instance the form uses: its StorageList fills lstStorages, and its
		/// StorageIndex picks the storage that FillStorage and FillDummyFolders work on.
		/// </summary>
		private FileStorageWiper m_StorageWiper = new FileStorageWiper();
		#endregion

		/// <summary>
		/// The order matters: welcome dialog, resources, registration check, and only then the
		/// controls, so an unregistered run never builds the UI.
		/// </summary>
		public MainForm()
		{
            // Welcome form
            using (Welcome winForm = new Welcome())
            {
                winForm.ShowDialog();
            }

			// Built before any AppResources.GetString call in this form; the instance itself is
			// not stored.
			new AppResources("CompactCleaner.CompactCleaner");
			try
			{
                // The registration dialog opens only when IsRegistered returns false; a
                // NotRegisteredException from either call closes the form and returns before
                // InitializeComponent runs.
                LicenseForm licensForm = new LicenseForm(171, 5);
                if (!licensForm.IsRegistered())
                {
                    licensForm.ShowDialog();
                }
			}
			catch(NotRegisteredException)
			{
                // software will close
				this.Close();
				return;
			}


			// The wait cursor covers control creation, localization and the folder check, and is
			// reset to the default at the end of the constructor.
			Cursor.Current = Cursors.WaitCursor;
			// The controls must exist before InitializeLocalization and InitStorageList write to
			// them.
			InitializeComponent();
			InitializeLocalization();
			InitStorageList();

			//create the application folder under Program Files
			StringBuilder sb= new StringBuilder(260);
			// SHGetSpecialFolderPath writes the Program Files path into the 260-character buffer.
			// The application folder name is joined to it with a backslash; for example, a path
			// "\Program Files" and a name "App" give "\Program Files\App". The folder is created
			// only if it does not exist yet.
			IntPtr wndHandle = win32API.GetActiveWindow();
			win32API.SHGetSpecialFolderPath(wndHandle,sb,CSIDL.CSIDL_PROGRAM_FILES,false);
			DirectoryInfo info = new DirectoryInfo(sb.ToString()+"\\"+AppConst.GetAppFolderName());
			if(!info.Exists)
				info.Create();
			
			//Garbage collection
			System.GC.Collect();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Replaces the designer's default texts with strings looked up by resource key, so it must
		/// run after InitializeComponent has created every control it touches.
		/// </summary>
		private void InitializeLocalization()
		{
			//Localization
			this.tabPage1.Text = AppResources.GetString("STR_TAB_CACHE");

			this.chkLastPrograms.Text = AppResources.GetString("STR_CHK_LAST_PROGRAMS");
			this.chkURLPath.Text = AppResources.GetString("STR_CHK_URL_CACHE");
			this.chkHistory.Text = AppResources.GetString("STR_CHK_HISTORY");
			this.chkCookies.Text = AppResources.GetString("STR_CHK_COOKIES");
			this.chkCache.Text = AppResources.GetString("STR_CHK_TEMP_INTERNET_FILES");
			this.btnMain.Text = AppResources.GetString("STR_BTN_MAIN");
			this.lblMsg.Text = AppResources.GetString("STR_MAIN_LBL_DEFAULT");

			this.tabPage2.Text = AppResources.GetString("STR_TAB_REGISTRY");
			this.BtnRegBackup.Text = AppResources.GetString("STR_BTN_RESTORE");
			this.btnRegClearAll.Text = AppResources.GetString("STR_BTN_CLEARALL");
			this.btnRegSelectAll.Text = AppResources.GetString("STR_BTN_SELECTALL");
			this.btnRegRepair.Text = AppResources.GetString("STR_BTN_REPAIR");
			this.columnHeader.Text = AppResources.GetString("STR_BTN_COLUMN_VAL");
			this.columnHeader1.Text = AppResources.GetString("STR_BTN_COLUMN_VAL_NAME");
			this.btnRegScan.Text = AppResources.GetString("STR_BTN_REG_SCAN");

			this.tabPage3.Text = AppResources.GetString("STR_TAB_OUTLOOK");
			this.lblMsgOutlook.Text = AppResources.GetString("STR_LBL_OUTLOOK_DEFAULT");
			this.btnOutlook.Text = AppResources.GetString("STR_BTN_OUTLOOK");

			this.tabPage4.Text = AppResources.GetString("STR_TAB_SHORTCUTS");
			this.btnShortcut.Text = AppResources.GetString("STR_BTN_SHORTCUTS");
			this.lblShortcuts.Text = AppResources.GetString("STR_LBL_SHORTCUTS_DEFAULT");
			this.Text = AppResources.GetString("STR_COMPACT_CLEANER");

			this.tabTCleaner.Text = AppResources.GetString("STR_TAB_TCLEANER");
			this.btnCleanTrace.Text = AppResources.GetString("STR_BTN_TRACE");

		}
		/// <summary>
		/// Adds one unchecked list item per storage, in the order StorageList returns them. The Tag
		/// keeps the Storage object so that btnCleanTrace_Click can read its Index later.
		/// </summary>
		private void InitStorageList()
		{
			foreach(Storage storage in m_StorageWiper.StorageList)
			{
				ListViewItem item = new ListViewItem(storage.Name);
				item.Tag = storage;
				this.lstStorages.Items.Add(item);
			}
			
		}
		
		/// <summary>
		/// Ends the whole application message loop, not just this form.
		/// </summary>
		public void shutdown()
		{
			System.Windows.Forms.Application.Exit();
		}

		
		private void lblGeneral_ParentChanged(object sender, System.EventArgs e)
		{
			
		}

		#region Cleaning functions

		/// <summary>
		/// Runs each checked cache job in a fixed order (temporary files, cookies, history, URL
		/// cache, last programs). It adds one line per job to the status text and sets each job's
		/// status picture. Image 1 marks a job that ran and image 0 one that did not. After that
		/// the check boxes are cleared and a reboot may be offered.
		/// </summary>
		private void btnMain_Click(object sender, System.EventArgs e)
		{
			CacheCleaner cleaner = new CacheCleaner();
			string deleted = AppResources.GetString("STR_DELETED");
			lblMsg.Text = "";
			ProcessHelper procHelper = new ProcessHelper();

			StringBuilder Build = new StringBuilder();

			int numCookies = 0;
			
			//must close IE before cleaning
			if(procHelper.isWindowExist("Internet Explorer"))
			{
				// Leaves before anything is deleted or unchecked, so the user's selection is still
				// there after closing the window named in the message.
				System.Windows.Forms.MessageBox.Show(AppResources.GetString("STR_MSGBOX_SHUTDOWN_IE"),
					AppResources.GetString("STR_MSGBOX_SHUTDOWN_IE_TITLE"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information, 
					MessageBoxDefaultButton.Button1);
				return;
			}


			// Clean cache
			CacheCleaner cCacheCleaner = new CacheCleaner();
			int nFilesDeleted=0;
			// Only this job uses an explicit if/else for its picture; the jobs below get the same
			// 0 or 1 index from Convert.ToInt32 on the check state.
			if(this.chkCache.Checked)
			{
				nFilesDeleted = cCacheCleaner.deleteTemporaryInternetFiles();
				Build.Append(deleted + " " + nFilesDeleted.ToString() + " " + AppResources.GetString("STR_TEMP_IE_FILES") +"\n");
				picboxTemp.Image = this.imglstGreenRed.Images[1];
			}
			else
				picboxTemp.Image = this.imglstGreenRed.Images[0];

			if(this.chkCookies.Checked)
			{
				numCookies = cCacheCleaner.deleteCookies();
				Build.Append(deleted + " " + numCookies.ToString() + " " + AppResources.GetString("STR_COOKIES") +"\n");
			}
			// Convert.ToInt32 turns the bool into 1 when checked and 0 when not. For example, a
			// checked cookies box shows image 1.
			picboxCookies.Image = this.imglstGreenRed.Images[Convert.ToInt32(this.chkCookies.Checked)];
				
			if(this.chkHistory.Checked)
			{
				cCacheCleaner.ClearHistory();
				Build.Append(AppResources.GetString("STR_ALL_HISTORY") + "\n");
			}
			picboxHistory.Image = this.imglstGreenRed.Images[Convert.ToInt32(this.chkHistory.Checked)];

			// The return value of ClearURLPathCache is put straight into the message through
			// string concatenation.
			if(this.chkURLPath.Checked)
				Build.Append(deleted + " " + cCacheCleaner.ClearURLPathCache() + " " + AppResources.GetString("STR_PATH_CACHE") + "\n");
			picboxURL.Image = this.imglstGreenRed.Images[Convert.ToInt32(this.chkURLPath.Checked)];
				
			if(this.chkLastPrograms.Checked)
			{	
				cCacheCleaner.ClearLastPrograms();
				Build.Append(AppResources.GetString("STR_LAST_PROGRAMS") + "\n");				
			}
			picboxLastProgram.Image = this.imglstGreenRed.Images[Convert.ToInt32(this.chkLastPrograms.Checked)];
				
			// The pictures were set before resetButtons clears the boxes, so after the reset they
			// still show which jobs ran.
			lblMsg.Text = Build.ToString();
			resetButtons();

			// Because of the short-circuit &&, the reboot question appears only when NeedsReboot
			// returns true. On Yes, the wiper is loaded first if needed, and then KernelIoControl
			// is called with a fixed control code and no buffers.
			if(cCacheCleaner.NeedsReboot() &&
				MessageBox.Show(
					AppResources.GetString("STR_MSGBOX_REBOOT"),
                    AppResources.GetString("STR_MSGBOX_REBOOT_TITLE"), 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Information, 
					MessageBoxDefaultButton.Button1) == DialogResult.Yes )
			{
				if(cCacheCleaner.NeedsToLoadWiper())
				{
					cCacheCleaner.LoadWiper();
				}

				win32API.KernelIoControl(16842812, IntPtr.Zero, 0, 
					IntPtr.Zero, 0, IntPtr.Zero);
			}
		}
		
		/// <summary>
		/// Unchecks all five cache options so the next click starts with nothing selected.
		/// </summary>
		private void resetButtons()
		{
			this.chkCache.Checked			= false;
			this.chkCookies.Checked			= false;
			this.chkHistory.Checked			= false;
			this.chkURLPath.Checked			= false;
			this.chkLastPrograms.Checked	= false;
		}

		#region Registry
		/// <summary>
		/// Clears the list, then runs both scans on one new RegistryCleaner and lists every result.
		/// Each result is cast to _REGISTRYVALUE and shown as key name in the first column and
		/// value name in the second. btnRegClear_Click reads both columns back by position, so
		/// their order must stay the same.
		/// </summary>
		private void btnCleanReg_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			RegistryCleaner rc = new RegistryCleaner();
			
			lstRegistry.Items.Clear();
			rc.ScanCLSID();
			rc.ScanInstallInfo();

			
			foreach (object o in rc.GetRegistryScanResults())
			{
				_REGISTRYVALUE val = (_REGISTRYVALUE)o;
				ListViewItem item = new ListViewItem(val.RegistryKey.Name);
				item.SubItems.Add(val.RegistryValueName);
				
				lstRegistry.Items.Add(item);
			
			}
			
			// An empty list after the scan means neither scan found anything, and the user is told
			// so instead of seeing a blank list.
			if (lstRegistry.Items.Count == 0)
			{
				MessageBox.Show(AppResources.GetString("STR_REG_NO_INVALID"));
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Passes each checked row's key and value name to CleanVal. Only rows where CleanVal
		/// returns true are removed, so rows that failed stay listed and checked.
		/// </summary>
		private void btnRegClear_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			RegistryCleaner rc = new RegistryCleaner();

			ArrayList list = new ArrayList();
			foreach(ListViewItem item in lstRegistry.Items)
			{
				// CleanVal is not called for unchecked rows because of the short-circuit.
				// SubItems[1] is the value-name column added in btnCleanReg_Click.
				if (item.Checked && rc.CleanVal(item.Text, item.SubItems[1].Text))
				{
					list.Add(item);
				}
			}

			// Rows are removed in a second pass because removing them inside the first foreach
			// would change the Items collection while it is being enumerated.
			foreach (ListViewItem item in list)
				lstRegistry.Items.Remove(item);
			Cursor.Current = Cursors.Default;
		}

		private void btnRegSelectAll_Click(object sender, System.EventArgs e)
		{
			RegListSelectAll(true);
		}

		private void btnRegClearAll_Click(object sender, System.EventArgs e)
		{
			RegListSelectAll(false);
		}
		/// <summary>
		/// Sets every row's check box to the given value; the Select All and Clear All buttons
		/// share this.
		/// </summary>
		private void RegListSelectAll(bool p_bSelect)
		{
			foreach(ListViewItem item in lstRegistry.Items)
			{
				item.Checked = p_bSelect;
			}
		}

		/// <summary>
		/// Shows a success or failure message depending on the bool that RestoreBackup returns.
		/// </summary>
		private void BtnRegBackup_Click(object sender, System.EventArgs e)
		{
			RegistryCleaner rc = new RegistryCleaner();
			if (rc.RestoreBackup())
				MessageBox.Show(AppResources.GetString("STR_REG_SUCCESS"));
			else
				MessageBox.Show(AppResources.GetString("STR_REG_FAIL"));
		}
		/// <summary>
		/// Returns true when the license key already exists or has just been created with its two
		/// values; any exception from opening, creating or writing the key returns false.
		/// </summary>
		private bool iniRegistry()
		{

			try
			{
				Microsoft.Win32.RegistryKey key=Microsoft.Win32.Registry.CurrentUser.OpenSubKey(AppConst.GetRegistryAppLicense());
				if(key==null)
				{
					key=Microsoft.Win32.Registry.CurrentUser.CreateSubKey(AppConst.GetRegistryAppLicense());
					key.SetValue("LicenseVal",null);
					key.SetValue("DateVal",null);
				}
				return true;

			}
			catch(Exception)
			{
				return false;
			}
		}
		#endregion

		#region Outlook

		/// <summary>
		/// Init, ClearContacts and Release are called in that order on one cleaner object. The
		/// number returned by ClearContacts becomes the first word of the status label.
		/// </summary>
		private void btnOutlook_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
            StringBuilder sb = new StringBuilder();
            OutlookCleaner outlookCleaner = new OutlookCleaner();
            outlookCleaner.Init();
            sb.Append(outlookCleaner.ClearContacts() + " " + AppResources.GetString("STR_DUPLICATE_CONTACTS") + "\n");
            lblMsgOutlook.Text = sb.ToString();
            outlookCleaner.Release();

		
			Cursor.Current = Cursors.Default;
		
		}

		#endregion

		#region Shortcuts

		/// <summary>
		/// A result of -1 leaves the label unchanged. A ShortcutsCleaningException is shown with
		/// its message instead, and the cursor is reset on both paths.
		/// </summary>
		private void btnShortcut_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				ShortcutCleaner sc = new ShortcutCleaner();
				int nDeleted = sc.DeleteDuplicateShortcuts();
				if(nDeleted != -1)
					lblShortcuts.Text = nDeleted + " " + AppResources.GetString("STR_INVALID_DELETE");
				Cursor.Current = Cursors.Default;
			}
			catch(ShortcutsCleaningException ex )
			{
				CustomMessageBox.show(AppResources.GetString("STR_MSGBOX_SHORTCUTS_EXCEPTION") + " " + ex.Message,
					AppResources.GetString("STR_MSGBOX_EXCEPTION_TITLE"),
					MessageBoxType.OK);
				Cursor.Current = Cursors.Default;
			}
		}

		#endregion

		#endregion

		#region Trace cleaner
		/// <summary>
		/// Asks for confirmation separately for each checked storage and wipes it on Yes, blocking
		/// until CleanStorage returns. bCleaned keeps only the result of the last wiped storage.
		/// For example, if the first of two succeeds and the second fails, the fail text is shown.
		/// </summary>
		private void btnCleanTrace_Click(object sender, System.EventArgs e)
		{
			bool bCleaned = false;
			foreach(ListViewItem item in this.lstStorages.Items)
			{
				if(item.Checked)
				{
					if(MessageBox.Show(AppResources.GetString("MSGBOX_TRACE"),
						AppResources.GetString("MSGBOX_TRACE_TITLE"),
						MessageBoxButtons.YesNo,
						MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1
						) == DialogResult.Yes)
					{
						// The button is disabled around the wipe and enabled again afterwards. Its
						// Tag-held Storage supplies the index that CleanStorage needs.
						btnCleanTrace.Enabled = false;
						Storage storage = (Storage) item.Tag;
						this.progbarTraceCleaner.Visible = true;
						this.lblTraces.Visible = true;

						bCleaned = CleanStorage(storage.Index);	
						item.Checked = false;
						btnCleanTrace.Enabled = true;
					}

				}
			}
			// If no storage was checked or every prompt was declined, bCleaned stays false and the
			// fail text is written. lblTraces stays hidden unless an earlier wipe made it visible.
			this.progbarTraceCleaner.Visible = false;
			if(bCleaned)
			{
				lblTraces.Text = AppResources.GetString("STR_LBL_TRACE_SUCCESS");
			}
			else
			{
				lblTraces.Text = AppResources.GetString("STR_LBL_TRACE_FAIL");
			}
			btnCleanTrace.Enabled = true;
			progbarTraceCleaner.Value = 0;
		}


		/// <summary>
		/// Only sets the flag; the polling loop in CleanStorage notices it on its next five-second
		/// wake-up.
		/// </summary>
		private void TCleaner_Terminate( object o,TCleanerOperatoin Operation,
			FileStorageWiper.TCleanerTerminateEventArgs args )
		{
			m_bTCleanerThreadTerminated = true;
		}

		/// <summary>
		/// Wipe traces from the selected storage
		/// </summary>
		/// <param name="StorageIndex"> Index of Storage to clean </param>
		private bool CleanStorage(uint StorageIndex)
		{
			try
			{
				// Two steps, each on its own thread: FillStorage, then FillDummyFolders. Any
				// exception raised on this thread returns false.
				m_StorageWiper.StorageIndex = StorageIndex;
				// StorageIndex is set before the thread starts so FillStorage works on the chosen
				// storage.
				Thread oCleanerThread = new Thread(new ThreadStart(m_StorageWiper.FillStorage));
				oCleanerThread.Name = "Trace Cleaner";
				// The handler is attached and the flag reset before Start. If the step finished
				// very quickly, resetting the flag afterwards would erase the signal and the loop
				// would keep waiting.
				this.m_StorageWiper.TerminateEvent+= new FileStorageWiper.TCleanerTerminateEventHandler(TCleaner_Terminate);

				this.progbarTraceCleaner.Visible = true;
				m_bTCleanerThreadTerminated = false;
				this.lblTraces.Text = AppResources.GetString("STR_LBL_TRACE_FILL_STORAGE");
				// Refresh paints the new label text now, because the loop below keeps the UI
				// thread from handling paint messages.
				this.Refresh();
				oCleanerThread.Start();
				// Polls every 5000 ms and exits only after the terminate event has set the flag.
				// The bar moves one step per poll and wraps to 0 at Maximum, so it shows activity,
				// not progress. With the default Maximum of 100, one lap takes 500 seconds.
				while(true)
				{
					Thread.Sleep(5000);
					if(this.m_bTCleanerThreadTerminated)
						break;

					if(this.progbarTraceCleaner.Value == this.progbarTraceCleaner.Maximum)
						this.progbarTraceCleaner.Value = 0;
					else
						this.progbarTraceCleaner.Value +=1;

				}
				// Removing a new delegate works because delegate removal matches by target object
				// and method, so the handler added above is the one removed.
				this.m_StorageWiper.TerminateEvent-= new FileStorageWiper.TCleanerTerminateEventHandler(TCleaner_Terminate);
				// Step 2: Fill dummy folders
				this.progbarTraceCleaner.Value = 0;
				// The second step follows the same pattern: new thread, attach handler, reset
				// flag, start, poll, detach.
				oCleanerThread = new Thread(new ThreadStart(m_StorageWiper.FillDummyFolders));
				oCleanerThread.Name = "Trace Cleaner";
				this.m_StorageWiper.TerminateEvent+= new FileStorageWiper.TCleanerTerminateEventHandler(TCleaner_Terminate);
				this.progbarTraceCleaner.Visible = true;
				m_bTCleanerThreadTerminated = false;
				this.lblTraces.Text = AppResources.GetString("STR_LBL_TRACE_FILL_FOLDER");
				this.Refresh();
				oCleanerThread.Start();
				while(true)
				{
					Thread.Sleep(5000);
					if(this.m_bTCleanerThreadTerminated)
						break;

					if(this.progbarTraceCleaner.Value == this.progbarTraceCleaner.Maximum)
						this.progbarTraceCleaner.Value = 0;
					else
						this.progbarTraceCleaner.Value +=1;
					// Update paints the bar change right away, since paint messages are not
					// handled while the loop runs.
					this.Update();
				}
				this.m_StorageWiper.TerminateEvent-= new FileStorageWiper.TCleanerTerminateEventHandler(TCleaner_Terminate);
				System.GC.Collect();
				// Reached only after both steps have signalled termination.
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}


		#endregion

		private void tabPage1_MouseUp(object sender, MouseEventArgs e)
		{

		}

		/// <summary>
		/// Clears ModeChange so that the Resize that may follow a mouse-up keeps the current
		/// layout.
		/// </summary>
		private void Form1_MouseUp(object sender, MouseEventArgs e)
		{
			ModeChange = false;
		}

		/// <summary>
		/// Chooses the layout from the primary screen's shape. For example, 320 by 240 gives
		/// Landscape, while 240 by 320, or equal sides, gives Portrait.
		/// </summary>
		private void Form1_Resize(object sender, System.EventArgs e)
		{
			if (ModeChange)
			{
				Rectangle bounds = Screen.PrimaryScreen.Bounds;
				if (bounds.Width > Screen.PrimaryScreen.Bounds.Height)
				{
					Landscape();
				}
				else
				{
					Portrait();
				}
			}
			ModeChange = true;
		}

		/// <summary>
		/// Every position and size is an absolute pixel value. The tab control becomes 285 by 190,
		/// and the cache panels sit side by side in rows at y 70 and 97 instead of one column.
		/// </summary>
		private void Landscape()
		{
			this.tabMain.Location = new System.Drawing.Point(0,0);
			this.tabMain.Size = new Size(285, 190);

			this.btnMain.Location = new System.Drawing.Point(102, 124);
			this.btnMain.Size = new Size(171, 26);
			this.lblMsg.Location = new System.Drawing.Point(3, 0);
			this.lblMsg.Size = new Size(255, 74);


			this.panelTemp.Location = new System.Drawing.Point(3, 70);
			this.panelTemp.Size = new Size(230, 27);

			this.panelCookies.Location = new System.Drawing.Point(3, 97);
			this.panelCookies.Size = new Size(230, 27);

			this.panelHistory.Location = new System.Drawing.Point(234, 70);
			this.panelHistory.Size = new Size(230, 27);

			this.panelURLCache.Location = new System.Drawing.Point(234, 97);
			this.panelURLCache.Size = new Size(230, 27);

			this.panelUsed.Location = new System.Drawing.Point(380, 70);
			this.panelUsed.Size = new Size(230, 27);


            btnRegScan.Location = new System.Drawing.Point(53, 110);
            btnRegScan.Size = new Size(80, 22);

            btnRegRepair.Location = new System.Drawing.Point(139, 110);
            btnRegRepair.Size = new Size(131, 22);

            BtnRegBackup.Location = new System.Drawing.Point(203, 136);
            BtnRegBackup.Size = new Size(67, 22);

            btnRegClearAll.Location = new System.Drawing.Point(127, 136);
            btnRegClearAll.Size = new Size(67, 22);

            btnRegSelectAll.Location = new System.Drawing.Point(53, 136);
            btnRegSelectAll.Size = new Size(67, 22);

            lstRegistry.Location = new System.Drawing.Point(0, 0);
            lstRegistry.Size = new Size(820, 108);
            columnHeader.Width = 220;
            columnHeader1.Width = 80;

            lblMsgOutlook.Location = new System.Drawing.Point(13, 17);
            lblMsgOutlook.Size = new Size(255, 38);

            this.btnOutlook.Location = new System.Drawing.Point(33, 130);
            this.btnOutlook.Size = new Size(171, 26);

            picboxOutlook.Location = new System.Drawing.Point(62, 42);
            picboxOutlook.Size = new Size(117, 77);
			
			btnShortcut.Location = new System.Drawing.Point(33, 130);
			btnShortcut.Size = new Size(171, 26);

			lblShortcuts.Location = new System.Drawing.Point(16, 22);
			lblShortcuts.Size = new Size(255, 38);

			picboxShortcut.Location = new System.Drawing.Point(62, 53);
			picboxShortcut.Size = new Size(117, 70);

			lblTraces.Location = new System.Drawing.Point(9, 2);
			lblTraces.Size = new Size(215, 33);
			progbarTraceCleaner.Location = new System.Drawing.Point(9, 38);
			progbarTraceCleaner.Size = new Size(215, 21);

			btnCleanTrace.Location = new System.Drawing.Point(29, 65);
			btnCleanTrace.Size = new Size(171, 26);

			lstStorages.Location = new System.Drawing.Point(12, 9);
			lstStorages.Size = new Size(285, 60);
			colStorage.Width = 60;

			pnlTrace.Location = new System.Drawing.Point(33, 68);
			pnlTrace.Size = new Size(234, 88);
			
		}

		/// <summary>
		/// Restores the same values that InitializeComponent sets. The cache panels form one column
		/// starting at y 72, one panel height (27) apart: 72, 99, 126, 153 and 180.
		/// </summary>
		private void Portrait()
		{
            btnMain.Location = new System.Drawing.Point(28, 212);
			btnMain.Size = new Size(171, 26);
			tabMain.Location = new System.Drawing.Point(0,0);
			tabMain.Size = new Size(240, 265);
			lblMsg.Location = new System.Drawing.Point(3, 0);
			lblMsg.Size = new Size(230, 74);

			panelTemp.Location = new System.Drawing.Point(3, 72);
			panelTemp.Size = new Size(230, 27);

			panelCookies.Location = new System.Drawing.Point(3, 99);
			panelCookies.Size = new Size(230, 27);

			panelHistory.Location = new System.Drawing.Point(3, 126);
			panelHistory.Size = new Size(230, 27);

			panelURLCache.Location = new System.Drawing.Point(3, 153);
			panelURLCache.Size = new Size(230, 27);

			panelUsed.Location = new System.Drawing.Point(3, 180);
			panelUsed.Size = new Size(230, 27);

			BtnRegBackup.Location = new System.Drawing.Point(153, 208);
            BtnRegBackup.Size = new Size(67, 22);

			btnRegClearAll.Location = new System.Drawing.Point(77, 208);
            btnRegClearAll.Size = new Size(67, 22);

			btnRegSelectAll.Location = new System.Drawing.Point(3, 208);
            btnRegSelectAll.Size = new Size(67, 22);

			btnRegRepair.Location = new System.Drawing.Point(89, 180);
			btnRegRepair.Size = new Size(131, 22);

            lstRegistry.Location = new System.Drawing.Point(0, 0);
            lstRegistry.Size = new Size(240, 174);
			columnHeader.Width = 200;
			columnHeader1.Width = 60;

			btnRegScan.Location = new System.Drawing.Point(3, 180);
			btnRegScan.Size = new Size(80, 22);

			lblMsgOutlook.Location = new System.Drawing.Point(13, 17);
			lblMsgOutlook.Size = new Size(217, 48);

			this.btnOutlook.Location = new System.Drawing.Point(33, 197);
			this.btnOutlook.Size = new Size(171, 26);

			picboxOutlook.Location = new System.Drawing.Point(59, 68);
			picboxOutlook.Size = new Size(117, 103);
			
			btnShortcut.Location = new System.Drawing.Point(33, 197);
			btnShortcut.Size = new Size(171, 26);

			lblShortcuts.Location = new System.Drawing.Point(16, 22);
			lblShortcuts.Size = new Size(205, 51);
 
			picboxShortcut.Location = new System.Drawing.Point(62, 70);
			picboxShortcut.Size = new Size(117, 103);

			lblTraces.Location = new System.Drawing.Point(9, 2);
			lblTraces.Size = new Size(215, 33);
			progbarTraceCleaner.Location = new System.Drawing.Point(9, 38);
			progbarTraceCleaner.Size = new Size(215, 21);

			btnCleanTrace.Location = new System.Drawing.Point(29, 65);
			btnCleanTrace.Size = new Size(171, 26);

			lstStorages.Location = new System.Drawing.Point(12, 19);
			lstStorages.Size = new Size(215, 97);
			colStorage.Width = 60;


			pnlTrace.Location = new System.Drawing.Point(3, 132);
			pnlTrace.Size = new Size(234, 95);

		}
		
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the components container only when disposing is true and it exists;
			// base.Dispose still runs in every case.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.lblGeneral = new System.Windows.Forms.Label();
			this.tabMain = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panelUsed = new System.Windows.Forms.Panel();
			this.chkLastPrograms = new System.Windows.Forms.CheckBox();
			this.picboxLastProgram = new System.Windows.Forms.PictureBox();
			this.panelURLCache = new System.Windows.Forms.Panel();
			this.picboxURL = new System.Windows.Forms.PictureBox();
			this.chkURLPath = new System.Windows.Forms.CheckBox();
			this.panelHistory = new System.Windows.Forms.Panel();
			this.picboxHistory = new System.Windows.Forms.PictureBox();
			this.chkHistory = new System.Windows.Forms.CheckBox();
			this.panelCookies = new System.Windows.Forms.Panel();
			this.picboxCookies = new System.Windows.Forms.PictureBox();
			this.chkCookies = new System.Windows.Forms.CheckBox();
			this.panelTemp = new System.Windows.Forms.Panel();
			this.picboxTemp = new System.Windows.Forms.PictureBox();
			this.chkCache = new System.Windows.Forms.CheckBox();
			this.btnMain = new System.Windows.Forms.Button();
			this.lblMsg = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.BtnRegBackup = new System.Windows.Forms.Button();
			this.btnRegClearAll = new System.Windows.Forms.Button();
			this.btnRegSelectAll = new System.Windows.Forms.Button();
			this.btnRegRepair = new System.Windows.Forms.Button();
			this.lstRegistry = new System.Windows.Forms.ListView();
			this.columnHeader = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.btnRegScan = new System.Windows.Forms.Button();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.picboxOutlook = new System.Windows.Forms.PictureBox();
			this.lblMsgOutlook = new System.Windows.Forms.Label();
			this.btnOutlook = new System.Windows.Forms.Button();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.picboxShortcut = new System.Windows.Forms.PictureBox();
			this.btnShortcut = new System.Windows.Forms.Button();
			this.lblShortcuts = new System.Windows.Forms.Label();
			this.tabTCleaner = new System.Windows.Forms.TabPage();
			this.lblTraces = new System.Windows.Forms.Label();
			this.progbarTraceCleaner = new System.Windows.Forms.ProgressBar();
			this.btnCleanTrace = new System.Windows.Forms.Button();
			this.lstStorages = new System.Windows.Forms.ListView();
			this.colStorage = new System.Windows.Forms.ColumnHeader();
			this.imglstGreenRed = new System.Windows.Forms.ImageList();
			this.pnlTrace = new System.Windows.Forms.Panel();
			this.tabMain.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panelUsed.SuspendLayout();
			this.panelURLCache.SuspendLayout();
			this.panelHistory.SuspendLayout();
			this.panelCookies.SuspendLayout();
			this.panelTemp.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabTCleaner.SuspendLayout();
			this.pnlTrace.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblGeneral
			// 
			this.lblGeneral.Location = new System.Drawing.Point(3, 22);
			this.lblGeneral.Name = "lblGeneral";
			this.lblGeneral.Size = new System.Drawing.Size(234, 93);
			this.lblGeneral.ParentChanged += new System.EventHandler(this.lblGeneral_ParentChanged);
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.tabPage1);
			this.tabMain.Controls.Add(this.tabPage2);
			this.tabMain.Controls.Add(this.tabPage3);
			this.tabMain.Controls.Add(this.tabPage4);
			this.tabMain.Controls.Add(this.tabTCleaner);
			this.tabMain.Location = new System.Drawing.Point(0, 0);
			this.tabMain.Name = "tabMain";
			this.tabMain.SelectedIndex = 0;
			this.tabMain.Size = new System.Drawing.Size(240, 265);
			this.tabMain.TabIndex = 12;
			// 
			// tabPage1
			// 
			this.tabPage1.AutoScroll = true;
			this.tabPage1.BackColor = System.Drawing.Color.Navy;
			this.tabPage1.Controls.Add(this.panelUsed);
			this.tabPage1.Controls.Add(this.panelURLCache);
			this.tabPage1.Controls.Add(this.panelHistory);
			this.tabPage1.Controls.Add(this.panelCookies);
			this.tabPage1.Controls.Add(this.panelTemp);
			this.tabPage1.Controls.Add(this.btnMain);
			this.tabPage1.Controls.Add(this.lblMsg);
			this.tabPage1.Location = new System.Drawing.Point(0, 0);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(240, 242);
			this.tabPage1.Text = "Cache";
			this.tabPage1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabPage1_MouseUp);
			// 
			// panelUsed
			// 
			this.panelUsed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.panelUsed.Controls.Add(this.chkLastPrograms);
			this.panelUsed.Controls.Add(this.picboxLastProgram);
			this.panelUsed.Location = new System.Drawing.Point(3, 180);
			this.panelUsed.Name = "panelUsed";
			this.panelUsed.Size = new System.Drawing.Size(230, 27);
			// 
			// chkLastPrograms
			// 
			this.chkLastPrograms.ForeColor = System.Drawing.Color.Yellow;
			this.chkLastPrograms.Location = new System.Drawing.Point(25, 3);
			this.chkLastPrograms.Name = "chkLastPrograms";
			this.chkLastPrograms.Size = new System.Drawing.Size(186, 20);
			this.chkLastPrograms.TabIndex = 16;
			this.chkLastPrograms.Text = "Delete Last Programs Used";
			// 
			// picboxLastProgram
			// 
			this.picboxLastProgram.Location = new System.Drawing.Point(4, 5);
			this.picboxLastProgram.Name = "picboxLastProgram";
			this.picboxLastProgram.Size = new System.Drawing.Size(16, 16);
			// 
			// panelURLCache
			// 
			this.panelURLCache.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.panelURLCache.Controls.Add(this.picboxURL);
			this.panelURLCache.Controls.Add(this.chkURLPath);
			this.panelURLCache.Location = new System.Drawing.Point(3, 153);
			this.panelURLCache.Name = "panelURLCache";
			this.panelURLCache.Size = new System.Drawing.Size(230, 27);
			// 
			// picboxURL
			// 
			this.picboxURL.Location = new System.Drawing.Point(4, 5);
			this.picboxURL.Name = "picboxURL";
			this.picboxURL.Size = new System.Drawing.Size(16, 16);
			// 
			// chkURLPath
			// 
			this.chkURLPath.ForeColor = System.Drawing.Color.Yellow;
			this.chkURLPath.Location = new System.Drawing.Point(25, 3);
			this.chkURLPath.Name = "chkURLPath";
			this.chkURLPath.Size = new System.Drawing.Size(161, 20);
			this.chkURLPath.TabIndex = 15;
			this.chkURLPath.Text = "Delete Url\'s Cache";
			// 
			// panelHistory
			// 
			this.panelHistory.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.panelHistory.Controls.Add(this.picboxHistory);
			this.panelHistory.Controls.Add(this.chkHistory);
			this.panelHistory.Location = new System.Drawing.Point(3, 126);
			this.panelHistory.Name = "panelHistory";
			this.panelHistory.Size = new System.Drawing.Size(230, 27);
			// 
			// picboxHistory
			// 
			this.picboxHistory.Location = new System.Drawing.Point(4, 5);
			this.picboxHistory.Name = "picboxHistory";
			this.picboxHistory.Size = new System.Drawing.Size(16, 16);
			// 
			// chkHistory
			// 
			this.chkHistory.ForeColor = System.Drawing.Color.Yellow;
			this.chkHistory.Location = new System.Drawing.Point(25, 3);
			this.chkHistory.Name = "chkHistory";
			this.chkHistory.Size = new System.Drawing.Size(114, 19);
			this.chkHistory.TabIndex = 14;
			this.chkHistory.Text = "Delete History";
			// 
			// panelCookies
			// 
			this.panelCookies.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.panelCookies.Controls.Add(this.picboxCookies);
			this.panelCookies.Controls.Add(this.chkCookies);
			this.panelCookies.Location = new System.Drawing.Point(3, 99);
			this.panelCookies.Name = "panelCookies";
			this.panelCookies.Size = new System.Drawing.Size(230, 27);
			// 
			// picboxCookies
			// 
			this.picboxCookies.Location = new System.Drawing.Point(4, 5);
			this.picboxCookies.Name = "picboxCookies";
			this.picboxCookies.Size = new System.Drawing.Size(16, 16);
			// 
			// chkCookies
			// 
			this.chkCookies.ForeColor = System.Drawing.Color.Yellow;
			this.chkCookies.Location = new System.Drawing.Point(25, 3);
			this.chkCookies.Name = "chkCookies";
			this.chkCookies.Size = new System.Drawing.Size(114, 20);
			this.chkCookies.TabIndex = 13;
			this.chkCookies.Text = "Delete Cookies";
			// 
			// panelTemp
			// 
			this.panelTemp.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.panelTemp.Controls.Add(this.picboxTemp);
			this.panelTemp.Controls.Add(this.chkCache);
			this.panelTemp.Location = new System.Drawing.Point(3, 72);
			this.panelTemp.Name = "panelTemp";
			this.panelTemp.Size = new System.Drawing.Size(230, 27);
			// 
			// picboxTemp
			// 
			this.picboxTemp.Location = new System.Drawing.Point(4, 5);
			this.picboxTemp.Name = "picboxTemp";
			this.picboxTemp.Size = new System.Drawing.Size(16, 16);
			// 
			// chkCache
			// 
			this.chkCache.ForeColor = System.Drawing.Color.Yellow;
			this.chkCache.Location = new System.Drawing.Point(25, 3);
			this.chkCache.Name = "chkCache";
			this.chkCache.Size = new System.Drawing.Size(203, 20);
			this.chkCache.TabIndex = 12;
			this.chkCache.Text = "Delete Temporary Internet Files";
			// 
			// btnMain
			// 
			this.btnMain.Location = new System.Drawing.Point(28, 212);
			this.btnMain.Name = "btnMain";
			this.btnMain.Size = new System.Drawing.Size(171, 26);
			this.btnMain.TabIndex = 11;
			this.btnMain.Text = "Clear Cache";
			this.btnMain.Click += new System.EventHandler(this.btnMain_Click);
			// 
			// lblMsg
			// 
			this.lblMsg.ForeColor = System.Drawing.Color.Yellow;
			this.lblMsg.Location = new System.Drawing.Point(3, 0);
			this.lblMsg.Name = "lblMsg";
			this.lblMsg.Size = new System.Drawing.Size(230, 74);
			this.lblMsg.Text = "Please select which items to clean";
			// 
			// tabPage2
			// 
			this.tabPage2.BackColor = System.Drawing.Color.Navy;
			this.tabPage2.Controls.Add(this.BtnRegBackup);
			this.tabPage2.Controls.Add(this.btnRegClearAll);
			this.tabPage2.Controls.Add(this.btnRegSelectAll);
			this.tabPage2.Controls.Add(this.btnRegRepair);
			this.tabPage2.Controls.Add(this.lstRegistry);
			this.tabPage2.Controls.Add(this.btnRegScan);
			this.tabPage2.Location = new System.Drawing.Point(0, 0);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(240, 242);
			this.tabPage2.Text = "Registry";
			// 
			// BtnRegBackup
			// 
			this.BtnRegBackup.Location = new System.Drawing.Point(153, 208);
			this.BtnRegBackup.Name = "BtnRegBackup";
			this.BtnRegBackup.Size = new System.Drawing.Size(67, 22);
			this.BtnRegBackup.TabIndex = 5;
			this.BtnRegBackup.Text = "Restore";
			this.BtnRegBackup.Click += new System.EventHandler(this.BtnRegBackup_Click);
			// 
			// btnRegClearAll
			// 
			this.btnRegClearAll.Location = new System.Drawing.Point(77, 208);
			this.btnRegClearAll.Name = "btnRegClearAll";
			this.btnRegClearAll.Size = new System.Drawing.Size(67, 22);
			this.btnRegClearAll.TabIndex = 4;
			this.btnRegClearAll.Text = "Clear All";
			this.btnRegClearAll.Click += new System.EventHandler(this.btnRegClearAll_Click);
			// 
			// btnRegSelectAll
			// 
			this.btnRegSelectAll.Location = new System.Drawing.Point(3, 208);
			this.btnRegSelectAll.Name = "btnRegSelectAll";
			this.btnRegSelectAll.Size = new System.Drawing.Size(67, 22);
			this.btnRegSelectAll.TabIndex = 3;
			this.btnRegSelectAll.Text = "Select All";
			this.btnRegSelectAll.Click += new System.EventHandler(this.btnRegSelectAll_Click);
			// 
			// btnRegRepair
			// 
			this.btnRegRepair.Location = new System.Drawing.Point(89, 180);
			this.btnRegRepair.Name = "btnRegRepair";
			this.btnRegRepair.Size = new System.Drawing.Size(131, 22);
			this.btnRegRepair.TabIndex = 2;
			this.btnRegRepair.Text = "Repair";
			this.btnRegRepair.Click += new System.EventHandler(this.btnRegClear_Click);
			// 
			// lstRegistry
			// 
			this.lstRegistry.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.lstRegistry.CheckBoxes = true;
			this.lstRegistry.Columns.Add(this.columnHeader);
			this.lstRegistry.Columns.Add(this.columnHeader1);
			this.lstRegistry.ForeColor = System.Drawing.Color.Yellow;
			this.lstRegistry.FullRowSelect = true;
			this.lstRegistry.Location = new System.Drawing.Point(0, 0);
			this.lstRegistry.Name = "lstRegistry";
			this.lstRegistry.Size = new System.Drawing.Size(240, 174);
			this.lstRegistry.TabIndex = 1;
			this.lstRegistry.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader
			// 
			this.columnHeader.Text = "Registry Value";
			this.columnHeader.Width = 200;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Registry Value Name";
			this.columnHeader1.Width = 60;
			// 
			// btnRegScan
			// 
			this.btnRegScan.Location = new System.Drawing.Point(3, 180);
			this.btnRegScan.Name = "btnRegScan";
			this.btnRegScan.Size = new System.Drawing.Size(80, 22);
			this.btnRegScan.TabIndex = 0;
			this.btnRegScan.Text = "Scan";
			this.btnRegScan.Click += new System.EventHandler(this.btnCleanReg_Click);
			// 
			// tabPage3
			// 
			this.tabPage3.BackColor = System.Drawing.Color.Navy;
			this.tabPage3.Controls.Add(this.picboxOutlook);
			this.tabPage3.Controls.Add(this.lblMsgOutlook);
			this.tabPage3.Controls.Add(this.btnOutlook);
			this.tabPage3.Location = new System.Drawing.Point(0, 0);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(240, 242);
			this.tabPage3.Text = "OutLook";
			// 
			// picboxOutlook
			// 
			this.picboxOutlook.Image = ((System.Drawing.Image)(resources.GetObject("picboxOutlook.Image")));
			this.picboxOutlook.Location = new System.Drawing.Point(59, 68);
			this.picboxOutlook.Name = "picboxOutlook";
			this.picboxOutlook.Size = new System.Drawing.Size(117, 103);
			this.picboxOutlook.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// lblMsgOutlook
			// 
			this.lblMsgOutlook.ForeColor = System.Drawing.Color.Yellow;
			this.lblMsgOutlook.Location = new System.Drawing.Point(13, 17);
			this.lblMsgOutlook.Name = "lblMsgOutlook";
			this.lblMsgOutlook.Size = new System.Drawing.Size(217, 48);
			this.lblMsgOutlook.Text = "Click the button to remove duplicate Outlook Contacts";
			// 
			// btnOutlook
			// 
			this.btnOutlook.Location = new System.Drawing.Point(33, 197);
			this.btnOutlook.Name = "btnOutlook";
			this.btnOutlook.Size = new System.Drawing.Size(171, 26);
			this.btnOutlook.TabIndex = 0;
			this.btnOutlook.Text = "Clear Duplicates";
			this.btnOutlook.Click += new System.EventHandler(this.btnOutlook_Click);
			// 
			// tabPage4
			// 
			this.tabPage4.BackColor = System.Drawing.Color.Navy;
			this.tabPage4.Controls.Add(this.picboxShortcut);
			this.tabPage4.Controls.Add(this.btnShortcut);
			this.tabPage4.Controls.Add(this.lblShortcuts);
			this.tabPage4.Location = new System.Drawing.Point(0, 0);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(240, 242);
			this.tabPage4.Text = "Shortcuts";
			// 
			// picboxShortcut
			// 
			this.picboxShortcut.Image = ((System.Drawing.Image)(resources.GetObject("picboxShortcut.Image")));
			this.picboxShortcut.Location = new System.Drawing.Point(62, 70);
			this.picboxShortcut.Name = "picboxShortcut";
			this.picboxShortcut.Size = new System.Drawing.Size(117, 103);
			this.picboxShortcut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			// 
			// btnShortcut
			// 
			this.btnShortcut.Location = new System.Drawing.Point(33, 197);
			this.btnShortcut.Name = "btnShortcut";
			this.btnShortcut.Size = new System.Drawing.Size(171, 26);
			this.btnShortcut.TabIndex = 1;
			this.btnShortcut.Text = "Clear Duplicates";
			this.btnShortcut.Click += new System.EventHandler(this.btnShortcut_Click);
			// 
			// lblShortcuts
			// 
			this.lblShortcuts.ForeColor = System.Drawing.Color.Yellow;
			this.lblShortcuts.Location = new System.Drawing.Point(16, 22);
			this.lblShortcuts.Name = "lblShortcuts";
			this.lblShortcuts.Size = new System.Drawing.Size(205, 51);
			this.lblShortcuts.Text = "Click the button to delete all the duplicate shorcuts in your Start menu";
			// 
			// tabTCleaner
			// 
			this.tabTCleaner.BackColor = System.Drawing.Color.Navy;
			this.tabTCleaner.Controls.Add(this.pnlTrace);
			this.tabTCleaner.Controls.Add(this.lstStorages);
			this.tabTCleaner.Location = new System.Drawing.Point(0, 0);
			this.tabTCleaner.Name = "tabTCleaner";
			this.tabTCleaner.Size = new System.Drawing.Size(240, 242);
			this.tabTCleaner.Text = "Treace Cleaner";
			// 
			// lblTraces
			// 
			this.lblTraces.ForeColor = System.Drawing.Color.Yellow;
			this.lblTraces.Location = new System.Drawing.Point(9, 2);
			this.lblTraces.Name = "lblTraces";
			this.lblTraces.Size = new System.Drawing.Size(215, 33);
			this.lblTraces.Text = "Action Description";
			this.lblTraces.Visible = false;
			// 
			// progbarTraceCleaner
			// 
			this.progbarTraceCleaner.Location = new System.Drawing.Point(9, 38);
			this.progbarTraceCleaner.Name = "progbarTraceCleaner";
			this.progbarTraceCleaner.Size = new System.Drawing.Size(215, 21);
			this.progbarTraceCleaner.Visible = false;
			// 
			// btnCleanTrace
			// 
			this.btnCleanTrace.Location = new System.Drawing.Point(29, 65);
			this.btnCleanTrace.Name = "btnCleanTrace";
			this.btnCleanTrace.Size = new System.Drawing.Size(171, 26);
			this.btnCleanTrace.TabIndex = 1;
			this.btnCleanTrace.Text = "Clean Traces";
			this.btnCleanTrace.Click += new System.EventHandler(this.btnCleanTrace_Click);
			// 
			// lstStorages
			// 
			this.lstStorages.CheckBoxes = true;
			this.lstStorages.Columns.Add(this.colStorage);
			this.lstStorages.Location = new System.Drawing.Point(12, 19);
			this.lstStorages.Name = "lstStorages";
			this.lstStorages.Size = new System.Drawing.Size(215, 97);
			this.lstStorages.TabIndex = 0;
			this.lstStorages.View = System.Windows.Forms.View.SmallIcon;
			// 
			// colStorage
			// 
			this.colStorage.Text = "Storage Name";
			this.colStorage.Width = 60;
			// 
			// imglstGreenRed
			// 
			this.imglstGreenRed.Images.Clear();
			this.imglstGreenRed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imglstGreenRed.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			// 
			// pnlTrace
			// 
			this.pnlTrace.BackColor = System.Drawing.Color.Navy;
			this.pnlTrace.Controls.Add(this.lblTraces);
			this.pnlTrace.Controls.Add(this.btnCleanTrace);
			this.pnlTrace.Controls.Add(this.progbarTraceCleaner);
			this.pnlTrace.Location = new System.Drawing.Point(3, 132);
			this.pnlTrace.Name = "pnlTrace";
			this.pnlTrace.Size = new System.Drawing.Size(234, 95);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.tabMain);
			this.Controls.Add(this.lblGeneral);
			this.Menu = this.mainMenu1;
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.Text = "Compact Cleaner";
			this.Resize += new System.EventHandler(this.Form1_Resize);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseUp);
			this.tabMain.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panelUsed.ResumeLayout(false);
			this.panelURLCache.ResumeLayout(false);
			this.panelHistory.ResumeLayout(false);
			this.panelCookies.ResumeLayout(false);
			this.panelTemp.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabTCleaner.ResumeLayout(false);
			this.pnlTrace.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

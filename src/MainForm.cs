/*
 * A Windows Forms window for logging check-ins. The operator types a call into an entry box, which
 * is matched against regulars loaded from a comma-separated text file, and each check-in becomes a
 * row in a list view whose background colour marks its status. After most changes to the
 * check-ins, the whole list is rewritten to a semicolon-separated log file. Regulars are held in
 * three index-aligned lists that are reloaded from disk after most changes, and new or updated
 * regulars are written back, sorted, by SortRegularsList. Window placement and options are kept in
 * the current user's registry and are saved only after MainForm_Shown has loaded them.
 * Double-clicking a row opens an editable detail record that is stored in a spreadsheet through
 * FastExcel.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Reflection;
using System.Text;
using FastExcel;

namespace NetControlPlus {
	public partial class MainForm : Form {
		/// <summary>
		/// Replaces the digit zero in calls when Convert to Slash Zero is checked, both while
		/// typing suggestions and when a new call is added.
		/// </summary>
		public static string SlashZero = "Ø";

		/// <summary>
		/// Regulars are read from this path, relative to the working directory until Load Regulars
		/// picks another file; SortRegularsList overwrites it.
		/// </summary>
		private string RegularsFile = "Regulars.txt";
		private string PreambleFile = "Preamble.txt";

		/// <summary>
		/// Parallel lists: index i of CallList, NameList and PermNotesList describe one regular, so
		/// every add or remove must touch all three at the same index.
		/// </summary>
		public List<String> CallList = new List<string>();
		public List<String> NameList = new List<string>();
		public List<String> PermNotesList = new List<string>();

		/// <summary>
		/// Program used to open the preamble and regulars files; the constructor replaces it with
		/// the first line of Editor.txt when that line names an existing file.
		/// </summary>
		public string EditorPath = @"C:\Windows\system32\Notepad.exe";

		/// <summary>
		/// Path of the check-in log that SaveLog rewrites in full.
		/// </summary>
		public string LogName = "";
		/// <summary>
		/// Row targeted by the last click; the popup menu handlers and the inline editor act on it,
		/// and they set it back to null when they finish.
		/// </summary>
		public ListViewItem ActiveItem;
		/// <summary>
		/// Column of ActiveItem being edited in the Temp box, or -1 when no edit is open.
		/// </summary>
		public int ActiveSubItem = -1;

		/// <summary>
		/// These mirror the Preferences menu check states so they can be stored in the registry;
		/// the check-in logic reads the menu items' Checked properties instead.
		/// </summary>
		private bool UseNames = true;
		private bool UseSlashZero = false;
		private bool AutoAdd = true;
		private bool UseMultipleCheckins = false;
		private Size PrefSize = new Size(820, 550);
		private Point PrefLocation = new Point(100, 100);
		private bool UseOnTop = false;
		/// <summary>
		/// Stays false until MainForm_Shown has read the registry; the resize and move handlers
		/// write nothing before that.
		/// </summary>
		private bool PreferencesLoaded = false;

		private string RootPath = "HKEY_CURRENT_USER\\SOFTWARE\\ZALMETRO\\NetControlPlus";

		// ------------------------------------------------------------------------------------------
		//

		public MainForm() {
			InitializeComponent();
			// Each start gets a fresh timestamped log name, so the previous session's log is kept
			// unless Load Log picks it again.
			LogName = CreateCurrentLogFileName();
			if (File.Exists("Editor.txt")) {
				string[] ss = File.ReadAllLines("Editor.txt");
				if (ss.Length > 0 && File.Exists(ss[0]))
					EditorPath = ss[0];
			}
		}

		//
		// ------------------------------------------------------------------------------------------

		private void MainForm_Load(object sender, EventArgs e) {
			// The first load reads the file as it is, SortRegularsList writes it back sorted
			// without the calls LoadRegulars skipped as repeats, and the second load fills the
			// lists and list box in that order. When the file is missing, the message shows once
			// and SortRegularsList creates it empty.
			LoadRegulars();
			SortRegularsList();
			LoadRegulars();
			Text = "Net Control Plus " + Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		/// <summary>
		/// When the key path does not exist yet, WritePreferences creates it with the current
		/// defaults instead of reading anything.
		/// </summary>
		private void LoadPreferences() {
			RegistryKey rk = Registry.CurrentUser;
			rk = rk.OpenSubKey("SOFTWARE");
			rk = rk.OpenSubKey("ZALMETRO");
			if (rk == null)
				WritePreferences();
			else {
				rk = rk.OpenSubKey("NetControlPlus", true);
				if (rk == null)
					WritePreferences();
				else {
					// The key is opened only to test that it exists; values are then read with
					// Registry.GetValue on the full path, which returns the given default when a
					// value is missing.
					rk.Close();
					string str = Registry.GetValue(RootPath, "LocationTop", 100).ToString();
					PrefLocation.Y = (str == null || str.Length == 0) ? 100 : Int32.Parse(str);
					str = Registry.GetValue(RootPath, "LocationLeft", 100).ToString();
					PrefLocation.X = (str == null || str.Length == 0) ? 100 : Int32.Parse(str);
					str = Registry.GetValue(RootPath, "SizeHeight", 550).ToString();
					PrefSize.Height = (str == null || str.Length == 0) ? 550 : Int32.Parse(str);
					str = Registry.GetValue(RootPath, "SizeWidth", 820).ToString();
					PrefSize.Width = (str == null || str.Length == 0) ? 820 : Int32.Parse(str);

					// Booleans are stored as the strings that bool.ToString produces, so only an
					// exact "True" turns an option on.
					UseNames = Registry.GetValue(RootPath, "UseNames", "True").ToString() == "True";
					UseSlashZero = Registry.GetValue(RootPath, "UseSlashZero", "False").ToString() == "True";
					UseMultipleCheckins = Registry.GetValue(RootPath, "UseMultipleCheckins", "False").ToString() == "True";
					UseOnTop = Registry.GetValue(RootPath, "UseOnTop", "False").ToString() == "True";
					AutoAdd = Registry.GetValue(RootPath, "AutoAdd", "True").ToString() == "True";
					// Check marks are set from the values just read, so the menu matches the
					// stored options.
					UseNamesMenu.Checked = UseNames;
					SlashZeroMenu.Checked = UseSlashZero;
					AutoAddMenu.Checked = AutoAdd;
					PreferencesMultipleMenu.Checked = UseMultipleCheckins;
					OnTopMenu.Checked = UseOnTop;
					TopMost = UseOnTop;

					// Setting Size and Location here raises the resize and move handlers; the
					// preferences are written back once MainForm_Shown has marked them loaded.
					this.Size = new Size(PrefSize.Width, PrefSize.Height);
					this.Location = new Point(PrefLocation.X, PrefLocation.Y);
				}
			}
		}

		/// <summary>
		/// Registry.SetValue creates the key path if needed; options are written as strings, and
		/// position and size as integers.
		/// </summary>
		private void WritePreferences() {
			Registry.SetValue(RootPath, "Version", Assembly.GetExecutingAssembly().GetName().Version.ToString());
			Registry.SetValue(RootPath, "UseNames", UseNames.ToString());
			Registry.SetValue(RootPath, "UseSlashZero", UseSlashZero.ToString());
			Registry.SetValue(RootPath, "UseMultipleCheckins", UseMultipleCheckins.ToString());
			Registry.SetValue(RootPath, "UseOnTop", UseOnTop.ToString());
			Registry.SetValue(RootPath, "AutoAdd", AutoAdd.ToString());
			Registry.SetValue(RootPath, "LocationTop", PrefLocation.Y);
			Registry.SetValue(RootPath, "LocationLeft", PrefLocation.X);
			Registry.SetValue(RootPath, "SizeHeight", PrefSize.Height);
			Registry.SetValue(RootPath, "SizeWidth", PrefSize.Width);
		}

		/// <summary>
		/// The sortable "s" pattern gives yyyy-MM-ddTHH:mm:ss; removing dashes and colons leaves a
		/// name of the form LogyyyyMMddTHHmmss.txt, which has no colon, a character Windows forbids
		/// in file names.
		/// </summary>
		private string CreateCurrentLogFileName() {
			DateTime dt = DateTime.Now;
			string filename = "Log" + dt.ToString("s");
			filename = (filename + ".txt").Replace("-", "").Replace(":", "");
			return filename;
		}

		//
		// ------------------------------------------------------------------------------------------
		// Read regulars into call, name and permanent notes.
		//

		private void LoadRegulars() {
			// Clearing first makes this a full reload, which callers use to reset the lists after
			// changing them.
			RegularsList.Items.Clear();
			CallList.Clear();
			NameList.Clear();
			PermNotesList.Clear();

			if (File.Exists(RegularsFile)) {
				string[] lines = File.ReadAllLines(RegularsFile, System.Text.Encoding.Default);
				foreach (string str in lines) {
					string c;
					string n = "";
					string p = "";
					// Fields are split at the first two commas: "K1ABC, Bob, Net manager" gives
					// K1ABC, Bob and Net manager. A line with no comma is a call alone, and any
					// further commas stay in the notes.
					int ndx = str.IndexOf(',');
					if (ndx < 0)
						c = str.Trim();
					else {
						c = str.Substring(0, ndx).Trim();
						int ndx2 = str.IndexOf(',', ndx + 1);
						if (ndx2 < 0)
							n = str.Substring(ndx + 1).Trim();
						else {
							n = str.Substring(ndx + 1, ndx2 - ndx - 1).Trim();
							p = str.Substring(ndx2 + 1).Trim();
						}
					}

					// A call is skipped when its upper-cased form equals a call already stored in
					// this pass, so the first occurrence in the file wins; blank lines give an
					// empty call and are skipped as well.
					ndx = 0;
					while (ndx < CallList.Count) {
						if (c.ToUpper().Equals(CallList[ndx]))
							c = "";
						ndx++;
					}
					if (c.Length > 0) {
						CallList.Add(c);
						NameList.Add(n);
						PermNotesList.Add(p);
						RegularsList.Items.Add(c + " - " + n);
					}
				}
			} else
				MessageBox.Show("File not found: " + RegularsFile);
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void FileLoadRegulars_Click(object sender, EventArgs e) {
			OpenFileDialog dlg = new OpenFileDialog() {
				InitialDirectory = ".\\",
				Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
				FilterIndex = 1,
				RestoreDirectory = true,
				FileName = RegularsFile
			};

			// Cancelling keeps the current file and lists unchanged.
			if (dlg.ShowDialog() == DialogResult.OK)
				RegularsFile = dlg.FileName;
			else
				return;

			LoadRegulars();
			CallEntry.Focus();
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void FileLoadLog_Click(object sender, EventArgs e) {
			int ndx;

			OpenFileDialog dlg = new OpenFileDialog() {
				InitialDirectory = ".\\",
				Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
				FilterIndex = 1,
				RestoreDirectory = true,
				FileName = LogName
			};

			if (dlg.ShowDialog() == DialogResult.OK)
				LogName = dlg.FileName;
			else
				return;

			while (CheckinsList.Items.Count > 0)
				CheckinsList.Items.RemoveAt(0);

			// The first line holds the save timestamp and is skipped. Each later line is a status
			// character followed by four semicolon-separated fields: "*K1ABC;Bob;Net manager;late"
			// gives K1ABC, Bob, Net manager and late on the normal background, while "!" or any
			// other first character makes the row LightSalmon. The last field takes everything
			// after the third semicolon.
			string[] lines = File.ReadAllLines(LogName);
			for (int ii = 1; ii < lines.Length; ii++) {
				Color bkColor = Color.LightSalmon;
				if (lines[ii].Substring(0, 1) == "*")
					bkColor = SystemColors.Window;
				string txt = lines[ii].Substring(1);
				ndx = txt.IndexOf(";");
				string nameAndNotes = txt.Substring(ndx + 1);
				string c1 = txt.Substring(0, ndx);
				ndx = nameAndNotes.IndexOf(";");
				string notes = nameAndNotes.Substring(ndx + 1);
				string c2 = nameAndNotes.Substring(0, ndx);
				ndx = notes.IndexOf(";");
				string c4 = notes.Substring(ndx + 1);
				string c3 = notes.Substring(0, ndx);
				CheckinsList.Items.Add(new ListViewItem(new string[] { c1, c2, c3, c4 }));
				CheckinsList.Items[CheckinsList.Items.Count - 1].BackColor = bkColor;
				SetCheckinCount();
			}
			CallEntry.Focus();
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void FileLoadPreamble_Click(object sender, EventArgs e) {
			OpenFileDialog dlg = new OpenFileDialog() {
				InitialDirectory = ".\\",
				Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
				FilterIndex = 1,
				RestoreDirectory = true,
				FileName = PreambleFile
			};
			if (dlg.ShowDialog() == DialogResult.OK)
				PreambleFile = dlg.FileName;
			else
				return;

			// Reuses the Preamble menu handler to open the newly chosen file in the editor.
			PreambleMenu_Click(null, null);
			CallEntry.Focus();
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void SetCheckinCount() {
			// Distinct calls count as check-ins and the remaining rows as rechecks: five rows in
			// which one call appears three times give a count of 3 and 2 rechecks. In/Out and
			// EchoLink are counted from the Yellow and LightGreen row colours that the popup menu
			// sets.
			int total = CheckinsList.Items.Count;
			int inOut = 0;
			int echolink = 0;
			List<string> checkins = new List<string>();
			for (int ndx = 0; ndx < CheckinsList.Items.Count; ndx++) {
				if (!checkins.Contains(CheckinsList.Items[ndx].Text))
					checkins.Add(CheckinsList.Items[ndx].Text);
			}
			int count = checkins.Count;

			for (int ndx = 0; ndx < CheckinsList.Items.Count; ndx++) {
				if (CheckinsList.Items[ndx].BackColor == Color.Yellow)
					inOut++;
				if (CheckinsList.Items[ndx].BackColor == Color.LightGreen)
					echolink++;
			}

			CheckinCount.Text = "Checkin Count: " + count.ToString()
					+ "    Rechecks: " + (total - count).ToString()
					+ "    In/Out: " + inOut.ToString()
					+ "    EchoLink: " + echolink.ToString();
		}

		/// <summary>
		/// Writes a timestamp line, then one line per row: "!" for LightSalmon rows and "*" for
		/// every other colour, so Yellow and LightGreen rows reload with the normal background.
		/// Only UnauthorizedAccessException is caught.
		/// </summary>
		private void SaveLog() {
			try {
				StreamWriter sw = File.CreateText(LogName);
				sw.WriteLine(DateTime.Now.ToString());
				for (int ndx = 0; ndx < CheckinsList.Items.Count; ndx++) {
					ListViewItem li = CheckinsList.Items[ndx];
					string status = "*";
					if (li.BackColor == Color.LightSalmon)
						status = "!";
					sw.WriteLine(status + li.SubItems[0].Text + ";" + li.SubItems[1].Text
							+ ";" + li.SubItems[2].Text + ";" + li.SubItems[3].Text);
				}
				sw.Close();
			} catch (UnauthorizedAccessException) {
				MessageBox.Show("Log not saved: " + LogName);
			}
		}

		/// <summary>
		/// Starts the external editor on the preamble without waiting for it to close.
		/// </summary>
		private void PreambleMenu_Click(object sender, EventArgs e) {
			if (File.Exists(PreambleFile)) {
				ProcessStartInfo startInfo = new ProcessStartInfo() {
					FileName = EditorPath,
					WorkingDirectory = Environment.CurrentDirectory,
					Arguments = "\"" + PreambleFile + "\""
				};
				Process.Start(startInfo);
				CallEntry.Focus();
			} else
				MessageBox.Show("File not found: " + PreambleFile);
		}

		private void FileEditRegulars_Click(object sender, EventArgs e) {
			ProcessStartInfo startInfo = new ProcessStartInfo() {
				FileName = EditorPath,
				WorkingDirectory = Environment.CurrentDirectory,
				Arguments = "\"" + RegularsFile + "\""
			};
			Process.Start(startInfo);
			CallEntry.Focus();
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void MainForm_MouseClick(object sender, MouseEventArgs e) {
			CallEntry.Focus();
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void RegularsList_MouseClick(object sender, MouseEventArgs e) {
			if (RegularsList.SelectedIndex < 0)
				return;

			// The selected text has the "CALL - Name" form built by LoadRegulars and
			// UpdateSuggestions, so the call is the part before " - ".
			string str = RegularsList.SelectedItem.ToString();
			int ndx = str.IndexOf(" - ");
			if (ndx >= 0)
				str = str.Substring(0, ndx);

			ndx = -1;
			// A call that is already checked in is ignored unless Multiple Checkins is on.
			if (TestCall(str))
				return;

			// When several entries match, the last one found is used.
			for (int ii=0; ii < CallList.Count; ii++) {
				if (str.Equals(CallList[ii]))
					ndx = ii;
			}

			if (ndx >= 0)
				AddCheckin(ndx);
			CallEntry.Focus();
		}

		/// <summary>
		/// Returns true when the call already has a row and Multiple Checkins is off; the
		/// comparison with the first column is exact and case-sensitive.
		/// </summary>
		private bool TestCall(string str) {
			if (PreferencesMultipleMenu.Checked)
				return false;
			for (int ii = 0; ii < CheckinsList.Items.Count; ii++) {
				if (str == CheckinsList.Items[ii].Text)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Adds a regular by index, with its stored name and permanent notes, empty temporary
		/// notes, and the LightSalmon colour that marks a new check-in.
		/// </summary>
		private void AddCheckin(int ndx) {
			if (TestCall(CallList[ndx]))
				return;

			CheckinsList.Items.Add(new ListViewItem(new string[] { CallList[ndx]
					, NameList[ndx]
					, PermNotesList[ndx], "" }));
			CheckinsList.Items[CheckinsList.Items.Count - 1].BackColor = Color.LightSalmon;

			// Clearing the entry raises TextChanged, which reloads the full suggestion list if the
			// box held text; the explicit reload below covers the case where it was already empty.
			CallEntry.Text = "";
			SetCheckinCount();
			SaveLog();
			
			RegularsList.Items.Clear();
			CallList.Clear();
			NameList.Clear();
			PermNotesList.Clear();
			LoadRegulars();
		}

		/// <summary>
		/// Text before the first space is the call, upper-cased, and the rest is the name: "k1abc
		/// Bob Smith" gives K1ABC and Bob Smith. Text with no space is used as the call unchanged,
		/// without upper-casing.
		/// </summary>
		private void AddCheckin(string txt) {
			int ndx = txt.IndexOf(" ");
			string str,nm;
			if (ndx >= 0) {
				str = txt.Substring(0, ndx).ToUpper();
				nm = txt.Substring(ndx + 1);
			} else {
				str = txt;
				nm = "";
			}

			// With slash zero on, "W0XYZ" becomes "WØXYZ" before the duplicate test, so it is
			// compared with rows stored in that same form.
			if (SlashZeroMenu.Checked)
				str = str.Replace("0", SlashZero);

			if (TestCall(str))
				return;

			CheckinsList.Items.Add(new ListViewItem(new string[] { str, nm, "", "" }));
			CheckinsList.Items[CheckinsList.Items.Count - 1].BackColor = Color.LightSalmon;

			CallEntry.Text = "";
			SetCheckinCount();
			SaveLog();
			// AddRegularEntry appends the call and rewrites the regulars file; LoadRegulars then
			// rebuilds the lists and the list box from that file.
			if (AutoAddMenu.Checked)
				AddRegularEntry(str, nm);

			LoadRegulars();
		}

		/// <summary>
		/// Each regular becomes a SplitCall and the list is sorted by SplitCall's ordering. The
		/// bytes from MakeEntry, given the slash-zero setting, are written to a newly created file
		/// that replaces the old one. The in-memory lists keep their old order until LoadRegulars
		/// reads the file again.
		/// </summary>
		private void SortRegularsList() {
			List<SplitCall> sorted = new List<SplitCall>();
			for (int ii = 0; ii < CallList.Count; ii++) {
				sorted.Add(new SplitCall(CallList[ii], NameList[ii], PermNotesList[ii]));
			}
			// Must include "using System.Collections.Generic;"
			sorted.Sort();

			FileStream fs = File.Create(RegularsFile);
			foreach (SplitCall item in sorted) {
				byte[] temp = item.MakeEntry(SlashZeroMenu.Checked);
				fs.Write(temp, 0, temp.Length);
			}
			fs.Close();
		}

		/// <summary>
		/// Adds the call only when no exact match exists, with empty permanent notes, and saves the
		/// file at once.
		/// </summary>
		private void AddRegularEntry(string call, string name) {
			if (CallList.Contains(call))
				return;
			CallList.Add(call);
			NameList.Add(name);
			PermNotesList.Add("");
			SortRegularsList();
		}

		/// <summary>
		/// Like the two-argument form, but it also keeps permanent notes; the popup menu uses it.
		/// </summary>
		private void AddRegularEntry(string call, string name, string perm) {
			if (CallList.Contains(call))
				return;
			CallList.Add(call);
			NameList.Add(name);
			PermNotesList.Add(perm);
			SortRegularsList();
		}

		/// <summary>
		/// Replaces the entry whose call matches exactly, or adds one if none matches; removing the
		/// same index from all three lists keeps them aligned.
		/// </summary>
		private void UpdateRegularEntry(string call, string name, string perm) {
			int ndx = CallList.FindIndex(item => item == call);
			if (ndx != -1) {
				CallList.RemoveAt(ndx);
				NameList.RemoveAt(ndx);
				PermNotesList.RemoveAt(ndx);				
			}
			CallList.Add(call);
			NameList.Add(name);
			PermNotesList.Add(perm);
			SortRegularsList();
		}

		private void CallEntry_TextChanged(object sender, EventArgs e) {
			string txt = CallEntry.Text;
			if (SlashZeroMenu.Checked)
				txt = txt.Replace("0", SlashZero);
			UpdateSuggestions(txt);
		}

		/// <summary>
		/// On Enter: with several suggestions, only "call name" text is added; with exactly one
		/// suggestion, a bare call selects that regular; with none, the typed text is added as a
		/// new call.
		/// </summary>
		private void CallEntry_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Enter) {
				if (RegularsList.Items.Count > 1) {
					if (CallEntry.Text.Contains(" "))
						AddCheckin(CallEntry.Text);
				} else if (RegularsList.Items.Count == 1) {
					if (CallEntry.Text.Contains(" ")) {
						AddCheckin(CallEntry.Text);
					} else {
						for (int ii = 0; ii < NameList.Count; ii++) {
							// A suggestion reads "K1ABC - Bob", so the text before its first space
							// is the call to look up.
							string str = RegularsList.Items[0].ToString();
							int ndx = str.IndexOf(" ");
							if (ndx > 0)
								str = str.Substring(0, ndx);
							if (str == CallList[ii]) {
								AddCheckin(ii);
								return;
							}
						}
					}
					CallEntry.Focus();
				} else
					AddCheckin(CallEntry.Text);
			}
		}

		/// <summary>
		/// Filters only the suggestion box, not the lists. The trimmed, upper-cased text up to the
		/// first space is matched as a substring of each call, and of the upper-cased name when Use
		/// Names is checked, so "1AB" lists K1ABC. Empty text reloads everything instead.
		/// </summary>
		private void UpdateSuggestions(string call) {
			RegularsList.Items.Clear();
			string str = call.Trim().ToUpper();
			if (str.Length == 0) {
				CallList.Clear();
				NameList.Clear();
				PermNotesList.Clear();
				LoadRegulars();
				return;
			}
			int ndx = str.IndexOf(' ');
			if (ndx > 0)
				str = str.Substring(0, ndx);

			for (int ii = 0; ii < CallList.Count; ii++) {
				// An entry whose call and name are both shorter than the search text cannot
				// contain it and is skipped.
				if (CallList[ii].Length >= str.Length || NameList[ii].Length >= str.Length) {
					if (CallList[ii].IndexOf(str) >= 0)
						RegularsList.Items.Add(CallList[ii] + " - " + NameList[ii]);
					else if (UseNamesMenu.Checked && NameList[ii].ToUpper().IndexOf(str) >= 0)
						RegularsList.Items.Add(CallList[ii] + " - " + NameList[ii]);
				}
			}
		}

		//
		// ------------------------------------------------------------------------------------------
		// Select, shift and right-click codes
		//

		private void CheckinsList_MouseClick(object sender, MouseEventArgs e) {
			if (((ListView)sender).Items.Count > 0) {
				ListView list = (ListView)sender;
				// The focused item is taken as the clicked row; after a right-click ActiveItem
				// stays set so the popup menu handlers can use it.
				ActiveItem = list.Items[list.FocusedItem.Index];
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
					// present choices menu
					PopupMenu.Show(e.X + Left + CheckinsList.Left, e.Y + Top + CheckinsList.Top);
				else {
					// A click on the name or on either notes cell opens the inline editor and
					// returns before SaveLog, which Temp_Leave runs when the edit ends. A click
					// elsewhere in the row toggles it between LightSalmon and the normal
					// background.
					if (ActiveItem.SubItems[3].Bounds.Contains(e.Location)) {
						ActiveSubItem = 3;
						SetupEdit();
						return;
					}
					if (ActiveItem.SubItems[1].Bounds.Contains(e.Location)) {
						ActiveSubItem = 1;
						SetupEdit();
						return;
					}
					if (ActiveItem.SubItems[2].Bounds.Contains(e.Location)) {
						ActiveSubItem = 2;
						SetupEdit();
						return;
					}
					if (ActiveItem.BackColor == Color.LightSalmon)
						ActiveItem.BackColor = SystemColors.Window;
					else
						ActiveItem.BackColor = Color.LightSalmon;
					ActiveItem.Selected = false;
					ActiveItem = null;
					SetCheckinCount();
					CallEntry.Focus();
				}
				SaveLog();
			}
			CallEntry.Focus();
		}

		/// <summary>
		/// Subitem bounds are relative to the list, so the list's own offset is added to place the
		/// Temp box over the cell in form coordinates.
		/// </summary>
		private void SetupEdit() {
			Rectangle bounds = ActiveItem.SubItems[ActiveSubItem].Bounds;
			Temp.Bounds = bounds;
			Temp.Left = bounds.Left + CheckinsList.Left;
			Temp.Top = bounds.Top + CheckinsList.Top;
			Temp.Text = ActiveItem.SubItems[ActiveSubItem].Text;
			Temp.BringToFront();
			Temp.Visible = true;
			Temp.Focus();
		}

		private void PopupMenu_Opening(object sender, CancelEventArgs e) {
			// The menu text records whether the call is already a regular, and
			// AddRegularMenu_Click branches on that same literal, so the two strings must stay
			// identical.
			if (CallList.Contains(ActiveItem.SubItems[0].Text))
				AddRegularMenu.Text = "Update in Regulars";
			else
				AddRegularMenu.Text = "Add to Regulars";
		}

		private void InOutMenu_Click(object sender, EventArgs e) {
			ActiveItem.BackColor = Color.Yellow;
			SetCheckinCount();
			SaveLog();
			ActiveItem = null;
			CallEntry.Focus();
		}

		private void DeleteEntryMenu_Click(object sender, EventArgs e) {
			CheckinsList.Items.Remove(ActiveItem);
			SetCheckinCount();
			SaveLog();
			ActiveItem = null;
			CallEntry.Focus();
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void CheckinsList_MouseUp(object sender, MouseEventArgs e) {
			// Focus is left alone while the inline editor is open, because ActiveItem is still set
			// then.
			if (ActiveItem == null)
				CallEntry.Focus();
		}

		private void CheckinsList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			DataLogForm TableView = new DataLogForm();
			Worksheet WS = new Worksheet();

			// Finds the list view named DataView inside DataLogForm; its columns and single row
			// carry the record being edited.
			ListView DataView = (ListView)TableView.Controls.Find("DataView", true)[0];
			FastExcel.FastExcel FE;
			string[] itemValues;

			FileInfo NCPfile = new FileInfo("NetControlPlus.xlsx");
			FileInfo Ftemplate = new FileInfo("template.xlsx");

			// Both spreadsheets must exist in the working directory or the double-click does
			// nothing.
			if (!NCPfile.Exists || !Ftemplate.Exists) 
				return;

			if (((ListView)sender).Items.Count == 0) { return; }

			ListView list = (ListView)sender;
			ListViewItem item = list.Items[list.FocusedItem.Index];
			string callsign = item.Text;

			FE = new FastExcel.FastExcel(NCPfile, true);
			IEnumerable<FastExcel.Row> rws = FE.Read(1).Rows;

			List<FastExcel.Row> newrws = new List<FastExcel.Row>();

			// The first row of sheet 1 is the header: its cell values become DataView's columns,
			// and the column count sets how many fields a record has.
			Row temp = rws.ElementAt(0);

			//remove null rows
			for (int i = 0; i < rws.Count(); i++) {
				// Rows without cells are dropped; the header row has cells, so it stays in newrws
				// and is written back when the sheet is rebuilt.
				if (rws.ElementAt(i).Cells != null) { newrws.Add(rws.ElementAt(i)); }
			}

			//Create columns based on db
			for (int x = 0; x < temp.Cells.Count(); x++) {

				string headerValue = (string)temp.Cells.ElementAt(x).Value;

				DataView.Columns.Add(headerValue);
			}

			itemValues = new string[DataView.Columns.Count];
			// The displayed record starts as the callsign followed by empty fields, which are
			// filled from the first row whose first cell equals the callsign.
			itemValues[0] = callsign;

			for (int b = 1; b < itemValues.Length; b++)
				itemValues[b] = "";


			for (int i = 0; i < newrws.Count(); i++) {

				temp = newrws.ElementAt(i);

				if (temp.Cells.ElementAt(0) != null && callsign == temp.Cells.ElementAt(0).Value.ToString())
				{

					for (int r = 1; r < itemValues.Length; r++) { 
						if (temp.Cells.ElementAt(r) != null) {
							itemValues[r] = ((string)temp.Cells.ElementAt(r).Value);
						} else
							itemValues[r] = "";
					}
					break;
				}
			}

			DataView.Items.Add(new ListViewItem(itemValues));

			if (TableView.ShowDialog() == DialogResult.OK) {

				// On OK the edited values are read back from DataView's single row.
				for (int i = 0; i < itemValues.Length; i++)
					itemValues[i] = DataView.Items[0].SubItems[i].Text;

				bool createnew = true;

				// Every kept row is copied into the new worksheet, with the row for this callsign
				// replaced by the edited values; if no row matched, the record is appended at the
				// end.
				for (int i = 0; i < newrws.Count(); i++) { 
					var newstring = new string[itemValues.Length];
					temp = newrws.ElementAt(i);

					if (temp.Cells.ElementAt(0) != null && callsign == temp.Cells.ElementAt(0).Value.ToString()) {
						createnew = false;

						for (int x = 0; x < itemValues.Length; x++) {
							newstring[x] = itemValues[x];
						}

					} else {
						for (int x = 0; x < itemValues.Length; x++) {

							if (temp.Cells.ElementAt(x) != null) {
								newstring[x] = temp.Cells.ElementAt(x).Value.ToString();
							} else
								newstring[x] = "";
						}
					}
					WS.AddRow(newstring);
				}

				if (createnew) {
					var newstring = new string[itemValues.Length];
					for (int i = 0; i < itemValues.Length; i++) {
						newstring[i] = itemValues[i];
					}
					WS.AddRow(newstring);
				}

				// The workbook is rebuilt by deleting the file, creating it again from the
				// template with the new worksheet, and then opening it for an update with the same
				// worksheet.
				FE.Dispose();

				//delete NetControlPlus.xlsx with an empty one
				NCPfile.Delete(); //this might have async issues with MS Excel
				NCPfile.Refresh();

				FE = new FastExcel.FastExcel(Ftemplate, NCPfile);
				FE.Write(WS, "Sheet1");
				FE.Dispose();
				NCPfile.Refresh(); //workaround for NCPfile showing False after use

				FE = new FastExcel.FastExcel(NCPfile, false);
				FE.Update(WS, "Sheet1");

			} 

			// Disposes whichever FastExcel instance is open: the reader if the dialog was
			// cancelled, the updater otherwise.
			FE.Dispose();

			// A double-click also toggles the row colour and saves the log, as a plain click does.
			if (item.BackColor == Color.LightSalmon)
				item.BackColor = SystemColors.Window;
			else
				item.BackColor = Color.LightSalmon;
			SaveLog();
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void Temp_KeyUp(object sender, KeyEventArgs e) {
			// Moving focus to CallEntry makes Temp lose focus, which raises Leave and commits the
			// edit.
			if (e.KeyCode == Keys.Enter) {
				ActiveItem.Selected = false;
				ActiveItem.Focused = false;
				CallEntry.Focus();
			}
		}

		private void Temp_Leave(object sender, EventArgs e) {
			// Writes the edited text into the cell, hides the editor, clears the edit state and
			// saves the log.
			ActiveItem.SubItems[ActiveSubItem].Text = Temp.Text;
			Temp.Text = "";
			Temp.Visible = false;
			ActiveItem = null;
			ActiveSubItem = -1;
			SaveLog();
		}

		//
		// ------------------------------------------------------------------------------------------
		//

		private void MainForm_ClientSizeChanged(object sender, EventArgs e) {
			SuspendLayout();
			// The regulars list is pinned 20 pixels from the right edge, and the check-in list
			// fills the rest with 20-pixel margins on the left, the right and between the two.
			// With client width 803 and list width 151, RegularsList.Left is 632 and
			// CheckinsList.Width is 592.
			RegularsList.Left = this.ClientRectangle.Right - RegularsList.Width - 20;
			CheckinsList.Left = this.ClientRectangle.Left + 20;
			CheckinsList.Width = this.ClientRectangle.Width - 60 - RegularsList.Width;
			RegularsLabel.Left = RegularsList.Left;
			CallEntry.Left = RegularsList.Left;

			RegularsList.Height = ClientSize.Height - 20 - RegularsList.Top;
			CheckinsList.Height = ClientSize.Height - 20 - CheckinsList.Top;
			// The two notes columns share the width left after Call and Name: (592 - 100 - 100) /
			// 2 - 1 gives 195, and the temporary notes column gets 194.
			CheckinsList.Columns[2].Width = (CheckinsList.Width - CheckinsList.Columns[0].Width - CheckinsList.Columns[1].Width) / 2 - 1;
			CheckinsList.Columns[3].Width = CheckinsList.Columns[2].Width - 1;

			// Keeps an open inline editor over the cell it edits.
			if (ActiveItem != null && ActiveSubItem >= 0) {
				Rectangle bounds = ActiveItem.SubItems[ActiveSubItem].Bounds;
				Temp.Bounds = bounds;
				Temp.Left = bounds.Left + CheckinsList.Left;
				Temp.Top = bounds.Top + CheckinsList.Top;
			}
			ResumeLayout(true);

			// Stores the outer form size, which LoadPreferences later applies to Size.
			PrefSize = Size;
			// Preferences are written only once the form is visible and they are loaded, so layout
			// during startup does not overwrite stored values.
			if (Visible && PreferencesLoaded)
				WritePreferences();
		}

		private void MainForm_LocationChanged(object sender, EventArgs e) {
			// Mono moves the form while it is already visible, before Shown has loaded the stored
			// preferences, which this move would otherwise overwrite with the defaults.
			if (!Visible || !PreferencesLoaded)
				return;
			PrefLocation = Location;
			WritePreferences();
		}

		private void MainForm_Shown(object sender, EventArgs e) {
			// The flag is set before Location and Size are applied, so the move and resize
			// handlers save the values just read; the direct layout call then fits the controls to
			// the restored window.
			LoadPreferences();
			PreferencesLoaded = true;
			Location = PrefLocation;
			Size = PrefSize;
			MainForm_ClientSizeChanged(null, null);
		}

		private void OnTopMenu_Click(object sender, EventArgs e) {
			// Each preference handler copies its menu's new check state into the matching field
			// and saves all preferences; only OnTop changes the window right away.
			UseOnTop = OnTopMenu.Checked;
			TopMost = UseOnTop;
			WritePreferences();
		}

		private void SlashZeroMenu_Click(object sender, EventArgs e) {
			UseSlashZero = SlashZeroMenu.Checked;
			WritePreferences();
		}

		private void PreferencesMultipleMenu_Click(object sender, EventArgs e) {
			UseMultipleCheckins = PreferencesMultipleMenu.Checked;
			WritePreferences();
		}

		private void UseNamesMenu_Click(object sender, EventArgs e) {
			UseNames = UseNamesMenu.Checked;
			WritePreferences();
		}

		private void AutoAddMenu_Click(object sender, EventArgs e) {
			AutoAdd = AutoAddMenu.Checked;
			WritePreferences();
		}

		private void AddRegularMenu_Click(object sender, EventArgs e) {
			if (AddRegularMenu.Text == "Add to Regulars")
				AddRegularEntry(ActiveItem.SubItems[0].Text, ActiveItem.SubItems[1].Text, ActiveItem.SubItems[2].Text);
			else
				UpdateRegularEntry(ActiveItem.SubItems[0].Text, ActiveItem.SubItems[1].Text, ActiveItem.SubItems[2].Text);

			// The regulars file has just been rewritten, so LoadRegulars refreshes the lists and
			// suggestion box from it.
			LoadRegulars();
		}

		private void EchoLinkMenu_Click(object sender, EventArgs e) {
			// Green marks an EchoLink check-in, which SetCheckinCount counts separately.
			ActiveItem.BackColor = Color.LightGreen;
			SetCheckinCount();
			SaveLog();
			ActiveItem = null;
			CallEntry.Focus();
		}

	}
}

/*
 * Drives MainForm end to end through Net, each test in a fresh working directory with its own
 * Regulars.txt and cleared preferences. Check-ins are typed and confirmed with Enter, rows are
 * clicked or right-clicked, and menu items are performed by field name. Results are read from the
 * check-ins list, the regulars box, the log, Regulars.txt and the workbook. A modal dialog is
 * answered by a timer that Net.Answer starts before the action that opens it.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace NetControlPlus.Tests {
	public class JobTests {
		[Fact]
		public void StartListsTheRegularsSorted() {
			using (Net n = new Net("VE3AAA,Al", "K7XYZ,Kim", "W1ABC,Bob")) {
				Assert.Equal("Net Control Plus " + typeof(MainForm).Assembly.GetName().Version, n.Form.Text);
				// The list shows CALL - Name in SplitCall order, not file order, so W1ABC leads
				// though it was written last.
				Assert.Equal(new[] { "W1ABC - Bob", "K7XYZ - Kim", "VE3AAA - Al" }, n.RegularsShown);
				// The file is rewritten in that order, with a trailing comma for the empty notes.
				Assert.Equal(new[] { "W1ABC,Bob,", "K7XYZ,Kim,", "VE3AAA,Al," }, File.ReadAllLines("Regulars.txt"));
			}
		}

		[Fact]
		public void TypedCheckinIsListedLoggedAndAddedToRegulars() {
			using (Net n = new Net("K7XYZ,Kim")) {
				// The call is upper-cased, the rest becomes the name, and both note columns start
				// empty.
				n.Type("w1abc Bob");
				Assert.Equal(new[] { "W1ABC", "Bob", "", "" }, n.Row(0));
				// A new unmarked check-in is LightSalmon, and its log line starts with !.
				Assert.Equal(Color.LightSalmon, n.Checkins.Items[0].BackColor);
				Assert.Contains("!W1ABC;Bob;;", n.Log);
				Assert.Equal(new[] { "W1ABC,Bob,", "K7XYZ,Kim," }, File.ReadAllLines("Regulars.txt"));

				// With Multiple off the repeat is refused; after the toggle the same call is
				// listed twice.
				n.Type("w1abc Bob");
				Assert.Single(n.Checkins.Items);
				n.Menu("PreferencesMultipleMenu");
				n.Type("w1abc Bob");
				Assert.Equal(2, n.Checkins.Items.Count);

				// Needs the Latin-1 locale for Regulars.txt to read back the byte written for Ø.
				n.Menu("SlashZeroMenu");
				n.Type("w0abc Ann");
				Assert.Equal("WØABC", n.Row(2)[0]);
				Assert.Contains("!WØABC;Ann;;", n.Log);
				Assert.Contains("WØABC - Ann", n.RegularsShown);
			}
		}

		[Fact]
		public void TypingNarrowsTheSuggestions() {
			using (Net n = new Net("W1ABC,Bob", "K7XYZ,Kim", "VE3AAA,Al")) {
				TextBox entry = n.Field<TextBox>("CallEntry");
				// Matching ignores case and looks inside the call, so 7x finds only K7XYZ.
				entry.Text = "7x";
				Assert.Equal(new[] { "K7XYZ - Kim" }, n.RegularsShown);
				// Names match too, until UseNamesMenu is toggled below.
				entry.Text = "bo";
				Assert.Equal(new[] { "W1ABC - Bob" }, n.RegularsShown);
				entry.Text = "";
				Assert.Equal(3, n.RegularsShown.Length);
				n.Menu("UseNamesMenu");
				entry.Text = "bo";
				Assert.Empty(n.RegularsShown);
			}
		}

		[Fact]
		public void RegularIsCheckedInByClickOrByEnterOnTheOneSuggestion() {
			using (Net n = new Net("W1ABC,Bob,net manager", "K7XYZ,Kim")) {
				ListBox regulars = n.Field<ListBox>("RegularsList");
				// Index 1 is K7XYZ because W1ABC sorts first.
				regulars.SelectedIndex = 1;
				Net.Raise(regulars, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 25, 0));
				Assert.Equal(new[] { "K7XYZ", "Kim", "", "" }, n.Row(0));
				// w1a leaves W1ABC as the one suggestion, so Enter checks it in with its stored
				// notes.
				n.Type("w1a");
				Assert.Equal(new[] { "W1ABC", "Bob", "net manager", "" }, n.Row(1));
			}
		}

		[Fact]
		public void MarksColourTheRowsAndTheLabelCountsThem() {
			using (Net n = new Net()) {
				n.Type("w1abc Bob");
				n.Type("k7xyz Kim");
				n.Type("n2aa Al");
				// Clicking the call cell marks the row and logs it with *; a second click undoes
				// it.
				n.Click(0, 0);
				Assert.Equal(SystemColors.Window, n.Checkins.Items[0].BackColor);
				Assert.Contains("*W1ABC;Bob;;", n.Log);
				n.Click(0, 0);
				Assert.Equal(Color.LightSalmon, n.Checkins.Items[0].BackColor);
				n.Popup(1, "InOutMenu");
				Assert.Equal(Color.Yellow, n.Checkins.Items[1].BackColor);
				n.Popup(2, "EchoLinkMenu");
				Assert.Equal(Color.LightGreen, n.Checkins.Items[2].BackColor);
				n.Menu("PreferencesMultipleMenu");
				n.Type("w1abc Bob");
				Label count = n.Field<Label>("CheckinCount");
				// Four rows hold three distinct calls, so the count is 3 and the second W1ABC is
				// one recheck.
				Assert.Equal("Checkin Count: 3    Rechecks: 1    In/Out: 1    EchoLink: 1", count.Text);
				n.Popup(2, "DeleteEntryMenu");
				Assert.Equal(new[] { "W1ABC", "K7XYZ", "W1ABC" }, n.Checkins.Items.Cast<ListViewItem>().Select(i => i.Text));
				// Deleting N2AA leaves W1ABC, K7XYZ, W1ABC: two calls, one recheck, no EchoLink.
				Assert.Equal("Checkin Count: 2    Rechecks: 1    In/Out: 1    EchoLink: 0", count.Text);
			}
		}

		[Fact]
		public void ClickedNoteCellIsEditedInPlace() {
			using (Net n = new Net()) {
				n.Type("w1abc Bob");
				TextBox temp = n.Field<TextBox>("Temp");
				foreach (int column in new[] { 1, 2, 3 }) {
					// Each note click shows the Temp box; Enter writes its text to the cell and
					// hides it, and DoEvents runs pending messages before the check.
					n.Click(0, column);
					Assert.True(temp.Visible);
					temp.Text = "note " + column;
					Net.Raise(temp, "OnKeyUp", new KeyEventArgs(Keys.Enter));
					Application.DoEvents();
					Assert.False(temp.Visible);
				}
				Assert.Equal(new[] { "W1ABC", "note 1", "note 2", "note 3" }, n.Row(0));
				Assert.Contains("!W1ABC;note 1;note 2;note 3", n.Log);
			}
		}

		[Fact]
		public void CheckinIsAddedToThenUpdatedInRegulars() {
			using (Net n = new Net("K7XYZ,Kim")) {
				// The first pick offers Add because W1ABC is not yet a regular.
				n.Menu("AutoAddMenu");
				n.Type("w1abc Bob");
				ToolStripMenuItem add = n.Field<ToolStripMenuItem>("AddRegularMenu");
				n.Popup(0, "AddRegularMenu");
				Assert.Equal("Add to Regulars", add.Text);
				Assert.Equal(new[] { "W1ABC,Bob,", "K7XYZ,Kim," }, File.ReadAllLines("Regulars.txt"));
				// Changed notes make the second pick offer Update, which rewrites the W1ABC line
				// rather than adding another.
				n.Checkins.Items[0].SubItems[2].Text = "net manager";
				n.Popup(0, "AddRegularMenu");
				Assert.Equal("Update in Regulars", add.Text);
				Assert.Equal(new[] { "W1ABC,Bob,net manager", "K7XYZ,Kim," }, File.ReadAllLines("Regulars.txt"));
				Assert.Equal(new[] { "W1ABC - Bob", "K7XYZ - Kim" }, n.RegularsShown);
			}
		}

		[Fact]
		public void LoadedLogKeepsRowsNotesAndMarksAndTakesLaterSaves() {
			using (Net n = new Net()) {
				n.Type("w1abc Bob");
				n.Type("k7xyz Kim");
				n.Type("n2aa Al");
				n.Popup(2, "InOutMenu");
				// Setting the note writes nothing; the click that marks K7XYZ next logs the whole
				// row, note included.
				n.Checkins.Items[1].SubItems[3].Text = "mobile";
				n.Click(1, 0);
				// The copy is taken before VE3AAA, so the loaded log holds three rows.
				File.Copy(n.Form.LogName, "Saved.txt");
				n.Type("ve3aaa Vi");

				// The answer is queued first because the load menu's file dialog is modal.
				Net.Open("Saved.txt");
				n.Menu("FileLoadLog");
				Assert.Equal(new[] { "K7XYZ", "Kim", "", "mobile" }, n.Row(1));
				// The marked K7XYZ and the In/Out N2AA both load with the window colour.
				Assert.Equal(new[] { Color.LightSalmon, SystemColors.Window, SystemColors.Window },
						n.Checkins.Items.Cast<ListViewItem>().Select(i => i.BackColor));
				n.Type("ve3aaa Vi");
				Assert.EndsWith("!VE3AAA;Vi;;" + Environment.NewLine, File.ReadAllText("Saved.txt"));
			}
		}

		[Fact]
		public void OtherRegularsFileIsLoaded() {
			using (Net n = new Net("K7XYZ,Kim")) {
				File.WriteAllLines("Other.txt", new[] { "N2AA,Al" });
				Net.Open("Other.txt");
				n.Menu("FileLoadRegulars");
				Assert.Equal(new[] { "N2AA - Al" }, n.RegularsShown);
			}
		}

		[Fact]
		public void EditorIsStartedWithThePreambleAndTheRegulars() {
			using (Net n = new Net("K7XYZ,Kim")) {
				File.WriteAllText("editor.sh", "#!/bin/sh\necho \"$@\" >> edited.txt\n");
				Process.Start("chmod", "+x editor.sh").WaitForExit();
				// The script appends each argument to edited.txt, one per line.
				File.WriteAllLines("Editor.txt", new[] { Path.Combine(n.Dir, "editor.sh") });
				File.WriteAllText("Preamble.txt", "");
				File.WriteAllText("Other.txt", "");
				// Restarting makes the new form read Editor.txt.
				n.Start();
				n.Menu("PreambleMenu");
				n.Menu("FileEditRegulars");
				Net.Open("Other.txt");
				n.Menu("FileLoadPreamble");
				// The editor runs in separate processes, so the test waits up to five seconds for
				// three lines and compares them sorted.
				for (int i = 0; i < 50 && (!File.Exists("edited.txt") || File.ReadAllLines("edited.txt").Length < 3); i++)
					Thread.Sleep(100);
				Assert.Equal(new[] { Path.Combine(n.Dir, "Other.txt"), "Preamble.txt", "Regulars.txt" },
						File.ReadAllLines("edited.txt").OrderBy(s => s, StringComparer.Ordinal));

				// Other.txt is now the preamble, so the preamble item reports it missing by full
				// path.
				File.Delete("Other.txt");
				string shown = null;
				Net.Answer("MessageBoxForm", f => {
					shown = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
					Net.Press(f, "OK");
				});
				n.Menu("PreambleMenu");
				Assert.Equal("File not found: " + Path.Combine(n.Dir, "Other.txt"), shown);
			}
		}

		[Fact]
		public void DoubleClickedCheckinIsEditedInTheSpreadsheet() {
			// The edited copy gains a row with an empty call.
			using (Net n = new Net("W1ABC,Bob")) {
				foreach (string file in new[] { "template.xlsx", "NetControlPlus.xlsx" })
					File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), file);
				using (XLWorkbook book = new XLWorkbook("NetControlPlus.xlsx")) {
					book.Worksheet(1).Cell(2, 2).SetValue("No call");
					book.Save();
				}
				n.Type("w1a");
				// W1ABC is not in the sheet, so the name shows empty and OK adds a row after the
				// existing ones.
				Assert.Equal("", EditEntry(n, "Bobby", "OK"));
				Assert.Equal(new[] { "Call|Name|Notes", "|No call|", "W1ABC|Bobby|" }, Sheet());

				// By keyboard: Tab opens the Name, Enter closes it, and a second Tab opens the Call.
				string shown = null;
				Net.Answer("DataLogForm", f => {
					Control view = f.Controls.Find("DataView", true)[0], temp = f.Controls.Find("Temp", true)[0];
					Net.Raise(view, "OnKeyUp", new KeyEventArgs(Keys.Tab));
					shown = temp.Text;
					temp.Text = "Robert";
					Net.Raise(temp, "OnKeyDown", new KeyEventArgs(Keys.Enter));
					Net.Raise(view, "OnKeyUp", new KeyEventArgs(Keys.Tab));
					Net.Press(f, "OK");
				});
				// The name shown is the Bobby saved above.
				n.Click(0, 0, MouseButtons.Left, 2);
				Assert.Equal("Bobby", shown);
				Assert.Equal(new[] { "Call|Name|Notes", "|No call|", "W1ABC|Robert|" }, Sheet());
				byte[] saved = File.ReadAllBytes("NetControlPlus.xlsx");
				// Cancel leaves the workbook byte for byte as it was.
				EditEntry(n, "Rob", "Cancel");
				Assert.Equal(saved, File.ReadAllBytes("NetControlPlus.xlsx"));
			}
		}

		/// <summary>
		/// Double-clicks the first check-in and answers Edit Database Entry: the Name shown is
		/// returned and replaced by name before the button is pressed.
		/// </summary>
		private static string EditEntry(Net n, string name, string button) {
			// The answer is queued before the double-click because the dialog is modal.
			string shown = null;
			Net.Answer("DataLogForm", f => {
				ListViewItem row = ((ListView)f.Controls.Find("DataView", true)[0]).Items[0];
				shown = row.SubItems[1].Text;
				row.SubItems[1].Text = name;
				Net.Press(f, button);
			});
			n.Click(0, 0, MouseButtons.Left, 2);
			return shown;
		}

		private static string[] Sheet() {
			using (XLWorkbook book = new XLWorkbook("NetControlPlus.xlsx"))
				return book.Worksheet("Sheet1").RowsUsed().Select(r => string.Join("|", r.Cells(1, 3).Select(c => c.GetString()))).ToArray();
		}

		[Fact]
		public void PreferencesComeBackAfterARestart() {
			using (Net n = new Net("W1ABC,Bob")) {
				string[] items = { "UseNamesMenu", "PreferencesMultipleMenu", "SlashZeroMenu", "OnTopMenu", "AutoAddMenu" };
				bool[] defaults = items.Select(i => n.Field<ToolStripMenuItem>(i).Checked).ToArray();
				foreach (string item in items)
					n.Menu(item);
				n.Form.Location = new Point(150, 120);
				n.Form.Size = new Size(900, 600);
				// Start disposes this form and builds another, which must restore the flipped
				// items and the bounds from the stored preferences.
				n.Start();
				Assert.Equal(defaults.Select(d => !d), items.Select(i => n.Field<ToolStripMenuItem>(i).Checked));
				Assert.True(n.Form.TopMost);
				Assert.Equal(new Point(150, 120), n.Form.Location);
				Assert.Equal(new Size(900, 600), n.Form.Size);
			}
		}
	}
}

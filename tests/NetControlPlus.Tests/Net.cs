using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NetControlPlus.Tests {
	/// <summary>
	/// A MainForm started as Program starts it, in a new working directory holding the given
	/// regulars and with the stored preferences removed. Its private controls and handlers are
	/// reached by reflection.
	/// </summary>
	public class Net : IDisposable {
		public MainForm Form;
		public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly string OldDir = Environment.CurrentDirectory;

		static Net() {
			// An exception in a handler fails the test instead of opening an error dialog.
			Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
		}

		public Net(params string[] regulars) {
			Directory.CreateDirectory(Dir);
			Environment.CurrentDirectory = Dir;
			File.WriteAllLines("Regulars.txt", regulars, Encoding.Default);
			Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\ZALMETRO\NetControlPlus", false);
			// Mono's file dialog falls back to the Desktop when the folder it last showed is gone.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
			Start();
		}

		public void Start() {
			if (Form != null)
				Form.Dispose();
			Form = new MainForm();
			Form.Show();
		}

		public void Dispose() {
			Form.Dispose();
			Environment.CurrentDirectory = OldDir;
			Directory.Delete(Dir, true);
		}

		public T Field<T>(string name) {
			return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		public ListView Checkins { get { return Field<ListView>("CheckinsList"); } }

		public string[] RegularsShown { get { return Field<ListBox>("RegularsList").Items.Cast<object>().Select(o => o.ToString()).ToArray(); } }

		public string[] Row(int row) {
			return Checkins.Items[row].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray();
		}

		public string Log { get { return File.ReadAllText(Form.LogName); } }

		public static void Raise(Control control, string method, EventArgs e) {
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null)
					.Invoke(control, new object[] { e });
		}

		/// <summary>
		/// Types the text into the call entry and presses Enter.
		/// </summary>
		public void Type(string text) {
			TextBox entry = Field<TextBox>("CallEntry");
			entry.Text = text;
			Raise(entry, "OnKeyUp", new KeyEventArgs(Keys.Enter));
		}

		/// <summary>
		/// Clicks a cell of the check-ins list, after focusing its row as the list does.
		/// </summary>
		public void Click(int row, int column, MouseButtons button = MouseButtons.Left, int clicks = 1) {
			ListViewItem item = Checkins.Items[row];
			item.Focused = true;
			Rectangle bounds = item.SubItems[column].Bounds;
			Raise(Checkins, clicks == 2 ? "OnMouseDoubleClick" : "OnMouseClick", new MouseEventArgs(button, clicks, bounds.X + 2, bounds.Y + 2, 0));
		}

		/// <summary>
		/// Right-clicks the row, then picks the item of the menu that opens.
		/// </summary>
		public void Popup(int row, string item) {
			Click(row, 0, MouseButtons.Right);
			Menu(item);
			Field<ContextMenuStrip>("PopupMenu").Close();
		}

		public void Menu(string item) {
			Field<ToolStripMenuItem>(item).PerformClick();
		}

		/// <summary>
		/// Once the modal loop shows a form of the named type, hands it to the answer.
		/// </summary>
		public static void Answer(string formType, Action<Form> answer) {
			Timer timer = new Timer() { Interval = 100 };
			timer.Tick += (s, e) => {
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
				if (form == null)
					return;
				timer.Dispose();
				answer(form);
			};
			timer.Start();
		}

		public static void Press(Form form, string button) {
			form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
		}

		/// <summary>
		/// Answers the next file dialog with the file name.
		/// </summary>
		public static void Open(string file) {
			Answer("DialogForm", f => {
				f.Controls.OfType<ComboBox>().First(c => c.Text.EndsWith(".txt")).Text = Path.GetFullPath(file);
				Press(f, "Open");
			});
		}
	}
}

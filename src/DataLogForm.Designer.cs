using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NetControlPlus
{
    public class DataLogForm : Form
    {
        private int ActiveSubItem;
        private Button btnOK;
        private Button btnCancel;

        private IContainer components;

        private ListView DataView;

        private TextBox Temp;

        public DataLogForm()
        {
            InitializeComponent();
        }

        private void DataView_MouseClick(object sender, MouseEventArgs e)
        {
            var item = DataView.Items[0];
            ActiveSubItem = 0;
            for (var i = 1; i < item.SubItems.Count; i++)
            {
                if (!item.SubItems[i].Bounds.Contains(e.Location))
                {
                    continue;
                }

                ActiveSubItem = i;
                break;
            }

            EditItem();
        }

        private void EditItem()
        {
            var item = DataView.Items[0];
            Rectangle bounds;
            var otherWidths = 0;
            if (ActiveSubItem > 0)
            {
                bounds = item.SubItems[ActiveSubItem].Bounds;
                Temp.SetBounds(
                    bounds.X + DataView.Bounds.X,
                    bounds.Y + DataView.Bounds.Y,
                    bounds.Width, bounds.Height);
            }
            else
            {
                for (var i = 1; i < item.SubItems.Count; i++)
                {
                    otherWidths += item.SubItems[i].Bounds.Width;
                }

                bounds = item.SubItems[0].Bounds;
                bounds.Width -= otherWidths;
                Temp.SetBounds(
                    bounds.X + DataView.Bounds.X,
                    bounds.Y + DataView.Bounds.Y,
                    bounds.Width, bounds.Height);
            }

            Temp.Text = item.SubItems[ActiveSubItem].Text;
            Temp.BringToFront();
            Temp.Visible = true;
            Temp.Focus();
        }

        private void DataView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                // Only an open edit is written back; after Enter or before any edit, Tab starts
                // one in the next column.
                if (Temp.Visible)
                {
                    DataView.Items[0].SubItems[ActiveSubItem].Text = Temp.Text;
                }

                Temp.Text = "";
                Temp.Visible = false;
                DataView.Items[0].Selected = false;
                DataView.Items[0].Focused = false;
                ActiveSubItem++;
                if (ActiveSubItem >= DataView.Items[0].SubItems.Count)
                {
                    ActiveSubItem = 0;
                }

                EditItem();
            }
        }

        private void Temp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                DataView.Items[0].SubItems[ActiveSubItem].Text = Temp.Text;
                Temp.Text = "";
                Temp.Visible = false;
                DataView.Items[0].Selected = false;
                DataView.Items[0].Focused = false;
                btnOK.Focus();
                ActiveSubItem = -1;
            }
        }

        private void DataLogForm_ClientSizeChanged(object sender, EventArgs e)
        {
            if (DataView.Columns.Count == 0)
            {
                return;
            }

            DataView.Width = ClientSize.Width - 20;
            DataView.Left = 10;
            var width = DataView.Width;
            var columnWidth = width / DataView.Columns.Count - 1;
            DataView.Columns[0].Width = width - (DataView.Columns.Count - 1) * columnWidth - DataView.Columns.Count;
            for (var i = 1; i < DataView.Columns.Count; i++)
            {
                DataView.Columns[i].Width = columnWidth;
            }

            if (ActiveSubItem == -1)
            {
                return;
            }

            var item = DataView.Items[0];
            Rectangle bounds;
            var otherWidths = 0;
            if (ActiveSubItem > 0)
            {
                bounds = item.SubItems[ActiveSubItem].Bounds;
                Temp.SetBounds(
                    bounds.X + DataView.Bounds.X,
                    bounds.Y + DataView.Bounds.Y,
                    bounds.Width, bounds.Height);
                return;
            }

            for (var i = 1; i < item.SubItems.Count; i++)
            {
                otherWidths += item.SubItems[i].Bounds.Width;
            }

            bounds = item.SubItems[0].Bounds;
            bounds.Width -= otherWidths;
            Temp.SetBounds(bounds.X + DataView.Bounds.X,
                bounds.Y + DataView.Bounds.Y, bounds.Width, bounds.Height);
        }

        private void DataLogForm_Shown(object sender, EventArgs e)
        {
            DataLogForm_ClientSizeChanged(null, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            btnOK = new Button();
            btnCancel = new Button();
            DataView = new ListView();
            Temp = new TextBox();
            SuspendLayout();
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
            btnOK.Location = new Point(110, 96);
            btnOK.Margin = new Padding(2);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(68, 32);
            btnOK.TabIndex = 2;
            btnOK.TabStop = false;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancel.Location = new Point(430, 96);
            btnCancel.Margin = new Padding(2);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(68, 32);
            btnCancel.TabIndex = 3;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            DataView.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            DataView.FullRowSelect = true;
            DataView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            DataView.HideSelection = false;
            DataView.Location = new Point(9, 19);
            DataView.Margin = new Padding(2);
            DataView.Name = "DataView";
            DataView.Size = new Size(648, 65);
            DataView.TabIndex = 0;
            DataView.UseCompatibleStateImageBehavior = false;
            DataView.View = View.Details;
            DataView.KeyUp += DataView_KeyUp;
            DataView.MouseClick += DataView_MouseClick;
            Temp.AcceptsReturn = true;
            Temp.CausesValidation = false;
            Temp.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Temp.Location = new Point(267, 96);
            Temp.Margin = new Padding(2);
            Temp.Name = "Temp";
            Temp.Size = new Size(76, 26);
            Temp.TabIndex = 4;
            Temp.TabStop = false;
            Temp.Visible = false;
            Temp.KeyDown += Temp_KeyDown;
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(665, 138);
            Controls.Add(Temp);
            Controls.Add(DataView);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Margin = new Padding(2);
            Name = "DataLogForm";
            Text = "Edit Database Entry";
            Shown += DataLogForm_Shown;
            ClientSizeChanged += DataLogForm_ClientSizeChanged;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

/*
 * Shows small modal pick-lists that write the chosen text straight into a DataGridView cell. Each
 * public method stores the grid and target cell in fields, builds a fresh form with a label and an
 * owner-drawn drop-down list, fills the list, and blocks in ShowDialog. The matching
 * SelectedIndexChanged handler reads those fields, writes the cell, commits the grid edit and
 * closes the form, which lets the public method dispose the form and return. The fields must be
 * set before the form is shown, and each later call overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace BookKeeping
{
    /// <summary>
    /// Holds the state a public method shares with its event handlers. Each dialog kind keeps its
    /// own form and combo box fields, while the grid reference is shared by all three.
    /// </summary>
    class Dialog_utilities
    {
        /// <summary>
        /// Recreated on every employee dialog call. Its MeasureItem and DrawItem handlers read this
        /// field rather than the sender, so it must point at the list being shown.
        /// </summary>
        ComboBox employeeComboBox;

        /// <summary>
        /// Grid whose edit is committed after a pick; each public method overwrites it.
        /// </summary>
        DataGridView DGV;
        /// <summary>
        /// Cell written by the employee dialog; the two service dialogs write DGVCell instead.
        /// </summary>
        DataGridViewCell DGVCellName;
        DataGridViewCell DGVCellID;
        /// <summary>
        /// Target cell shared by the service type and service status dialogs.
        /// </summary>
        DataGridViewCell DGVCell;
        DialogResult dialogResult;
        /// <summary>
        /// Replaced at the start of each employee dialog call; the handler closes whichever form
        /// the latest call built.
        /// </summary>
        Form formActiveEmp = new Form();
        public Font myFont;

        /// <summary>
        /// Each service picker has its own form and box, so its handlers read and close the right
        /// one.
        /// </summary>
        ComboBox serviceTypeCombox;
        Form serviceTypeForm;

        ComboBox serviceStatusCombox;
        Form serviceStatusForm;

        /// <summary>
        /// Lists the given employee strings and, when one is picked, stores its trimmed text in
        /// dgvCellName. The method returns once the form closes, either from a pick or from the
        /// title-bar close box, which leaves the cell unchanged. The returned string is the fixed
        /// value "Cancel" in both cases.
        /// </summary>
        public string employeeActiveRequestDialog(string[] emp, DataGridView dgv, DataGridViewCell dgvCellName)
        {
            DGV = dgv;
            DGVCellName = dgvCellName;
            formActiveEmp = new Form();
            Label label = new Label();
            employeeComboBox = new ComboBox();
            employeeComboBox.Items.Clear();
            employeeComboBox.DrawMode = DrawMode.OwnerDrawVariable;
            employeeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            employeeComboBox.DrawItem += new DrawItemEventHandler(employeeComboBox_DrawItem);
            employeeComboBox.MeasureItem += new MeasureItemEventHandler(employeeComboBox_MeasureItem);
            employeeComboBox.DropDownWidth = 100;
            employeeComboBox.DropDownHeight = 300;
            // Items are added in array order. An empty array yields an empty list, so the form can
            // then only be left through the close box.
            for (int i = 0; i < emp.Length; i++)
            {
                employeeComboBox.Items.Add(emp[i]);
            }
            // Nothing is preselected, so picking any entry, the first too, fills the cell and
            // closes the form.
            employeeComboBox.SelectedIndex = -1;
            employeeComboBox.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            // on avertit changement choix dans menuComboBox
            employeeComboBox.SelectedIndexChanged += new EventHandler(employeeActiveComboBox_SelectedIndexChanged);

            string okButton = "Cancel";
            formActiveEmp.Text = "Server";
            label.Text = "Select one"; // text affiche au-d comboBox ID

            // sets the location for label and tesComboBox controls 
            label.SetBounds(9, 20, 372, 13);
            // The box spans x 12 to 384, leaving 12 pixels to the right edge of the 396-wide
            // client area. With the Right anchor added below, it keeps that margin when the form
            // is resized.
            employeeComboBox.SetBounds(12, 36, 372, 20);

            label.AutoSize = true;
            employeeComboBox.Anchor = employeeComboBox.Anchor | AnchorStyles.Right;

            // Add the text and controls to the Form. 
            formActiveEmp.ClientSize = new Size(396, 160);
            // The width recomputed next is Math.Max(300, label.Right + 10). For an auto-sized
            // label whose right edge is, say, 70, that gives max(300, 80) = 300. The form then
            // narrows from 396 to 300, and the right-anchored combo box shrinks from 372 to 276
            // pixels wide.
            formActiveEmp.Controls.AddRange(new Control[] { label, employeeComboBox});
            // Add the controls to the form. 
            formActiveEmp.ClientSize = new Size(Math.Max(300,
                label.Right + 10), formActiveEmp.ClientSize.Height);

            // configure title bar of the window
            formActiveEmp.FormBorderStyle = FormBorderStyle.FixedDialog;
            formActiveEmp.StartPosition = FormStartPosition.CenterScreen;
            formActiveEmp.MinimizeBox = false;
            formActiveEmp.MaximizeBox = false;

            // dialog box for NEW menu
            formActiveEmp.ControlBox = true;
            // Blocks until the selection handler calls Close or the user closes the window. The
            // label and combo box are disposed with the form on the next line.
            formActiveEmp.ShowDialog();
            formActiveEmp.Dispose();

            return okButton;
        }

        private void employeeActiveComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // sender is the combo box this handler was attached to.
            var selectedEmployee = (ComboBox)sender;
            // employee ID selected
            string empSelect = selectedEmployee.Text.Split('-')[0].Trim();
            // The whole trimmed entry is stored, e.g. "  7 - X " becomes "7 - X". EndEdit then
            // commits it so the grid holds the new value before the form goes away.
            DGVCellName.Value = selectedEmployee.Text.Trim();
            DGV.EndEdit();
            formActiveEmp.Close();
        }

        private void employeeComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            //so we'll just get it straight away and work out how wide everything is:
            object item = employeeComboBox.Items[e.Index];
            // The 100 is overwritten below by the measured width of the item text in the bold
            // 14.25 point font. Every row gets a fixed height of 40.
            e.ItemWidth = 100;  //give it a default

            e.ItemHeight = 40;
            Size sz = e.Graphics.MeasureString(item.ToString(), employeeComboBox.Font).ToSize();
            e.ItemWidth = sz.Width;
        }

        private void employeeComboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // DrawItem can be raised with index -1 when there is no item to paint; indexing Items
            // with it would throw.
            if (e.Index < 0) return;
            Font fontComboBox = employeeComboBox.Font;
            // Rows carrying the Focus flag are painted white on blue, and all others black on
            // white. The text is anchored at the row's top-left corner.
            if ((e.State & DrawItemState.Focus) == 0)
            {   // not selected
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                // Draw the text
                e.Graphics.DrawString(this.employeeComboBox.Items[e.Index].ToString(),
                    fontComboBox, Brushes.Black,
                    new Point(e.Bounds.X, e.Bounds.Y));
            }
            else
            {
                // selected
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(this.employeeComboBox.Items[e.Index].ToString(),
                    fontComboBox, Brushes.White,
                    new Point(e.Bounds.X, e.Bounds.Y));

            }
            return;
        }

        /// <summary>
        /// Same dialog shape as the employee picker, but each menu entry is cut at its first comma
        /// before being listed. The pick is written to dgvCell, and the method also returns
        /// "Cancel".
        /// </summary>
        public string serviceTypeRequestDialog(string[] menu, DataGridView dgv, DataGridViewCell dgvCell)
        {
            DGV = dgv;
            DGVCell = dgvCell;
            serviceTypeForm = new Form();
            Label label = new Label();
            serviceTypeCombox = new ComboBox();
            serviceTypeCombox.IntegralHeight = false;
            serviceTypeCombox.MinimumSize = new Size(150, 50);

            serviceTypeCombox.Items.Clear();
            for(int i=0; i<menu.Length; i++)
            {
                // For example "Wash, 15" is listed as "Wash"; an entry with no comma is listed
                // whole.
                serviceTypeCombox.Items.Add(menu[i].Split(',')[0].Trim());
            }

            // Nothing is preselected, so picking any entry, the first too, fills the cell.
            serviceTypeCombox.SelectedIndex = -1;
            // Removing before adding keeps exactly one copy of the handler attached.
            serviceTypeCombox.SelectedIndexChanged -= new EventHandler(serviceTypeCombox_SelectedIndexChanged);
            serviceTypeCombox.SelectedIndexChanged += new EventHandler(serviceTypeCombox_SelectedIndexChanged);
            serviceTypeCombox.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            serviceTypeCombox.DrawMode = DrawMode.OwnerDrawVariable;
            serviceTypeCombox.DropDownStyle = ComboBoxStyle.DropDownList;
            serviceTypeCombox.TabIndex = 4;
            serviceTypeCombox.DrawItem += new DrawItemEventHandler(serviceTypeCombox_DrawItem);
            serviceTypeCombox.MeasureItem += new MeasureItemEventHandler(serviceTypeCombox_MeasureItem);
            serviceTypeCombox.DropDownWidth = 100;
            serviceTypeCombox.DropDownHeight = 300;

            string okButton = "Cancel";
            serviceTypeForm.Text = "Service type";
            label.Text = "Select one"; // text affiche au-d comboBox ID

            // sets the location for label and tesComboBox controls 
            label.SetBounds(9, 20, 372, 13);
            serviceTypeCombox.SetBounds(12, 36, 372, 20);

            label.AutoSize = true;
            serviceTypeCombox.Anchor = serviceTypeCombox.Anchor | AnchorStyles.Right;

            // Add the text and controls to the Form. 
            serviceTypeForm.ClientSize = new Size(396, 160);
            serviceTypeForm.Controls.AddRange(new Control[] { label, serviceTypeCombox });
            // Add the controls to the form. 
            serviceTypeForm.ClientSize = new Size(Math.Max(300,
                label.Right + 10), serviceTypeForm.ClientSize.Height);

            // configure title bar of the window
            serviceTypeForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            serviceTypeForm.StartPosition = FormStartPosition.CenterScreen;
            serviceTypeForm.MinimizeBox = false;
            serviceTypeForm.MaximizeBox = false;

            // dialog box for NEW menu
            serviceTypeForm.ControlBox = true;
            serviceTypeForm.ShowDialog();
            serviceTypeForm.Dispose();

            return okButton;
        }

        /// <summary>
        /// Runs on the pick; it writes the cell, commits the grid and closes the form, which ends
        /// the ShowDialog wait above.
        /// </summary>
        private void serviceTypeCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = (ComboBox)sender;
            // Keeps only the text before the first '/', so "Cut/Long" is stored as "Cut". Text
            // with no '/' is stored whole after trimming.
            string itemSelect = selectedItem.Text.Split('/')[0].Trim();
            DGVCell.Value = itemSelect;
            DGV.EndEdit();
            serviceTypeForm.Close();
        }

        /// <summary>
        /// Measures items of this box only, with the same fixed 40-pixel height as the employee
        /// list.
        /// </summary>
        private void serviceTypeCombox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            //so we'll just get it straight away and work out how wide everything is:
            object item = serviceTypeCombox.Items[e.Index];
            e.ItemWidth = 100;  //give it a default

            e.ItemHeight = 40;
            Size sz = e.Graphics.MeasureString(item.ToString(), serviceTypeCombox.Font).ToSize();
            e.ItemWidth = sz.Width;
        }

        /// <summary>
        /// Painted like the employee list, reading items from serviceTypeCombox.
        /// </summary>
        private void serviceTypeCombox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            Font fontComboBox = serviceTypeCombox.Font;
            if ((e.State & DrawItemState.Focus) == 0)
            {   // not selected
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                // Draw the text
                e.Graphics.DrawString(this.serviceTypeCombox.Items[e.Index].ToString(),
                    fontComboBox, Brushes.Black,
                    new Point(e.Bounds.X, e.Bounds.Y));

            }
            else
            {
                // selected
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(this.serviceTypeCombox.Items[e.Index].ToString(),
                    fontComboBox, Brushes.White,
                    new Point(e.Bounds.X, e.Bounds.Y));
            }
            return;
        }

        /// <summary>
        /// Offers three fixed statuses and writes the chosen one into dgvCell. Unlike the other two
        /// pickers, it takes no item list from the caller.
        /// </summary>
        public string serviceStatusRequestDialog(DataGridView dgv, DataGridViewCell dgvCell)
        {
            DGV = dgv;
            DGVCell = dgvCell;
            serviceStatusForm = new Form();
            Label label = new Label();
            serviceStatusCombox = new ComboBox();
            serviceStatusCombox.IntegralHeight = false;
            serviceStatusCombox.MinimumSize = new Size(150, 50);

            serviceStatusCombox.Items.Clear();
            serviceStatusCombox.Items.Add("Waiting");
            serviceStatusCombox.Items.Add("Serving");
            serviceStatusCombox.Items.Add("Done");

            // Nothing is preselected, so "Waiting" can be chosen to set a status back.
            serviceStatusCombox.SelectedIndex = -1;
            // As in the service type dialog, removing first leaves a single handler attached.
            serviceStatusCombox.SelectedIndexChanged -= new EventHandler(serviceStatusCombox_SelectedIndexChanged);
            serviceStatusCombox.SelectedIndexChanged += new EventHandler(serviceStatusCombox_SelectedIndexChanged);
            serviceStatusCombox.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            serviceStatusCombox.DrawMode = DrawMode.OwnerDrawVariable;
            serviceStatusCombox.DropDownStyle = ComboBoxStyle.DropDownList;
            serviceStatusCombox.TabIndex = 4;
            serviceStatusCombox.DrawItem += new DrawItemEventHandler(serviceStatusCombox_DrawItem);
            serviceStatusCombox.MeasureItem += new MeasureItemEventHandler(serviceStatusCombox_MeasureItem);
            serviceStatusCombox.DropDownWidth = 100;
            serviceStatusCombox.DropDownHeight = 300;

            string okButton = "Cancel";
            serviceStatusForm.Text = "Service Status";
            label.Text = "Select one"; // text affiche au-d comboBox ID

            // sets the location for label and tesComboBox controls 
            label.SetBounds(9, 20, 372, 13);
            serviceStatusCombox.SetBounds(12, 36, 372, 20);

            label.AutoSize = true;
            serviceStatusCombox.Anchor = serviceStatusCombox.Anchor | AnchorStyles.Right;

            // Add the text and controls to the Form. 
            serviceStatusForm.ClientSize = new Size(396, 160);
            serviceStatusForm.Controls.AddRange(new Control[] { label, serviceStatusCombox });
            // Add the controls to the form. 
            serviceStatusForm.ClientSize = new Size(Math.Max(300,
                label.Right + 10), serviceStatusForm.ClientSize.Height);

            // configure title bar of the window
            serviceStatusForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            serviceStatusForm.StartPosition = FormStartPosition.CenterScreen;
            serviceStatusForm.MinimizeBox = false;
            serviceStatusForm.MaximizeBox = false;

            // dialog box for NEW menu
            serviceStatusForm.ControlBox = true;
            serviceStatusForm.ShowDialog();
            serviceStatusForm.Dispose();

            return okButton;
        }

        private void serviceStatusCombox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = (ComboBox)sender;
            // None of the three statuses contains '/', so the split leaves the chosen text
            // unchanged, e.g. "Serving" stays "Serving".
            string itemSelect = selectedItem.Text.Split('/')[0].Trim();
            DGVCell.Value = itemSelect;
            DGV.EndEdit();
            serviceStatusForm.Close();
        }

        private void serviceStatusCombox_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            //so we'll just get it straight away and work out how wide everything is:
            object item = serviceStatusCombox.Items[e.Index];
            e.ItemWidth = 100;  //give it a default

            e.ItemHeight = 40;
            Size sz = e.Graphics.MeasureString(item.ToString(), serviceStatusCombox.Font).ToSize();
            e.ItemWidth = sz.Width;
        }

        /// <summary>
        /// Same painting rules as the other lists: rows with Focus are white on blue, others black
        /// on white.
        /// </summary>
        private void serviceStatusCombox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            Font fontComboBox = serviceStatusCombox.Font;
            if ((e.State & DrawItemState.Focus) == 0)
            {   // not selected
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                // Draw the text
                e.Graphics.DrawString(this.serviceStatusCombox.Items[e.Index].ToString(),
                    fontComboBox, Brushes.Black,
                    new Point(e.Bounds.X, e.Bounds.Y));

            }
            else
            {
                // selected
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(this.serviceStatusCombox.Items[e.Index].ToString(),
                    fontComboBox, Brushes.White,
                    new Point(e.Bounds.X, e.Bounds.Y));

            }
            return;
        }
    }
}

/*
 * Builds an 800 by 800 modal settings form in code for the user check-in configuration, which it
 * loads from a text file. The form has six owner-drawn dropdowns and a pair of true/false
 * checkboxes that act as a single choice. Each control's change handler writes its new value
 * straight into the loaded config object. When OK is pressed, the method rebuilds a fixed list of
 * "key @ value ; note" lines from that object and rewrites the file. Cancel closes the form
 * without writing anything. Two static handlers give every dropdown the same item height and
 * colors.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace BookKeeping
{
    class User_config_dialog
    {
        /// <summary>
        /// Used both to read the config file when the dialog opens and to rewrite it when OK is
        /// pressed.
        /// </summary>
        FileUtilities FileUtilities = new FileUtilities();
        public void user_config_Dialog()
        {
            try
            {
                // Loaded once. Every handler below assigns into this captured local, so the saved
                // values are the last selections made before OK.
                userCheckinConfigRecDef userConfig = 
                    FileUtilities.getUserConfig(@"C:\TELREVEXCheckin\userCheckinConfig.txt");
                Form dlg = new Form();
                Label promptValue = new Label();
                Button btnOK = new Button();
                Button btnCancel = new Button();
                dlg.StartPosition = FormStartPosition.CenterScreen;
                // The client width of 800 also sets the spacing of the checkboxes (Widthhp).
                dlg.ClientSize = new Size(800, 800);

                // Layout constants: labels and dropdowns are 250 wide, and rows are separated by
                // either 6 * space = 30 or nextSpace = 10 pixels.
                int space = 5;
                int nextSpace = 10;
                int leftDistance = 250, lblWidth = 250, txtWidth = 250;

                Label lblnDiscount = new Label();
                lblnDiscount.Text = "special offer after n services";
                lblnDiscount.Font = new Font("Arial", 10, FontStyle.Bold);
                lblnDiscount.Size = new Size(lblWidth, 30);
                lblnDiscount.AutoSize = false;
                // Left starts at 0, so it becomes 30. leftDistance then anchors the label column
                // at 30 and each dropdown at 30 + 250 + 15 = 295.
                lblnDiscount.Left += 6 * space;
                leftDistance = lblnDiscount.Left;
                // promptValue gets its bounds only later through SetBounds, so this first row's
                // top comes from the label's initial bounds.
                int yTop = promptValue.Bottom + 6 * space;
                lblnDiscount.Top = yTop;

                dlg.Controls.AddRange(new Control[] { lblnDiscount });

                ComboBox cbn = new ComboBox();
                List<string> ncases = new List<string> { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" };
                cbn.Size = new Size(txtWidth, 30);

                cbn.Items.Clear();
                for (int i = 0; i < ncases.Count; i++)
                {
                    cbn.Items.Add(ncases[i].Trim());

                }

                // The stored value is shown before the change handler is attached, so loading it
                // does not write back into userConfig; it shows as selected when it equals an item
                // string such as "3".
                cbn.Text = userConfig.discountEveryNServices.ToString();
                cbn.Left = leftDistance + lblWidth + 3 * space;
                cbn.Top = yTop;

                // OwnerDrawVariable makes the box call MeasureItem and DrawItem for each item.
                // DropDownList blocks free typing, so the handlers only see listed values.
                cbn.DrawMode = DrawMode.OwnerDrawVariable;
                cbn.DropDownStyle = ComboBoxStyle.DropDownList;
                cbn.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cbn.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);
                cbn.SelectedIndexChanged += new EventHandler((sender, EventArgs) =>
                {
                    // Every item is a digit string, so the selected text parses as an int.
                    userConfig.discountEveryNServices = Convert.ToInt32(cbBox_indexChanged(sender, EventArgs));
                });
                cbn.DropDownHeight = 300;
                cbn.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);

                dlg.Controls.AddRange(new Control[] { cbn });

                Label lblDiscount = new Label();
                lblDiscount.Text = "Discount amount";
                lblDiscount.Font = new Font("Arial", 10, FontStyle.Bold);
                lblDiscount.Size = new Size(lblWidth, 30);
                lblDiscount.AutoSize = false;
                lblDiscount.Left += 6 * space;
                leftDistance = lblnDiscount.Left;
                // The first three rows sit 30 below the previous label's bottom. With 30-pixel
                // labels that puts rows 60 pixels apart, while later rows use nextSpace and sit 40
                // apart.
                yTop = lblnDiscount.Bottom + 6 * space;
                lblDiscount.Top = yTop;

                dlg.Controls.AddRange(new Control[] { lblDiscount });

                ComboBox cbDiscount = new ComboBox();
                // Discounts stay text, with the "$" or "%" kept, and are stored in
                // userConfig.discount without parsing.
                List<string> DiscountCases = new List<string> { "$0", "$5", "$10", "$15", "$20", "$25", "$30", "$35", "$40", "$45", "$50",
                    "5%", "10%", "15%", "20%", "25%", "30%", "35%", "40%", "45%", "50%" };
                cbDiscount.Size = new Size(txtWidth, 30);

                cbDiscount.Items.Clear();
                for (int i = 0; i < DiscountCases.Count; i++)
                {
                    cbDiscount.Items.Add(DiscountCases[i].Trim());

                }

                cbDiscount.Text = userConfig.discount;
                cbDiscount.Left = leftDistance + lblWidth + 3 * space;
                cbDiscount.Top = yTop;

                cbDiscount.DrawMode = DrawMode.OwnerDrawVariable;
                cbDiscount.DropDownStyle = ComboBoxStyle.DropDownList;
                cbDiscount.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cbDiscount.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);
                cbDiscount.SelectedIndexChanged += new EventHandler((sender, EventArgs) =>
                {
                    userConfig.discount = cbBox_indexChanged(sender, EventArgs);
                });
                cbDiscount.DropDownHeight = 300;
                cbDiscount.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);

                dlg.Controls.AddRange(new Control[] { cbDiscount });


                Label lblNcolPerScreenSlot = new Label();
                lblNcolPerScreenSlot.Text = "Appt display n columns per screen";
                lblNcolPerScreenSlot.Font = new Font("Arial", 10, FontStyle.Bold);
                lblNcolPerScreenSlot.Size = new Size(lblWidth, 30);
                lblNcolPerScreenSlot.AutoSize = false;
                lblNcolPerScreenSlot.Left += 6 * space;
                leftDistance = lblDiscount.Left;
                yTop = lblDiscount.Bottom + 6 * space;
                lblNcolPerScreenSlot.Top = yTop;

                dlg.Controls.AddRange(new Control[] { lblNcolPerScreenSlot });

                ComboBox cbNcolPerScreenSlot = new ComboBox();
                List<string> ncolPerScreenSlotCases = new List<string> { "4", "8", "12", "16", "20" };
                cbNcolPerScreenSlot.Size = new Size(txtWidth, 30);

                cbNcolPerScreenSlot.Items.Clear();
                for (int i = 0; i < ncolPerScreenSlotCases.Count; i++)
                {
                    cbNcolPerScreenSlot.Items.Add(ncolPerScreenSlotCases[i].Trim());

                }

                cbNcolPerScreenSlot.Text = userConfig.dispNcolPerScreen.ToString();
                cbNcolPerScreenSlot.Left = leftDistance + lblWidth + 3 * space;
                cbNcolPerScreenSlot.Top = yTop;

                cbNcolPerScreenSlot.DrawMode = DrawMode.OwnerDrawVariable;
                cbNcolPerScreenSlot.DropDownStyle = ComboBoxStyle.DropDownList;
                cbNcolPerScreenSlot.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cbNcolPerScreenSlot.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);
                cbNcolPerScreenSlot.SelectedIndexChanged += new EventHandler((sender, EventArgs) =>
                {
                    userConfig.dispNcolPerScreen = Convert.ToInt32(cbBox_indexChanged(sender, EventArgs));
                });
                cbNcolPerScreenSlot.DropDownHeight = 300;
                cbNcolPerScreenSlot.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);

                dlg.Controls.AddRange(new Control[] { cbNcolPerScreenSlot });

                //hide phone number checkbox
                string resultHidePhoneNumber = "";
                // From here on rows are placed nextSpace (10) below the previous label, and labels
                // use the fixed leftDistance column.
                yTop = lblNcolPerScreenSlot.Bottom + nextSpace;
                Label lblhidePhoneNumber = new Label();
                lblhidePhoneNumber.Text = "No show customer phone";
                lblhidePhoneNumber.Font = new Font("Arial", 10, FontStyle.Bold);
                lblhidePhoneNumber.Size = new Size(lblWidth, 30);
                lblhidePhoneNumber.AutoSize = false;
                lblhidePhoneNumber.Left = leftDistance;
                lblhidePhoneNumber.Top = yTop;
                dlg.Controls.AddRange(new Control[] { lblhidePhoneNumber });

                // The bool is turned into "true" or "false" so that it can be compared with the
                // checkbox Text values below.
                if (userConfig.hidePhoneNumber)
                    resultHidePhoneNumber = "true";
                else
                    resultHidePhoneNumber = "false";

                List<string> cbHidePhoneNumberCase = new List<string> { "true", "false" };
                // One checkbox per case; _cbn_CheckboxChanged keeps at most one of them checked.
                CheckBox[] cb_hidePhoneNumber = new CheckBox[cbHidePhoneNumberCase.Count];

                int Tophp = 0, Lefthp = 0;
                int Widthhp = 0;

                Tophp = lblhidePhoneNumber.Top;
                Lefthp = lblhidePhoneNumber.Right + 3 * space;
                // 800 / 3 = 266, so the "true" box sits at 295 and the "false" box at 561.
                Widthhp = (dlg.ClientSize.Width) / 3;

                for (int i = 0; i < cbHidePhoneNumberCase.Count; i++)
                {

                    cb_hidePhoneNumber[i] = new CheckBox();
                    cb_hidePhoneNumber[i].Location = new Point(Lefthp, Tophp);
                    cb_hidePhoneNumber[i].Size = new System.Drawing.Size(100, 30);
                    cb_hidePhoneNumber[i].Name = cbHidePhoneNumberCase[i].Trim();
                    cb_hidePhoneNumber[i].Text = cbHidePhoneNumberCase[i].Trim();
                    cb_hidePhoneNumber[i].Font = new Font("Times New Roman", 14, FontStyle.Regular);
                    cb_hidePhoneNumber[i].Enabled = true;
                    cb_hidePhoneNumber[i].Checked = false;
                    // Only the box whose text equals the current setting starts checked.
                    if (resultHidePhoneNumber == cb_hidePhoneNumber[i].Text)
                        cb_hidePhoneNumber[i].Checked = true;
                    // Every box passes the whole array and case list, so the handler can uncheck
                    // the other box. The returned "true" or "false" is parsed by
                    // Convert.ToBoolean.
                    cb_hidePhoneNumber[i].CheckedChanged += new EventHandler((sender, EventArgs) =>
                        userConfig.hidePhoneNumber = (Convert.ToBoolean(
                        _cbn_CheckboxChanged(sender, EventArgs, cb_hidePhoneNumber, cbHidePhoneNumberCase.Count, cbHidePhoneNumberCase))));
                    dlg.Controls.AddRange(new Control[] { cb_hidePhoneNumber[i] });
                    Lefthp += Widthhp;
                }

                //adjust screen width for appointment

                Label lblAdjustScreenWidth = new Label();
                yTop = lblhidePhoneNumber.Bottom + nextSpace;
                lblAdjustScreenWidth.Text = "Adjust Screen width";
                lblAdjustScreenWidth.Font = new Font("Arial", 10, FontStyle.Bold);
                lblAdjustScreenWidth.Size = new Size(lblWidth, 30);
                lblAdjustScreenWidth.AutoSize = false;
                lblAdjustScreenWidth.Left = leftDistance;
                lblAdjustScreenWidth.Top = yTop;
                dlg.Controls.AddRange(new Control[] { lblAdjustScreenWidth });

                ComboBox cbAdjustScreenWidth = new ComboBox();
                cbAdjustScreenWidth.Size = new Size(txtWidth, 30);

                cbAdjustScreenWidth.Items.Clear();
                // The items are added as ints, but cbBox_indexChanged returns the box Text ("0" or
                // "1000"), which Convert.ToInt32 parses back.
                cbAdjustScreenWidth.Items.Add(0);
                cbAdjustScreenWidth.Items.Add(1000);

                cbAdjustScreenWidth.Text = userConfig.adjustDispScreenWidth.ToString();
                cbAdjustScreenWidth.Left = leftDistance + lblWidth + 3 * space;
                cbAdjustScreenWidth.Top = yTop;

                cbAdjustScreenWidth.DrawMode = DrawMode.OwnerDrawVariable;
                cbAdjustScreenWidth.DropDownStyle = ComboBoxStyle.DropDownList;
                cbAdjustScreenWidth.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cbAdjustScreenWidth.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);
                cbAdjustScreenWidth.SelectedIndexChanged += new EventHandler((sender, EventArgs) =>
                {
                    userConfig.adjustDispScreenWidth = Convert.ToInt32(cbBox_indexChanged(sender, EventArgs));
                });
                cbAdjustScreenWidth.DropDownHeight = 300;
                cbAdjustScreenWidth.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);

                dlg.Controls.AddRange(new Control[] { cbAdjustScreenWidth });

                //apptment row grid heigth

                Label lblApptRowGridHeight = new Label();
                yTop = lblAdjustScreenWidth.Bottom + nextSpace;
                lblApptRowGridHeight.Text = "Appt DGV row heigh";
                lblApptRowGridHeight.Font = new Font("Arial", 10, FontStyle.Bold);
                lblApptRowGridHeight.Size = new Size(lblWidth, 30);
                lblApptRowGridHeight.AutoSize = false;
                lblApptRowGridHeight.Left = leftDistance;
                lblApptRowGridHeight.Top = yTop;
                dlg.Controls.AddRange(new Control[] { lblApptRowGridHeight });

                ComboBox cbApptRowGridHeight = new ComboBox();
                cbApptRowGridHeight.Size = new Size(txtWidth, 30);

                cbApptRowGridHeight.Items.Clear();
                cbApptRowGridHeight.Items.Add("0");
                cbApptRowGridHeight.Items.Add("12");
                cbApptRowGridHeight.Items.Add("16");

                // Shown as text and matched against the string items "0", "12" and "16".
                cbApptRowGridHeight.Text = userConfig.apptRowGridHeight.ToString();
                cbApptRowGridHeight.Left = leftDistance + lblWidth + 3 * space;
                cbApptRowGridHeight.Top = yTop;

                cbApptRowGridHeight.DrawMode = DrawMode.OwnerDrawVariable;
                cbApptRowGridHeight.DropDownStyle = ComboBoxStyle.DropDownList;
                cbApptRowGridHeight.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cbApptRowGridHeight.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);
                cbApptRowGridHeight.SelectedIndexChanged += new EventHandler((sender, EventArgs) =>
                {
                    userConfig.apptRowGridHeight = Convert.ToInt32(cbBox_indexChanged(sender, EventArgs));
                });
                cbApptRowGridHeight.DropDownHeight = 300;
                cbApptRowGridHeight.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);

                dlg.Controls.AddRange(new Control[] { cbApptRowGridHeight });

                //Language

                Label lblLanguage = new Label();
                yTop = lblApptRowGridHeight.Bottom + nextSpace;
                lblLanguage.Text = "Language";
                lblLanguage.Font = new Font("Arial", 10, FontStyle.Bold);
                lblLanguage.Size = new Size(lblWidth, 30);
                lblLanguage.AutoSize = false;
                lblLanguage.Left = leftDistance;
                lblLanguage.Top = yTop;
                dlg.Controls.AddRange(new Control[] { lblLanguage });

                ComboBox cbLanguage = new ComboBox();
                cbLanguage.Size = new Size(txtWidth, 30);

                cbLanguage.Items.Clear();
                cbLanguage.Items.Add("VIET");
                cbLanguage.Items.Add("ENG");

                cbLanguage.Text = userConfig.Language.ToString();
                cbLanguage.Left = leftDistance + lblWidth + 3 * space;
                cbLanguage.Top = yTop;

                cbLanguage.DrawMode = DrawMode.OwnerDrawVariable;
                cbLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
                cbLanguage.DrawItem += new DrawItemEventHandler(Cbx_DrawItem);
                cbLanguage.MeasureItem += new MeasureItemEventHandler(Cbx_MeasureItem);
                cbLanguage.SelectedIndexChanged += new EventHandler((sender, EventArgs) =>
                {
                    // Stored as the item text, "VIET" or "ENG".
                    userConfig.Language = cbBox_indexChanged(sender, EventArgs);
                });
                cbLanguage.DropDownHeight = 300;
                cbLanguage.Font = new Font("Microsoft Sans Serif", 12.25f, FontStyle.Bold);

                dlg.Controls.AddRange(new Control[] { cbLanguage });

                //Save and close button
                btnOK.Text = "Close && Save";

                btnOK.Font = new Font("Arial", 12, FontStyle.Bold);
                btnOK.BackColor = System.Drawing.Color.Blue;
                btnOK.ForeColor = System.Drawing.Color.White;
                btnCancel.Text = "Cancel";
                btnCancel.Font = new Font("Arial", 12, FontStyle.Bold);
                btnCancel.BackColor = System.Drawing.Color.Red;
                btnCancel.ForeColor = System.Drawing.Color.White;

                promptValue.SetBounds(9, 20, 372, 13);
                promptValue.AutoSize = true;
                int btnWidth = 125;
                // For a form 800 wide, center is 275: Cancel spans 275 to 400, and OK starts 20
                // further right, at 420.
                int center = (dlg.Width) / 2 - btnWidth;
                // Read from the form's bounds before it is shown, so the button row is placed
                // relative to the size set above.
                int bottom = dlg.Bottom - 100;

                btnCancel.SetBounds(center, bottom, btnWidth, 40);
                btnOK.SetBounds(center + btnWidth + 4 * space, bottom, btnWidth, 40);


                btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                // The button DialogResult values close the modal form and become ShowDialog's
                // return value; AcceptButton lets Enter act as OK.
                btnOK.DialogResult = DialogResult.OK;
                btnCancel.DialogResult = DialogResult.Cancel;
                dlg.Controls.AddRange(new Control[] { promptValue, btnOK, btnCancel });
                dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
                dlg.MinimizeBox = false;
                dlg.MaximizeBox = false;

                dlg.AcceptButton = btnOK;
                // Without a control box there is no title-bar close button, so the two buttons are
                // the way to leave the form.
                dlg.ControlBox = false;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    List<String> defaultList = new List<String>{ "//Need follow Format, and can't change positions;0 Command line",
                                                       "special offer after n service @ 3; Discount every N services",
                                                       "discount @ $10; Discount every N service, NONE or 10 %, 15 %",
                                                       "n cols per screen @ 16; Display n columns per screen",
                                                       "hidePhoneNumber @ false; false or true",
                                                       "adjust screen @ 0; Adjust width screen for appointment",
                                                       "appt DGV row Heigth @0; Apptment each row hight",
                                                       "Langauage for owner @VIET; VIET, ENG"
                                                    };

                    string myDirPath = @"C:\TELREVEXCheckin";
                    string jsFileName = "userCheckinConfig.txt";
                    // cnt starts at 1 to skip the header line. Each block below takes the next
                    // line, so the block order must match the list order.
                    int cnt = 1;

                    // Example: "discount @ $10; Discount every N service, NONE or 10 %, 15 %"
                    // splits on '@' into "discount " and " $10; Discount…". Splitting the second
                    // part on ';' keeps the note. With discount "$5" the rebuilt line is "discount
                    // @ $5    ; Discount every N service, NONE or 10 %, 15 %".
                    string[] words = defaultList[cnt].Split('@');
                    string[] words1 = words[1].Split(';');
                    // words1[1] is only the text between the first and second ';', so a note
                    // containing another ';' would be cut there.
                    string tempStr = words[0] + "@ " + userConfig.discountEveryNServices.ToString() + "    ;" + words1[1];
                    defaultList[cnt++] = tempStr;

                    words = defaultList[cnt].Split('@');
                    words1 = words[1].Split(';');
                    tempStr = words[0] + "@ " + userConfig.discount + "    ;" + words1[1];
                    defaultList[cnt++] = tempStr;

                    words = defaultList[cnt].Split('@');
                    words1 = words[1].Split(';');
                    tempStr = words[0] + "@ " + userConfig.dispNcolPerScreen.ToString() + "    ;" + words1[1];
                    defaultList[cnt++] = tempStr;

                    words = defaultList[cnt].Split('@');
                    words1 = words[1].Split(';');
                    tempStr = words[0] + "@ " + userConfig.hidePhoneNumber.ToString() + "    ;" + words1[1];
                    defaultList[cnt++] = tempStr;

                    words = defaultList[cnt].Split('@');
                    words1 = words[1].Split(';');
                    tempStr = words[0] + "@ " + userConfig.adjustDispScreenWidth.ToString() + "    ;" + words1[1];
                    defaultList[cnt++] = tempStr;

                    words = defaultList[cnt].Split('@');
                    words1 = words[1].Split(';');
                    tempStr = words[0] + "@ " + userConfig.apptRowGridHeight.ToString() + "    ;" + words1[1];
                    defaultList[cnt++] = tempStr;

                    words = defaultList[cnt].Split('@');
                    words1 = words[1].Split(';');
                    tempStr = words[0] + "@ " + userConfig.Language + "    ;" + words1[1];
                    defaultList[cnt++] = tempStr;

                    // Writes all eight lines, including the header, to the fixed directory and
                    // file name.
                    FileUtilities.replace_listString_toFile(myDirPath, jsFileName, defaultList);
                }
                // A form shown with ShowDialog is not disposed when it closes, so it and its
                // controls are released here.
                dlg.Dispose();
            }
            catch (Exception err)
            {
                // Any exception, such as a failed read or a value that does not parse, is shown
                // with its full text, and nothing is saved.
                MessageBox.Show("Error: " + err);

            }

        }

        /// <summary>
        /// Every item is 30 pixels high. The width starts at 200 and is then replaced by the
        /// measured width of a string taken from the box.
        /// </summary>
        static private void Cbx_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            ComboBox cbox = (ComboBox)sender;
            e.ItemWidth = 200;
            e.ItemHeight = 30;
            Size twsize = e.Graphics.MeasureString(cbox.ToString(), cbox.Font).ToSize();
            e.ItemWidth = twsize.Width;
        }
        static private void Cbx_DrawItem(object sender, DrawItemEventArgs e)
        {
            ComboBox this_box = (ComboBox)sender;

            // If this item is out of range, just draw the default.
            if (e.Index < 0) return;

            Font itemFont = this_box.Font;
            // Draw the appropriate background.
            if ((e.State & DrawItemState.Focus) == 0)
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                e.Graphics.DrawString(this_box.Items[e.Index].ToString(), itemFont, Brushes.Black, e.Bounds.X, e.Bounds.Y);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.Blue, e.Bounds);
                e.Graphics.DrawString(this_box.Items[e.Index].ToString(), itemFont, Brushes.White, e.Bounds.X, e.Bounds.Y);
            }
        }

        /// <summary>
        /// Returns the current text of the TextBox that raised the event.
        /// </summary>
        string textBox_textChanged(object sender, EventArgs e)
        {
            TextBox txtId = (TextBox)sender;
            return txtId.Text;
        }
        /// <summary>
        /// With DropDownList style, Text is the selected item's text, which the handlers above
        /// parse or store.
        /// </summary>
        string cbBox_indexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            return (cb.Text);
        }
        /// <summary>
        /// Makes a set of checkboxes behave like one choice and returns the chosen case. Example:
        /// "true" is checked and the user checks "false". The count is 2, so "true" is unchecked,
        /// and that raises its own handler, which sets hidePhoneNumber to true. The outer call then
        /// returns "false", so the final value is false.
        /// </summary>
        string _cbn_CheckboxChanged(object sender, EventArgs e, CheckBox[] _cb, int cb_nSize, List<string> ckboxCase)
        {
            CheckBox cb = (CheckBox)sender;
            string results = ckboxCase[0].Trim();
            int cb_count = 0;

            for (int i = 0; i < cb_nSize; i++)
            {
                // Counts how many boxes are checked after the change that raised the event.
                if (_cb[i].Checked) cb_count++;
            }
            if (cb_count > 1)
            {
                for (int i = 0; i < cb_nSize; i++)
                {
                    string s = cb.Text;
                    // Boxes are matched by Text, so only the sender keeps its check.
                    if (_cb[i].Checked == true && s != _cb[i].Text)
                        _cb[i].Checked = false;
                }
            }

            // When the sender ends up unchecked, the result stays ckboxCase[0], the first case.
            if (cb.Checked)
            {
                results = cb.Text;
            }

            return results;

        }
    }
}

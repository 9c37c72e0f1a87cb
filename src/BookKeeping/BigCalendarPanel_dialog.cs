using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace BookKeeping
{
    /// <summary>
    /// Builds a modal month calendar on a new form each time it is shown and returns the date of
    /// the last day button clicked.
    /// </summary>
    class BigCalendarPanel_dialog
    {
        // here we define your form globally so that all your function can use them!
        private System.Windows.Forms.Form form;
        /// <summary>
        /// Order follows DayOfWeek, with index 0 as Sunday. Each entry is the first three letters
        /// of the enum name, which is how the start column is found below.
        /// </summary>
        private string[] weekDay = new string[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
        private int month;
        private int year;
        private int sGap = 5;
        private const int NDAYS_PER_WEEK = 7;
        /// <summary>
        /// Enough buttons for the longest month; only the first DaysInMonth of them are laid out.
        /// </summary>
        private const int NDAYS_PER_MONTH = 31;
        /// <summary>
        /// This field is kept across calls and never reset. Closing without clicking a day returns
        /// the previous pick, or, if there was none, the moment this object was created, time of
        /// day included.
        /// </summary>
        private System.DateTime selectedDate = DateTime.Now;

        /// <summary>
        /// Always opens on the current month and blocks until the form closes. The result is
        /// returned whether the form was closed with Ok or with the close box.
        /// </summary>
        public System.DateTime createMonthlyCalendarPanel_dialog()
        {
            try
            {
                form = new System.Windows.Forms.Form();
                System.DateTime dt = DateTime.Now;
                month = dt.Month;      // here we get the month of the current date
                year = dt.Year;      // here we get the year of the current date
                int today = dt.Day; // get the day of the current date

                //check the two important issue for dayOfWeek
                //Day of Year is totally wrong so please use Day Of Week
                DateTime date_1 = new DateTime(year, month, 1);  // the day to be calculate
                int daysInMonthArray = DateTime.DaysInMonth(year, month); // number of days in this month
                int week = Convert.ToInt32(date_1.DayOfWeek.ToString("d"));
                // The enum name is English in every culture, so it can be matched against weekDay.
                string dayOfWeek = date_1.DayOfWeek.ToString();

                //Attribute to the month Title label including its size and its font
                Label monthTitle = new Label();
                monthTitle.Size = new Size(200, dayLabel_ySize);
                monthTitle.Font = new Font("Tahoma", 12, FontStyle.Bold);

                //Get the Title of this Month
                string strMonthName = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(month);
                monthTitle.Text = strMonthName + " " + year.ToString();

                // Create the monthPanelContainer, proev container and next container.
                Panel monthPanelContainer = new Panel();

                Button proevButton = new Button();

                Button nextButton = new Button();

                // monthTitle attributes
                dayLabel_xPos = 5;
                // The title label is 30 high, so this is 15 + 30 + 15 = 60; the header loop never
                // changes it.
                dayLabel_yPos = 15 + monthTitle.Height + 3 * sGap;

                // button attributes
                btn_xPos = 5;
                // 1 + (60 + 30) + 10 = 101, the top of the first row of day buttons. The month
                // handlers compute the same value again.
                int btn_Height = 1 + (dayLabel_yPos + dayLabel_ySize) + 2 * sGap;
                btn_yPos = btn_Height;

                int p;

                // Clear the monthPanelContainer of existing controls (dayLabels)
                //--------------------------------- monthPanelContainer --------------------------------
                monthPanelContainer.Controls.Clear();

                //1 , add the monthTitle to monthPanelContainer
                monthTitle.Left = 262;
                monthTitle.Top = 10;
                monthPanelContainer.Controls.Add(monthTitle);

                //------------------------------------- dayLabel vvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvvv

                // 2, Create array of labels holding the name of the week starting from Sunday as
                // index [0] to Saturday index [6]
                Label[] weekDayLabel = new Label[NDAYS_PER_WEEK];

                //a. Instantiate the weekDayLabel array
                weekDayLabel = new Label[NDAYS_PER_WEEK];

                //b. For each index, instantiate its correspoding day label
                for (p = 0; p < NDAYS_PER_WEEK; p++)

                {
                    // placement of x on the month panel
                    if (p == 0)  // if it is the first day in a row, then xPos has to start from this number
                    {
                        // Header labels are 70 wide with a 5 gap, so their Left values are 35,
                        // 110, 185, 260, 335, 410 and 485. The day buttons copy these to line up
                        // in columns.
                        dayLabel_xPos = 35;
                    }

                    // Attribute to the day label, including its text, its size and its font
                    // The size of this label is the same as the button because we want them the same width
                    weekDayLabel[p] = new Label();
                    weekDayLabel[p].Size = new Size(70, dayLabel_ySize);
                    weekDayLabel[p].Text = weekDay[p];
                    monthPanelContainer.Controls.Add(weekDayLabel[p]);
                    weekDayLabel[p].Font = new Font("Tahoma", 10);
                    weekDayLabel[p].ForeColor = Color.Black;
                    weekDayLabel[p].TextAlign = ContentAlignment.MiddleCenter;
                    {
                        if (p > 0 && (p % NDAYS_PER_WEEK) == 0)
                        {
                            dayLabel_xPos = 5;
                            dayLabel_yPos = weekDayLabel[p - 1].Bottom + 1;

                        }
                        weekDayLabel[p].Left = dayLabel_xPos;
                        weekDayLabel[p].Top = dayLabel_yPos;
                        dayLabel_xPos = 5 + dayLabel_xPos + weekDayLabel[p].Width; // placement of y
                    }
                }
                //--------------------------------------- dayLabel ^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^^

                //------------------------------ monthPanelContainer -------------------------------------
                //3, Create 31 buttons for 31-day count for the month. We just have to create 31 btns,
                // but, the behavior is as if they each corresponds to their button index count to
                // output the correct number of days
                Button[] btnArray = new Button[NDAYS_PER_MONTH];

                //a. Instantiate the array for 31 btns
                btnArray = new Button[NDAYS_PER_MONTH];

                //b. Give each btnArray[] index an instance of btn and its event handler
                for (p = 0; p < NDAYS_PER_MONTH; p++)
                {
                    btnArray[p] = new Button();
                    btnArray[p].Visible = true;
                    // Every button gets its day's size and text, as a later month may show it.
                    btnArray[p].Size = new Size(btn_xSize, btn_ySize);
                    btnArray[p].Text = (p + 1).ToString();
                    btnArray[p].Font = new Font("Tahoma", 10);
                    btnArray[p].BackColor = Color.White;
                    // All day buttons share one handler, which reads the day from the button text.
                    btnArray[p].Click += new EventHandler(btn_clk);
                    // Only this month's days go on the panel, as the month handlers do.
                    if (p < daysInMonthArray) { monthPanelContainer.Controls.Add(btnArray[p]); }
                }

                // 4, Specify the starting index of btnArray according to the weekDay label
                int i;
                int startIndex = 0;
                // startIndex equals the numeric DayOfWeek of the 1st, e.g. 3 when the month starts
                // on a Wednesday. It is the grid cell of day 1.
                for (i = 0; i < weekDay.Length; i++)
                {
                    if (dayOfWeek.IndexOf(weekDay[i], 0) >= 0)
                    {
                        startIndex = i;
                        break;
                    }
                }

                // 5, Attribute an actual day to each btnArray[] index (for count purpose in days in a month)
                // assign the size of the button, name, text, fontsize, colors.
                // then pace the btn to the monthPanelContainer
                int btnIndxCnt = 0;
                int dayIndxCnt = startIndex;
                // i is the grid cell (row * 7 + column), and btnIndxCnt is the day minus one. A
                // 31-day month starting on a Wednesday fills cells 3 to 33 and starts new rows at
                // 7, 14, 21 and 28.
                for (i = startIndex; i < daysInMonthArray + startIndex; i++)
                {
                    //sets the days button attributes
                    btnArray[btnIndxCnt].Size = new Size(70, 70);
                    btnArray[btnIndxCnt].Name = btnIndxCnt.ToString();
                    btnArray[btnIndxCnt].TabIndex = btnIndxCnt;

                    //count the day of the month to display in button as text
                    btnArray[btnIndxCnt].Text = (btnIndxCnt + 1).ToString();

                    // sets the button font size and color
                    btnArray[btnIndxCnt].Font = new Font("Tahoma", 10);
                    btnArray[btnIndxCnt].BackColor = Color.White;
                    btnArray[btnIndxCnt].ForeColor = Color.Black;
                    btnArray[btnIndxCnt].TextAlign = ContentAlignment.MiddleCenter;

                    // Focus on the specific day of the month
                    if (today == btnIndxCnt + 1)
                    {
                        btnArray[btnIndxCnt].Select();
                    }
                    // Another set of attribute
                    if (i > 0 && i % NDAYS_PER_WEEK == 0)
                    {
                        btn_xPos = 1;
                        // Rows are stacked one pixel apart: the first row spans 101 to 171, so the
                        // second starts at 172.
                        btn_yPos = btnArray[btnIndxCnt - 1].Bottom + 1; // y axis
                        dayIndxCnt = 0; // since each row is 7 columns, every 7th day will be place in a new row
                    }
                    // place btn in every 7 days row
                    btnArray[btnIndxCnt].Left = weekDayLabel[dayIndxCnt++].Left; // width
                    btnArray[btnIndxCnt].Top = btn_yPos; // height

                    // increment month buttons index
                    btnIndxCnt++;
                }
                //----------------------------------------- monthPanelContainer -------------------

                // For code below, we make sure all the buttons are shown, columns by row
                // Section where m for how many column of days for this month
                //--------------------------------------- monthPanelContainer -------------------
                int m; // column
                int n; // row

                //6, Calculate some column size and column size
                m = btnIndxCnt / NDAYS_PER_WEEK;

                //7,
                if ((btnIndxCnt % NDAYS_PER_WEEK) != 0)
                    m++;
                m++; // reserve space, leave it last row to be empty to reserve as a space gap (row)
                // 7 * 75 + 50 = 575 wide.
                n = NDAYS_PER_WEEK * 75 + 50;
                // For m = 6 the panel is 6 * 71 + 101 = 527 high.
                int size = m * 71 + btn_Height;

                // this is the date frame of the whole daily title + month title + months days buttons)
                monthPanelContainer.Size = new Size(n, size);

                //-------------------------------------- monthPanelContainer ----------------------

                //8, Create the prev month, next month, and Ok buttons
                // text (the shown text on the button), background color, 
                // fore ground color (text color), font size and boldness
                // dialog result default (when press button)
                Button okBtn = new System.Windows.Forms.Button();
                okBtn.Text = "Ok";
                okBtn.BackColor = System.Drawing.Color.Blue;
                okBtn.ForeColor = System.Drawing.Color.White;
                okBtn.Font = new Font("Tahoma", 10, FontStyle.Bold);
                okBtn.DialogResult = DialogResult.OK;

                //------------------------------ prevBuuton--------------------------
                // prev button
                proevButton.Text = "<<";
                // The handlers capture these local controls and lay out the same 31 buttons and 7
                // labels again instead of creating new ones.
                proevButton.Click += new EventHandler((sender, EventArgs) =>
                {
                    prevBtn_Click(sender, EventArgs, monthPanelContainer, monthTitle, weekDayLabel, btnArray);
                });

                //---------------------------- nextButton-----------------------------
                // next button
                nextButton.Text = ">>";
                nextButton.Click += new EventHandler((sender, EventArgs) =>
                {
                    nextBtn_Click(sender, EventArgs, monthPanelContainer, monthTitle, weekDayLabel, btnArray);
                });
                //---------------------------- form border ---------------------------
                // form
                form.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
                form.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                form.Location = new System.Drawing.Point(50, 50);
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ControlBox = true;

                // Add event handler to form closing to prevent dispose exception
                form.FormClosing += new FormClosingEventHandler((sender, EventArgs) =>
                {
                    formClosing(sender, EventArgs);
                });

                //---------------------------- form client size ----------------------
                // Client size of the form
                form.ClientSize = new Size(n + dayLabel_ySize, size + 50); // main background size

                //---------------------------- Buttons -------------------------------

                // Set the elocation of the buttons
                // prev button
                proevButton.Location = new Point(dayLabel_ySize, form.Height - form.Top - dayLabel_ySize);

                // ok button
                okBtn.Location = new Point((form.Width - form.Left - okBtn.Width) / 2 - 10, proevButton.Top);

                // next button
                nextButton.Location = new Point(form.Width - form.Left - nextButton.Width - 10, proevButton.Top);

                // add the panel and buttons (prev, next, ok) to the form

                //---------------------------- Add to form ---------------------------
                form.Controls.AddRange(new Control[] { monthPanelContainer, proevButton, nextButton, okBtn });
                // Day clicks only update selectedDate; the dialog closes through Ok, which carries
                // DialogResult.OK, or through the close box.
                form.ShowDialog();
                form.Dispose();
            }
            catch (System.Exception EventArgs)
            {
                System.Windows.Forms.MessageBox.Show("Error: " + EventArgs);
            }
            return selectedDate;

        }

        //clicking one of the days button will get me that day button.
        private int btn_xPos;
        private int btn_yPos;
        private const int btn_xSpace = 1;
        private const int btn_ySpace = 1;
        private const int btn_xSize = 70;
        private const int btn_ySize = 70;

        // making the day of the week label
        private int dayLabel_xPos;
        private int dayLabel_yPos;
        private const int dayLabel_xSpace = 5;
        private const int dayLabel_ySpace = 5;
        private const int dayLabel_xSize = 70;
        private const int dayLabel_ySize = 30;

        /// <summary>
        /// Sets selectedDate to midnight of the clicked day in the month and year on show.
        /// </summary>
        public void btn_clk(object sender, EventArgs e)
        {
            // here I get the button that has been clicked
            //And at this time the button I clicked contains text that represents the day of the month
            // the selected date
            string selectedDayOfMonth = (sender as Button).Text;
            try
            {
                // Built from the numbers, so the machine's culture plays no part. A failure
                // leaves selectedDate as it was.
                selectedDate = new DateTime(year, month, Convert.ToInt32(selectedDayOfMonth));
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Error " + ex);
            }
        }
        //This is the even handler for clicking on proev month button (<<)
        //When it jumps to previous month,  btnArray[].Text attribute has to set to the proev month days
        private void prevBtn_Click(object sender, System.EventArgs e, Panel monthPanelContainer, Label monthTitle, Label[] weekDayLabel, Button[] btnArray)
        {
            try
            {
                month--;

                if (month <= 0)
                {
                    month = 12;
                    year--;
                }

                // Again, important to reset these btn initial values
                btn_xPos = 5;
                // dayLabel_yPos is still 60, so rows start again at 101 rather than below the last
                // row drawn.
                int btn_Height = 1 + (dayLabel_yPos + dayLabel_ySize) + 2 * sGap;
                btn_yPos = btn_Height;

                // check the two important issue for dayOfWeek.
                // Day of Year is totally wrong so please use Day Of Week
                DateTime date_1 = new DateTime(year, month, 1); // day of the month
                int daysInMonthArray = DateTime.DaysInMonth(year, month); // number of days in month

                //Convert.ToInt32() and (int)
                int week = Convert.ToInt32(date_1.DayOfWeek.ToString("d"));
                string dayOfWeek = date_1.DayOfWeek.ToString();

                // Label titled which month
                string strMonthName = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(month);
                monthTitle.Text = strMonthName + " " + year.ToString();

                // Clear the monthPanelContainer of existing controls
                monthPanelContainer.Controls.Clear();

                //1, add the monthTitle to monthPanelContainer
                monthPanelContainer.Controls.Add(monthTitle);

                // 2, add the dayLable (7) to monthPanelContainer
                for (int i = 0; i < weekDayLabel.Length; i++)
                {
                    monthPanelContainer.Controls.Add(weekDayLabel[i]);
                }

                //3, Specify the starting index of btnArray according to the weekDay label
                int startIndex = 0;
                for (int i = 0; i < weekDay.Length; i++)
                {
                    if (dayOfWeek.IndexOf(weekDay[i], 0) >= 0)
                    {
                        startIndex = i;
                        break;
                    }
                }

                // 4, Attribute an actual day to each btnArray[] index (for count purpose in days in a month)
                // close and reopen the form again after month = month --
                // the number of day display will restart from the starting point instead of cumulation the display day
                int btnIndxCnt = 0;
                int dayIndxCnt = startIndex;
                // The same cell walk as in the dialog setup, with startIndex taken from the new
                // month's first day.
                for (int i = startIndex; i < daysInMonthArray + startIndex; i++)
                {
                    System.Console.WriteLine("btnArray[btnIndxCnt].Text Name is {0}",
                                             btnArray[btnIndxCnt].Text);

                    if (i > 0 && ((i % NDAYS_PER_WEEK) == 0)) // when it is multiply by 7, for every row
                    {
                        btn_xPos = 1;
                        btn_yPos = btnArray[btnIndxCnt - 1].Bottom + 1;
                        dayIndxCnt = 0;
                    }
                    // Put each days button to each days panel
                    btnArray[btnIndxCnt].Left = weekDayLabel[dayIndxCnt++].Left;
                    btnArray[btnIndxCnt].Top = btn_yPos;

                    // after all these works, add each btn to the month panel 
                    monthPanelContainer.Controls.Add(btnArray[btnIndxCnt]);

                    // increment btnIndexcCnt to track day of month
                    btnIndxCnt++;
                }
            }
            catch (System.Exception EventArgs)
            {
                System.Windows.Forms.MessageBox.Show("Error: " + EventArgs);
            }
        }
        //This is the even handler for clicking on next month button (>>)
        //When we jump to next month, all btnArray[].Text attributes have to set to the days of next month
        private void nextBtn_Click(object sender, System.EventArgs e, Panel monthPanelContainer, Label monthTitle, Label[] weekDayLabel, Button[] btnArray)
        {
            try
            {
                month++;

                if (month >= 13)
                {
                    month = 1;
                    year++;
                }
                //Try to reset btn_Height so that it will not mess up my res button' panel
                btn_xPos = 5;
                int btn_Height = 1 + (dayLabel_yPos + dayLabel_ySize) + 2 * sGap;
                btn_yPos = btn_Height;
              
                DateTime date_1 = new DateTime(year, month, 1); // day of the month
                int daysInMonthArray = DateTime.DaysInMonth(year, month); // number of days in month

                //Convert.ToInt32() and (int)
                int week = Convert.ToInt32(date_1.DayOfWeek.ToString("d"));
                string dayOfWeek = date_1.DayOfWeek.ToString();

                // Label titled which month
                string strMonthName = System.Globalization.DateTimeFormatInfo.CurrentInfo.GetMonthName(month);
                monthTitle.Text = strMonthName + " " + year.ToString();

                // Clear the monthPanelContainer of existing controls
                monthPanelContainer.Controls.Clear();

                //1, add the monthTitle to monthPanelContainer
                monthPanelContainer.Controls.Add(monthTitle);

                //2, add the dayLable (7) to monthPanelContainer
                for (int i = 0; i < weekDayLabel.Length; i++)
                {
                    monthPanelContainer.Controls.Add(weekDayLabel[i]);
                }

                //3, Specify the starting index of btnArray according to the weekDay label
                int startIndex = 0;
                for (int i = 0; i < weekDay.Length; i++)
                {
                    if (dayOfWeek.IndexOf(weekDay[i], 0) >= 0)
                    {
                        startIndex = i;
                        break;
                    }
                }

                // 4, Attribute an actual day to each btnArray[] index (for count purpose in days in a month)
                // close and reopen the form again after month = month --
                // the number of day display will restart from the starting point instead of cumulation the display day
                int btnIndxCnt = 0;
                int dayIndxCnt = startIndex;
                for (int i = startIndex; i < daysInMonthArray + startIndex; i++)
                {
                    System.Console.WriteLine("btnArray[btnIndxCnt].Text Name is {0}", btnArray[btnIndxCnt].Text);

                    if (i > 0 && ((i % NDAYS_PER_WEEK) == 0)) // when it is multiply by 7, for every row
                    {
                        btn_xPos = 1;
                        btn_yPos = btnArray[btnIndxCnt - 1].Bottom + 1;
                        dayIndxCnt = 0;
                    }
                    // Put each days button to each days panel
                    btnArray[btnIndxCnt].Left = weekDayLabel[dayIndxCnt++].Left;
                    btnArray[btnIndxCnt].Top = btn_yPos;

                    // after all these works, add each btn to the month panel 
                    monthPanelContainer.Controls.Add(btnArray[btnIndxCnt]);

                    // increment btnIndexcCnt to track day of month
                    btnIndxCnt++;
                    continue;
                }
            }
            catch (System.Exception EventArgs)
            {
                System.Windows.Forms.MessageBox.Show("Error: " + EventArgs);
            }
        }

        /// <summary>
        /// Runs on every close, whether through Ok or the close box, and empties the form's
        /// controls.
        /// </summary>
        private void formClosing(object sender, FormClosingEventArgs e)
        {
            form.Controls.Clear();
        }
    }


}

/*
 * Turns DataTable query results into HTML form tables for attendance entry, and maps a month
 * number to a short month name. Four table builders differ only in which column positions become
 * inputs, radios or plain text. Each builder walks the columns once to write the header, then
 * walks every row's ItemArray with a running column index j, so a column's meaning is fixed by its
 * position and not by its name. Editable cells are inputs named EmployeeDataList[i].Field, with i
 * counting rows from zero, so posted values group by row. Columns listed in columnHide are still
 * written, mostly as hidden cells, and a hidden column 0 adds the row checkbox. Three builders add
 * a Save and Delete button row after the data, and any exception inside a builder returns null
 * rather than a partial table.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
namespace APIapps.Models
{
    public partial class CommonUtil
    {
        /// <summary>
        /// Builds the daily attendance entry table as an HTML string. Columns are matched by their
        /// index in the DataTable, so the query feeding it must keep this column order. Column 0
        /// carries the row key, 1 the employee id, 8 and 9 in and out time, 10 the P/A/L status, 11
        /// worked units, 12 overtime and 13 remarks. Returns null if any step throws. With no rows,
        /// returns only the header, with the tbody and table closed.
        /// </summary>
        public static System.Text.StringBuilder htmlTableDailyAttendanceEntry(DataTable datatable, int[] columnHide)
        {
            // A null datatable, a null columnHide (the LINQ Contains call throws on a null source)
            // or a failing conversion all end in the catch below instead of reaching the caller.
            try
            {
                // The builder itself is returned, so the caller decides when to turn it into a
                // string.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // i is the zero-based row counter. It becomes the index in each
                // EmployeeDataList[i] name and the argument of the per-row script calls, and it
                // grows by exactly one per data row, so the posted indexes run 0, 1, 2 without
                // gaps.
                int i = 0;
                // j is the column position shared by the header loop and the row loop. Every
                // branch tests j rather than a column name, so a given index must mean the same
                // column in both passes.
                int j = 0;
                // id and ControlValue are reused for every cell, and each branch that writes them
                // sets them first, so no value leaks from one input into the next.
                string id = "";
                string ControlValue = "";
                //make the header html table
                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");
                foreach (System.Data.DataColumn column in datatable.Columns)
                {
                    // Visibility is decided by position with the same columnHide test the row loop
                    // uses, which keeps each header cell above the data cell for the same column.
                    if (!columnHide.Contains(j))
                    {
                        //Header Columns
                        if (j == 10)
                        {
                            // Column 10 gets three headers, each with a select-all checkbox,
                            // because each row writes three radio cells for that one column. For
                            // example, with 14 columns and none hidden, the header row has 16
                            // cells.
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxPresentChange()' id='IsCheckedPresentAll' name='IsCheckedPresentAll' /> Present</th>");
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxAbsentChange()' id='IsCheckedAbsentAll' name='IsCheckedAbsentAll' /> Absent</th>");
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxLeaveChange()' id='IsCheckedLeaveAll' name='IsCheckedLeaveAll' /> Leave</th>");
                        }
                        else
                        {
                            sb.Append("<th>" + column.Caption + "</th>");
                        }
                    }
                    else
                    {
                        // A hidden column 0 still yields a visible header cell holding the
                        // CheckedAll checkbox, followed by its hidden caption. The row loop writes
                        // the same pair for column 0: a visible row checkbox, then a hidden key
                        // input.
                        if (j == 0)
                        {
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            sb.Append("<th hidden='hidden'>" + column.Caption + "</th>");
                        }
                        else
                        {
                            // Other hidden columns keep a hidden header cell, so header positions
                            // stay in step with the hidden data cells written for each row.
                            sb.Append("<th hidden='hidden'>" + column.Caption + "</th>");
                        }
                    }
                    // j has to advance for every column, hidden or not, since it is the only link
                    // between a column and its branch.
                    j = j + 1;
                }
                sb.Append("</tr></thead><tbody>");

                // command holds the radio group name for the current row and is set in the status
                // branch.
                string command = string.Empty;

                //make the table rows html
                if (datatable.Rows.Count > 0)
                {
                    //for each row in data table
                    foreach (DataRow datarow in datatable.Rows)
                    {
                        // j restarts at 0 for each row because ItemArray is walked again from its
                        // first value.
                        j = 0;
                        sb.Append("<tr class='data-row'>");

                        //for each column items in the row
                        foreach (var item in datarow.ItemArray)
                        {
                            if (!columnHide.Contains(j))
                            {
                                // ControlValue is the trimmed, HTML-encoded cell text.
                                // DBNull.ToString gives an empty string, so a null field becomes
                                // an empty value attribute.
                                ControlValue = HttpUtility.HtmlEncode(item.ToString().Trim());

                                if (j == 1)
                                {
                                    // A visible employee id is read-only but still an input, so it
                                    // posts back with the row while the user cannot change it.
                                    id = "EmployeeDataList[" + i + "].EmployeeId";
                                    sb.Append("<td ><input id='" + id + "' name='" + id + "' readonly='readonly' class='form-control' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 8)
                                {
                                    id = "EmployeeDataList[" + i + "].InTime";
                                    // In and out times here are free-text inputs with no script
                                    // call attached, unlike the time-picker inputs of the other
                                    // builders.
                                    sb.Append("<td ><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' type='TEXT' class='form-control' /> </td>");
                                }
                                else if (j == 9)
                                {
                                    id = "EmployeeDataList[" + i + "].OutTime";
                                    sb.Append("<td ><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' type='TEXT' class='form-control' /> </td>");
                                }
                                else if (j == 10) //Attendance Status p,a,l
                                {
                                    // All three radios of a row share the name command[i], so
                                    // picking one clears the others and the form posts only the
                                    // chosen P, A or L for that row.
                                    command = "command[" + i + "]";
                                    id = "EmployeeDataList[" + i + "].AttendanceStatus";
                                    // The status is re-read without encoding because it is only
                                    // compared, never written into the markup.
                                    ControlValue = item.ToString().Trim();
                                    if (ControlValue == "P")
                                    {
                                        // A stored P pre-checks Present, and each radio calls
                                        // makeRadioButtons with the row index and itself when it
                                        // changes.
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline'  name='" + command + "' checked='checked' value='P' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline'  name='" + command + "'  value='A' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline'  name='" + command + "' value='L' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                    }
                                    else if (ControlValue == "A")
                                    {
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline'  name='" + command + "'  value='P' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline' name='" + command + "' checked='checked' value='A' onchange='makeRadioButtons(" + i + ",this)'  />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline'  name='" + command + "' value='L' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                    }
                                    else if (ControlValue == "L")
                                    {
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline' name='" + command + "'  value='P' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline'  name='" + command + "'  value='A' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline' name='" + command + "' checked='checked' value='L' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                    }
                                    else if (string.IsNullOrEmpty(ControlValue) || ControlValue == "")
                                    {
                                        // An empty status, including a DBNull field, pre-checks
                                        // Present, so a row with no stored status starts as
                                        // present.
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline'  name='" + command + "' checked='checked'  value='P' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline'  name='" + command + "'  value='A' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline'  name='" + command + "' value='L' onchange='makeRadioButtons(" + i + ",this)' />  </td>");
                                    }
                                    else
                                    {
                                        // Any other status text checks none of the three radios
                                        // and attaches no onchange call, so the row posts nothing
                                        // for command[i] until the user picks one.
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline'  name='" + command + "'  value='P' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline' name='" + command + "'  value='A'  />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline' name='" + command + "' value='L' />  </td>");
                                    }


                                }
                                else if (j == 11)
                                {
                                    // Worked units are capped at five characters by maxlength, so
                                    // a value such as 12.50 fits but 100.25 does not.
                                    ControlValue = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    id = "EmployeeDataList[" + i + "].WorkedUnits";
                                    // The id attribute WorkedUnits{i} differs from the bound name.
                                    // For row 3 it is WorkedUnits3, and the same row number goes
                                    // to CheckWorkedDay(3).
                                    String RecID = "WorkedUnits" + i;
                                    sb.Append("<td><input id='" + RecID + "' name='" + id + "' class='form-control '  onchange='CheckWorkedDay(" + i + ")'  maxlength='5' value='" + ControlValue + "' />  </td>");
                                }
                                else if (j == 12)
                                {
                                    ControlValue = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    id = "EmployeeDataList[" + i + "].OvertimeHours";
                                    // Overtime follows the worked-units pattern, with id
                                    // OvertimeHours{i} and CheckOverTime(i). For row 0, the id is
                                    // OvertimeHours0.
                                    String RecID = "OvertimeHours" + i;
                                    sb.Append("<td><input id='" + RecID + "' name='" + id + "' class='form-control ' onchange='CheckOverTime(" + i + ")'  maxlength='5' value='" + ControlValue + "' />  </td>");
                                }
                                else if (j == 13)
                                {
                                    ControlValue = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    id = "EmployeeDataList[" + i + "].Remarks";
                                    // Remarks reuse the bound name as the id and accept up to 100
                                    // characters.
                                    sb.Append("<td><input id='" + id + "' name='" + id + "'  maxlength='100' class='form-control' value='" + ControlValue + "' />  </td>");
                                }

                                else
                                {
                                    // Any other visible column is shown as encoded text only, so
                                    // it is not posted with the form.
                                    sb.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            else
                            {
                                // Hidden columns are still written, so their values stay in the
                                // page. Only the four positions below get inputs that post back.
                                ControlValue = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (j == 0)
                                {
                                    id = "EmployeeDataList[" + i + "].isCheck";
                                    // The row checkbox has no value attribute, so a browser posts
                                    // its default value on only when it is ticked and posts
                                    // nothing for an unticked row.
                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + id + "'  />  </td>");

                                    id = "EmployeeDataList[" + i + "].EmpDailyAttendanceId";
                                    // The row key from column 0 goes into a hidden input after the
                                    // checkbox, which is why column 0 yields two cells in every
                                    // row.
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else if (j == 1)
                                {
                                    // A hidden employee id, in time or out time still posts
                                    // through a hidden input, so hiding these columns does not
                                    // drop them from the bound row.
                                    id = "EmployeeDataList[" + i + "].EmployeeId";
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 8)
                                {
                                    id = "EmployeeDataList[" + i + "].InTime";
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 9)
                                {
                                    id = "EmployeeDataList[" + i + "].OutTime";
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    // The remaining hidden columns are plain hidden text and are
                                    // not posted.
                                    sb.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }
                            }
                            j = j + 1;
                        }
                        sb.Append("</tr>");
                        // i advances only after a whole row is written, so every input in one row
                        // carries the same index.
                        i = i + 1;
                    }

                    sb.Append("</tbody></table>");
                    return sb;
                }
                else
                {


                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }






        /// <summary>
        /// Builds a daily table in which the status in column 10 is shown as text across three
        /// columns instead of radios. Columns 6 and 7 are editable in and out times and column 11
        /// is overtime, and a hidden column 0 supplies the row checkbox and a BMUserId input. Any
        /// exception returns null. With rows, a Save and Delete button row follows the data; with
        /// none, only the header and closed tags are returned.
        /// </summary>
        public static System.Text.StringBuilder htmlTableBMDailyAttendanceEntry(DataTable datatable, int[] columnHide)
        {
            // As in the first builder, a null argument or a failing step ends in the catch, which
            // returns null.
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // i plays the same role as in the first builder: a gap-free zero-based row index
                // used in every input name and script call.
                int i = 0;
                int j = 0;
                string id = "";
                string ControlValue = "";
                //make the header html table
                sb.Append("<table id='data_Table'  width='100%' cellspacing='0'  ><thead><tr>");
                foreach (System.Data.DataColumn column in datatable.Columns)
                {
                    if (!columnHide.Contains(j))
                    {
                        //Header Columns
                        if (j == 10)
                        {
                            // The three select-all headers over column 10 sit above a single
                            // status cell with colspan 3, so header and body have the same width.
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxPresentChange()' id='IsCheckedPresentAll' name='IsCheckedPresentAll' /> Present</th>");
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxAbsentChange()' id='IsCheckedAbsentAll' name='IsCheckedAbsentAll' /> Absent</th>");
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxLeaveChange()' id='IsCheckedLeaveAll' name='IsCheckedLeaveAll' /> Leave</th>");
                        }
                        else
                        {
                            sb.Append("<th>" + column.Caption + "</th>");
                        }
                    }
                    else
                    {
                        if (j == 0)
                        {
                            // A hidden column 0 again yields the CheckedAll checkbox header
                            // followed by its hidden caption, matching the two cells each row
                            // writes for it.
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            sb.Append("<th hidden='hidden'>" + column.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + column.Caption + "</th>");
                        }
                    }
                    j = j + 1;
                }
                sb.Append("</tr></thead><tbody>");

                //make the table rows html
                if (datatable.Rows.Count > 0)
                {
                    //for each row in data table
                    foreach (DataRow datarow in datatable.Rows)
                    {
                        // j restarts for each row so the position tests below line up with
                        // ItemArray.
                        j = 0;
                        sb.Append("<tr class='data-row'>");

                        //for each column items in the row
                        foreach (var item in datarow.ItemArray)
                        {
                            if (!columnHide.Contains(j))
                            {
                                // Convert.ToString gives an empty string for null and DBNull, and
                                // the result is trimmed and encoded once for the branches below.
                                ControlValue = HttpUtility.HtmlEncode(Convert.ToString(item).Trim());

                                if (j == 6)
                                {
                                    id = "EmployeeDataList[" + i + "].InTime";
                                    // The InTime{i} id and the CheckInTime(i) call share the row
                                    // number, for example InTime2 with CheckInTime(2). maxlength 5
                                    // holds exactly one HH:MM value, the form the 00:00
                                    // placeholder shows.
                                    String RecID = "InTime" + i;
                                    sb.Append("<td ><input placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small'  onchange='CheckInTime(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 7)
                                {
                                    id = "EmployeeDataList[" + i + "].OutTime";


                                    // Out time mirrors in time, with id OutTime{i} and
                                    // CheckOutTime(i).
                                    String RecID = "OutTime" + i;
                                    sb.Append("<td ><input placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small' onchange='CheckOutTime(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 10)
                                {
                                    // The status spans the three status cells of the header.
                                    sb.Append("<td colspan='3'>" + ControlValue + "</td>");
                                }
                                else if (j == 11)
                                {
                                    // Overtime here binds to the name Overtime, not to
                                    // OvertimeHours as in the first builder. It has no maxlength
                                    // and no script call, only a 0.00 placeholder.
                                    id = "EmployeeDataList[" + i + "].Overtime";
                                    String RecID = "Overtime" + i;
                                    sb.Append("<td ><input placeholder='0.00'  class='form-control form-control-small' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    // Other visible columns are encoded text and are not posted
                                    // back.
                                    sb.Append("<td>" + HttpUtility.HtmlEncode(Convert.ToString(item).Trim()) + "</td>");
                                }
                            }
                            else
                            {
                                // ControlValue is set the same way for hidden cells, since the
                                // column 0 input needs it.
                                ControlValue = HttpUtility.HtmlEncode(Convert.ToString(item).Trim());
                                if (j == 0)
                                {
                                    id = "EmployeeDataList[" + i + "].isCheck";
                                    // The row checkbox posts on only when ticked, as in the first
                                    // builder.
                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + id + "'  />  </td>");

                                    id = "EmployeeDataList[" + i + "].BMUserId";
                                    // In this table, column 0 carries BMUserId rather than a row
                                    // key, in a hidden input right after the checkbox.
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }

                                else
                                {
                                    // Other hidden columns stay as hidden text only.
                                    sb.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(Convert.ToString(item).Trim()) + "</td>");
                                }
                            }
                            j = j + 1;
                        }
                        sb.Append("</tr>");
                        // i advances once per finished row.
                        i = i + 1;
                    }
                    // A closing row holds Save and Delete submit buttons that share the name
                    // command, with values Insert and Delete, so the posted command shows which
                    // one was pressed. Both run CheckValidation first, which cancels the submit
                    // when it returns false. The colspan is j - 1, where j ends as the last row's
                    // value count, so 12 columns give colspan 11.
                    sb.Append("<br/><tr><td style='text-align:center;' colspan='" + (j - 1) + "'><button type='submit' id='insert' value='Insert'  name='command' onclick='return  CheckValidation()' class='btn btn-success '><span class='glyphicon glyphicon-picture'></span> Save</ button> &nbsp;&nbsp; <button type='submit' id='delete' value='Delete'  name='command' onclick='return  CheckValidation()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Delete</button></td></tr>");

                    sb.Append("</tbody></table>");
                    return sb;
                }
                else
                {
                    // With no rows, no button row is written, so the table offers neither Save nor
                    // Delete.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }




        /// <summary>
        /// Maps a month number to its three-letter English abbreviation, 1 to Jan through 12 to
        /// Dec. Any other value, such as 0, 13 or a negative number, falls out of the switch and
        /// yields null, so callers must handle null before using the text.
        /// </summary>
        public static String getshortmonthname(int month)
        {
            switch (month)
            {
                case 1:
                    return "Jan";

                case 2:
                    return "Feb";

                case 3:
                    return "Mar";

                case 4:
                    return "Apr";

                case 5:
                    return "May";

                case 6:
                    return "Jun";

                case 7:
                    return "Jul";

                case 8:
                    return "Aug";

                case 9:
                    return "Sep";

                case 10:
                    return "Oct";

                case 11:
                    return "Nov";

                case 12:
                    return "Dec";
            }
            return null;
        }
        /// <summary>
        /// Builds an attendance table in which column 6 is a read-only attendance date, columns 11
        /// and 12 are editable in and out times and column 15 is overtime. No status radios appear.
        /// A hidden column 0 gives the row checkbox and BMUserId, and a hidden column 13 still
        /// posts Remarks. Any exception returns null, and with rows a Save and Delete row follows
        /// the data.
        /// </summary>
        public static System.Text.StringBuilder htmlTableBMBulkAttendanceEntry(DataTable datatable, int[] columnHide)
        {
            // A null argument or any failing step ends in the catch below.
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int i = 0;
                int j = 0;
                string id = "";
                string ControlValue = "";
                //make the header html table
                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");
                foreach (System.Data.DataColumn column in datatable.Columns)
                {
                    // No column gets the Present, Absent and Leave checkboxes here, so a visible
                    // header is just its caption.
                    if (!columnHide.Contains(j))
                    {
                        //Header Columns                       
                        sb.Append("<th>" + column.Caption + "</th>");
                    }
                    else
                    {
                        if (j == 0)
                        {
                            // A hidden column 0 writes the CheckedAll checkbox header before its
                            // hidden caption, matching the checkbox and hidden input each row
                            // writes.
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            sb.Append("<th hidden='hidden'>" + column.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + column.Caption + "</th>");
                        }
                    }
                    j = j + 1;
                }
                sb.Append("</tr></thead><tbody>");

                //make the table rows html
                if (datatable.Rows.Count > 0)
                {
                    //for each row in data table
                    foreach (DataRow datarow in datatable.Rows)
                    {
                        // j restarts at 0 for each row.
                        j = 0;
                        sb.Append("<tr class='data-row'>");

                        //for each column items in the row
                        foreach (var item in datarow.ItemArray)
                        {
                            if (!columnHide.Contains(j))
                            {
                                // The trimmed, encoded text is computed once per visible cell for
                                // the input branches.
                                ControlValue = HttpUtility.HtmlEncode(Convert.ToString(item).Trim());

                                if (j == 6)
                                {
                                    id = "EmployeeDataList[" + i + "].AttendanceDate";
                                    String RecID = "AttendanceDate" + i;
                                    // The attendance date is read-only but still an input, so each
                                    // row posts its date under AttendanceDate. Row 4 has the id
                                    // AttendanceDate4.
                                    sb.Append("<td ><input readonly='readonly' class='form-control '   id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 11)
                                {
                                    id = "EmployeeDataList[" + i + "].InTime";
                                    String RecID = "InTime" + i;
                                    // In time sits at column 11 here, with the same time-picker
                                    // input, InTime{i} id and CheckInTime(i) call as the daily
                                    // table.
                                    sb.Append("<td ><input placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small'  onchange='CheckInTime(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else if (j == 12)
                                {
                                    id = "EmployeeDataList[" + i + "].OutTime";
                                    String RecID = "OutTime" + i;
                                    // Out time at column 12 mirrors in time, with OutTime{i} and
                                    // CheckOutTime(i).
                                    sb.Append("<td ><input placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small' onchange='CheckOutTime(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }

                                else if (j == 15)
                                {
                                    id = "EmployeeDataList[" + i + "].Overtime";
                                    String RecID = "Overtime" + i;
                                    // Overtime at column 15 binds as Overtime, with no maxlength
                                    // and no script call.
                                    sb.Append("<td ><input placeholder='0.00'  class='form-control form-control-small' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else
                                {
                                    // All other visible columns are encoded text and are not
                                    // posted.
                                    sb.Append("<td>" + HttpUtility.HtmlEncode(Convert.ToString(item).Trim()) + "</td>");
                                }
                            }
                            else
                            {
                                // Hidden cells also get their encoded text, used by the inputs
                                // below.
                                ControlValue = HttpUtility.HtmlEncode(Convert.ToString(item).Trim());
                                if (j == 0)
                                {
                                    id = "EmployeeDataList[" + i + "].isCheck";
                                    // The row checkbox posts on only when ticked.
                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + id + "'  />  </td>");

                                    id = "EmployeeDataList[" + i + "].BMUserId";
                                    // BMUserId from column 0 posts through a hidden input after
                                    // the checkbox.
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else if (j == 13)
                                {
                                    // A hidden column 13 still posts as Remarks through a hidden
                                    // input. If column 13 is visible, it falls to the plain text
                                    // branch instead and is not posted.
                                    id = "EmployeeDataList[" + i + "].Remarks";
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    // Other hidden columns are hidden text only.
                                    sb.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(Convert.ToString(item).Trim()) + "</td>");
                                }
                            }
                            j = j + 1;
                        }
                        sb.Append("</tr>");
                        // i advances once per finished row, keeping the indexes gap-free.
                        i = i + 1;
                    }
                    // The same Save and Delete row as the daily table, with colspan j - 1 taken
                    // from the last row's value count.
                    sb.Append("<br/><tr><td style='text-align:center;' colspan='" + (j - 1) + "'><button type='submit' id='insert' value='Insert'  name='command' onclick='return  CheckValidation()' class='btn btn-success '><span class='glyphicon glyphicon-picture'></span> Save</ button> &nbsp;&nbsp; <button type='submit' id='delete' value='Delete'  name='command' onclick='return  CheckValidation()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Delete</button></td></tr>");

                    sb.Append("</tbody></table>");
                    return sb;
                }
                else
                {
                    // With no rows, the header is closed off and no buttons are written.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the widest attendance table. It has two header rows, and each row holds work
        /// times, lunch, break times, a meter reading, status radios, an attachment button and a
        /// record id. Columns 21 and 22 are not shown as stored: each is replaced by a total
        /// computed from columns 11, 17, 21 and 22 of the same row. A hidden column 0 gives the row
        /// checkbox and BMUserId. Any exception returns null, and with rows a Save and Delete row
        /// follows.
        /// </summary>
        public static System.Text.StringBuilder htmlTableTSDailyAttendanceEntry(DataTable datatable, int[] columnHide)
        {
            int empId = 0;
            try
            {

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int i = 0;
                int j = 0;
                string id = "";
                string ControlValue = "";
                //make the header html table
                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead>");
                // A first header row groups the captions, with a Working Time span of 3 and a
                // Break Down span of 5. The string ends by opening the second row, which the
                // column loop below fills.
                sb.Append("<tr style='background-color:#34495e;color:#fff;'><th colspan='6'></th><th colspan='3'>Working Time</th><th colspan='3'></th><th colspan='5'>Break Down</th><th colspan='4'></th><th colspan='9'></th></tr><tr>");

                foreach (System.Data.DataColumn column in datatable.Columns)
                {
                    // Visibility is tested by position, as in the row loop.
                    if (!columnHide.Contains(j))
                    {
                        //Header Columns
                        if (j == 24)
                        {
                            // Column 24 gets the three select-all checkboxes because each row
                            // writes three radio cells there.
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxPresentChange()' id='IsCheckedPresentAll' name='IsCheckedPresentAll' /> Present</th>");
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxAbsentChange()' id='IsCheckedAbsentAll' name='IsCheckedAbsentAll' /> Absent</th>");
                            sb.Append("<th><input type='checkbox' class='checkbox-inline' onchange='checkBoxLeaveChange()' id='IsCheckedLeaveAll' name='IsCheckedLeaveAll' /> Leave</th>");
                        }
                        else
                        {
                            sb.Append("<th>" + column.Caption + "</th>");
                        }
                    }
                    else
                    {
                        if (j == 0)
                        {
                            // A hidden column 0 writes the CheckedAll header before its hidden
                            // caption, matching each row's checkbox and hidden BMUserId.
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            sb.Append("<th hidden='hidden'>" + column.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + column.Caption + "</th>");
                        }
                    }
                    j = j + 1;
                }
                sb.Append("</tr></thead><tbody>");

                // command holds the radio group name for the current row.
                string command = string.Empty;

                //make the table rows html
                if (datatable.Rows.Count > 0)
                {
                    //for each row in data table
                    foreach (DataRow datarow in datatable.Rows)
                    {
                        // j restarts at 0 for each row.
                        j = 0;
                        sb.Append("<tr class='data-row'>");

                        //for each column items in the row
                        foreach (var item in datarow.ItemArray)
                        {
                            if (!columnHide.Contains(j))
                            {
                                // Hours with the minutes as a fraction to two places, so 08:45
                                // in column 11 gives 8.75. These values are computed for every
                                // visible cell but only used when j is 21 or 22.
                                decimal totalworkwithoutlunch = datarow.IsNull(11) ? 0 : Convert.ToDateTime(datarow.ItemArray[11]).Hour + Math.Round(Convert.ToDateTime(datarow.ItemArray[11]).Minute / 60m, 2);

                                // Column 17 is read the same way as column 11. A DBNull value
                                // gives 0 hours.
                                decimal breaktotal = datarow.IsNull(17) ? 0 : Convert.ToDateTime(datarow.ItemArray[17]).Hour + Math.Round(Convert.ToDateTime(datarow.ItemArray[17]).Minute / 60m, 2);

                                // Column 21 is read as lunch in hours. Empty text, which a DBNull
                                // field gives, counts as 0, and any other text must convert to
                                // decimal.
                                decimal lunch = datarow.ItemArray[21].ToString() != "" ? Convert.ToDecimal(datarow.ItemArray[21]) : 0;

                                // Work hours shown in column 21 are total time, less lunch, less
                                // break. For example, total 9, lunch 1.00 and break 0 give 8.00.
                                decimal totalwork = (totalworkwithoutlunch - lunch - breaktotal);
                                // The check below works on the decimal's text. Total 1.00, lunch
                                // 1.00 and break 0.50 give -0.50, which has a minus sign and
                                // becomes 0. A result printed as 0.000 also becomes 0 through the
                                // 000 test.
                                string totalworkText = Convert.ToString(totalwork);
                                totalwork = totalworkText.Contains("-") || totalworkText.Contains("000") ? 0 : totalwork;

                                // These reads run for every visible cell. A value in column 11,
                                // 17, 21 or 22 that cannot convert, or a row with fewer than 23
                                // values, makes the whole method return null even when those
                                // columns are hidden.
                                decimal metertotalhours = 0;
                                // The text "0" and a DBNull skip parsing and leave 0.
                                if (!datarow.IsNull(22) && datarow.ItemArray[22].ToString() != "0")
                                {
                                    metertotalhours = Convert.ToDecimal(datarow.ItemArray[22]);
                                }
                                // Metered work shown in column 22 is total time minus meter hours.
                                // For example, 9 - 2.5 gives 6.5. A negative result, or one whose
                                // text is "0.00", is shown as 0.
                                decimal metertotalwork = totalworkwithoutlunch - metertotalhours;
                                string metertotalworkText = Convert.ToString(totalworkwithoutlunch - metertotalhours);
                                metertotalwork = metertotalworkText.Contains("-") || metertotalworkText == "0.00" ? 0 : metertotalwork;

                                // ControlValue is the trimmed, encoded text of the current cell
                                // and feeds the input branches below.
                                ControlValue = HttpUtility.HtmlEncode(Convert.ToString(item).Trim());

                                if (j == 7)
                                {
                                    id = "EmployeeDataList[" + i + "].AttendanceDate";
                                    String RecID = "AttendanceDate" + i;
                                    // The attendance date is a read-only input of fixed width, so
                                    // it posts back with the row but cannot be edited.
                                    sb.Append("<td ><input style='width:100px' readonly='readonly' class='form-control time'   id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 12)
                                {
                                    id = "EmployeeDataList[" + i + "].WorkInTime";
                                    String RecID = "WorkInTime" + i;
                                    // The id WorkInTime{i} and the WorkInTime(i) call share the
                                    // row number, for row 1 WorkInTime1 and WorkInTime(1).
                                    // maxlength 5 fits one HH:MM value.
                                    sb.Append("<td ><input style='width:100px'  placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small'  onchange='WorkInTime(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else if (j == 13)
                                {
                                    id = "EmployeeDataList[" + i + "].WorkOutTime";
                                    String RecID = "WorkOutTime" + i;
                                    // Work out time at column 13 follows the same pattern with
                                    // WorkOutTime{i}.
                                    sb.Append("<td ><input style='width:100px'  placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small' onchange='WorkOutTime(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else if (j == 14)
                                {
                                    id = "EmployeeDataList[" + i + "].LunchBreak";
                                    String RecID = "LunchBreak" + i;
                                    // The lunch input sits at column 14, while the lunch used in
                                    // the work total above is read from column 21, not from this
                                    // cell.
                                    sb.Append("<td ><input  style='width:100px'  style='width:100px'  placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small' onchange='LunchBreak(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else if (j == 18)
                                {
                                    id = "EmployeeDataList[" + i + "].BreakInTime";
                                    String RecID = "BreakInTime" + i;
                                    // Break in time at column 18 uses BreakInTime{i} and
                                    // BreakInTime(i).
                                    sb.Append("<td ><input style='width:100px'  placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small' onchange='BreakInTime(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else if (j == 19)
                                {
                                    id = "EmployeeDataList[" + i + "].BreakOutTime";
                                    String RecID = "BreakOutTime" + i;
                                    // Break out time at column 19 uses BreakOutTime{i} and
                                    // BreakOutTime(i).
                                    sb.Append("<td ><input style='width:100px'placeholder='HH:MM'  placeholder='00:00' maxlength=5 class='time_picker form-control form-control-small' onchange='BreakOutTime(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 21)
                                {
                                    // Column 21 shows the computed work total instead of its
                                    // stored value, as plain text, so nothing from this cell posts
                                    // back.
                                    sb.Append("<td>" + Convert.ToString(totalwork).Trim() + "</td>");
                                }
                                else if (j == 22)
                                {
                                    // Column 22 likewise shows metertotalwork as text in place of
                                    // the meter hours stored there.
                                    sb.Append("<td>" + Convert.ToString(metertotalwork).Trim() + "</td>");
                                }


                                else if (j == 23) //Meterreading
                                {
                                    id = "EmployeeDataList[" + i + "].MeterReading";
                                    String RecID = "MeterReading" + i;
                                    // The meter reading at column 23 is an input capped at five
                                    // characters that calls CheckMR(i) when changed.
                                    sb.Append("<td ><input style='width:100px'  placeholder='' maxlength=5 class='form-control' onchange='CheckMR(" + i + ")' id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");

                                }
                                else if (j == 24) //Attendance Status p,a,l
                                {
                                    // The status radios share command[i] as in the first builder,
                                    // but here they carry no onchange call.
                                    command = "command[" + i + "]";
                                    id = "EmployeeDataList[" + i + "].AttendanceStatus";
                                    ControlValue = item.ToString().Trim();
                                    if (ControlValue == "P")
                                    {
                                        // A stored P pre-checks Present. A and L below pre-check
                                        // their own radio in the same way.
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline'  name='" + command + "' checked='checked' value='P' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline'  name='" + command + "'  value='A'  />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline'  name='" + command + "' value='L' />  </td>");
                                    }
                                    else if (ControlValue == "A")
                                    {
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline'  name='" + command + "'  value='P' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline' name='" + command + "' checked='checked' value='A'  />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline'  name='" + command + "' value='L' />  </td>");
                                    }
                                    else if (ControlValue == "L")
                                    {
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline' name='" + command + "'  value='P' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline'  name='" + command + "'  value='A'  />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline' name='" + command + "' checked='checked' value='L' />  </td>");
                                    }
                                    else if (string.IsNullOrEmpty(ControlValue) || ControlValue == "")
                                    {
                                        // An empty status pre-checks Present, and any other text,
                                        // in the branch after this, checks none of the three.
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline'  name='" + command + "' checked='checked'  value='P' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline'  name='" + command + "'  value='A'  />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline'  name='" + command + "' value='L' />  </td>");
                                    }
                                    else
                                    {
                                        sb.Append("<td><input type='radio' class='radio_Present radio-inline'  name='" + command + "'  value='P' />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Absent radio-inline' name='" + command + "'  value='A'  />  </td>");
                                        sb.Append("<td><input  type='radio' class='radio_Leave radio-inline' name='" + command + "' value='L' />  </td>");
                                    }
                                }
                                else if (j == 26)
                                {
                                    // ControlValue holds the encoded cell text. A non-empty
                                    // value gives a view button, and an empty one gives the text
                                    // No Document.
                                    if (ControlValue != "")
                                    {
                                        id = "EmployeeDataList[" + i + "].UploadAttachment";
                                        // The view button is of type button, so clicking it runs
                                        // SubmitForm with the row index and empId without
                                        // submitting the form by itself.
                                        sb.Append("<td><button style='width:32px;height:32px' type='button' id='btnInsert' name='btnInsert' class='btn btn-warning'  onclick='SubmitForm(" + i + "," + empId + ")'><span class='glyphicon glyphicon-eye-open'></span></td>");
                                    }

                                    else
                                    {
                                        sb.Append("<td> No Document</td>");
                                    }
                                }
                                else if (j == 28)
                                {
                                    // Column 28 becomes a read-only Id input, so the record id
                                    // posts back with each row. Row 0 gets the id Id0.
                                    id = "EmployeeDataList[" + i + "].Id";
                                    String RecID = "Id" + i;
                                    sb.Append("<td ><input style='width:100px'readonly='readonly' class='form-control'id='" + RecID + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    // Other visible columns are encoded text and are not posted.
                                    sb.Append("<td>" + HttpUtility.HtmlEncode(Convert.ToString(item).Trim()) + "</td>");
                                }
                            }
                            else
                            {
                                // Hidden cells also get their encoded text for the inputs below.
                                ControlValue = HttpUtility.HtmlEncode(Convert.ToString(item).Trim());
                                if (j == 0)
                                {
                                    id = "EmployeeDataList[" + i + "].isCheck";
                                    // The row checkbox posts on only when ticked.
                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + id + "'  />  </td>");

                                    id = "EmployeeDataList[" + i + "].BMUserId";
                                    // BMUserId from column 0 posts through a hidden input after
                                    // the checkbox.
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (j == 12)
                                {
                                    // A hidden column 12 posts as Remarks, while a visible column
                                    // 12 is the WorkInTime input above, so this position binds to
                                    // a different field depending on columnHide.
                                    id = "EmployeeDataList[" + i + "].Remarks";
                                    sb.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    // Other hidden columns stay as hidden text.
                                    sb.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(Convert.ToString(item).Trim()) + "</td>");
                                }
                            }
                            j = j + 1;
                        }
                        sb.Append("</tr>");
                        // i advances once per finished row.
                        i = i + 1;
                    }
                    // The Save and Delete row works as in the other builders, with extra spacing
                    // between the buttons. The colspan is j - 1, so 30 values per row give colspan
                    // 29.
                    sb.Append("<br/><tr><td style='text-align:center;' colspan='" + (j - 1) + "'>" + "<button type='submit' id='insert' value='Insert'  name='command' onclick='return  CheckValidation()' class='btn btn-success '><span class='glyphicon glyphicon-picture'></span> Save</ button>" + "  &nbsp;&nbsp; &nbsp;&nbsp; &nbsp;&nbsp;&nbsp;&nbsp; " + "<button type='submit' id='delete' value='Delete'  name='command' onclick='return  CheckValidation()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Delete</button></td></tr>");

                    sb.Append("</tbody></table>");
                    return sb;
                }
                else
                {
                    // With no rows, only the two header rows and the closing tags are returned.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

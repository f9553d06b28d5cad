/*
 * Turns payroll, attendance and leave DataTables into HTML table markup held in a StringBuilder,
 * one static builder per screen. Each builder writes header cells in column order and hides every
 * column whose index is in columnHide. It then writes one row per DataRow using HTML-encoded cell
 * text. At chosen column indexes it puts form inputs in place of plain text, with indexed names
 * such as EmployeeDataList[j].EmployeeId or EmpDataList[j].LeaveCredit built from a running row
 * counter. Most builders add submit or script buttons after the rows. An empty table gives only
 * the header and an empty body, and any exception gives null.
 */
using System;
using System.Linq;

namespace APIapps.Models
{
    public partial class CommonUtil
    {
        /// <summary>
        /// Builds the attendance approval grid. It returns only the header and an empty tbody, with
        /// no buttons, when the table has no rows, and it returns null if anything throws, so
        /// callers must handle both results.
        /// </summary>
        public static System.Text.StringBuilder htmlTableAttendanceApproval(System.Data.DataTable datatable, int[] columnHide)
        {
            // The whole build sits inside one try. A null datatable, a null columnHide
            // (Enumerable.Contains throws on a null source) or any other failure therefore lands
            // in the catch and gives null, never partial markup.
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // j counts data rows from zero. It becomes the index in every EmployeeDataList[j]
                // name, and j + 1 is the serial number shown. k is the column index within the
                // header or the current row.
                int j = 0;
                int k = 0;
                string ControlName = "";
                string ControlValue = "";

                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");

                // Header cells follow column order. The k tested here must mean the same column as
                // the k tested in the body loop, or headings and cells drift apart.
                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array
                    if (!columnHide.Contains(k))
                    {
                        // Visible data columns get a fixed width. Hidden ones below get none.
                        sb.Append("<th style='width: 173px; text-align: center;'>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        // When column 0 is hidden, two visible headings come before its hidden
                        // caption: a select-all checkbox and an "SNo." heading. The body writes a
                        // row checkbox and a serial cell for k == 0, so the counts match. If index
                        // 0 is not in columnHide, no checkbox or serial column appears at all.
                        if (k == 0)
                        {
                            sb.Append("<th style='width: 30px; text-align: center;'><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th><th style='width: 30px; text-align: center;'>SNo.</th>");
                        }

                        sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        // k restarts for every row so that it again equals the column index used
                        // in the header loop.
                        k = 0;
                        sb.Append("<tr class='data-row'>");

                        // ItemArray gives one value per column, in column order. Each value goes
                        // through ToString (a database null becomes an empty string) and is
                        // HTML-encoded. The encoded text serves both as cell content and inside
                        // the single-quoted value attributes.
                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {

                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                // Only the copy put into an input's value is trimmed. Plain text
                                // cells keep the encoded text with its original spacing.
                                ControlValue = cell.Trim();
                                // Column 1 becomes the EmployeeId field whether it is shown or
                                // hidden. Shown, it is a read-only text box; hidden, it is an
                                // input inside a hidden cell. Either way it is posted with the
                                // form under the same name.
                                if (k == 1)
                                {
                                    ControlName = "EmployeeDataList[" + j + "].EmployeeId";

                                    sb.Append("<td ><input id='" + ControlName + "' name='" + ControlName + "'  readonly='readonly' class='form-control' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    sb.Append("<td>" + cell + "</td>");
                                }
                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                if (k == 0)
                                {
                                    // The checkbox has no value attribute. A checked box posts
                                    // "on" and an unchecked one posts nothing. For example, the
                                    // third row (j = 2) gets EmployeeDataList[2].isCheck and shows
                                    // serial 3.
                                    ControlName = "EmployeeDataList[" + j + "].isCheck";
                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + ControlName + "'  />  </td><td>" + (j + 1) + "</td>");
                                    // Column 0's own value still gets a hidden cell after the
                                    // checkbox and serial cells. This matches the hidden caption
                                    // written for it in the header.
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                                else if (k == 1)
                                {
                                    ControlName = "EmployeeDataList[" + j + "].EmployeeId";
                                    sb.Append("<td hidden='hidden'><input id='" + ControlName + "' name='" + ControlName + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");
                        // j advances once per finished row, so the indexes in the names are
                        // zero-based and gapless, for example 0, 1, 2 for three rows.
                        j++;
                    }
                    sb.Append("</tbody></table>");

                    // Both buttons submit under the name 'command', and only the clicked one posts
                    // its value (Insert or Unlock), so the receiver can tell the actions apart.
                    // Each onclick returns its validation function's result, and a false result
                    // stops the submit.
                    sb.Append("<br/><div style='text-align:center;' ><button type='submit' id='insert' value='Insert' name='command' onclick='return  CheckValidation()' class='btn btn-success enabling'>Approve Attendance</button>&nbsp;&nbsp;<button type='submit'  value='Unlock' name='command' onclick='return  CheckValidationUnlock()' class='btn btn-success'>Unlock Attendance</button></div><br/>");

                    return sb;
                }
                else
                {
                    // With no rows, the table is closed at once and neither action button is
                    // written.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                // The exception is dropped and the partly built markup is discarded.
                return null;
            }
        }


        /// <summary>
        /// Builds the payroll-generation grid. Per row it writes a selection checkbox, a hidden
        /// EmployeeId taken from column 0, a serial number and a read-only EmpCode from column 3.
        /// Rows whose IsUsed value is "1" are marked and cannot be selected.
        /// </summary>
        public static System.Text.StringBuilder htmlTablePayrollProcess(System.Data.DataTable datatable, int[] columnHide)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                // j is the row counter for the EmployeeDataList indexes, the serial numbers and
                // the Rows[j] lookup below. k is the column index.
                int j = 0;
                int k = 0;
                string ControlName = "";
                string ControlValue = "";

                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");

                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array

                    if (!columnHide.Contains(k))
                    {
                        sb.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        // For a hidden column 0 the heading order is checkbox, hidden caption,
                        // "SNo.". The body writes checkbox, hidden EmployeeId cell, serial cell in
                        // the same order, so each heading has a matching cell.
                        if (k == 0)
                        {
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                            sb.Append("<th>SNo.</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }

                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        // k restarts per row so the index checks below refer to the same columns
                        // as the header.
                        k = 0;

                        // IsUsed is looked up by name, so the table must have a column called
                        // IsUsed; otherwise the lookup throws and the method returns null. j and
                        // the foreach move together, so Rows[j] is the current row.
                        // Convert.ToString makes a database null an empty string, which does not
                        // equal "1".
                        string IsCheck = Convert.ToString(datatable.Rows[j]["IsUsed"]);
                        sb.Append("<tr class='data-row'>");

                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {
                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                ControlValue = cell.Trim();
                                // When IsUsed is "1", visible column 12 is shown in red. The row's
                                // checkbox is also written disabled further down. Any other IsUsed
                                // value gives a plain row.
                                if (IsCheck == "1")
                                {
                                    if (k == 12)
                                    {
                                        sb.Append("<td style='color:red;'>" + cell + "</td>");
                                    }
                                    else if (k == 3)
                                    {
                                        // Column 3 becomes a read-only EmpCode text box. Read-only
                                        // inputs are still posted, so the code goes back with the
                                        // form.
                                        ControlName = "EmployeeDataList[" + j + "].EmpCode";
                                        sb.Append("<td><input  readonly=readonly id='" + ControlName + "' name='" + ControlName + "' class='form-control' value='" + ControlValue + "' />  </td>");
                                    }
                                    else
                                    {
                                        sb.Append("<td>" + cell + "</td>");
                                    }
                                }
                                else
                                {
                                    if (k == 3)
                                    {
                                        // Same EmpCode box as in the marked branch. Only the red
                                        // column 12 differs between the two branches.
                                        ControlName = "EmployeeDataList[" + j + "].EmpCode";
                                        sb.Append("<td><input  readonly=readonly id='" + ControlName + "' name='" + ControlName + "' class='form-control' value='" + ControlValue + "' />  </td>");
                                        

                                    }
                                    else
                                    {
                                        sb.Append("<td>" + cell + "</td>");
                                    }
                                }

                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                if (k == 0)
                                {
                                    // A disabled checkbox is never posted and has no Check_Box
                                    // class, unlike the enabled one in the other branch. So the
                                    // row shows as used but sends no isCheck value.
                                    if (IsCheck == "1")
                                    {
                                        ControlName = "EmployeeDataList[" + j + "].isCheck";

                                        sb.Append("<td '><input type='checkbox' disabled='disabled' class='checkbox-inline'  name='" + ControlName + "'  />  </td>");
                                        // EmployeeId here comes from column 0's trimmed value, not
                                        // from column 1 as in the attendance grid.
                                        ControlName = "EmployeeDataList[" + j + "].EmployeeId";
                                        // The serial cell j + 1 follows the hidden EmployeeId
                                        // cell, matching the "SNo." heading after the hidden
                                        // caption.
                                        sb.Append("<td hidden='hidden'><input id='" + ControlName + "' name='" + ControlName + "' value='" + ControlValue + "' /> </td><td>" + (j + 1) + "</td>");
                                    }
                                    else
                                    {
                                        ControlName = "EmployeeDataList[" + j + "].isCheck";

                                        sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + ControlName + "'  />  </td>");
                                        ControlName = "EmployeeDataList[" + j + "].EmployeeId";
                                        sb.Append("<td hidden='hidden'><input id='" + ControlName + "' name='" + ControlName + "' value='" + ControlValue + "' /> </td><td>" + (j + 1) + "</td>");
                                    }

                                }
                                else
                                {
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");
                        j++;
                    }
                    sb.Append("</tbody></table>");

                    // The Insert and DisApprove buttons share the name 'command', so the posted
                    // value tells which action was chosen. Each is gated by its validation
                    // function's return value.
                    sb.Append("<br/><div style='text-align:center;' ><button type='submit' id='insert' value='Insert' name='command' onclick='return  CheckValidation()' class='btn btn-success enabling'>Generate Payroll</button>&nbsp;&nbsp;<button type='submit'  value='DisApprove' name='command' onclick='return  CheckValidationDisapprove()' class='btn btn-success'>DisApprove Attendance</button></div><br/>");

                    return sb;
                }
                else
                {
                    // No rows means no buttons, only the header and an empty body.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Builds an expandable payroll list. Each data row gets a checkbox, a hidden EmployeeId
        /// and an expand button. Each data row is followed by a hidden child row whose inner div
        /// the loadChildPanal script call can fill.
        /// </summary>
        public static System.Text.StringBuilder htmlTablePayrollDetailsOld(System.Data.DataTable datatable, int[] columnHide)
        {
            try
            {
                string SNo = null;
                // colspan is the full column count, hidden columns included. The child row's
                // single cell uses it to stretch across the parent row.
                int colspan = datatable.Columns.Count;
                string childpanelId = "";
                // Fixed prefix of every child row's id. The row counter l is added to it below.
                string childEditId = "childEditPanel";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int l = 0;
                int k = 0;
                string EditName = "";
                string ControlValue = "";
                sb.Append("<table id='data_Table' class='table table-striped table-bordered table-hover table-responsive'><thead><tr>");

                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array
                    if (!columnHide.Contains(k))
                    {
                        sb.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        if (k == 0)
                        {
                            // For a hidden column 0 the header gets a select-all checkbox and an
                            // empty heading for the expand-button column before the hidden
                            // caption.
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th><th></th>");

                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }

                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        k = 0;
                        sb.Append("<tr class='data-row'>");
                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {
                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                // ControlValue is set here but only read in the hidden-column
                                // branch. Visible cells are written from the encoded text alone.
                                ControlValue = cell.Trim();
                                sb.Append("<td>" + cell + "</td>");
                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                if (k == 0)
                                {
                                    // The checkbox and the hidden EmployeeId input are both tied
                                    // to row l, and the EmployeeId value is column 0's trimmed
                                    // text.
                                    EditName = "EmployeeDataList[" + l + "].isCheck";

                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + EditName + "'  />  </td>");
                                    EditName = "EmployeeDataList[" + l + "].EmployeeId";
                                    sb.Append("<td hidden='hidden'><input id='" + EditName + "' name='" + EditName + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (k == 1)
                                {
                                    // Column 1's value is kept in SNo and written unquoted as the
                                    // second argument of loadChildPanal, after the row index. For
                                    // example, row l = 2 with column 1 holding 15 gives
                                    // loadChildPanal(2,15).
                                    SNo = ControlValue;
                                    sb.Append("<td><button type='button' id='ParentRow" + l + "' class='btn btn-default btn-xs glyphicon glyphicon-plus tree' onclick='loadChildPanal(" + l + "," + SNo + ")'>   </button></td>");
                                }
                                else
                                {
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");
                        childpanelId = "childPanelDiv" + l;
                        // The child row starts hidden with display:none and shares the index l
                        // with its parent. Row l = 2 yields ParentRow2, childEditPanel2 and
                        // childPanelDiv2, so a script given the index can find all three.
                        sb.Append("<tr id='" + childEditId + l + "' style='display:none;' class='panel childrow'> <td  colspan='" + colspan + "'>  <div id='" + childpanelId + "' class='childRecord' > </div></td></tr>");
                        // l advances after both the data row and its child row are written.
                        l++;
                    }
                    sb.Append("</tbody></table>");
                    // The button has type='button', so clicking it does not submit the form
                    // itself. Everything happens in CheckValidationDeletePayroll.
                    sb.Append("<br/><div style='text-align:center;' ><button type='button'  value='Delete' name='command' onclick='return  CheckValidationDeletePayroll()' class='btn btn-success'>Delete Payroll</button></div><br/>");
                    return sb;
                

                }
                else
                {
                    // No rows means no child rows and no delete button.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing or null argument, gives null.
                return null;
            }
        }


       /// <summary>
       /// Builds the flat payroll list. Each row has a selection checkbox and a hidden EmployeeId,
       /// with no serial numbers or child rows.
       /// </summary>
       public static System.Text.StringBuilder htmlTablePayrollDetails(System.Data.DataTable datatable, int[] columnHide)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                
                int j = 0;
                int k = 0;
                string ControlName = "";
                string ControlValue = "";

                // This table has no width or cellspacing attributes.
                sb.Append("<table id='data_Table' class='table table-secondary'    ><thead><tr>");

                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array
                    if (!columnHide.Contains(k))
                    {
                        sb.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        if (k == 0)
                        {
                            // The select-all checkbox plus the hidden caption match the row
                            // checkbox plus the hidden EmployeeId cell written for k == 0.
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");

                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }

                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        k = 0;
                        sb.Append("<tr class='data-row'>");
                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {
                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                // Visible cells are written as encoded text, untrimmed.
                                sb.Append("<td>" + cell + "</td>");
                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                // Hidden columns other than 0 only get a hidden cell with their
                                // text. Only column 0 produces posted fields.
                                if (k == 0)
                                {
                                    ControlName = "EmployeeDataList[" + j + "].isCheck";

                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + ControlName + "'  />  </td>");
                                    ControlName = "EmployeeDataList[" + j + "].EmployeeId";
                                    // EmployeeId is column 0's trimmed value, indexed by the row
                                    // counter j like the checkbox before it.
                                    sb.Append("<td hidden='hidden'><input id='" + ControlName + "' name='" + ControlName + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");
                        j++;
                    }
                    sb.Append("</tbody></table>");
                    // A non-submitting delete button. Its effect depends wholly on
                    // CheckValidationDeletePayroll.
                    sb.Append("<br/><div style='text-align:center;' ><button  type='button' ' class='btn  btn-success  cancel' name='command'  value='Delete' onclick='return  CheckValidationDeletePayroll()'><span class='glyphicon glyphicon-remove'></span> Delete Payroll</button></div><br/>");

                    return sb;
                }
                else
                {
                    // An empty table gets no delete button.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a view-only variant of the expandable list. It writes hidden EmployeeId inputs,
        /// expand buttons and hidden child rows, but no checkboxes and no action buttons.
        /// </summary>
        public static System.Text.StringBuilder htmlTablePayrollDetailsWorkFlow(System.Data.DataTable datatable, int[] columnHide)
        {
            try
            {
                string SNo = null;
                // The full column count is used as the child row's colspan.
                int colspan = datatable.Columns.Count;
                string childpanelId = "";
                string childEditId = "childEditPanel";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int l = 0;
                int k = 0;
                string EditName = "";
                string ControlValue = "";
                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");

                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array
                    if (!columnHide.Contains(k))
                    {
                        sb.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        if (k == 0)
                        {
                            // A hidden column 0 gets an empty visible heading in place of the
                            // select-all checkbox.
                            sb.Append("<th></th>");

                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }

                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        k = 0;
                        sb.Append("<tr class='data-row'>");
                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {
                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                // Visible cells carry only text. ControlValue matters only in the
                                // hidden branch.
                                ControlValue = cell.Trim();
                                sb.Append("<td>" + cell + "</td>");
                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                if (k == 0)
                                {

                                    // Column 0 gives only a hidden EmployeeId input named with row
                                    // index l, with no selection checkbox.
                                    EditName = "EmployeeDataList[" + l + "].EmployeeId";
                                    sb.Append("<td hidden='hidden'><input id='" + EditName + "' name='" + EditName + "' value='" + ControlValue + "' /> </td>");
                                }
                                else if (k == 1)
                                {
                                    // Column 1's value becomes the unquoted second argument of
                                    // loadChildPanal, as in the older details builder. For
                                    // example, row 0 with value 7 gives loadChildPanal(0,7).
                                    SNo = ControlValue;
                                    sb.Append("<td><button type='button' id='ParentRow" + l + "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" + l + "," + SNo + ")'  > </button></td>");
                                }
                                else
                                {
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");

                        childpanelId = "childPanelDiv" + l;
                        // Child row l holds an empty div childPanelDiv{l}, hidden until a script
                        // shows it, with ids matching the ParentRow{l} button.
                        sb.Append("<tr id='" + childEditId + l + "' style='display:none;' class='panel childrow'> <td  colspan='" + colspan + "'>  <div id='" + childpanelId + "' class='childRecord' > </div></tr>");
                        l++;
                    }
                    sb.Append("</tbody></table>");

                    // Only the table is returned; there are no action buttons even when rows
                    // exist.
                    return sb;
                }
                else
                {
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                // Failure of any step gives null.
                return null;
            }
        }

        /// <summary>
        /// Builds the salary-transfer grid. Each row has a selection checkbox and a hidden
        /// PayrollId taken from column 1. A submit button sits in a last row inside the table body.
        /// </summary>
        public static System.Text.StringBuilder htmlTablePayrollSalayTransferDetails(System.Data.DataTable datatable, int[] columnHide)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int j = 0;
                int k = 0;
                string ControlName = "";
                string ControlValue = "";

                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");

                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array
                    if (!columnHide.Contains(k))
                    {
                        sb.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        // The select-all checkbox plus the hidden caption match the checkbox cell
                        // and hidden cell that column 0 gets in each row.
                        if (k == 0)
                        {
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");

                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }

                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        k = 0;
                        sb.Append("<tr class='data-row'>");
                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {
                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                ControlValue = cell.Trim();
                                sb.Append("<td>" + cell + "</td>");
                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                // The k == 1 test below is a separate if, not an else-if. So for k
                                // == 0 its else branch also runs, and column 0 gets the checkbox
                                // cell and then a hidden cell holding its value.
                                if (k == 0)
                                {
                                    ControlName = "EmployeeDataList[" + j + "].isCheck";

                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + ControlName + "'  />  </td>");
                                }
                                if (k == 1)
                                {
                                    // PayrollId comes from column 1's trimmed value and is indexed
                                    // by the row counter j.
                                    ControlName = "EmployeeDataList[" + j + "].PayrollId";
                                    sb.Append("<td hidden='hidden'><input id='" + ControlName + "' name='" + ControlName + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    // Every hidden column except 1, including column 0, ends up as
                                    // a plain hidden cell.
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }

                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");
                        j++;
                    }

                    // After the loop, k equals the length of the last row's ItemArray, which is
                    // the column count. The button cell spans one less, so with 8 columns colspan
                    // is 7. The button row is placed inside the body before it closes.
                    sb.Append("<br/><tr><td style='text-align:center;' colspan='" + (k-1) + "'><button type='submit'  value='Transfer' name='command' onclick='return  CheckValidationSalaryTransfer()' class='btn btn-success enabling'>Salary Transfer</button></td></tr>");
                    sb.Append("</tbody></table>");
                    return sb;
                }
                else
                {
                    // With no rows, the button row is not written.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed and null is returned.
                return null;
            }
        }


        /// <summary>
        /// Builds a leave-credit editing grid. Rows carry EmpDataList[j] fields: an isRowCheck
        /// checkbox, a hidden EmployeeId from column 0 and an editable LeaveCredit from column 8.
        /// </summary>
        public static System.Text.StringBuilder htmlTableLeaveProcess(System.Data.DataTable datatable, int[] columnHide)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int j = 0;
                int k = 0;
                string ControlName = "";
                string ControlValue = "";

                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");

                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array
                    if (!columnHide.Contains(k))
                    {
                        // Visible headings are plain captions without the fixed widths used in the
                        // attendance grid.
                        sb.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        if (k == 0)
                        {
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");

                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }

                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        k = 0;
                        sb.Append("<tr class='data-row'>");

                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {

                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                // Only visible column 8 becomes an editable text box. It is not
                                // read-only, so whatever the user types is posted as that row's
                                // LeaveCredit.
                                if (k == 8)
                                {
                                    ControlValue = cell.Trim();
                                    ControlName = "EmpDataList[" + j + "].LeaveCredit";
                                    sb.Append("<td><input id='" + ControlName + "' name='" + ControlName + "' class='form-control' value='" + ControlValue + "' />  </td>");
                                }
                                else
                                {
                                    sb.Append("<td>" + cell + "</td>");
                                }
                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                if (k == 0)
                                {


                                    // This grid uses the EmpDataList prefix and isRowCheck rather
                                    // than EmployeeDataList and isCheck, so the receiving side
                                    // must expect these names.
                                    ControlName = "EmpDataList[" + j + "].isRowCheck";
                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + ControlName + "'  />  </td>");
                                    ControlName = "EmpDataList[" + j + "].EmployeeId";
                                    // EmployeeId is column 0's trimmed value, placed in a hidden
                                    // cell after the checkbox to match the hidden caption heading.
                                    sb.Append("<td hidden='hidden'><input id='" + ControlName + "' name='" + ControlName + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");
                        j++;
                    }
                    // k now equals the column count, so the update button's cell spans all
                    // columns, for example 10 for a 10-column table. Its onclick is
                    // CheckValidationUpdatePayroll.
                    sb.Append("<br/><tr><td style='text-align:center;' colspan='" + k + "'><button type='submit'  value='Update' name='command' onclick='return  CheckValidationUpdatePayroll()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Update</button></td></tr>");
                    sb.Append("</tbody></table>");

                    return sb;
                }
                else
                {
                    // An empty table gets no update button.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                // Any exception gives null.
                return null;
            }
        }

        /// <summary>
        /// Builds the leave-credit maintenance grid. It has editable LeaveCredit (column 6) and
        /// Notes (column 8) boxes, a read-only LeaveStatus (column 9), and update and delete submit
        /// buttons.
        /// </summary>
        public static System.Text.StringBuilder htmlTableLeaveCredit(System.Data.DataTable datatable, int[] columnHide)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int j = 0;
                int k = 0;
                string ControlName = "";
                string ControlValue = "";

                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");

                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array
                    if (!columnHide.Contains(k))
                    {
                        sb.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        if (k == 0)
                        {
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");

                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }

                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        k = 0;
                        sb.Append("<tr class='data-row'>");

                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {

                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                // The LeaveCredit box's id differs from its posted name so that a
                                // script can reach it by a simple id. For j = 3 the id is
                                // LeaveCredit3, the name is EmpDataList[3].LeaveCredit, and a
                                // change calls CheckLeaveCredit(3).
                                if (k == 6)
                                {
                                    ControlValue = cell.Trim();
                                    ControlName = "EmpDataList[" + j + "].LeaveCredit";
                                    string LeaveCredit = "LeaveCredit" + j;
                                    sb.Append("<td><input id='" + LeaveCredit + "' name='" + ControlName + "' onchange='CheckLeaveCredit(" + j + ")' class='form-control' value='" + ControlValue + "' />  </td>");
                                }
                                else if (k == 8)
                                {
                                    // Notes uses the same string for id and name and has no change
                                    // handler.
                                    ControlValue = cell.Trim();
                                    ControlName = "EmpDataList[" + j + "].Notes";
                                    sb.Append("<td><input id='" + ControlName + "' name='" + ControlName + "' class='form-control' value='" + ControlValue + "' />  </td>");
                                }
                                else if (k == 9)
                                {
                                    // LeaveStatus is read-only but still posted, so the current
                                    // status goes back with the row.
                                    ControlValue = cell.Trim();
                                    ControlName = "EmpDataList[" + j + "].LeaveStatus";
                                    sb.Append("<td><input readonly='readonly' id='" + ControlName + "' name='" + ControlName + "' class='form-control' value='" + ControlValue + "' />  </td>");
                                    
                                }
                                else
                                {
                                    sb.Append("<td>" + cell + "</td>");
                                }
                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                if (k == 0)
                                {


                                    // Each row's checkbox and hidden EmployeeId share index j with
                                    // the editable fields above.
                                    ControlName = "EmpDataList[" + j + "].isRowCheck";
                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + ControlName + "'  />  </td>");
                                    ControlName = "EmpDataList[" + j + "].EmployeeId";
                                    sb.Append("<td hidden='hidden'><input id='" + ControlName + "' name='" + ControlName + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");
                        j++;
                    }
                    // Update and Delete both submit under 'command' in one cell spanning all
                    // columns. Each is gated by its own validation call. The cell and row are
                    // closed on the next line.
                    sb.Append("<br/><tr><td style='text-align:center;' colspan='" + k + "'><button type='submit' value='Update' name='command' onclick='return  CheckValidationUpdateLeave()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Update</button>");
                    sb.Append("&nbsp;&nbsp;<button type='submit' value='Delete' name='command' onclick='return  CheckValidationDeleteLeave()' class='btn btn-success'>Delete</button></td></tr>");
                    sb.Append("</tbody></table>");
                    return sb;
                }
                else
                {
                    // With no rows, neither button is written.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                // Failure anywhere gives null.
                return null;
            }
        }

        /// <summary>
        /// Builds the leave-debit grid. It has editable LeaveDebit (column 6) and LeaveReason
        /// (column 7) boxes per row, plus the usual checkbox and hidden EmployeeId.
        /// </summary>
        public static System.Text.StringBuilder htmlTableLeaveDebitProcess(System.Data.DataTable datatable, int[] columnHide)
        {
            try
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                int j = 0;
                int k = 0;
                string ControlName = "";
                string ControlValue = "";

                sb.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");

                foreach (System.Data.DataColumn dc in datatable.Columns)
                {

                    //To hide Colum enter an Index in columnHide array
                    if (!columnHide.Contains(k))
                    {
                        sb.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        if (k == 0)
                        {
                            sb.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");

                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            sb.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }

                    }
                    k = k + 1;
                }


                sb.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (System.Data.DataRow dr in datatable.Rows)
                    {
                        k = 0;
                        sb.Append("<tr class='data-row'>");

                        foreach (string cell in dr.ItemArray.Select(v => System.Net.WebUtility.HtmlEncode(v.ToString())))
                        {

                            //To hide Colum enter an Index in columnHide array
                            if (!columnHide.Contains(k))
                            {
                                // The LeaveDebit box gets id LeaveDebit{j} and calls
                                // CheckLeaveDebit(j) on change. For j = 0 that is id LeaveDebit0
                                // and CheckLeaveDebit(0), while the posted name stays
                                // EmpDataList[0].LeaveDebit.
                                if (k == 6)
                                {
                                    ControlValue = cell.Trim();
                                    ControlName = "EmpDataList[" + j + "].LeaveDebit";
                                    string LeaveDebit = "LeaveDebit" + j;
                                    sb.Append("<td><input id='" + LeaveDebit + "' name='" + ControlName + "' onchange='CheckLeaveDebit(" + j + ")' class='form-control' value='" + ControlValue + "' />  </td>");
                                }
                                else if (k == 7)
                                {
                                    // LeaveReason gets its own short id LeaveReason{j} and no
                                    // change handler.
                                    ControlValue = cell.Trim();
                                    ControlName = "EmpDataList[" + j + "].LeaveReason";
                                    string LeaveReason = "LeaveReason" + j;
                                    sb.Append("<td><input id='" + LeaveReason + "' name='" + ControlName + "'  class='form-control' value='" + ControlValue + "' />  </td>");
                                }
                                else
                                {
                                    sb.Append("<td>" + cell + "</td>");
                                }
                            }
                            else
                            {
                                ControlValue = cell.Trim();
                                if (k == 0)
                                {


                                    // The checkbox and hidden EmployeeId come from column 0, as in
                                    // the other leave grids.
                                    ControlName = "EmpDataList[" + j + "].isRowCheck";
                                    sb.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + ControlName + "'  />  </td>");
                                    ControlName = "EmpDataList[" + j + "].EmployeeId";
                                    sb.Append("<td hidden='hidden'><input id='" + ControlName + "' name='" + ControlName + "' value='" + ControlValue + "' /> </td>");
                                }
                                else
                                {
                                    sb.Append("<td hidden='hidden'>" + cell + "</td>");
                                }
                            }
                            k = k + 1;
                        }
                        sb.Append("</tr>");
                        j++;
                    }
                    // The footer matches the leave-process grid. It has one update button spanning
                    // k columns, gated by CheckValidationUpdatePayroll.
                    sb.Append("<br/><tr><td style='text-align:center;' colspan='" + k + "'><button type='submit'  value='Update' name='command' onclick='return  CheckValidationUpdatePayroll()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Update</button></td></tr>");
                    sb.Append("</tbody></table>");
                    return sb;
                }
                else
                {
                    // An empty table gets no update button.
                    sb.Append("</tbody></table>");
                    return sb;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null argument, gives null.
                return null;
            }
        }
    }
}

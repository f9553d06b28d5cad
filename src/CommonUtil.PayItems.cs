/*
 * Builds HTML table markup as StringBuilder fragments from DataTables for payroll, pay slip and
 * leave cycle pages, plus a list of checkbox labels. Each table builder writes a header from the
 * column captions, then one row per DataRow, walking its items by column index l. Indexes listed
 * in columnHide become hidden cells. If index 0 is hidden, it also gets a row-select checkbox and
 * a hidden input carrying that column's value under an indexed name such as
 * EmpDataList[i].EmployeeId. The row counter i numbers these names, so all posted fields of one
 * row share an index. Every method returns null when an exception is thrown, and each table
 * builder returns only the header when the table has no rows.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace APIapps.Models
{
    public partial class CommonUtil
    {
        /// <summary>
        /// To get the Html Table form a Datatatble with Check Box Values
        /// </summary>
        public static StringBuilder htmlTableEmployeePerformance(DataTable datatable, int[] columnHide, string PerformanceType)
        {
            // Builds the performance rate table, where columns 7, 8 and 9 become inputs bound to
            // IndividualRate, UnitRate and OrganizationRate. PerformanceType decides which of them
            // show: "Yearly" hides 7 and shows 8 and 9, and any other value, including null, shows
            // 7 and hides 8 and 9. The match is exact and case-sensitive, so "yearly" takes the
            // non-yearly path. These index rules apply only to indexes not listed in columnHide.
            try
            {
                StringBuilder str = new StringBuilder();
                // i counts data rows and feeds the index in each input name. l is the column
                // index, reset for each row, and after the last row it equals that row's item
                // count, which the button row uses as colspan.
                int i = 0, l = 0;
                string name = "", value = "";
                str.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");
                foreach (DataColumn dc in datatable.Columns)
                {
                    // A column listed in columnHide always gets a hidden header, so listing 7, 8
                    // or 9 there overrides the PerformanceType toggle below.
                    if (!columnHide.Contains(l))
                    {
                        // The header uses the same index and PerformanceType tests as the body
                        // cells, which keeps each th above its td whichever set of rate columns is
                        // visible.
                        if (l == 7)
                        {
                            if (PerformanceType == "Yearly")
                            {
                                str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                            }
                            else
                            {
                                str.Append("<th>" + dc.Caption + "</th>");
                            }
                        }
                        else if (l == 8 || l == 9)
                        {
                            if (PerformanceType == "Yearly")
                            {
                                str.Append("<th>" + dc.Caption + "</th>");
                            }
                            else
                            {
                                str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                            }
                        }
                        else
                        {
                            str.Append("<th>" + dc.Caption + "</th>");
                        }
                    }
                    else
                    {
                        // Index 0 gets two header cells, the select-all checkbox and its own
                        // hidden caption, to match the two cells each row writes for it: the row
                        // checkbox and the hidden key input. The checkbox's onchange calls
                        // checkBoxChange on the page.
                        if (l == 0)
                        {
                            str.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");

                        }
                    }
                    l++;
                }

                str.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        // l restarts at 0 for every row, so tests like l == 7 refer to the
                        // position in ItemArray, which follows the order of datatable.Columns.
                        l = 0;
                        str.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(l))
                            {
                                if (l == 7)
                                {
                                    // Input values are trimmed, then HTML-encoded, before going
                                    // into a single-quoted value attribute; for example, a cell "
                                    // 12.5 " becomes value='12.5'. A DBNull cell gives an empty
                                    // value, because its ToString is the empty string.
                                    value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    // With i = 2 the name is EmpDataList[2].IndividualRate, so the
                                    // posted rate lines up with the same row's
                                    // EmpDataList[2].EmployeeId.
                                    name = "EmpDataList[" + i + "].IndividualRate";
                                    if (PerformanceType == "Yearly")
                                    {
                                        // In Yearly mode the input sits in a hidden cell but stays
                                        // in the form, so IndividualRate is still posted with its
                                        // loaded value.
                                        str.Append("<td hidden='hidden' ><input id='" + name + "' name='" + name + "' class='form-control' value='" + value + "' />  </td>");
                                    }
                                    else
                                    {
                                        str.Append("<td><input id='" + name + "' name='" + name + "' class='form-control' value='" + value + "' />  </td>");
                                    }
                                }
                                else if (l == 8)
                                {

                                    value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    name = "EmpDataList[" + i + "].UnitRate";
                                    if (PerformanceType == "Yearly")
                                    {
                                        str.Append("<td><input id='" + name + "' name='" + name + "' class='form-control' value='" + value + "' />  </td>");

                                    }
                                    else
                                    {
                                        // Outside Yearly mode, UnitRate is hidden the same way and
                                        // is still posted unchanged; the same holds for
                                        // OrganizationRate below.
                                        str.Append("<td hidden='hidden' ><input id='" + name + "' name='" + name + "' class='form-control' value='" + value + "' />  </td>");
                                    }
                                }
                                else if (l == 9)
                                {
                                    value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    name = "EmpDataList[" + i + "].OrganizationRate";
                                    if (PerformanceType == "Yearly")
                                    {
                                        str.Append("<td><input id='" + name + "' name='" + name + "' class='form-control' value='" + value + "' />  </td>");

                                    }
                                    else
                                    {
                                        str.Append("<td hidden='hidden' ><input id='" + name + "' name='" + name + "' class='form-control' value='" + value + "' />  </td>");
                                    }
                                }
                                else
                                {
                                    // Visible columns other than 7 to 9 are plain text cells,
                                    // encoded but not trimmed.
                                    str.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }
                            }
                            else
                            {
                                // value is computed for every hidden column but is read only in
                                // the index 0 branch.
                                value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (l == 0)
                                {
                                    // The row checkbox has no value attribute, so a browser posts
                                    // isRowCheck as "on" only when it is ticked and sends nothing
                                    // for unticked rows.
                                    name = "EmpDataList[" + i + "].isRowCheck";
                                    str.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + name + "'  />  </td>");
                                    name = "EmpDataList[" + i + "].EmployeeId";
                                    // The key from column 0 travels in a hidden input named
                                    // EmployeeId with the same row index, so each tick can be
                                    // paired with its employee.
                                    str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                }
                                else
                                {
                                    // Other hidden columns stay in the markup as hidden text
                                    // cells, not inputs, so they are not posted.
                                    str.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            l++;
                        }
                        str.Append("</tr>");
                        // i advances only after a full row, so every name inside one tr shares the
                        // same index.
                        i++;
                    }
                    // The Update button row follows the last data row, and its colspan is l, e.g.
                    // 10 for a 10-column table. The button submits with command=Update, and the
                    // submit is cancelled when CheckValidationUpdatePayroll returns false, because
                    // onclick returns that result.
                    str.Append("<br/><tr><td style='text-align:center;' colspan='" + l + "'><button type='submit'  value='Update' name='command' onclick='return  CheckValidationUpdatePayroll()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Update</button></td></tr>");
                    str.Append("</tbody></table>");
                    return str;
                }
                else
                {
                    // When there are no rows, the builder holds only the header, closed; no rows
                    // and no Update button are added.
                    str.Append("</tbody></table>");
                    return str;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a null datatable or null columnHide, ends here,
                // and the caller gets null instead of markup.
                return null;
            }
        }
        /// <summary>
        /// Builds the variable salary table. It has the same header, checkbox and key columns as
        /// the performance table, has no PerformanceType switch, and makes column 5, when not
        /// hidden, an editable input named EmpDataList[i].ItemAmount.
        /// </summary>
        public static StringBuilder htmlTablePayrollVariableSalary(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder str = new StringBuilder();
                int i = 0, l = 0;
                string name = "", value = "";
                str.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");
                foreach (DataColumn dc in datatable.Columns)
                {
                    // With no rate toggle, every column not in columnHide gets a plain visible
                    // header.
                    if (!columnHide.Contains(l))
                    {
                        str.Append("<th>" + dc.Caption + "</th>");

                    }
                    else
                    {
                        if (l == 0)
                        {
                            str.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");

                        }
                    }
                    l++;
                }

                str.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        l = 0;
                        str.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(l))
                            {
                                // Column 5 must stay out of columnHide to be editable. If it is
                                // listed there, it falls to the hidden text cell branch and no
                                // ItemAmount is posted for the row.
                                if (l == 5)
                                {
                                    value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    name = "EmpDataList[" + i + "].ItemAmount";
                                    str.Append("<td><input id='" + name + "' name='" + name + "' class='form-control' value='" + value + "' />  </td>");
                                }
                                else
                                {
                                    str.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }
                            }
                            else
                            {
                                value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (l == 0)
                                {
                                    name = "EmpDataList[" + i + "].isRowCheck";
                                    str.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + name + "'  />  </td>");
                                    name = "EmpDataList[" + i + "].EmployeeId";
                                    str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                }
                                else
                                {
                                    str.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            l++;
                        }
                        str.Append("</tr>");
                        i++;
                    }
                    // Same Update button row and colspan rule as the performance table, so the
                    // form posts isRowCheck, EmployeeId and ItemAmount for each row.
                    str.Append("<br/><tr><td style='text-align:center;' colspan='" + l + "'><button type='submit'  value='Update' name='command' onclick='return  CheckValidationUpdatePayroll()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Update</button></td></tr>");
                    str.Append("</tbody></table>");
                    return str;
                }
                else
                {
                    str.Append("</tbody></table>");
                    return str;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Produces the same markup as htmlTablePayrollVariableSalary for the same input: the
        /// checkbox and EmployeeId come from column 0, and column 5 is posted as ItemAmount.
        /// </summary>
        public static StringBuilder htmlTablePayrollDailywagesOvertime(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder str = new StringBuilder();
                int i = 0, l = 0;
                string name = "", value = "";
                str.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");
                foreach (DataColumn dc in datatable.Columns)
                {
                    if (!columnHide.Contains(l))
                    {
                        str.Append("<th>" + dc.Caption + "</th>");

                    }
                    else
                    {
                        if (l == 0)
                        {
                            str.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");

                        }
                    }
                    l++;
                }

                str.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        l = 0;
                        str.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(l))
                            {
                                // ItemAmount starts with the trimmed, encoded cell text and is
                                // posted for every row, ticked or not, whether or not it was
                                // edited.
                                if (l == 5)
                                {
                                    value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    name = "EmpDataList[" + i + "].ItemAmount";
                                    str.Append("<td><input id='" + name + "' name='" + name + "' class='form-control' value='" + value + "' />  </td>");
                                }
                                else
                                {
                                    str.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }
                            }
                            else
                            {
                                value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (l == 0)
                                {
                                    name = "EmpDataList[" + i + "].isRowCheck";
                                    str.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + name + "'  />  </td>");
                                    name = "EmpDataList[" + i + "].EmployeeId";
                                    str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                }
                                else
                                {
                                    str.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            l++;
                        }
                        str.Append("</tr>");
                        i++;
                    }
                    str.Append("<br/><tr><td style='text-align:center;' colspan='" + l + "'><button type='submit'  value='Update' name='command' onclick='return  CheckValidationUpdatePayroll()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Update</button></td></tr>");
                    str.Append("</tbody></table>");
                    return str;
                }
                else
                {
                    str.Append("</tbody></table>");
                    return str;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds the loan table. It differs from the variable salary table only in that the column
        /// 5 input is readonly.
        /// </summary>
        public static StringBuilder htmlTablePayrollLoanProcess(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder str = new StringBuilder();
                int i = 0, l = 0;
                string name = "", value = "";
                str.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");
                foreach (DataColumn dc in datatable.Columns)
                {
                    if (!columnHide.Contains(l))
                    {
                        str.Append("<th>" + dc.Caption + "</th>");

                    }
                    else
                    {
                        if (l == 0)
                        {
                            str.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");

                        }
                    }
                    l++;
                }

                str.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        l = 0;
                        str.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(l))
                            {
                                if (l == 5)
                                {
                                    value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                    name = "EmpDataList[" + i + "].ItemAmount";
                                    // A readonly input can't be edited but is still submitted,
                                    // unlike a disabled one, so ItemAmount always posts the loaded
                                    // value for each row.
                                    str.Append("<td><input id='" + name + "' name='" + name + "' readonly='readonly' class='form-control' value='" + value + "' />  </td>");
                                }
                                else
                                {
                                    str.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }
                            }
                            else
                            {
                                value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (l == 0)
                                {
                                    name = "EmpDataList[" + i + "].isRowCheck";
                                    str.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + name + "'  />  </td>");
                                    name = "EmpDataList[" + i + "].EmployeeId";
                                    str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                }
                                else
                                {
                                    str.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            l++;
                        }
                        str.Append("</tr>");
                        i++;
                    }
                    // The Update button still submits, posting the ticked rows together with their
                    // fixed amounts.
                    str.Append("<br/><tr><td style='text-align:center;' colspan='" + l + "'><button type='submit'  value='Update' name='command' onclick='return  CheckValidationUpdatePayroll()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Update</button></td></tr>");
                    str.Append("</tbody></table>");
                    return str;
                }
                else
                {
                    str.Append("</tbody></table>");
                    return str;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds the arrear table, which has no editable column: each visible value is text, and a
        /// row posts only its isRowCheck tick and its EmployeeId.
        /// </summary>
        public static StringBuilder htmlTablePayrollArrearProcess(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder str = new StringBuilder();
                int i = 0, l = 0;
                string name = "", value = "";
                str.Append("<table id='data_Table' class='table table-secondary'    width='100%' cellspacing='0'  ><thead><tr>");
                foreach (DataColumn dc in datatable.Columns)
                {
                    if (!columnHide.Contains(l))
                    {
                        str.Append("<th>" + dc.Caption + "</th>");

                    }
                    else
                    {
                        if (l == 0)
                        {
                            str.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");

                        }
                    }
                    l++;
                }

                str.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        l = 0;
                        str.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(l))
                            {
                                // Every visible column, including index 5, is plain encoded text
                                // here.
                                str.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {
                                value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (l == 0)
                                {
                                    name = "EmpDataList[" + i + "].isRowCheck";
                                    str.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + name + "'  />  </td>");
                                    name = "EmpDataList[" + i + "].EmployeeId";
                                    str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                }
                                else
                                {
                                    str.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            l++;
                        }
                        str.Append("</tr>");
                        i++;
                    }
                    str.Append("<br/><tr><td style='text-align:center;' colspan='" + l + "'><button type='submit'  value='Update' name='command' onclick='return  CheckValidationUpdatePayroll()' class='btn btn-success '><span class='glyphicon glyphicon-pencil'></span> Update</button></td></tr>");
                    str.Append("</tbody></table>");
                    return str;
                }
                else
                {
                    str.Append("</tbody></table>");
                    return str;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Builds the pay slip selection table. Rows post under EmployeeDataList[i] with isCheck
        /// and EmployeeId, and the table ends with two script buttons instead of a submit button.
        /// </summary>
        public static StringBuilder htmlTablePaySlip(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder str = new StringBuilder();
                int i = 0, l = 0;
                string name = "", value = "";
                str.Append("<table id='data_Table' class='table table-secondary' width='100%' cellspacing='0' ><thead><tr>");
                foreach (DataColumn dc in datatable.Columns)
                {
                    if (!columnHide.Contains(l))
                    {
                        str.Append("<th>" + dc.Caption + "</th>");

                    }
                    else
                    {
                        if (l == 0)
                        {
                            str.Append("<th><input type='checkbox' class='checkbox-inline'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");

                        }
                    }
                    l++;
                }

                str.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        l = 0;
                        str.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(l))
                            {
                                str.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {
                                value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (l == 0)
                                {
                                    // A row whose key is empty after trimming, such as one with
                                    // DBNull in column 0, gets an empty cell in place of the
                                    // checkbox, so it can't be selected. Its hidden EmployeeId
                                    // input is still written, with an empty value, which keeps the
                                    // indexes continuous.
                                    if (!string.IsNullOrEmpty(value))
                                    {
                                        name = "EmployeeDataList[" + i + "].isCheck";
                                        str.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + name + "'  />  </td>");
                                        name = "EmployeeDataList[" + i + "].EmployeeId";
                                        str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                    }
                                    else
                                    {
                                        str.Append("<td>  </td>");
                                        name = "EmployeeDataList[" + i + "].EmployeeId";
                                        str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                    }
                                }
                                else
                                {
                                    str.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            l++;
                        }
                        str.Append("</tr>");
                        i++;
                    }
                    // Both buttons are type button, so neither submits the form; they only call
                    // CheckValidation1 and SendMail. The colspan is l - 1, e.g. 9 for a 10-column
                    // table.
                    str.Append("<br/><tr><td style='text-align:center;' colspan='" + (l - 1) + "'><button type='button'  value='Print' name='command' onclick='CheckValidation1()' class='btn btn-success'><span class='glyphicon glyphicon-print'></span> Print Pay Slip</button>&nbsp;&nbsp;<button type='button'  value='Send Mail'  onclick='SendMail()' class='btn btn-success'><span class='glyphicon glyphicon-envelope'></span> Send Mail</button></td></tr>");
                    str.Append("</tbody></table>");
                    return str;
                }
                else
                {
                    str.Append("</tbody></table>");
                    return str;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To Create a checkbox bucket for cycling,unit-rate break-up and payroll H.O.D Access required Columns 
        /// This function is called by cycling,payroll processing and unit rate breakup
        /// </summary>
        public static StringBuilder checkBoxInDropDownList(DataTable datatable)
        {
            // Builds one checkbox label per row from rows whose first item is a key and whose
            // later item is the text. For a row (5, Basic) it writes label lbl5 holding hidden
            // input hfValue5 with value 5, then checkbox cbText5 followed by Basic and the closing
            // label. With no rows the builder comes back empty, not null.
            try
            {
                string id = null;
                StringBuilder str = new StringBuilder();
                int i = 0;
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        // i marks whether the row's first item is done. It is reset for each row
                        // and rises only once, so every item after the first takes the checkbox
                        // branch.
                        i = 0;
                        foreach (var item in dr.ItemArray)
                        {
                            if (i == 0)
                            {
                                // The encoded key is reused in the ids of the label, the hidden
                                // input and the checkbox, which ties the three together by the
                                // same suffix.
                                id = HttpUtility.HtmlEncode(item.ToString());
                                str.Append("<label for='one' id='lbl" + id + "'>&nbsp;&nbsp;<input type='hidden' id='hfValue" + id + "' value='" + id + "' />");
                                i++;
                            }
                            else
                            {
                                // Each item after the first writes a checkbox and a closing label,
                                // so a two-column row gives exactly one complete label.
                                str.Append("<input type='checkbox' class='Check_Box' id='cbText" + id + "' />&nbsp;&nbsp;" + HttpUtility.HtmlEncode(item.ToString()) + "</label>");

                            }

                        }
                    }
                    return str;
                }
                else
                {
                    return str;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// To create HTML table containing child rows 
        /// This function is calling from Leave Cycle Void (Nested table) 
        /// </summary>
        public static StringBuilder LeaveCycleVoidHtmlNestedTableEditMode(int[] columnHide, DataTable datatable)
        {
            // Builds the leave cycle void table, in which each parent row can open a child panel
            // below it. columnHide comes first in the parameters, unlike the other builders. Rows
            // post under LeaveCyclingList[i] with isCheck and LeaveCycleId, and the table id is
            // dataTable rather than data_Table.
            try
            {

                string name = "", value = "", id = null;
                StringBuilder str = new StringBuilder();
                int i = 0, l = 0;
                // to add colspan for nested tr that having the child content;
                int trColspan = datatable.Columns.Count;
                //to have  control over the child items
                string parentDivId = "";

                str.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  ><thead><tr>");
                foreach (DataColumn dc in datatable.Columns)
                {
                    if (!columnHide.Contains(l))
                    {
                        str.Append("<th>" + dc.Caption + "</th>");

                    }
                    else
                    {
                        if (l == 0)
                        {
                            str.Append("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");

                        }
                    }
                    l++;
                }

                str.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        l = 0;
                        str.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(l))
                            {
                                value = item.ToString().Trim();
                                str.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {
                                // value is the encoded key posted as LeaveCycleId. The id below
                                // holds the same encoded text for the script call.
                                value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (l == 0)
                                {
                                    // id is the encoded key without trimming and is written
                                    // unquoted into the onchange call, so for i = 0 and key 12 the
                                    // handler reads loadChildPanal(0,12).
                                    id = HttpUtility.HtmlEncode(item.ToString());

                                    name = "LeaveCyclingList[" + i + "].isCheck";
                                    // Ticking or unticking the parent checkbox, whose id is
                                    // ParentRow plus i, calls loadChildPanal with the row index
                                    // and key.
                                    str.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + name + "'  id='ParentRow" + i + "' onchange='loadChildPanal(" + i + "," + id + ")'   />  </td>");
                                    name = "LeaveCyclingList[" + i + "].LeaveCycleId";
                                    str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                }
                                else
                                {
                                    str.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            l++;
                        }
                        str.Append("</tr>");

                        // The empty div gets the id childPanelDiv plus i, and its row
                        // childEditPanel plus i, the pair that loadChildPanal(i, key) works with.
                        parentDivId = "childPanelDiv" + i;
                        str.Append("<tr id='childEditPanel" + i + "' style='display:none;' class='panel childrow'> <td  colspan='" + trColspan + "'>  <div id='" + parentDivId + "' class='childRecord' ></div></tr>");
                        i++;
                    }

                    // The colspan uses l - 1, where l is the column count of the last row written.
                    str.Append("<br/><tr class='data-row' ><td style='text-align:center;' colspan='" + (l - 1) + "'>  <button type='button' id='btnVoid' name = 'btnVoid' class='btn btn-success enabling' onclick = 'return btnclick()'>Void Selected Cycles</button></td></tr>");

                    str.Append("</tbody></table>");
                    return str;
                }
                else
                {
                    str.Append("</tbody></table>");
                    return str;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// To create HTML tabel that containg child rows nested with parent row
        /// This Function is called in Leave Cycle void
        /// </summary>
        public static StringBuilder htmlChildTable(DataTable datatable, int[] columnHide)
        {

            // Builds the inner table placed in a child panel of the leave cycle void table. It
            // uses its own class Check_Boxes, the select-all id CheckedAllinnner with
            // checkBoxChangeinner, and row ids ParentRowI plus i, so a class or id selector can
            // tell its checkboxes apart from the parent's Check_Box set. Rows post as
            // empleavetxnList[i] with isCheck and EmpLeaveTxnId.
            try
            {
                StringBuilder str = new StringBuilder();
                int i = 0, l = 0;
                string name = "", value = "";
                str.Append("<table id='childDataTable' class='table table-secondary' width='100%' cellspacing='0'><thead><tr>");
                foreach (DataColumn dc in datatable.Columns)
                {
                    if (!columnHide.Contains(l))
                    {
                        str.Append("<th>" + dc.Caption + "</th>");
                    }
                    else
                    {
                        if (l == 0)
                        {
                            str.Append("<th><input type='checkbox' class='Check_Boxes checkbox-inline'  onchange='checkBoxChangeinner()'  id='CheckedAllinnner' name='CheckedAllinnner' /></th>");
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                        else
                        {
                            str.Append("<th hidden='hidden'>" + dc.Caption + "</th>");
                        }
                    }
                    l++;
                }
                str.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        l = 0;
                        str.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(l))
                            {
                                value = item.ToString().Trim();
                                str.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {
                                value = HttpUtility.HtmlEncode(item.ToString().Trim());
                                if (l == 0)
                                {
                                    // i starts at 0 in every call, so each child table numbers its
                                    // empleavetxnList entries from 0, whichever parent row it
                                    // belongs to.
                                    name = "empleavetxnList[" + i + "].isCheck";
                                    str.Append("<td><input type='checkbox' class='Check_Boxes checkbox-inline'  name='" + name + "'  id='ParentRowI" + i + "'  />  </td>");
                                    name = "empleavetxnList[" + i + "].EmpLeaveTxnId";
                                    str.Append("<td hidden='hidden'><input id='" + name + "' name='" + name + "' value='" + value + "' /> </td>");
                                }
                                else
                                {
                                    str.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }

                            }
                            l++;
                        }
                        str.Append("</tr>");
                        i++;
                    }

                    // The table closes right after the last data row; unlike the parent tables, no
                    // button row is added.
                    str.Append("</tbody></table>");
                    return str;
                }
                else
                {
                    str.Append("</tbody></table>");
                    return str;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
    }
}

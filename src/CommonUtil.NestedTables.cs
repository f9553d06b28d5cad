/*
 * Builds HTML table markup from a DataTable for a page script and returns it in a StringBuilder.
 * Each public method writes a header row from the column captions, then one body row per DataRow,
 * HTML-encoding every caption and cell value. An int array of zero-based column ordinals decides
 * which header and data cells carry the hidden attribute: some methods treat it as a list of
 * columns to hide, others as a list of columns to show. Methods with action buttons take the first
 * column's value as the row key and pass it through ToScriptArgument into onclick handlers. The
 * nested variants add a hidden child row after each data row, with ids built from a running row
 * index. Any exception inside a public method makes it return null instead of markup.
 */
using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace APIapps.Models
{
    public partial class CommonUtil
    {
        /// <summary>
        /// Turns a row key into a literal for an onclick argument in a single-quoted attribute.
        /// Keys made only of ASCII digits are written bare, so the handler receives a number. Any
        /// other key, including an empty one, which fails the length test, is quoted and encoded.
        /// The null check is left to callers, which pass ToString or Convert.ToString results.
        /// </summary>
        private static string ToScriptArgument(string value)
        {
            // For example, "1042" passes the test and is emitted as 1042, while "1042A" or "-5"
            // fail it because a letter or minus sign is not in '0'..'9'. Those values take the
            // quoted path below.
            if (value.Length > 0 && value.All(c => c >= '0' && c <= '9'))
            {
                return value;
            }
            // Anything else becomes a double-quoted script string and is then HTML-encoded,
            // because it sits inside a single-quoted attribute. "AB" is written as &quot;AB&quot;,
            // which the browser decodes back to "AB" before running the handler. Both steps are
            // needed, in this order.
            return WebUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(value, true));
        }

        /// <summary>
        /// Renders the full nested table with a hide-list. Each data row gets an expand button, an
        /// edit button and a delete button, and is followed by a hidden child row whose empty div
        /// is there for the script to fill. An ordinal in columnHide hides that column's header and
        /// cells. An empty array leaves every column visible, and ordinals beyond the column count
        /// have no effect.
        /// </summary>
        public static StringBuilder htmlNestedTable(DataTable datatable, int[] columnHide)
        {
            // Everything that can fail is inside this try, including a null datatable or a null
            // columnHide, since Enumerable.Contains throws on a null source. Callers must be ready
            // for a null result rather than markup.
            try
            {
                string id = null;
                StringBuilder sb = new StringBuilder();
                // Counts rendered data rows from 0. The same number goes into the ParentRow,
                // childEditPanel and childPanelDiv ids, and is the first loadChildPanal argument.
                // This ties each expand button to its own child row.
                int parentrow = 0;
                int i = 0;
                String childpanelId = "";
                string childEditId = "childEditPanel";
                // The child row's single cell spans as many columns as the DataTable has. For a
                // four-column table this is colspan='4'.
                int colspan = datatable.Columns.Count;
                // The two leading header cells line up with the two cells each data row opens
                // with: the expand button cell and the edit/delete cell.
                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>" + "<th></th>" + "<th>Edit</th>");

                // i tracks the column ordinal so the same number tested here is tested again for
                // each data cell below. A listed ordinal therefore hides a column's header and its
                // cells together.
                foreach (DataColumn column in datatable.Columns)
                {
                    // Contains only asks whether the ordinal is present, so duplicates in
                    // columnHide change nothing. With columns Id, Name and columnHide {0}, the
                    // header becomes blank, Edit, hidden Id, visible Name.
                    if (!columnHide.Contains(i))
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                // With no rows, only the closing tbody and table tags follow the header.
                if (datatable.Rows.Count > 0)
                {
                    // The foreach visits rows in the table's current row order, so row indexes
                    // follow that order.
                    foreach (DataRow row in datatable.Rows)
                    {
                        // The ordinal resets for every row so that cell i is tested against the
                        // same entry as header i.
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            // The row's opening tag and both button cells are written when the
                            // first column is reached. They come before that column's own data
                            // cell.
                            if (i == 0)
                            {
                                // The first column is the row key. A DBNull key becomes an empty
                                // string through ToString.
                                id = value.ToString();

                                // For the third row (parentrow 2) with key 17, this writes
                                // id='ParentRow2' and onclick='loadChildPanal(2,17)', then an edit
                                // button calling getRowVal(17). The key goes through
                                // ToScriptArgument in every handler so text keys arrive quoted.
                                sb.Append("<tr  class='data-row'>" +
                                    "<td style='width:50px;'> <button type='button' id='ParentRow" + parentrow +
                                    "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" +
                                    parentrow + "," + ToScriptArgument(id) + ")'  > </button></td>" +
                                    " <td style='width:70px;' ><button title='Edit Record' style='margin-left:1px;margin-right:1px;' type='button' onclick='getRowVal("
                                    + ToScriptArgument(id) + ")' class='btn-outline-secondary'><span class='fa fa-edit'></span></button>");

                                // The delete button closes the second cell opened above, so the
                                // row's action cells stay balanced with the two extra header
                                // cells.
                                sb.Append("<button type='button' title='Delete Record' style='margin-left:1px;margin-right:1px;' " +
                                                         " onclick='RowDelete(" + ToScriptArgument(id) + ")' class='btn-outline-secondary'><span class='fa fa-trash'></span></button></td>");

                            }
                            // Column 0 is still rendered as a normal data cell after the buttons,
                            // hidden or visible by the same columnHide test as every other column.
                            if (!columnHide.Contains(i))
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");

                        // The child row is appended directly after its data row and starts hidden
                        // with display:none. Its ids childEditPanel{n} and childPanelDiv{n} use
                        // the index of the data row just closed, before parentrow moves on.
                        childpanelId = "childPanelDiv" + parentrow;
                        sb.Append("<tr id='" + childEditId + parentrow +
                            "' style='display:none;' class='panel childrow'> <td  colspan='" + colspan + "'>  <div id='" +
                            childpanelId + "' class='childRecord' > </div></tr>");
                        // Incrementing only after both rows are written keeps the data row's ids
                        // and its child row's ids on the same number.
                        parentrow++;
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
                // The partial StringBuilder is discarded. A failure anywhere yields null, never
                // half-built markup.
                return null;
            }
        }

        /// <summary>
        /// Same layout and hide-list rules as htmlNestedTable. Only the delete button's classes and
        /// icon differ. Note the parameter order (table first) to tell it from the show-list
        /// overload below.
        /// </summary>
        public static StringBuilder htmlNestedTableEditMode(DataTable datatable, int[] columnHide)
        {
            try
            {
                string id = null;
                StringBuilder sb = new StringBuilder();
                int parentrow = 0;
                int i = 0;
                String childpanelId = "";
                string childEditId = "childEditPanel";
                int colspan = datatable.Columns.Count;
                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>" + "<th></th>" + "<th>Edit</th>");

                foreach (DataColumn column in datatable.Columns)
                {
                    if (!columnHide.Contains(i))
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                // With no rows, only the closing tbody and table tags follow the header.
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            if (i == 0)
                            {
                                id = value.ToString();

                                sb.Append("<tr  class='data-row'>" +
                                    "<td style='width:50px;'> <button type='button' id='ParentRow" + parentrow +
                                    "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" +
                                    parentrow + "," + ToScriptArgument(id) + ")'  > </button></td>" +
                                    " <td style='width:70px;' ><button title='Edit Record' style='margin-left:1px;margin-right:1px;' type='button' onclick='getRowVal("
                                    + ToScriptArgument(id) + ")' class='btn-outline-secondary'><span class='fa fa-edit'></span></button>");

                                // The only difference from htmlNestedTable is the delete button's
                                // look: btn-danger with a remove glyph instead of an outline
                                // button with a trash icon. The handler call is the same.
                                sb.Append("<button type='button' title='Delete Record' style='margin-left:1px;margin-right:1px;' " +
                                                         " onclick='RowDelete(" + ToScriptArgument(id) + ")' class='btn btn-danger btn-xs'><span class='glyphicon glyphicon-remove'></span></button></td>");

                            }
                            if (!columnHide.Contains(i))
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");

                        childpanelId = "childPanelDiv" + parentrow;
                        sb.Append("<tr id='" + childEditId + parentrow +
                            "' style='display:none;' class='panel childrow'> <td  colspan='" + colspan + "'>  <div id='" +
                            childpanelId + "' class='childRecord' > </div></tr>");
                        parentrow++;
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
        /// Overload with the array first and the opposite meaning: columnShow lists the ordinals to
        /// display, and every other column is hidden. An empty columnShow hides all data columns,
        /// leaving only the action cells visible. Swapping argument order between the two overloads
        /// flips hide and show.
        /// </summary>
        public static StringBuilder htmlNestedTableEditMode(int[] columnShow, DataTable datatable)
        {
            try
            {
                string id = null;
                StringBuilder sb = new StringBuilder();
                int parentrow = 0;
                int i = 0;
                String childpanelId = "";
                string childEditId = "childEditPanel";
                int colspan = datatable.Columns.Count;
                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>" + "<th></th>" + "<th>Edit</th>");

                foreach (DataColumn column in datatable.Columns)
                {
                    // The inverted test: a column absent from columnShow gets the hidden
                    // attribute. With columnShow {1,2} on a five-column table, columns 0, 3 and 4
                    // are hidden.
                    if (!columnShow.Contains(i))
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            if (i == 0)
                            {
                                id = value.ToString();

                                // Unlike the hide-list versions, each data row also gets id
                                // DataRow{n} with the same index as its buttons and child row, so
                                // the script can address the visible row directly.
                                sb.Append("<tr  id='DataRow" + parentrow + "' class='data-row'>" +
                                    "<td style='width:50px;'> <button type='button' id='ParentRow" + parentrow +
                                    "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" +
                                    parentrow + "," + ToScriptArgument(id) + ")'  > </button></td>" +
                                    " <td style='width:70px;' ><button title='Edit Record' style='margin-left:1px;margin-right:1px;' type='button' onclick='getRowVal("
                                    + ToScriptArgument(id) + ")' class='btn-outline-secondary'><span class='fa fa-edit'></span></button>");

                                sb.Append("<button type='button' title='Delete Record' style='margin-left:1px;margin-right:1px;' " +
                                                         " onclick='RowDelete(" + ToScriptArgument(id) + ")' class='btn btn-danger btn-xs'><span class='glyphicon glyphicon-remove'></span></button></td>");

                            }
                            // Same show-list test as the header, so a cell's visibility matches
                            // its column's header.
                            if (!columnShow.Contains(i))
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");

                        childpanelId = "childPanelDiv" + parentrow;
                        sb.Append("<tr id='" + childEditId + parentrow +
                            "' style='display:none;' class='panel childrow'> <td  colspan='" + colspan + "'>  <div id='" +
                            childpanelId + "' class='childRecord' ></div></tr>");
                        parentrow++;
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
        /// Show-list table with the same row markup as the overload above, including the expand
        /// button that calls loadChildPanal, but no child row follows a data row. parentrow still
        /// numbers rows so the DataRow and ParentRow ids stay unique.
        /// </summary>
        public static StringBuilder htmlNestedTableEditModeWithoutChildPanel(int[] columnShow, DataTable datatable)
        {
            try
            {
                string id = null;
                StringBuilder sb = new StringBuilder();
                int parentrow = 0;
                int i = 0;

                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>" + "<th></th>" + "<th>Edit</th>");

                foreach (DataColumn column in datatable.Columns)
                {
                    if (!columnShow.Contains(i))
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            if (i == 0)
                            {
                                id = value.ToString();

                                // The expand button still passes the row index and key to
                                // loadChildPanal, but there is no childEditPanel or childPanelDiv
                                // element with that index in this table.
                                sb.Append("<tr  id='DataRow" + parentrow + "' class='data-row'>" +
                                    "<td style='width:50px;'> <button type='button' id='ParentRow" + parentrow +
                                    "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" +
                                    parentrow + "," + ToScriptArgument(id) + ")'  > </button></td>" +
                                    " <td style='width:70px;' ><button title='Edit Record' style='margin-left:1px;margin-right:1px;' type='button' onclick='getRowVal("
                                    + ToScriptArgument(id) + ")' class='btn-outline-secondary'><span class='fa fa-edit'></span></button>");

                                sb.Append("<button type='button' title='Delete Record' style='margin-left:1px;margin-right:1px;' " +
                                                         " onclick='RowDelete(" + ToScriptArgument(id) + ")' class='btn btn-danger btn-xs'><span class='glyphicon glyphicon-remove'></span></button></td>");

                            }
                            if (!columnShow.Contains(i))
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");

                        // Here parentrow only feeds the DataRow and ParentRow ids and the
                        // loadChildPanal argument, since no child row is written.
                        parentrow++;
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
        /// Read-only show-list table: no leading header cells, no buttons and no row key. Every
        /// column, including the first, is rendered as a plain cell, visible only if its ordinal is
        /// in columnShow.
        /// </summary>
        public static StringBuilder htmlNestedTableEmpBankdetailHistoryGet(int[] columnShow, DataTable datatable)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                int i = 0;

                // No extra header cells are added because rows have no action cells, so header i
                // lines up directly with cell i.
                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>");
                foreach (DataColumn column in datatable.Columns)
                {
                    if (!columnShow.Contains(i))
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    // These rows get no id or class, as nothing in this table refers back to
                    // individual rows.
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            if (!columnShow.Contains(i))
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");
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
        /// Read-only table like the history methods, but columHide is a hide-list: a listed ordinal
        /// gets the hidden attribute and every other column is shown. An empty array shows every
        /// column.
        /// </summary>
        public static StringBuilder htmlNestedTableEditModeWithoutChildPanelHistory(int[] columHide, DataTable datatable)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                int i = 0;

                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>");
                foreach (DataColumn column in datatable.Columns)
                {
                    // The test is not negated here, unlike the show-list history methods. Passing
                    // a show-list to this method would display exactly the columns meant to be
                    // hidden.
                    if (columHide.Contains(i))
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            // The same hide test as the header, so header i and cell i are always
                            // hidden or shown together.
                            if (columHide.Contains(i))
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");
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
        /// Same markup and show-list rule as htmlNestedTableEmpBankdetailHistoryGet. Only columns
        /// whose ordinal appears in columnShow are visible, and a failure returns null.
        /// </summary>
        public static StringBuilder htmlNestedTableEmpDepartmentGetHistory(int[] columnShow, DataTable datatable)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                int i = 0;

                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>");
                foreach (DataColumn column in datatable.Columns)
                {
                    if (!columnShow.Contains(i))
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            // A column missing from columnShow is hidden, not omitted. Its value
                            // is still encoded and present in the markup.
                            if (!columnShow.Contains(i))
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");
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
        /// Another read-only show-list table with the same output as the other history methods for
        /// the same inputs. It has no action cells, row ids or child rows.
        /// </summary>
        public static StringBuilder htmlNestedTableEditModeEmpshifthistory(int[] columnShow, DataTable datatable)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                int i = 0;

                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>");
                foreach (DataColumn column in datatable.Columns)
                {
                    if (!columnShow.Contains(i))
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            // Hidden cells keep their place, so each row still holds one cell per
                            // DataTable column in column order.
                            if (!columnShow.Contains(i))
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");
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
        /// Show-list nested table with the expand and edit buttons but no delete button. The second
        /// cell is closed right after the edit button, so each row still opens with two action
        /// cells to match the two extra header cells.
        /// </summary>
        public static StringBuilder htmlNestedTableEditModeWithoutDelete(int[] columnShow, DataTable datatable)
        {
            try
            {
                string id = null;
                StringBuilder sb = new StringBuilder();
                int parentrow = 0;
                int i = 0;
                String childpanelId = "";
                string childEditId = "childEditPanel";
                int colspan = datatable.Columns.Count;
                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>" + "<th></th>" + "<th>Edit</th>");

                foreach (DataColumn column in datatable.Columns)
                {
                    if (!columnShow.Contains(i))
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            if (i == 0)
                            {
                                id = value.ToString();

                                // Rows here get no DataRow id, unlike the show-list overload of
                                // htmlNestedTableEditMode, though the ParentRow and child-row ids
                                // follow the same index scheme.
                                sb.Append("<tr class='data-row'>" +
                                    "<td style='width:50px;'> <button type='button' id='ParentRow" + parentrow +
                                    "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" +
                                    parentrow + "," + ToScriptArgument(id) + ")'  > </button></td>" +
                                    " <td style='width:70px;' ><button title='Edit Record' style='margin-left:1px;margin-right:1px;' type='button' onclick='getRowVal("
                                    + ToScriptArgument(id) + ")' class='btn-outline-secondary'><span class='fa fa-edit'></span></button></td>");

                            }
                            if (!columnShow.Contains(i))
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");

                        childpanelId = "childPanelDiv" + parentrow;
                        // Each data row is still followed by its hidden child row, with
                        // childEditPanel{n} and childPanelDiv{n} matching the loadChildPanal
                        // index.
                        sb.Append("<tr id='" + childEditId + parentrow +
                            "' style='display:none;' class='panel childrow'> <td  colspan='" + colspan + "'>  <div id='" +
                            childpanelId + "' class='childRecord' ></div></tr>");
                        parentrow++;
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
        /// Hide-list nested table with only the expand button and no edit or delete, so the header
        /// gets one leading empty cell instead of two. Child rows and their index-based ids are
        /// built as in htmlNestedTable.
        /// </summary>
        public static StringBuilder htmlViewDocumentNestedTableEditMode(DataTable datatable, int[] columnHide)
        {
            try
            {
                string id = null;
                StringBuilder sb = new StringBuilder();
                int parentrow = 0;
                int i = 0;
                String childpanelId = "";
                string childEditId = "childEditPanel";
                int colspan = datatable.Columns.Count;
                // A single leading header cell matches the single expand-button cell each data row
                // opens with.
                sb.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>" + "<th></th>");

                foreach (DataColumn column in datatable.Columns)
                {
                    if (!columnHide.Contains(i))
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        foreach (object value in row.ItemArray)
                        {
                            if (i == 0)
                            {
                                id = value.ToString();

                                // The row opens with just the expand cell, and the loop then
                                // writes column 0 onward as data cells.
                                sb.Append("<tr class='data-row'>" +
                                    "<td style='width:50px;'> <button type='button' id='ParentRow" + parentrow +
                                    "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" +
                                    parentrow + "," + ToScriptArgument(id) + ")'  > </button></td>");

                            }
                            if (!columnHide.Contains(i))
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");

                        childpanelId = "childPanelDiv" + parentrow;
                        sb.Append("<tr id='" + childEditId + parentrow +
                            "' style='display:none;' class='panel childrow'> <td  colspan='" + colspan + "'>  <div id='" +
                            childpanelId + "' class='childRecord' > </div></tr>");
                        parentrow++;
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
        /// Hide-list table whose first cell in each row is a download button, or the text No
        /// Document when the row key is empty. It writes no child rows and no row ids, and it uses
        /// the table id childDataTable rather than dataTable.
        /// </summary>
        public static StringBuilder htmlChildTableDownloadEditMode(DataTable datatable, int[] columnHide)
        {
            try
            {
                string id = null;
                StringBuilder sb = new StringBuilder();
                int i = 0;
                // The Download header matches the one cell each row opens before its data cells.
                sb.Append("<table id='childDataTable' class='table table-secondary' width='100%' cellspacing='0'  >" +
                    "<thead><tr>" + "<th>Download</th>");

                foreach (DataColumn column in datatable.Columns)
                {
                    if (!columnHide.Contains(i))
                    {
                        sb.Append("<th>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    else
                    {
                        sb.Append("<th hidden='hidden'>" + WebUtility.HtmlEncode(column.Caption) + "</th>");
                    }
                    i++;
                }
                sb.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow row in datatable.Rows)
                    {
                        i = 0;
                        // The row and its first cell are opened before the column loop. The first
                        // column's branch below fills that cell and closes it.
                        sb.Append("<tr class='data-row'> <td style='width:40px;' >");
                        foreach (object value in row.ItemArray)
                        {
                            if (i == 0)
                            {
                                // Convert.ToString turns a DBNull key into an empty string, which
                                // sends the row to the No Document branch.
                                id = Convert.ToString(value);

                                if (!string.IsNullOrEmpty(id))
                                {
                                    // The key reaches SubmitForm through ToScriptArgument, so a
                                    // numeric key arrives as a number and any other key as a
                                    // quoted string.
                                    sb.Append("<button type='button' title='Download Document' style='margin-left:1px;margin-right:1px;' onclick='SubmitForm(" + ToScriptArgument(id) + ")' name='command' value='Download'  class='btn-outline-secondary'><span class='glyphicon glyphicon-download'></span></button></td>");
                                }
                                else
                                {
                                    sb.Append(" No Document</td>");
                                }
                            }
                            // After the download cell, column 0 is rendered again as an ordinary
                            // cell under the same hide-list test as the others.
                            if (!columnHide.Contains(i))
                            {
                                sb.Append("<td>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            else
                            {
                                sb.Append("<td hidden='hidden'>" + WebUtility.HtmlEncode(value.ToString()) + "</td>");
                            }
                            i++;
                        }
                        sb.Append("</tr>");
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
                // As in the other builders, any exception, such as a null datatable or columnHide,
                // discards the partial markup and returns null.
                return null;
            }
        }
    }
}

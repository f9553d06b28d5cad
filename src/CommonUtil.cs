/*
 * Static helpers turn a DataTable into HTML markup held in a StringBuilder, for pages that insert
 * the fragment and wire its onclick handlers to page script functions. Each method works alone
 * with no shared state. Each one writes header cells from the column captions, then walks each
 * row's ItemArray with a column counter j and a row counter i. Cell values are HTML-encoded, and
 * columns whose position is listed in columnHide (or, in one method, missing from columnShow) get
 * the hidden attribute. Several methods add leading button or checkbox cells whose onclick passes
 * the row's first value or its position. Any exception makes a method return null instead of
 * markup, so callers must check the result for null.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.SqlClient;
using System.Data;
using System.Web.Services;
using System.Web.Http;
using System.Net.Mail;
using System.Text;

namespace APIapps.Models
{
    public partial class CommonUtil
    {
        #region
        /// <summary>
        /// Emits only thead and tbody markup with no enclosing table tag, so the caller supplies
        /// the table element. Each body row calls getRowVal with its zero-based row position, and
        /// no columns are hidden. An empty table still yields a header row and an empty tbody. A
        /// null table, or any other thrown exception, yields null.
        /// </summary>
        public static StringBuilder htmlTableEditMode(DataTable datatable)
        {
            try
            {
                StringBuilder strvar = new StringBuilder();
                // i is the zero-based row position written into each row's getRowVal call.
                int i = 0;
                int j = 0;

                // Header text comes from Caption, which returns ColumnName when no caption has
                // been set.
                strvar.Append("<thead><tr>");
                foreach (DataColumn datacol in datatable.Columns)
                {
                    strvar.Append("<th>" + datacol.Caption + "</th>");
                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                // Both branches close tbody; the row loop runs only when rows exist, so an empty
                // table gives an empty body.
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        // The row index is concatenated into the script call, so the third row
                        // renders as getRowVal(2).
                        strvar.Append("<tr class='data-row'  onclick='getRowVal(" + i + ")' >");
                        foreach (var item in dr.ItemArray)
                        {
                            // ToString on a DBNull field gives an empty string, so database nulls
                            // render as empty cells. HtmlEncode escapes markup characters in the
                            // value before it is placed between the td tags.
                            strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody>");


                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                // The exception is discarded, so a caller learns of any failure only through this
                // null return.
                return null;
            }


        }

        /// <summary>
        /// Wraps the output in a full table with id data_Table. columnHide holds zero-based column
        /// positions. A listed column is still written, header and cells, but carries the hidden
        /// attribute, so it stays in the DOM for page script to read. For example, columnHide {0,
        /// 2} on a four-column table shows only columns 1 and 3.
        /// </summary>
        public static StringBuilder htmlTableSelectMode(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;

                //hide the requested column from the datatable
                strvar.Append("<table id='data_Table' class='table table-secondary'  style='margin-left:5px;margin-right:5px;'   width='100%' cellspacing='0'  ><thead><tr>");
                foreach (DataColumn datacol in datatable.Columns)
                {
                    // Enumerable.Contains scans the int array for the current position. A null
                    // columnHide throws here, and the catch turns that into a null return.
                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }
                    else
                    {

                        strvar.Append("<th hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        // j is reset before each row so that inside the cell loop it again names
                        // the column position checked against columnHide.
                        j = 0;
                        // j has just been reset to 0, so every row emits getRowVal(0, i); only the
                        // second argument changes from row to row.
                        strvar.Append("<tr class='data-row' onclick='getRowVal(" + j + "," + i + ")'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(j))
                            {

                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {

                                // Hidden cells still carry their encoded value, so script can read
                                // the full row even though the column is not shown.
                                strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");


                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null datatable or columnHide, is reported
                // only as this null return.
                return null;
            }


        }

        /// <summary>
        /// Builds a selectable list in which column 0 becomes a row checkbox plus a hidden input.
        /// These are named with indexed EmployeeDataList[i] keys in the bracketed form ASP.NET
        /// model binding reads as a posted list. Column 0 gets this treatment only when 0 is in
        /// columnHide; otherwise it renders as a normal visible cell. After the rows, a Send Wishes
        /// button row calls SendMail on the page.
        /// </summary>
        public static StringBuilder htmlTableBirthday(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder strvar = new StringBuilder();

                int i = 0;
                int j = 0;
                // id and data are reused across iterations and are rewritten before every read.
                var id = "";
                var data = "";

                //hide the requested column from the datatable
                strvar.Append("<table id='data_Table' class='table table-secondary' width='100%' cellspacing='0' ><thead><tr>");
                foreach (DataColumn datacol in datatable.Columns)
                {
                    // A visible column gets a plain th. Hidden column 0 is replaced by a
                    // select-all checkbox that fires checkBoxChange, followed by its hidden
                    // caption. Every other hidden column gets a hidden th.
                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }

                    else if (j == 0)
                    {

                        // Two th cells are written for column 0 so the header stays aligned with
                        // the two td cells each row writes for that column below.
                        strvar.Append("<th><input type='checkbox' class='checkbox-inline'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th>");
                        strvar.Append("<th hidden='hidden'>" + datacol.Caption + "</th>");
                    }
                    else
                    {
                        strvar.Append("<th hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        strvar.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(j))
                            {
                                // data keeps the trimmed value; only the hidden branch reads it,
                                // to decide whether a checkbox is drawn.
                                data = item.ToString().Trim();
                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {
                                data = item.ToString().Trim();
                                if (j == 0)
                                {
                                    // A non-empty id gets a checkbox named
                                    // EmployeeDataList[i].isCheck and a hidden input
                                    // EmployeeDataList[i].EmployeeId holding the encoded id. Row
                                    // 2, for example, posts EmployeeDataList[2].isCheck and
                                    // EmployeeDataList[2].EmployeeId.
                                    if (!string.IsNullOrEmpty(data))
                                    {
                                        id = "EmployeeDataList[" + i + "].isCheck";
                                        strvar.Append("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='" + id + "'  />  </td>");
                                        id = "EmployeeDataList[" + i + "].EmployeeId";
                                        strvar.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + HttpUtility.HtmlEncode(data) + "' /> </td>");
                                    }
                                    else
                                    {
                                        // An empty id gets an empty cell instead of a checkbox.
                                        // The hidden EmployeeId input is still written, so every
                                        // row keeps two cells for column 0 and an EmployeeId entry
                                        // at its own index.
                                        id = "EmployeeDataList[" + i + "].isCheck";
                                        strvar.Append("<td>  </td>");
                                        id = "EmployeeDataList[" + i + "].EmployeeId";
                                        strvar.Append("<td hidden='hidden'><input id='" + id + "' name='" + id + "' value='" + HttpUtility.HtmlEncode(data) + "' /> </td>");
                                    }
                                }
                                else
                                {
                                    // Hidden columns other than 0 keep their encoded value in a
                                    // hidden cell.
                                    strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }
                    // After the loop, j equals the column count of the last row, so colspan is one
                    // less than that count; a five-column table gives colspan 4.
                    strvar.Append("<br/><tr><td style='text-align:center;' colspan='" + (j - 1) + "'><button type='button'  value='Send Mail'  onclick='SendMail()' class='btn btn-success' style='float:left'><span class='glyphicon glyphicon-envelope'></span> Send Wishes</button></td></tr>");

                    strvar.Append("</tbody></table>");


                    return strvar;
                }
                else
                {


                    // With no rows, the Send Wishes button row is not written.
                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }


        }

        /// <summary>
        /// Produces a read-only table with the same hiding rule as htmlTableSelectMode. Hidden
        /// headers and cells also get class exclude, and rows carry no onclick handler.
        /// </summary>
        public static StringBuilder htmlTable(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;

                //hide the requested column from the datatable
                strvar.Append("<table id='data_Table' class='table table-secondary' style='margin-left:5px;margin-right:5px;'   width='100%' cellspacing='0'  >");
                strvar.Append("<thead><tr>");
                foreach (DataColumn datacol in datatable.Columns)
                {
                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }
                    else
                    {

                        // Hidden headers get class exclude as well as hidden, matching the hidden
                        // cells below, so both can be selected together by that class.
                        strvar.Append("<th class='exclude' hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        strvar.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(j))
                            {

                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {

                                // The exclude class is applied to the hidden cell just as it is to
                                // its header above.
                                strvar.Append("<td class='exclude' hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }


        }

        /// <summary>
        /// Same layout as htmlTable, with one extra rule: a visible cell at column index 11 is
        /// styled red. Values go through Convert.ToString, which returns an empty string for
        /// DBNull.
        /// </summary>
        public static StringBuilder htmlTablePFECR(DataTable datatable, int[] columnHide)
        {
            try
            {
                StringBuilder strvar = new StringBuilder();
               
                int i = 0;
                int j = 0;

                //hide the requested column from the datatable
                strvar.Append("<table id='data_Table' class='table table-secondary' style='margin-left:5px;margin-right:5px;'   width='100%' cellspacing='0'  >");
                strvar.Append("<thead><tr>");
                foreach (DataColumn datacol in datatable.Columns)
                {
                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }
                    else
                    {

                        strvar.Append("<th class='exclude' hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        strvar.Append("<tr class='data-row'>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (!columnHide.Contains(j))
                            {
                                // The red style applies only when column 11 is visible. If 11 is
                                // in columnHide, the hidden branch below is taken and no color is
                                // added.
                                if (j == 11)
                                {
                                    strvar.Append("<td style='color:red;'>" + HttpUtility.HtmlEncode(Convert.ToString(item)) + "</td>");
                                }
                                else
                                {
                                    strvar.Append("<td>" + HttpUtility.HtmlEncode(Convert.ToString(item)) + "</td>");
                                }
                            }
                            else
                            {

                                // Hidden cells keep class exclude and the encoded value, as in
                                // htmlTable.
                                strvar.Append("<td class='exclude' hidden='hidden'>" + HttpUtility.HtmlEncode(Convert.ToString(item)) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");


                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }


        }

        /// <summary>
        /// Reads only the second column of the first row, which must hold image bytes, and renders
        /// it as an inline PNG data URI under a Download button. Other rows and columns are
        /// ignored. An empty table returns an empty builder, not null.
        /// </summary>
        public static StringBuilder htmlTableImageGet(DataTable datatable)
        {
            try
            {
                string base64String = null;
                StringBuilder strvar = new StringBuilder();


                // Without rows, no markup at all is written, not even the Download button.
                if (datatable.Rows.Count > 0)
                {
                    // An empty or DBNull value leaves base64String null, and concatenating null
                    // adds nothing, so the img src carries an empty payload. A value that is not a
                    // byte[] throws at the cast, and the method returns null.
                    if (!string.IsNullOrEmpty(Convert.ToString(datatable.Rows[0][1])))
                    {
                        base64String = Convert.ToBase64String((byte[])datatable.Rows[0][1]);
                    }

                    // The button only calls SubmitAttendanceForm on the page; no link or data is
                    // attached to it here.
                    strvar.Append("<div><button type='button' id='btnDownloadAttachment' onclick='SubmitAttendanceForm()' title='Download Attachment' class='btn btn-xs btn-success'><span class='glyphicon glyphicon-download-alt'></span>Download</button></div>");
                    strvar.Append("<div><br /></div>");
                    // The MIME type is fixed as image/png, whatever format the stored bytes have.
                    strvar.Append("<div><img src='data:image/png;base64," + base64String + "' class = 'img-rounded img-thumbnail'></div>");
                    return strvar;
                }
                else
                {


                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a body-only table with id data_Table_Notes and no header. Column 7 is special: it
        /// becomes a download button calling SubmitForm with that column's raw value. Its value is
        /// also written as a hidden cell, so each row has one more cell than the table has columns.
        /// </summary>
        public static StringBuilder htmlTableNotesGet(DataTable datatable, int[] columnHide)
        {
            try
            {
                string attachmentRow=null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;
              
                strvar.Append("<table id='data_Table_Notes' class='table table-secondary' style='margin-left:5px;margin-right:5px;'   width='100%' cellspacing='0'  >");
                strvar.Append("<tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        strvar.Append("<tr>");
                        foreach (var item in dr.ItemArray)
                        {
                            // The button is appended before the hidden copy of column 7's value,
                            // so within the row the button cell comes first.
                            if (j == 7)
                            {
                                attachmentRow = item.ToString();
                                // The value goes into the call without quotes, so a value of 42
                                // renders SubmitForm(42).
                                strvar.Append("<td><button type='button' title='Download Attachment' onclick='SubmitForm(" + attachmentRow + ")' name='command' value='Download'  class='btn-outline-secondary'><span class='glyphicon glyphicon-download'></span></button></td>");
                            }
                            // The j != 7 test forces column 7's text into a hidden cell even when
                            // 7 is not in columnHide.
                            if (!columnHide.Contains(j) && j != 7)
                            {

                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {

                                strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }

                    strvar.Append("</tbody></table>");


                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }


        }

        /// <summary>
        /// Writes a body-only table in which the first column's value also drives a leading sort
        /// button that calls RowWorkFlowGet. The tr opening tag is written together with that
        /// button when j is 0, so the button is always the row's first cell. All columns, including
        /// column 0, then follow the columnHide rule.
        /// </summary>
        public static StringBuilder htmlTableMenuModule(DataTable datatable, int[] columnHide)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;

                strvar.Append("<table id='data_Table' class='table table-secondary' cellspacing='0'  >");
                strvar.Append("<tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        foreach (var item in dr.ItemArray)
                        {
                            // Column 0's value is inserted unquoted, so an id of 15 yields
                            // RowWorkFlowGet(15). The same value is then also written below as a
                            // normal or hidden cell.
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                                strvar.Append("<tr class='data-row'><td><button type='button' onclick='RowWorkFlowGet(" + attachmentRow + ")' class='btn-outline-secondary'><span class='glyphicon glyphicon-sort'></span></button></td>");
                            }
                            if (!columnHide.Contains(j) )
                            {

                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {

                                strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");


                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }


        }

        /// <summary>
        /// Wraps a menu table in a Bootstrap collapsible panel that starts expanded (collapse in).
        /// The heading link targets the panel body through data-toggle collapse. RowId suffixes
        /// both the panel id and the table id, so calls with distinct RowId values give distinct
        /// ids on one page. Every visible cell becomes a link whose span runs the script text held
        /// in column 11 of the same row.
        /// </summary>
        public static StringBuilder htmlTableMenuText(DataTable datatable, int[] columnHide, String MenuText, String RowId)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;
                // RowId 5 gives the ids divMenuText5 and TableId5.
                string divMenuText = "divMenuText" + RowId;
                string TableId = "TableId" + RowId;
                string href="";

                strvar.Append("<div class='panel panel-default'>");
                strvar.Append("<div class='panel-heading'>");
                // MenuText is encoded because it is shown as link text. With RowId 3, the link
                // points to #divMenuText3, which matches the id on the collapse div below.
                strvar.Append("<a class='accordion-toggle' data-toggle='collapse' data-parent='#accordion' href='#" + divMenuText + "'>" + HttpUtility.HtmlEncode(MenuText) + "</a>");
                strvar.Append("</div>");
                strvar.Append("<div class='panel-collapse collapse in' id='" + divMenuText + "'>");
                strvar.Append("<div class='panel-body' >");
                strvar.Append("<table id='" + TableId + "' class='table table-secondary' width='100%' cellspacing='0'  >");
                strvar.Append("<tbody>");

                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        strvar.Append("<tr>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                            }
                            if (!columnHide.Contains(j))
                            {
                                // Column 11 is read for every visible cell, so a row with fewer
                                // than twelve columns throws IndexOutOfRangeException and the
                                // method returns null.
                                href = Convert.ToString(dr.ItemArray[11]);
                                // The trimmed column-11 text goes directly into the onclick
                                // attribute as script. Every visible cell of a row therefore runs
                                // the same handler; only the displayed text differs.
                                strvar.Append("<td><a href='#'><span onclick='" + href.Trim() + "'>" + HttpUtility.HtmlEncode(item.ToString()) + "</span></a></td>");
                              
                            }
                            else
                            {

                                // Hidden columns are plain hidden cells with no link or handler.
                                strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");
                    // Three closing divs match the panel, collapse and panel-body divs opened
                    // above.
                    strvar.Append("</div></div></div>");

                    return strvar;
                }
                else
                {


                    // The empty case closes the table and all three panel divs in one append,
                    // matching what was opened above.
                    strvar.Append("</tbody></table></div></div></div>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Uses the same cell rule as htmlTableMenuText, with column 11 supplying each visible
        /// cell's onclick script. It has no panel wrapper and uses the fixed table id table_menu.
        /// </summary>
        public static StringBuilder htmlTableLeftMenu(DataTable datatable, int[] columnHide)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;
                string href = string.Empty;
                strvar.Append("<table id='table_menu' class='table table-secondary' width='100%' cellspacing='0'  >");
                strvar.Append("<tbody>");
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        strvar.Append("<tr>");
                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                            }
                            if (!columnHide.Contains(j))
                            {
                                // As in htmlTableMenuText, a row needs at least twelve columns
                                // here or the method returns null.
                                href = Convert.ToString(dr.ItemArray[11]);
                                strvar.Append("<td><a href='#'><span onclick='" + href.Trim() + "'>" + HttpUtility.HtmlEncode(item.ToString()) + "</span></a></td>");                                
                            }
                            else
                            {

                                strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");

                    return strvar;
                }
                else
                {

                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Renders one row per record containing an edit button and the text of column 1; all other
        /// columns are skipped. After the rows, a hidden input hfEmployee carries the encoded first
        /// column of the first row.
        /// </summary>
        public static StringBuilder htmlTableECEmployeeDetail(DataTable datatable)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;
                // The header row is written empty, so the table has no column titles.
                strvar.Append("<table id='wfDataTable' class='table table-secondary' width='100%' cellspacing='0'><thead><tr>");
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    foreach (DataRow dr in datatable.Rows)
                    {

                        j = 0;

                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                                var batchId = Convert.ToString(datatable.Rows[i][1]);
                                // getEmployeeVal receives the row's first value unquoted and the
                                // row's zero-based position, so the third row with id 8 renders
                                // getEmployeeVal(8,2).
                                strvar.Append("<tr class='data-row'> <td style='width:60px;' ><button title='Edit Record' style='margin-left:1px;margin-right:1px;' type='button' onclick='getEmployeeVal(" + attachmentRow + "," + i + ")' class='btn-outline-secondary'><span class='fa fa-edit'></span></button>");

                            }
                            // Only column 1 is written as visible text; columns from index 2 on
                            // produce no output.
                            if (j == 1)
                            {
                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");

                            }
                            j = j + 1;

                        }
                        // i is incremented after the row's cells, so during those cells it still
                        // equals the index used in getEmployeeVal and in Rows[i].
                        i = i + 1;
                        strvar.Append("</tr>");

                    }
                    // This branch runs only when Rows.Count > 0, so Rows[0] exists; the empty case
                    // writes no hidden input.
                    strvar.Append("<input type='hidden' id='hfEmployee' name='hfEmployee' value='" + HttpUtility.HtmlEncode(Convert.ToString(datatable.Rows[0][0]))+"' />");
                    strvar.Append("</tbody></table>");

                    return strvar;
                }
                else
                {

                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Adds a fixed Details header before the captions and, in each row, a leading button that
        /// calls RowGet with the row's first value. The remaining cells follow the columnHide rule
        /// of htmlTableSelectMode. The extra th keeps the header aligned with the extra button cell
        /// in each row.
        /// </summary>
        public static StringBuilder htmlTableLoanDetails(DataTable datatable, int[] columnHide)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;

                strvar.Append("<table id='dataTable' class='table table-secondary'   width='100%' cellspacing='0'  ><thead><tr><th>Details</th>");
                foreach (DataColumn datacol in datatable.Columns)
                {

                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }
                    else
                    {

                        strvar.Append("<th hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                                // The tr opens together with the button cell, and the value is
                                // unquoted, so a first value of 1007 renders RowGet(1007).
                                strvar.Append("<tr class='data-row'> <td style='width:60px;' ><button type='button' style='margin-left:1px;margin-right:1px;'  onclick='RowGet(" + attachmentRow + ")' class='btn btn-danger btn-xs'><span class='glyphicon glyphicon-ok'></span></button></td>");
                            }
                            if (!columnHide.Contains(j))
                            {

                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {

                                strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Works like htmlTableLoanDetails but with two fixed headers, Approval and DisApproval.
        /// These are matched by two button cells per row that call RowApprove and RowDisApprove
        /// with the row's first value.
        /// </summary>
        public static StringBuilder htmlTableEditModeloanApproval(DataTable datatable, int[] columnHide)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;

                strvar.Append("<table id='dataTable' class='table table-secondary'   width='100%' cellspacing='0'  ><thead><tr><th>Approval</th><th>DisApproval</th>");
                foreach (DataColumn datacol in datatable.Columns)
                {

                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }
                    else
                    {

                        strvar.Append("<th hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                                // Both buttons get the same unquoted first value, so the approve
                                // and disapprove handlers receive the same row id.
                                strvar.Append("<tr class='data-row'> <td style='width:60px;' ><button type='button' title='Approve Record' style='margin-left:1px;margin-right:1px;'  onclick='RowApprove(" + attachmentRow + ")' class='btn btn-danger btn-xs'><span class='glyphicon glyphicon-ok'></span></button></td>");
                                strvar.Append("<td style='width:60px;' ><button type='button' title='DisApprove Record' style='margin-left:1px;margin-right:1px;'  onclick='RowDisApprove(" + attachmentRow + ")' class='btn btn-danger btn-xs'><span class='glyphicon glyphicon-ok'></span></button></td>");
                            }
                            if (!columnHide.Contains(j))
                            {

                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {

                                strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Uses an allow-list instead of columnHide: only positions listed in columnShow are
        /// visible and all others are hidden, so {1, 3} shows just columns 1 and 3. Each row gets
        /// id DataRow plus i and a leading plus button with id ParentRow plus i, which calls
        /// loadChildPanal with the row position and first value. The argument order, with
        /// columnShow first, differs from the other methods.
        /// </summary>
        public static StringBuilder htmlNestedTableChildPanel(int[] columnShow, DataTable datatable)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;
                var columnCount = datatable.Columns.Count;
                // The fixed Site Address header lines up with the plus-button cell that each row
                // writes before its data cells.
                strvar.Append("<table id='dataTable' class='table table-secondary' width='100%' cellspacing='0'  ><thead><tr><th>Site Address</th>");
                foreach (DataColumn datacol in datatable.Columns)
                {
                    // The test is inverted compared with the other methods: absence from
                    // columnShow hides the column.
                    if (!columnShow.Contains(j))
                    {
                        strvar.Append("<th hidden='hidden'>" + datacol.Caption + "</th>");
                    }
                    else
                    {
                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                                // Row 0 with first value 12 renders id DataRow0, button id
                                // ParentRow0 and loadChildPanal(0,12).
                                strvar.Append("<tr  id='DataRow" + i + "' class='data-row'><td style='width:50px;'> <button type='button' id='ParentRow" + i + "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" + i + "," + attachmentRow + ")'  > </button></td> ");
                            }
                            if (!columnShow.Contains(j))
                            {
                                strvar.Append("<td hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");

                            }
                            else
                            {

                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
                else
                {
                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// Combines the expand button of htmlNestedTableChildPanel with edit and delete buttons.
        /// Two extra header cells, both with class exclude, line up with the two leading cells each
        /// row writes. Edit calls getRowVal and delete calls RowDelete, each with the row's first
        /// value unquoted. Hidden columns follow the columnHide rule and also get class exclude.
        /// </summary>
        public static StringBuilder htmlTableEditMode1(DataTable datatable, int[] columnHide)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;

                strvar.Append("<table id='dataTable' class='col-sm-6 table table-secondary' width='100%' cellspacing='0'><thead><tr><th  class='exclude' >Site Address</th><th style='white-space:nowrap' class='exclude' >Edit</th>");
                foreach (DataColumn datacol in datatable.Columns)
                {

                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }
                    else
                    {

                        strvar.Append("<th  class='exclude'  hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {
                    


                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                                // The second cell is opened here and closed in the next append,
                                // after the delete button, so the edit and delete buttons share
                                // one cell.
                                strvar.Append("<tr  id='DataRow" + i + "' class='data-row'><td style='width:50px;'> <button type='button' id='ParentRow" + i + "' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(" + i + "," + attachmentRow + ")'  > </button></td> <td style='width:70px; white-space:nowrap' ><button title='Edit Record' style='margin-left:1px;margin-right:1px;' type='button' onclick='getRowVal(" + attachmentRow + ")' class='btn-outline-secondary'><span class='fa fa-edit'></span></button>");
                                strvar.Append("<button type='button' title='Delete Record' style='margin-left:1px;margin-right:1px;'  onclick='RowDelete(" + attachmentRow + ")' class='btn btn-danger btn-xs'><span class='glyphicon glyphicon-remove'></span></button></td>");
                            }
                            if (!columnHide.Contains(j))
                            {

                                strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            else
                            {

                                // Hidden data cells carry class exclude, like the leading header
                                // cells and the hidden headers.
                                strvar.Append("<td  class='exclude'  hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Builds an attendance grid inside a table-responsive div, using jsDataTableId as the
        /// table id. pageModule names a script object whose ckbCheckAll and checkBoxClass functions
        /// handle the select-all checkbox and the per-row checkboxes. Columns 8, 9 and 11 get
        /// special rendering when visible.
        /// </summary>
        public static StringBuilder htmlTableAttendance(DataTable datatable, int[] columnHide, string pageModule, string jsDataTableId)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;
                
                // pageModule is inserted into onclick unchanged, so a pageModule of attPage gives
                // attPage.ckbCheckAll(this).
                strvar.Append("<div class='table-responsive'><table id='" + jsDataTableId + "' class='table table-secondary'><thead><tr><th style='white-space:nowrap' class='exclude' ><input type='checkbox' id='chkAttAll'  onclick='"+ pageModule + ".ckbCheckAll(this)'/></th>");
                foreach (DataColumn datacol in datatable.Columns)
                {

                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }
                    else
                    {
                        strvar.Append("<th  class='exclude'  hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");

                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                                // A non-empty first value renders the row checkbox disabled and
                                // checked; an empty one leaves it enabled and unchecked.
                                var Attreadonly = item.ToString() == "" ? "" : "disabled";
                                var Attchecked  = item.ToString() == "" ? "" : "checked";

                                // Rows get class dailyAttendanceTableRow as well as data-row. The
                                // checkbox joins the check[] name group and takes the encoded
                                // first value as its id.
                                strvar.Append("<tr  id='DataRow" + i + "' class='data-row dailyAttendanceTableRow'><td style='width:70px; white-space:nowrap' ><input class='chkAtt' onclick='"+ pageModule +".checkBoxClass(this)' type='checkbox' name='check[]' id='"+ HttpUtility.HtmlEncode(attachmentRow) + "'  "+ Attreadonly + "  "+ Attchecked + "/>");

                            }
                            if (!columnHide.Contains(j))
                            {
                                // Columns 8 and 9 become text inputs with class timeclass. Each
                                // input is disabled once it holds a value, so only empty fields
                                // stay editable.
                                if (j == 8)
                                {
                                    strvar.Append("<td>");
                                    var timereadonly = string.IsNullOrEmpty(item.ToString()) ? "" : "disabled";
                                    strvar.Append("<input type = 'text' class='form-control form-control-sm timeclass' value = '" + HttpUtility.HtmlEncode(item.ToString()) + "' "+ timereadonly + ">");
                                    strvar.Append("</td>");
                                }
                                else if (j == 9)
                                {
                                    strvar.Append("<td>");
                                    var timereadonly = string.IsNullOrEmpty(item.ToString()) ? "" : "disabled";
                                    strvar.Append("<input type = 'text' class='form-control form-control-sm timeclass' value = '" + HttpUtility.HtmlEncode(item.ToString()) + "' " + timereadonly + "> ");
                                    strvar.Append("</td>");
                                }
                                else if (j == 11)
                                {
                                    // Column 11 shows only an icon: a green check when the value
                                    // is non-empty and a red close icon when it is empty. The
                                    // value itself is not written.
                                    if(item.ToString() != "" ){
                                        strvar.Append("<td> <i class='fa fa-check' style='color:green'></i></td>");

                                    } else
                                        strvar.Append("<td> <i class='fa fa-window-close' style='color:red'></i></td>");
                                }
                                else
                                {
                                    strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }
                            }
                            else
                            {
                                // Hidden columns keep their value in an exclude-class hidden cell,
                                // even for positions 8, 9 and 11, whose special rendering applies
                                // only when visible.
                                strvar.Append("<td  class='exclude'  hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }


                    strvar.Append("</tbody></table></div>");
                    return strvar;
                }
                else
                {


                    strvar.Append("</tbody></table></div>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// A variant of htmlTableAttendance with the same header and checkbox wiring. The row
        /// checkbox is never disabled or pre-checked, and rows lack class dailyAttendanceTableRow.
        /// Only column 11 gets special rendering: when visible, its value is written into an
        /// editable text input.
        /// </summary>
        public static StringBuilder htmlTableAttendance1(DataTable datatable, int[] columnHide, string pageModule, string jsDataTableId)
        {
            try
            {
                string attachmentRow = null;
                StringBuilder strvar = new StringBuilder();
                int i = 0;
                int j = 0;

                strvar.Append("<div class='table-responsive'><table id='" + jsDataTableId + "' class='table table-secondary'><thead><tr><th style='white-space:nowrap' class='exclude' ><input type='checkbox' id='chkAttAll'  onclick='" + pageModule + ".ckbCheckAll(this)'/></th>");
                foreach (DataColumn datacol in datatable.Columns)
                {

                    if (!columnHide.Contains(j))
                    {

                        strvar.Append("<th>" + datacol.Caption + "</th>");
                    }
                    else
                    {
                        strvar.Append("<th  class='exclude'  hidden='hidden'>" + datacol.Caption + "</th>");
                    }

                    j = j + 1;
                }
                strvar.Append("</tr></thead><tbody>");
                if (datatable.Rows.Count > 0)
                {

                    foreach (DataRow dr in datatable.Rows)
                    {
                        j = 0;
                        foreach (var item in dr.ItemArray)
                        {
                            if (j == 0)
                            {
                                attachmentRow = item.ToString();
                                // The checkbox id is the encoded first value, so script can map a
                                // checked box back to its row record.
                                strvar.Append("<tr  id='DataRow" + i + "' class='data-row'><td style='width:70px; white-space:nowrap' ><input class='chkAtt' onclick='"+ pageModule +".checkBoxClass(this)' type='checkbox' name='check[]' id='" + HttpUtility.HtmlEncode(attachmentRow) + "'  />");
                            }
                            if (!columnHide.Contains(j))
                            {
                                // The encoded value becomes the input's initial value. The input
                                // has no name or id, so page script must locate it through its
                                // cell.
                                if (j == 11)
                                {
                                    strvar.Append("<td>");
                                    strvar.Append(" <input type = 'text' class='form-control' value='" + HttpUtility.HtmlEncode(item.ToString()) + "'>");
                                    strvar.Append("</td>");
                                }
                                else
                                {
                                    strvar.Append("<td>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                                }
                            }
                            else
                            {
                                strvar.Append("<td  class='exclude'  hidden='hidden'>" + HttpUtility.HtmlEncode(item.ToString()) + "</td>");
                            }
                            j = j + 1;
                        }
                        strvar.Append("</tr>");
                        i = i + 1;
                    }

                    strvar.Append("</tbody></table></div>");
                    return strvar;
                }
                else
                {


                    // The empty case still closes the table and the table-responsive div, so the
                    // returned markup stays balanced.
                    strvar.Append("</tbody></table></div>");
                    return strvar;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion
    }
}

/*
 * Checks the general listing builders in CommonUtil: plain, select-mode and edit-mode tables,
 * screen-specific variants whose buttons or links call named page scripts, menu panels, loan grids
 * and the attendance check list. Most builders take a DataTable and an array of column indexes.
 * The listed columns are written with hidden='hidden', while cell text is HTML-encoded. Row keys
 * go straight into onclick handlers, so the tests pin the script names and argument order the
 * pages depend on. A failing step inside a builder comes back as null rather than an exception,
 * and an empty table still yields its header.
 */
using Xunit;

namespace APIapps.Models.Tests
{
    /// <summary>The listing, menu, loan and attendance check list jobs of CommonUtil.cs.</summary>
    public class ListingTests
    {
        [Fact]
        public void HtmlTableHidesListedColumnsAndEncodesCells()
        {
            // Column 0 is hidden, and "A<b>" must come out as text, not as markup.
            string html = CommonUtil.htmlTable(Tables.Make(2, "1|A<b>", "2|Bob"), new[] { 0 }).ToString();

            // This builder adds class exclude to hidden cells as well as the hidden attribute.
            Assert.Contains("<th class='exclude' hidden='hidden'>C0</th><th>C1</th>", html);
            Assert.Contains("<td class='exclude' hidden='hidden'>1</td><td>A&lt;b&gt;</td>", html);
            Assert.Contains("<td class='exclude' hidden='hidden'>2</td><td>Bob</td>", html);
        }

        [Fact]
        public void SelectModeRowsCallGetRowValWithTheirRow()
        {
            // Each row calls getRowVal with 0 first and its row index second, as the two rows
            // show.
            string html = CommonUtil.htmlTableSelectMode(Tables.Make(2, "1|Ann", "2|Bob"), new[] { 0 }).ToString();

            Assert.Contains("<th hidden='hidden'>C0</th><th>C1</th>", html);
            Assert.Contains("<tr class='data-row' onclick='getRowVal(0,0)'><td hidden='hidden'>1</td><td>Ann</td></tr>", html);
            Assert.Contains("<tr class='data-row' onclick='getRowVal(0,1)'><td hidden='hidden'>2</td><td>Bob</td></tr>", html);
        }

        [Fact]
        public void EditModeWritesTheadAndTbodyOnly()
        {
            // With no column list nothing is hidden, and no table element is written, so the
            // caller must supply it around the thead and tbody.
            string html = CommonUtil.htmlTableEditMode(Tables.Make(2, "1|Ann", "2|B&o")).ToString();

            Assert.StartsWith("<thead><tr><th>C0</th><th>C1</th></tr></thead><tbody>", html);
            Assert.EndsWith("</tbody>", html);
            Assert.DoesNotContain("<table", html);
            // getRowVal here receives only the row index, and & in a cell is written as &amp;.
            Assert.Contains("onclick='getRowVal(1)' ><td>2</td><td>B&amp;o</td></tr>", html);
        }

        [Fact]
        public void PfEcrShowsColumnElevenInRed()
        {
            // Column 11's value is encoded and styled red. The count of 1 shows that no other cell
            // gets the style.
            string html = CommonUtil.htmlTablePFECR(Tables.Make(12, "1|||||||||||9<0"), new[] { 0 }).ToString();

            Assert.Contains("<td style='color:red;'>9&lt;0</td></tr>", html);
            Assert.Equal(1, Tables.Count(html, "color:red"));
        }

        [Fact]
        public void BirthdayTicksOnlyRowsWithAKeyAndSendsWishes()
        {
            // The second row has an empty key, so it gets no checkbox, yet it still carries a
            // hidden EmployeeId input.
            string html = CommonUtil.htmlTableBirthday(Tables.Make(2, "E7|Ann", "|Nobody"), new[] { 0 }).ToString();

            Assert.Contains("id='CheckedAll'", html);
            Assert.Contains("name='EmployeeDataList[0].isCheck'", html);
            Assert.Contains("<input id='EmployeeDataList[0].EmployeeId' name='EmployeeDataList[0].EmployeeId' value='E7' />", html);
            Assert.DoesNotContain("EmployeeDataList[1].isCheck", html);
            Assert.Contains("<tr class='data-row'><td>  </td><td hidden='hidden'><input id='EmployeeDataList[1].EmployeeId'", html);
            Assert.Contains("onclick='SendMail()'", html);
            Assert.Contains("Send Wishes</button>", html);
        }

        [Fact]
        public void ImageGetShowsRowZeroColumnOneAsBase64()
        {
            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("Id");
            table.Columns.Add("Image", typeof(byte[]));
            // The bytes 1, 2 and 3 encode in Base64 to AQID, which the image source must carry.
            table.Rows.Add("1", new byte[] { 1, 2, 3 });

            string html = CommonUtil.htmlTableImageGet(table).ToString();

            Assert.Contains("<img src='data:image/png;base64,AQID'", html);
            Assert.Contains("onclick='SubmitAttendanceForm()'", html);
        }

        [Fact]
        public void NotesGetTurnsColumnSevenIntoADownloadButton()
        {
            // Column 7 holds " 55" with a leading space, and it reaches both the SubmitForm call
            // and the hidden cell unchanged.
            string html = CommonUtil.htmlTableNotesGet(Tables.Make(8, "1|Note|||||| 55"), new[] { 0 }).ToString();

            Assert.Contains("<td><button type='button' title='Download Attachment' onclick='SubmitForm( 55)'", html);
            Assert.Contains("<td hidden='hidden'>1</td><td>Note</td>", html);
            Assert.Contains("<td hidden='hidden'> 55</td></tr>", html);
        }

        [Fact]
        public void MenuModuleGivesEachRowAWorkflowButton()
        {
            string html = CommonUtil.htmlTableMenuModule(Tables.Make(2, "3|Leave", "4|Payroll"), new[] { 0 }).ToString();

            Assert.Contains("<tr class='data-row'><td><button type='button' onclick='RowWorkFlowGet(3)'", html);
            Assert.Contains("onclick='RowWorkFlowGet(4)'", html);
            Assert.Contains("<td hidden='hidden'>4</td><td>Payroll</td></tr>", html);
        }

        [Fact]
        public void MenuTextPanelIsNamedByMenuTextAndRowIdAndLinksCallColumnEleven()
        {
            // Every column except 1 is hidden. Column 11 carries a trailing space that is gone in
            // the expected onclick. The menu text is encoded in the link, and "5" names both
            // divMenuText5 and TableId5.
            string html = CommonUtil.htmlTableMenuText(Tables.Make(12, "1|Attendance||||||||||showAttendance() "), new[] { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }, "HR & Pay", "5").ToString();

            Assert.Contains("href='#divMenuText5'>HR &amp; Pay</a>", html);
            Assert.Contains("<div class='panel-collapse collapse in' id='divMenuText5'>", html);
            Assert.Contains("<table id='TableId5'", html);
            Assert.Contains("<td><a href='#'><span onclick='showAttendance()'>Attendance</span></a></td>", html);
            // The panel closes its table and three enclosing divs.
            Assert.EndsWith("</tbody></table></div></div></div>", html);
        }

        [Fact]
        public void LeftMenuLinksCallColumnEleven()
        {
            string html = CommonUtil.htmlTableLeftMenu(Tables.Make(12, "1|Leave||||||||||openLeave()"), new[] { 0, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 }).ToString();

            Assert.StartsWith("<table id='table_menu'", html);
            Assert.Contains("<td><a href='#'><span onclick='openLeave()'>Leave</span></a></td>", html);
        }

        [Fact]
        public void EcEmployeeListCallsGetEmployeeValWithKeyAndRow()
        {
            // No column list is taken. getEmployeeVal receives the key and the row index, and the
            // hidden hfEmployee field takes the first row's key, 7.
            string html = CommonUtil.htmlTableECEmployeeDetail(Tables.Make(2, "7|Ann", "8|Bob")).ToString();

            Assert.Contains("onclick='getEmployeeVal(7,0)'", html);
            Assert.Contains("onclick='getEmployeeVal(8,1)'", html);
            Assert.Contains("<td>Bob</td>", html);
            Assert.Contains("<input type='hidden' id='hfEmployee' name='hfEmployee' value='7' />", html);
        }

        [Fact]
        public void LoanDetailsCallRowGetWithTheKey()
        {
            // The Details button column comes before the data columns, and RowGet receives the
            // column 0 key.
            string html = CommonUtil.htmlTableLoanDetails(Tables.Make(2, "11|Car", "12|Home"), new[] { 0 }).ToString();

            Assert.Contains("<th>Details</th><th hidden='hidden'>C0</th><th>C1</th>", html);
            Assert.Contains("onclick='RowGet(11)'", html);
            Assert.Contains("onclick='RowGet(12)'", html);
        }

        [Fact]
        public void LoanApprovalRowsApproveAndDisapprove()
        {
            string html = CommonUtil.htmlTableEditModeloanApproval(Tables.Make(2, "21|Car"), new[] { 0 }).ToString();

            Assert.Contains("<th>Approval</th><th>DisApproval</th>", html);
            Assert.Contains("onclick='RowApprove(21)'", html);
            Assert.Contains("onclick='RowDisApprove(21)'", html);
            Assert.Contains("<td hidden='hidden'>21</td><td>Car</td></tr>", html);
        }

        [Fact]
        public void SiteAddressTablesExpandEditAndDelete()
        {
            // This overload lists columns to show, so column 1 stays visible and the rest are
            // hidden. The toggle passes row index 1 and key 32.
            string panel = CommonUtil.htmlNestedTableChildPanel(new[] { 1 }, Tables.Make(2, "31|Main St", "32|High St")).ToString();
            Assert.Contains("<tr  id='DataRow1' class='data-row'>", panel);
            Assert.Contains("id='ParentRow1' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(1,32)'", panel);
            Assert.Contains("<td hidden='hidden'>32</td><td>High St</td>", panel);

            // This overload lists columns to hide, so column 0 is hidden with the exclude class
            // and its key drives all three buttons.
            string edit = CommonUtil.htmlTableEditMode1(Tables.Make(2, "31|Main St"), new[] { 0 }).ToString();
            Assert.Contains("onclick='loadChildPanal(0,31)'", edit);
            Assert.Contains("onclick='getRowVal(31)'", edit);
            Assert.Contains("onclick='RowDelete(31)'", edit);
            Assert.Contains("<td  class='exclude'  hidden='hidden'>31</td><td>Main St</td>", edit);
        }

        [Fact]
        public void AttendanceCheckListDisablesAndChecksRowsWithAKey()
        {
            // Row 0 has key 5, times in columns 8 and 9 and yes in 11, while row 1 is blank. "att"
            // prefixes each script call and "tblAtt" becomes the table id.
            string html = CommonUtil.htmlTableAttendance(Tables.Make(12, "5||||||||09:00|18:00||yes", ""), new[] { 0 }, "att", "tblAtt").ToString();

            Assert.Contains("<table id='tblAtt'", html);
            Assert.Contains("onclick='att.ckbCheckAll(this)'", html);
            // A row with a key gets a disabled, checked box whose id is the key. Its time inputs
            // are also disabled.
            Assert.Contains("<input class='chkAtt' onclick='att.checkBoxClass(this)' type='checkbox' name='check[]' id='5'  disabled  checked/>", html);
            // The keyless row's box stays enabled and unchecked, with an empty id.
            Assert.Contains("<tr  id='DataRow1' class='data-row dailyAttendanceTableRow'><td style='width:70px; white-space:nowrap' ><input class='chkAtt' onclick='att.checkBoxClass(this)' type='checkbox' name='check[]' id=''    />", html);
            Assert.Contains("value = '09:00' disabled>", html);
            Assert.Contains("value = '' >", html);
            // The two rows together produce both status icons.
            Assert.Contains("fa-check", html);
            Assert.Contains("fa-window-close", html);

            // This variant writes the box with the key as its id, without disabling or checking
            // it. Column 11's " 8.5" goes into a text input untrimmed.
            string plain = CommonUtil.htmlTableAttendance1(Tables.Make(12, "5||||||||||| 8.5"), new[] { 0 }, "att", "tblAtt").ToString();
            Assert.Contains("name='check[]' id='5'  />", plain);
            Assert.Contains("<input type = 'text' class='form-control' value=' 8.5'>", plain);
        }

        [Fact]
        public void AStepThatThrowsGivesNull()
        {
            // A null table or a null column list makes the builder return null.
            Assert.Null(CommonUtil.htmlTable(null, new[] { 0 }));
            Assert.Null(CommonUtil.htmlTableSelectMode(Tables.Make(2, "1|Ann"), null));
        }

        [Fact]
        public void AnEmptyTableGivesTheHeaderAlone()
        {
            // The whole expected output for an empty table is the table element, its header and an
            // empty body.
            Assert.Equal(
                "<table id='data_Table' class='table table-secondary' style='margin-left:5px;margin-right:5px;'   width='100%' cellspacing='0'  ><thead><tr><th class='exclude' hidden='hidden'>C0</th><th>C1</th></tr></thead><tbody></tbody></table>",
                CommonUtil.htmlTable(Tables.Make(2), new[] { 0 }).ToString());
            Assert.EndsWith("<th>C1</th></tr></thead><tbody></tbody></table>", CommonUtil.htmlTableSelectMode(Tables.Make(2), new[] { 0 }).ToString());
            // The menu panel writes no header at all, so with no rows only an empty body remains
            // inside the wrapper divs.
            Assert.EndsWith("<table id='TableId5' class='table table-secondary' width='100%' cellspacing='0'  ><tbody></tbody></table></div></div></div>", CommonUtil.htmlTableMenuText(Tables.Make(12), new[] { 0 }, "HR", "5").ToString());
        }
    }
}

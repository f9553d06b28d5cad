/*
 * Checks the HTML that CommonUtil's attendance entry builders write from a DataTable: the daily,
 * branch daily, bulk and timesheet entry grids, plus the short month name lookup. Each test builds
 * a table through Tables.Make, which splits each pipe-joined string into cells and names the
 * columns C0, C1 and so on, as the asserted headers show. It passes an array of column indexes,
 * renders the result to a string and matches exact fragments, so any change to spacing, quoting or
 * attribute order in a builder breaks these assertions. Field names such as
 * EmployeeDataList[1].InTime carry the row index so a posted form binds back to a list.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace APIapps.Models.Tests
{
    /// <summary>The attendance entry jobs and getshortmonthname of CommonUtil.AttendanceEntry.cs.</summary>
    public class AttendanceEntryTests
    {
        [Fact]
        public void DailyEntryNamesEachRowsInputsByItsIndex()
        {
            // The second row splits into key 902 at column 0, E2 at 1, times at 8 and 9, status A
            // at 10, units 1 at 11, overtime 2 at 12 and a remark with an apostrophe at 13. Its
            // fields therefore carry index 1 rather than 0.
            string html = CommonUtil.htmlTableDailyAttendanceEntry(Tables.Make(14, "901|E1||||||||||||", "902|E2|||||||09:00|18:00|A|1|2|late's"), new[] { 0 }).ToString();

            // Column 0 is in the hidden list, so its header keeps hidden='hidden' and follows the
            // select-all checkbox header.
            Assert.Contains("<th><input type='checkbox' class='checkbox-inline Check_Box'  onchange='checkBoxChange()' id='CheckedAll' name='CheckedAll' /></th><th hidden='hidden'>C0</th>", html);
            Assert.Contains("id='IsCheckedAbsentAll'", html);
            Assert.Contains("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='EmployeeDataList[1].isCheck'  />  </td>", html);
            Assert.Contains("<input id='EmployeeDataList[1].EmpDailyAttendanceId' name='EmployeeDataList[1].EmpDailyAttendanceId' value='902' />", html);
            Assert.Contains("<input id='EmployeeDataList[1].EmployeeId' name='EmployeeDataList[1].EmployeeId' readonly='readonly' class='form-control' value='E2' />", html);
            Assert.Contains("<input id='EmployeeDataList[1].InTime' name='EmployeeDataList[1].InTime' value='09:00'", html);
            Assert.Contains("<input id='EmployeeDataList[1].OutTime' name='EmployeeDataList[1].OutTime' value='18:00'", html);
            // The radio whose value equals the stored status is the checked one, and its onchange
            // passes the row index to the page script.
            Assert.Contains("name='command[1]' checked='checked' value='A' onchange='makeRadioButtons(1,this)'", html);
            Assert.Contains("<input id='WorkedUnits1' name='EmployeeDataList[1].WorkedUnits' class='form-control '  onchange='CheckWorkedDay(1)'  maxlength='5' value='1' />", html);
            Assert.Contains("<input id='OvertimeHours1' name='EmployeeDataList[1].OvertimeHours' class='form-control ' onchange='CheckOverTime(1)'  maxlength='5' value='2' />", html);
            // The apostrophe is written as &#39;, so it cannot end the single-quoted value
            // attribute early.
            Assert.Contains("<input id='EmployeeDataList[1].Remarks' name='EmployeeDataList[1].Remarks'  maxlength='100' class='form-control' value='late&#39;s' />", html);
        }

        [Fact]
        public void DailyEntryChecksTheRadioOfTheStoredStatus()
        {
            // Status sits in column 10 of an 11-column table. Row "4" leaves it empty, and row 5
            // holds X, which matches none of the radio values.
            string html = CommonUtil.htmlTableDailyAttendanceEntry(Tables.Make(11, "1||||||||||P", "2||||||||||A", "3||||||||||L", "4", "5||||||||||X"), new[] { 0 }).ToString();

            // Captures the row index and the value of every checked radio.
            MatchCollection checkedRadios = Regex.Matches(html, "name='command\\[(\\d)\\]' checked='checked'\\s+value='(\\w)'");
            // Only four radios are checked, because row 4's status X matches none of them.
            Assert.Equal(4, checkedRadios.Count);
            Assert.Equal("0P", checkedRadios[0].Groups[1].Value + checkedRadios[0].Groups[2].Value);
            Assert.Equal("1A", checkedRadios[1].Groups[1].Value + checkedRadios[1].Groups[2].Value);
            Assert.Equal("2L", checkedRadios[2].Groups[1].Value + checkedRadios[2].Groups[2].Value);
            // Row 3 has no stored status, yet its P radio is checked, so an empty status falls
            // back to P.
            Assert.Equal("3P", checkedRadios[3].Groups[1].Value + checkedRadios[3].Groups[2].Value);
            // Row 4 still gets its three radios, none of them checked.
            Assert.Equal(3, Tables.Count(html, "name='command[4]'"));
        }

        [Fact]
        public void BranchDailyEntryPostsBmUserIdTimesAndOvertime()
        {
            // Key 61 sits in column 0, in and out times in 6 and 7, status P in 10 and overtime
            // 1.5 in 11 of a 12-column table.
            string html = CommonUtil.htmlTableBMDailyAttendanceEntry(Tables.Make(12, "61|E1|||||09:00|18:00|||P|1.5"), new[] { 0 }).ToString();

            Assert.Contains("<input id='EmployeeDataList[0].BMUserId' name='EmployeeDataList[0].BMUserId' value='61' />", html);
            Assert.Contains("onchange='CheckInTime(0)' id='InTime0' name='EmployeeDataList[0].InTime' value='09:00' />", html);
            Assert.Contains("onchange='CheckOutTime(0)' id='OutTime0' name='EmployeeDataList[0].OutTime' value='18:00' />", html);
            Assert.Contains("id='Overtime0' name='EmployeeDataList[0].Overtime' value='1.5' />", html);
            // This builder shows the status as plain text spanning three columns instead of
            // radios.
            Assert.Contains("<td colspan='3'>P</td><td ><input placeholder='0.00'", html);
            Assert.Contains("colspan='11'><button type='submit' id='insert' value='Insert'", html);
            Assert.Contains(" Save</ button>", html);
            Assert.Contains("value='Delete'  name='command' onclick='return  CheckValidation()'", html);
        }

        [Fact]
        public void BulkEntryGivesOvertimeItsOwnId()
        {
            // Both rows put the date in column 6, times in 11 and 12, remarks in 13 and overtime
            // in 15 of a 16-column table. Row 1 leaves its remark empty.
            System.Data.DataTable table = Tables.Make(16, "71|E1|||||2026-12-01|||||09:00|18:00|on time||0.5", "72|E2|||||2026-12-01|||||08:00|17:00|||2");

            // Hiding column 13 does not stop the remarks input from being written, as the remarks
            // assertion below shows.
            string html = CommonUtil.htmlTableBMBulkAttendanceEntry(table, new[] { 0, 13 }).ToString();

            Assert.Contains("<input id='EmployeeDataList[0].BMUserId' name='EmployeeDataList[0].BMUserId' value='71' />", html);
            Assert.Contains("id='AttendanceDate0' name='EmployeeDataList[0].AttendanceDate' value='2026-12-01' />", html);
            Assert.Contains("id='InTime0' name='EmployeeDataList[0].InTime' value='09:00' />", html);
            // Exactly one OutTime0 id appears, so overtime must use its own Overtime id rather
            // than reuse the out time id.
            Assert.Equal(1, Tables.Count(html, "id='OutTime0'"));
            Assert.Contains("id='OutTime0' name='EmployeeDataList[0].OutTime' value='18:00' />", html);
            Assert.Contains("id='Overtime0' name='EmployeeDataList[0].Overtime' value='0.5' />", html);
            Assert.Equal(1, Tables.Count(html, "id='OutTime1'"));
            Assert.Contains("id='Overtime1' name='EmployeeDataList[1].Overtime' value='2' />", html);
            Assert.Contains("<input id='EmployeeDataList[0].Remarks' name='EmployeeDataList[0].Remarks' value='on time' />", html);
            Assert.Contains(" Save</ button>", html);
        }

        [Fact]
        public void TimesheetShowsComputedHoursStatusAndAttachment()
        {
            // The 29-column rows are built by Timesheet because the fields sit too far apart to
            // write comfortably as pipe strings.
            System.Data.DataTable table = Tables.Make(29);
            // Total 09:00, break 00:00, lunch 1.00 and meter 2.5 are expected to show 9 − 0 − 1 =
            // 8.00 and 9 − 2.5 = 6.5.
            table.Rows.Add(Timesheet("81", "09:00", "00:00", "1.00", "2.5", "L", "scan.pdf"));
            // Total 01:00 with break 02:00 would give 1 − 2 − 0 = −1, and the expected cell shows
            // 0. The second figure is 1 − 0 = 1.
            table.Rows.Add(Timesheet("82", "01:00", "02:00", "0", "0", "", ""));
            table.Rows.Add(Timesheet("83", "12:00", "", "1.00", "2.00", "P", ""));
            // A DBNull break counts as no break, so 12 − 0 − 1 = 11.00 and 12 − 2 = 10.00.
            table.Rows[2][17] = System.DBNull.Value;
            table.Rows.Add(Timesheet("84", "08:45", "00:30", "0", "", "P", ""));
            // A DBNull meter counts as zero, so 08:45 gives 8.75 − 0.5 − 0 = 8.25 and 8.75 − 0 =
            // 8.75.
            table.Rows[3][22] = System.DBNull.Value;

            string html = CommonUtil.htmlTableTSDailyAttendanceEntry(table, new[] { 0 }).ToString();

            Assert.Contains("<th colspan='3'>Working Time</th><th colspan='3'></th><th colspan='5'>Break Down</th>", html);
            Assert.Contains("<input id='EmployeeDataList[0].BMUserId' name='EmployeeDataList[0].BMUserId' value='81' />", html);
            Assert.Contains("id='AttendanceDate0' name='EmployeeDataList[0].AttendanceDate' value='2026-12-01' />", html);
            Assert.Contains("onchange='WorkInTime(0)' id='WorkInTime0' name='EmployeeDataList[0].WorkInTime' value='09:00' />", html);
            Assert.Contains("<td>8.00</td><td>6.5</td>", html);
            Assert.Contains("<td>0</td><td>1</td>", html);
            Assert.Contains("<td>11.00</td><td>10.00</td>", html);
            Assert.Contains("<td>8.25</td><td>8.75</td>", html);
            Assert.Contains("name='command[0]' checked='checked' value='L' />", html);
            // Row 1 has an empty status and still gets P checked. Its markup carries two spaces
            // before value, unlike row 0.
            Assert.Contains("name='command[1]' checked='checked'  value='P' />", html);
            Assert.Contains("<td><button style='width:32px;height:32px' type='button' id='btnInsert' name='btnInsert' class='btn btn-warning'  onclick='SubmitForm(0,0)'>", html);
            // Rows with no attachment show No Document in place of a link.
            Assert.Contains("<td> No Document</td>", html);
            // The hidden Id field takes column 28, which Timesheet fills with T plus the key.
            Assert.Contains("id='Id1' name='EmployeeDataList[1].Id' value='T82' />", html);
        }

        /// <summary>
        /// Builds one 29-cell timesheet row in which only the positions the builder reads are set:
        /// key 0, date 7, total time 11, a fixed 09:00 at 12, break 17, lunch 21, meter 22, status
        /// 24, attachment 26 and id 28.
        /// </summary>
        private static object[] Timesheet(string key, string totalTime, string breakTime, string lunch, string meter, string status, string attachment)
        {
            object[] row = new object[29];
            // Every cell starts as an empty string rather than DBNull, so a test has to write
            // DBNull explicitly when it wants a null cell.
            for (int c = 0; c < row.Length; c++)
            {
                row[c] = "";
            }
            row[0] = key;
            row[7] = "2026-12-01";
            row[11] = totalTime;
            row[12] = "09:00";
            row[17] = breakTime;
            row[21] = lunch;
            row[22] = meter;
            row[24] = status;
            row[26] = attachment;
            row[28] = "T" + key;
            return row;
        }

        [Fact]
        public void ShortMonthNameCoversOneToTwelveOnly()
        {
            Assert.Equal("Jan", CommonUtil.getshortmonthname(1));
            Assert.Equal("Dec", CommonUtil.getshortmonthname(12));
            // Numbers outside 1 to 12 yield null rather than throwing.
            Assert.Null(CommonUtil.getshortmonthname(0));
            Assert.Null(CommonUtil.getshortmonthname(13));
        }

        [Fact]
        public void EntryTablesGiveNullOnANullTableAndNoButtonsWithNoRows()
        {
            Assert.Null(CommonUtil.htmlTableDailyAttendanceEntry(null, new[] { 0 }));
            // A 29-column row with only its first two cells filled makes the timesheet builder
            // return null instead of a partial table.
            Assert.Null(CommonUtil.htmlTableTSDailyAttendanceEntry(Tables.Make(29, "1|2"), new[] { 0 }));

            // With no rows the bulk grid ends right after the header, with an empty body and no
            // Save button.
            string empty = CommonUtil.htmlTableBMBulkAttendanceEntry(Tables.Make(16), new[] { 0 }).ToString();
            Assert.EndsWith("<th>C15</th></tr></thead><tbody></tbody></table>", empty);
            Assert.DoesNotContain("Save", empty);
        }
    }
}

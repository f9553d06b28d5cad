/*
 * xUnit tests that pass small DataTables from Tables.Make to CommonUtil's HTML grid builders and
 * check exact fragments of the returned markup. Each test gives a builder rows plus an array of
 * column indexes, turns the result into a string and asserts on pieces of it. Those pieces are the
 * row-indexed EmployeeDataList or EmpDataList field names, hidden id columns, readonly and
 * disabled inputs, expand panels and action buttons. The tests share no state.
 */
using Xunit;

namespace APIapps.Models.Tests
{
    /// <summary>The approval, payroll and leave grid jobs of CommonUtil.Payroll.cs.</summary>
    public class PayrollTests
    {
        /// <summary>
        /// Builds 14 text columns and renames the last one, index 13, to IsUsed, because
        /// htmlTablePayrollProcess returns null for a table without that column.
        /// </summary>
        private static System.Data.DataTable Payroll(params string[] rows)
        {
            System.Data.DataTable table = Tables.Make(14, rows);
            table.Columns[13].ColumnName = "IsUsed";
            return table;
        }

        [Fact]
        public void AttendanceApprovalNumbersRowsAndApprovesOrUnlocks()
        {
            // Row "6|E6|Bob" has row index 1 and is shown with serial number 2, so SNo is the row
            // index plus one; its column 0 value 6 goes into a hidden cell.
            string html = CommonUtil.htmlTableAttendanceApproval(Tables.Make(3, "5|E5|Ann", "6|E6|Bob"), new[] { 0 }).ToString();

            // The header starts with a select-all checkbox and the SNo column, then hides C0, the
            // column listed in the index array.
            Assert.Contains("id='CheckedAll' name='CheckedAll' /></th><th style='width: 30px; text-align: center;'>SNo.</th><th hidden='hidden'>C0</th>", html);
            Assert.Contains("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='EmployeeDataList[1].isCheck'  />  </td><td>2</td><td hidden='hidden'>6</td>", html);
            Assert.Contains("<input id='EmployeeDataList[1].EmployeeId' name='EmployeeDataList[1].EmployeeId'  readonly='readonly' class='form-control' value='E6' />", html);
            Assert.Contains(">Approve Attendance</button>", html);
            Assert.Contains("value='Unlock' name='command' onclick='return  CheckValidationUnlock()' class='btn btn-success'>Unlock Attendance</button>", html);
        }

        [Fact]
        public void PayrollProcessDisablesProcessedRowsAndMarksThemRed()
        {
            // Both rows fill column 12 (9 and 8) and column 13, IsUsed ("0" and "1"); only the
            // second row should come out disabled and marked red.
            string html = CommonUtil.htmlTablePayrollProcess(Payroll("1|||P1|||||||||9|0", "2|||P2|||||||||8|1"), new[] { 0, 13 }).ToString();

            Assert.Contains("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='EmployeeDataList[0].isCheck'  />  </td><td hidden='hidden'><input id='EmployeeDataList[0].EmployeeId' name='EmployeeDataList[0].EmployeeId' value='1' /> </td><td>1</td>", html);
            Assert.Contains("<input type='checkbox' disabled='disabled' class='checkbox-inline'  name='EmployeeDataList[1].isCheck'  />", html);
            Assert.Contains("<input id='EmployeeDataList[1].EmployeeId' name='EmployeeDataList[1].EmployeeId' value='2' /> </td><td>2</td>", html);
            Assert.Contains("readonly=readonly id='EmployeeDataList[1].EmpCode' name='EmployeeDataList[1].EmpCode' class='form-control' value='P2' />", html);
            // The red cell holds the second row's column 12 value, 8.
            Assert.Contains("<td style='color:red;'>8</td>", html);
            // Exactly one match proves the row whose IsUsed is "0" gets no red styling.
            Assert.Equal(1, Tables.Count(html, "color:red"));
            Assert.Contains(">Generate Payroll</button>", html);
        }

        [Fact]
        public void PayrollDetailsTickEmployeesAndDeletePayroll()
        {
            // With row "E2|2|Bob" at index 1, the expand button calls loadChildPanal(1,2): 1 is
            // the row index, and 2 equals both the serial number and the C1 value. The hidden
            // child row spans all 3 columns.
            string old = CommonUtil.htmlTablePayrollDetailsOld(Tables.Make(3, "E1|1|Ann", "E2|2|Bob"), new[] { 0, 1 }).ToString();
            Assert.Contains("name='EmployeeDataList[1].isCheck'", old);
            Assert.Contains("<input id='EmployeeDataList[1].EmployeeId' name='EmployeeDataList[1].EmployeeId' value='E2' />", old);
            Assert.Contains("<button type='button' id='ParentRow1' class='btn btn-default btn-xs glyphicon glyphicon-plus tree' onclick='loadChildPanal(1,2)'>", old);
            Assert.Contains("<tr id='childEditPanel1' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv1'", old);
            Assert.Contains("Delete Payroll</button>", old);

            // The two-column variant puts a hidden EmployeeId before the name and has no expand
            // button.
            string details = CommonUtil.htmlTablePayrollDetails(Tables.Make(2, "E1|Ann", "E2|Bob"), new[] { 0 }).ToString();
            Assert.Contains("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='EmployeeDataList[1].isCheck'  />  </td><td hidden='hidden'><input id='EmployeeDataList[1].EmployeeId' name='EmployeeDataList[1].EmployeeId' value='E2' /> </td><td>Bob</td>", details);
            Assert.Contains("value='Delete' onclick='return  CheckValidationDeletePayroll()'><span class='glyphicon glyphicon-remove'></span> Delete Payroll</button>", details);
        }

        [Fact]
        public void PayrollWorkflowViewExpandsWithNothingToTick()
        {
            // Uses the same rows as the old details grid; the expand panels stay, but no checkbox
            // appears anywhere in the markup.
            string html = CommonUtil.htmlTablePayrollDetailsWorkFlow(Tables.Make(3, "E1|1|Ann", "E2|2|Bob"), new[] { 0, 1 }).ToString();

            Assert.Contains("<td hidden='hidden'><input id='EmployeeDataList[1].EmployeeId' name='EmployeeDataList[1].EmployeeId' value='E2' /> </td><td><button type='button' id='ParentRow1' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(1,2)'", html);
            Assert.Contains("<tr id='childEditPanel1' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv1'", html);
            Assert.DoesNotContain("checkbox", html);
        }

        [Fact]
        public void SalaryTransferTicksPayrollIds()
        {
            // Here the hidden field is named PayrollId and carries the column 1 value, P2 for the
            // second row, instead of an employee id.
            string html = CommonUtil.htmlTablePayrollSalayTransferDetails(Tables.Make(3, "E1|P1|Ann", "E2|P2|Bob"), new[] { 0, 1 }).ToString();

            Assert.Contains("name='EmployeeDataList[1].isCheck'", html);
            Assert.Contains("<td hidden='hidden'><input id='EmployeeDataList[1].PayrollId' name='EmployeeDataList[1].PayrollId' value='P2' /> </td><td>Bob</td>", html);
            Assert.Contains("onclick='return  CheckValidationSalaryTransfer()' class='btn btn-success enabling'>Salary Transfer</button>", html);
        }

        [Fact]
        public void LeaveProcessEditsLeaveCredit()
        {
            // Column 8 holds " 2.5" with a leading space, yet the input value is '2.5', so the
            // space is dropped. The button row spans all 9 columns.
            string html = CommonUtil.htmlTableLeaveProcess(Tables.Make(9, "E1|||||||| 2.5"), new[] { 0 }).ToString();

            Assert.Contains("name='EmpDataList[0].isRowCheck'", html);
            Assert.Contains("<input id='EmpDataList[0].EmployeeId' name='EmpDataList[0].EmployeeId' value='E1' />", html);
            Assert.Contains("<input id='EmpDataList[0].LeaveCredit' name='EmpDataList[0].LeaveCredit' class='form-control' value='2.5' />", html);
            Assert.Contains("colspan='9'><button type='submit'  value='Update'", html);
        }

        [Fact]
        public void LeaveCreditEditsCreditAndNotesWithReadOnlyStatus()
        {
            // The first row fills only column 0. The second row fills column 6 with credit 1.5,
            // column 8 with note "paid" and column 9 with status "Open". Its credit input id
            // LeaveCredit1 and the onchange call carry the row index.
            string html = CommonUtil.htmlTableLeaveCredit(Tables.Make(10, "E1", "E2||||||1.5||paid|Open"), new[] { 0 }).ToString();

            Assert.Contains("<input id='LeaveCredit1' name='EmpDataList[1].LeaveCredit' onchange='CheckLeaveCredit(1)' class='form-control' value='1.5' />", html);
            Assert.Contains("<input id='EmpDataList[1].Notes' name='EmpDataList[1].Notes' class='form-control' value='paid' />", html);
            Assert.Contains("<input readonly='readonly' id='EmpDataList[1].LeaveStatus' name='EmpDataList[1].LeaveStatus' class='form-control' value='Open' />", html);
            Assert.Contains("onclick='return  CheckValidationUpdateLeave()'", html);
            Assert.Contains("onclick='return  CheckValidationDeleteLeave()' class='btn btn-success'>Delete</button>", html);
        }

        [Fact]
        public void LeaveDebitEditsDebitAndReason()
        {
            // Column 6 holds the debit, 1, and column 7 the reason, sick; their input ids end with
            // row index 0.
            string html = CommonUtil.htmlTableLeaveDebitProcess(Tables.Make(8, "E1||||||1|sick"), new[] { 0 }).ToString();

            Assert.Contains("<input id='LeaveDebit0' name='EmpDataList[0].LeaveDebit' onchange='CheckLeaveDebit(0)' class='form-control' value='1' />", html);
            Assert.Contains("<input id='LeaveReason0' name='EmpDataList[0].LeaveReason'  class='form-control' value='sick' />", html);
            Assert.Contains("<input id='EmpDataList[0].EmployeeId' name='EmpDataList[0].EmployeeId' value='E1' />", html);
        }

        [Fact]
        public void PayrollProcessNeedsIsUsedAndGivesNoButtonsWithNoRows()
        {
            // Fourteen plain columns with no IsUsed name make the builder return null. An IsUsed
            // table with no rows still gets a full header and an empty tbody, but no Generate
            // Payroll button.
            Assert.Null(CommonUtil.htmlTablePayrollProcess(Tables.Make(14, "1"), new[] { 0 }));

            string empty = CommonUtil.htmlTablePayrollProcess(Payroll(), new[] { 0 }).ToString();
            Assert.EndsWith("<th>IsUsed</th></tr></thead><tbody></tbody></table>", empty);
            Assert.DoesNotContain("Generate Payroll", empty);
        }
    }
}

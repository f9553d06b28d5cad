/*
 * Checks CommonUtil builders for payroll entry grids, the pay slip list, a checkbox drop-down and
 * the leave cycle void screen. Payroll grids post through EmpDataList[i] field names, the pay slip
 * through EmployeeDataList[i] and leave cycles through LeaveCyclingList[i], so the index in each
 * name must match the row for list binding. Keys, rates and amounts come from fixed column
 * positions. The tests pin those positions along with which inputs are editable, which are
 * read-only and where the footer buttons sit.
 */
using Xunit;

namespace APIapps.Models.Tests
{
    /// <summary>The performance, pay item, pay slip, drop-down and leave cycle void jobs of CommonUtil.PayItems.cs.</summary>
    public class PayItemTests
    {
        [Fact]
        public void PerformanceRatesSwitchOnYearly()
        {
            // Key E1 sits in column 0 and name Ann in 6, with three rates 5, 6 and 7 in columns 7,
            // 8 and 9.
            System.Data.DataTable table = Tables.Make(10, "E1||||||Ann|5|6|7");

            // With exactly "Yearly", column 7's rate is hidden and columns 8 and 9 are shown.
            string yearly = CommonUtil.htmlTableEmployeePerformance(table, new[] { 0 }, "Yearly").ToString();
            Assert.Contains("<th hidden='hidden'>C7</th><th>C8</th><th>C9</th>", yearly);
            Assert.Contains("<td hidden='hidden' ><input id='EmpDataList[0].IndividualRate' name='EmpDataList[0].IndividualRate' class='form-control' value='5' />  </td><td><input id='EmpDataList[0].UnitRate' name='EmpDataList[0].UnitRate' class='form-control' value='6' />  </td><td><input id='EmpDataList[0].OrganizationRate'", yearly);
            Assert.Contains("name='EmpDataList[0].isRowCheck'", yearly);
            Assert.Contains("<input id='EmpDataList[0].EmployeeId' name='EmpDataList[0].EmployeeId' value='E1' />", yearly);

            // Lowercase "yearly" takes the other branch, hiding columns 8 and 9 and showing 7, so
            // the comparison is case-sensitive.
            string monthly = CommonUtil.htmlTableEmployeePerformance(table, new[] { 0 }, "yearly").ToString();
            Assert.Contains("<th>C7</th><th hidden='hidden'>C8</th><th hidden='hidden'>C9</th>", monthly);
            Assert.Contains("<td><input id='EmpDataList[0].IndividualRate' name='EmpDataList[0].IndividualRate' class='form-control' value='5' />  </td><td hidden='hidden' ><input id='EmpDataList[0].UnitRate' name='EmpDataList[0].UnitRate' class='form-control' value='6' />  </td><td hidden='hidden' ><input id='EmpDataList[0].OrganizationRate'", monthly);
        }

        [Fact]
        public void VariableSalaryAmountIsEditable()
        {
            // Column 5 of the second row is " 1200", and the expected value is '1200', so the
            // amount is trimmed.
            string html = CommonUtil.htmlTablePayrollVariableSalary(Tables.Make(6, "E1", "E2||||| 1200"), new[] { 0 }).ToString();

            Assert.Contains("<input id='EmpDataList[1].EmployeeId' name='EmpDataList[1].EmployeeId' value='E2' />", html);
            Assert.Contains("<td><input id='EmpDataList[1].ItemAmount' name='EmpDataList[1].ItemAmount' class='form-control' value='1200' />", html);
        }

        [Fact]
        public void DailyWagesOvertimeAmountIsEditable()
        {
            string html = CommonUtil.htmlTablePayrollDailywagesOvertime(Tables.Make(6, "E1", "E2|||||300"), new[] { 0 }).ToString();

            Assert.Contains("name='EmpDataList[1].isRowCheck'", html);
            Assert.Contains("<td><input id='EmpDataList[1].ItemAmount' name='EmpDataList[1].ItemAmount' class='form-control' value='300' />", html);
        }

        [Fact]
        public void LoanProcessAmountIsReadOnly()
        {
            // Unlike the variable salary and overtime grids, the loan amount input is read-only.
            string html = CommonUtil.htmlTablePayrollLoanProcess(Tables.Make(6, "E1|||||450"), new[] { 0 }).ToString();

            Assert.Contains("<input id='EmpDataList[0].ItemAmount' name='EmpDataList[0].ItemAmount' readonly='readonly' class='form-control' value='450' />", html);
        }

        [Fact]
        public void ArrearProcessTicksEachEmployee()
        {
            string html = CommonUtil.htmlTablePayrollArrearProcess(Tables.Make(3, "E1|Ann|10", "E2|Bob|20"), new[] { 0 }).ToString();

            Assert.Contains("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='EmpDataList[1].isRowCheck'  />  </td><td hidden='hidden'><input id='EmpDataList[1].EmployeeId' name='EmpDataList[1].EmployeeId' value='E2' /> </td><td>Bob</td><td>20</td>", html);
            // The Update button's cell spans three columns.
            Assert.Contains("colspan='3'><button type='submit'  value='Update'", html);
        }

        [Fact]
        public void PaySlipTicksOnlyRowsWithAKeyAndPrintsOrMails()
        {
            // The second key is a single space, which counts as no key.
            string html = CommonUtil.htmlTablePaySlip(Tables.Make(2, "E1|Ann", " |Nobody"), new[] { 0 }).ToString();

            Assert.Contains("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='EmployeeDataList[0].isCheck'  />  </td><td hidden='hidden'><input id='EmployeeDataList[0].EmployeeId' name='EmployeeDataList[0].EmployeeId' value='E1' /> </td>", html);
            Assert.DoesNotContain("EmployeeDataList[1].isCheck", html);
            // The keyless row keeps a blank first cell and a hidden EmployeeId whose value is
            // trimmed to empty.
            Assert.Contains("<tr class='data-row'><td>  </td><td hidden='hidden'><input id='EmployeeDataList[1].EmployeeId' name='EmployeeDataList[1].EmployeeId' value='' /> </td>", html);
            Assert.Contains("onclick='CheckValidation1()' class='btn btn-success'><span class='glyphicon glyphicon-print'></span> Print Pay Slip</button>", html);
            Assert.Contains("onclick='SendMail()' class='btn btn-success'><span class='glyphicon glyphicon-envelope'></span> Send Mail</button>", html);
        }

        [Fact]
        public void CheckBoxDropDownLabelsEachRow()
        {
            // Column 0 supplies the id suffix and the hidden value, and column 1 the label text.
            // Exact equality shows that no wrapper is written around the labels.
            string html = CommonUtil.checkBoxInDropDownList(Tables.Make(2, "5|Cycling", "6|A&B")).ToString();

            Assert.Equal(
                "<label for='one' id='lbl5'>&nbsp;&nbsp;<input type='hidden' id='hfValue5' value='5' /><input type='checkbox' class='Check_Box' id='cbText5' />&nbsp;&nbsp;Cycling</label>" +
                "<label for='one' id='lbl6'>&nbsp;&nbsp;<input type='hidden' id='hfValue6' value='6' /><input type='checkbox' class='Check_Box' id='cbText6' />&nbsp;&nbsp;A&amp;B</label>",
                html);
        }

        [Fact]
        public void LeaveCycleVoidNestsChildRowsUnderOneVoidButton()
        {
            // Row 1's checkbox passes row index 1 and key 18 to loadChildPanal, with key 18 also
            // posted as LeaveCycleId.
            string cycles = CommonUtil.LeaveCycleVoidHtmlNestedTableEditMode(new[] { 0 }, Tables.Make(3, "17|Jan|Open", "18|Feb|Open")).ToString();
            Assert.Contains("<td><input type='checkbox' class='Check_Box checkbox-inline'  name='LeaveCyclingList[1].isCheck'  id='ParentRow1' onchange='loadChildPanal(1,18)'   />  </td>", cycles);
            Assert.Contains("<input id='LeaveCyclingList[1].LeaveCycleId' name='LeaveCyclingList[1].LeaveCycleId' value='18' />", cycles);
            Assert.Contains("<tr id='childEditPanel0' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv0' class='childRecord' ></div></tr>", cycles);
            Assert.Contains("<tr id='childEditPanel1' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv1' class='childRecord' ></div></tr>", cycles);
            // The child div ids carry the row index once, so the index is not appended twice.
            Assert.DoesNotContain("childPanelDiv00", cycles);
            Assert.DoesNotContain("childPanelDiv11", cycles);
            // One void button follows all the rows, closing the table.
            Assert.Equal(1, Tables.Count(cycles, "Void Selected Cycles"));
            Assert.EndsWith("colspan='2'>  <button type='button' id='btnVoid' name = 'btnVoid' class='btn btn-success enabling' onclick = 'return btnclick()'>Void Selected Cycles</button></td></tr></tbody></table>", cycles);

            // The child table lists leave transactions with their own select-all box and
            // ParentRowI ids, posted as empleavetxnList[i].
            string transactions = CommonUtil.htmlChildTable(Tables.Make(2, "301|Casual", "302|Sick"), new[] { 0 }).ToString();
            Assert.Contains("id='CheckedAllinnner'", transactions);
            Assert.Contains("name='empleavetxnList[0].isCheck'  id='ParentRowI0'", transactions);
            Assert.Contains("<input id='empleavetxnList[0].EmpLeaveTxnId' name='empleavetxnList[0].EmpLeaveTxnId' value='301' />", transactions);
            Assert.Contains("<td><input type='checkbox' class='Check_Boxes checkbox-inline'  name='empleavetxnList[1].isCheck'  id='ParentRowI1'  />  </td>", transactions);
            Assert.Contains("<input id='empleavetxnList[1].EmpLeaveTxnId' name='empleavetxnList[1].EmpLeaveTxnId' value='302' />", transactions);
            // Exactly two data rows are written, one per transaction.
            Assert.Equal(2, Tables.Count(transactions, "<tr class='data-row'>"));
            Assert.EndsWith("value='302' /> </td><td>Sick</td></tr></tbody></table>", transactions);
        }

        [Fact]
        public void PayItemTablesGiveNullOnANullColumnArrayAndNoButtonWithNoRows()
        {
            // A null column array or a null table gives null.
            Assert.Null(CommonUtil.htmlChildTable(Tables.Make(2, "301|Casual"), null));
            Assert.Null(CommonUtil.checkBoxInDropDownList(null));

            // With no cycles, no void button is written.
            string empty = CommonUtil.LeaveCycleVoidHtmlNestedTableEditMode(new[] { 0 }, Tables.Make(3)).ToString();
            Assert.EndsWith("<th>C2</th></tr></thead><tbody></tbody></table>", empty);
            Assert.DoesNotContain("Void Selected Cycles", empty);

            // With no rows, no Update button is written.
            string noRates = CommonUtil.htmlTableEmployeePerformance(Tables.Make(10), new[] { 0 }, "Yearly").ToString();
            Assert.EndsWith("</tr></thead><tbody></tbody></table>", noRates);
            Assert.DoesNotContain("Update", noRates);
        }
    }
}

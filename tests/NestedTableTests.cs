/*
 * Checks the nested master builders. Each row gets an expand toggle calling loadChildPanal with
 * the row index and key, an edit button calling getRowVal and, in some variants, a delete button
 * calling RowDelete. A hidden child row follows, whose ids carry the row index for the page to
 * fill. Overloads taking the column array first list columns to show, while those taking the table
 * first list columns to hide. The history variants drop the buttons. A key of digits reaches a
 * script bare; any other key is quoted and encoded.
 */
using Xunit;

namespace APIapps.Models.Tests
{
    /// <summary>The nested master, history and document jobs of CommonUtil.NestedTables.cs.</summary>
    public class NestedTableTests
    {
        private static System.Data.DataTable Sites()
        {
            // Keys 42 and 43 differ from the row indexes, so the assertions can tell a key
            // argument from an index.
            return Tables.Make(3, "42|Alpha|A1", "43|Beta|B2");
        }

        [Fact]
        public void NestedMasterTablesExpandEditAndDeleteAsNamed()
        {
            // The expand and Edit header cells come before the data columns.
            string nested = CommonUtil.htmlNestedTable(Sites(), new[] { 0 }).ToString();
            Assert.Contains("<th></th><th>Edit</th><th hidden='hidden'>C0</th><th>C1</th>", nested);
            Assert.Contains("id='ParentRow1' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(1,43)'", nested);
            Assert.Contains("onclick='getRowVal(43)'", nested);
            Assert.Contains("onclick='RowDelete(43)' class='btn-outline-secondary'><span class='fa fa-trash'>", nested);
            // The child row after row 1 carries index 1 in both childEditPanel1 and
            // childPanelDiv1.
            Assert.Contains("<tr id='childEditPanel1' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv1' class='childRecord' >", nested);

            string hide = CommonUtil.htmlNestedTableEditMode(Sites(), new[] { 0 }).ToString();
            Assert.Contains("onclick='loadChildPanal(0,42)'", hide);
            // The hide-list overload styles its delete button differently from htmlNestedTable.
            Assert.Contains("onclick='RowDelete(42)' class='btn btn-danger btn-xs'>", hide);
            Assert.Contains("<tr id='childEditPanel0' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv0'", hide);

            string show = CommonUtil.htmlNestedTableEditMode(new[] { 1 }, Sites()).ToString();
            Assert.Contains("<tr  id='DataRow1' class='data-row'>", show);
            Assert.Contains("onclick='RowDelete(43)'", show);
            Assert.Contains("<tr id='childEditPanel1' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv1'", show);

            string noChild = CommonUtil.htmlNestedTableEditModeWithoutChildPanel(new[] { 1 }, Sites()).ToString();
            Assert.Contains("onclick='loadChildPanal(1,43)'", noChild);
            Assert.Contains("onclick='getRowVal(43)'", noChild);
            Assert.Contains("onclick='RowDelete(43)'", noChild);
            Assert.DoesNotContain("childEditPanel", noChild);

            string noDelete = CommonUtil.htmlNestedTableEditModeWithoutDelete(new[] { 1 }, Sites()).ToString();
            Assert.Contains("onclick='getRowVal(43)' class='btn-outline-secondary'><span class='fa fa-edit'></span></button></td>", noDelete);
            Assert.DoesNotContain("RowDelete", noDelete);
            Assert.Contains("<tr id='childEditPanel1' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv1'", noDelete);
        }

        [Fact]
        public void HistoryListingsAreReadOnlyWithShowOrHideColumns()
        {
            // The history listings take the show list, so column 1 is visible and columns 0 and 2
            // are hidden.
            string shown = "<tr><th hidden='hidden'>C0</th><th>C1</th><th hidden='hidden'>C2</th></tr>";
            string shownRow = "<td hidden='hidden'>43</td><td>Beta</td><td hidden='hidden'>B2</td></tr>";
            foreach (System.Text.StringBuilder result in new[]
            {
                CommonUtil.htmlNestedTableEmpBankdetailHistoryGet(new[] { 1 }, Sites()),
                CommonUtil.htmlNestedTableEmpDepartmentGetHistory(new[] { 1 }, Sites()),
                CommonUtil.htmlNestedTableEditModeEmpshifthistory(new[] { 1 }, Sites()),
            })
            {
                string html = result.ToString();
                Assert.Contains(shown, html);
                Assert.Contains(shownRow, html);
                Assert.DoesNotContain("<button", html);
            }

            // Despite taking the array first, this builder hides the listed column: column 1 is
            // hidden and columns 0 and 2 are shown.
            string hidden = CommonUtil.htmlNestedTableEditModeWithoutChildPanelHistory(new[] { 1 }, Sites()).ToString();
            Assert.Contains("<tr><th>C0</th><th hidden='hidden'>C1</th><th>C2</th></tr>", hidden);
            Assert.Contains("<td>43</td><td hidden='hidden'>Beta</td><td>B2</td></tr>", hidden);
            Assert.DoesNotContain("<button", hidden);
        }

        [Fact]
        public void DocumentsExpandAndDownloadOrSayNoDocument()
        {
            // The document view keeps the expand toggle but has no Edit header.
            string view = CommonUtil.htmlViewDocumentNestedTableEditMode(Sites(), new[] { 0 }).ToString();
            Assert.Contains("<thead><tr><th></th><th hidden='hidden'>C0</th>", view);
            Assert.Contains("id='ParentRow1' class='btn-outline-secondary glyphicon glyphicon-plus tree' onclick='loadChildPanal(1,43)'", view);
            Assert.Contains("<tr id='childEditPanel1' style='display:none;' class='panel childrow'> <td  colspan='3'>  <div id='childPanelDiv1'", view);

            // Row 0 has key 77, and row 1 has an empty key.
            string download = CommonUtil.htmlChildTableDownloadEditMode(Tables.Make(2, "77|pay.pdf", "|none.pdf"), new[] { 0 }).ToString();
            Assert.Contains("<table id='childDataTable'", download);
            Assert.Contains("onclick='SubmitForm(77)' name='command' value='Download'", download);
            // Only the keyed row gets a Download button; the keyless row shows No Document
            // instead.
            Assert.Equal(1, Tables.Count(download, "SubmitForm("));
            Assert.Contains("<td style='width:40px;' > No Document</td><td hidden='hidden'></td><td>none.pdf</td>", download);
        }

        [Fact]
        public void ADigitKeyReachesTheScriptBareAndAnyOtherQuotedAndEncoded()
        {
            string html = CommonUtil.htmlNestedTable(Tables.Make(2, "42|Alpha", "A<7|Beta", "|Gamma"), new[] { 0 }).ToString();

            Assert.Contains("onclick='loadChildPanal(0,42)'", html);
            Assert.Contains("onclick='getRowVal(42)'", html);
            Assert.Contains("onclick='loadChildPanal(1,&quot;A\\u003c7&quot;)'", html);
            Assert.Contains("onclick='RowDelete(&quot;A\\u003c7&quot;)'", html);
            // An empty key is passed as an empty quoted string rather than left bare.
            Assert.Contains("onclick='getRowVal(&quot;&quot;)'", html);
        }

        [Fact]
        public void ShowOverloadsHideWhatHideOverloadsShow()
        {
            // The same array {1} hides column 1 in the table-first overload and shows only column
            // 1 in the array-first overload.
            string hide = CommonUtil.htmlNestedTableEditMode(Sites(), new[] { 1 }).ToString();
            string show = CommonUtil.htmlNestedTableEditMode(new[] { 1 }, Sites()).ToString();

            Assert.Contains("<th>C0</th><th hidden='hidden'>C1</th><th>C2</th>", hide);
            Assert.Contains("<td>42</td><td hidden='hidden'>Alpha</td><td>A1</td>", hide);
            Assert.Contains("<th hidden='hidden'>C0</th><th>C1</th><th hidden='hidden'>C2</th>", show);
            Assert.Contains("<td hidden='hidden'>42</td><td>Alpha</td><td hidden='hidden'>A1</td>", show);
        }

        [Fact]
        public void NestedTablesGiveNullOnANullColumnArrayAndTheHeaderAloneWithNoRows()
        {
            // A null column array gives null, whichever argument order the overload uses.
            Assert.Null(CommonUtil.htmlNestedTable(Sites(), null));
            Assert.Null(CommonUtil.htmlNestedTableEditMode(null, Sites()));

            string empty = CommonUtil.htmlNestedTable(Tables.Make(3), new[] { 0 }).ToString();
            Assert.EndsWith("<th hidden='hidden'>C0</th><th>C1</th><th>C2</th></tr></thead><tbody></tbody></table>", empty);
        }
    }
}

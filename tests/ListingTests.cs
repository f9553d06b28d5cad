using System.Data;
using Xunit;

namespace APIapps.Models.Tests
{
    public class ListingTests
    {
        [Fact]
        public void HtmlTableHidesListedColumnsAndEncodesCells()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Id");
            table.Columns.Add("Name");
            table.Rows.Add("1", "A<b>");
            table.Rows.Add("2", "Bob");

            string html = CommonUtil.htmlTable(table, new[] { 0 }).ToString();

            Assert.Contains("<th class='exclude' hidden='hidden'>Id</th><th>Name</th>", html);
            Assert.Contains("<td class='exclude' hidden='hidden'>1</td><td>A&lt;b&gt;</td>", html);
            Assert.Contains("<td class='exclude' hidden='hidden'>2</td><td>Bob</td>", html);
        }
    }
}

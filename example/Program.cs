/*
 * Builds a two-row, three-column DataTable in memory and prints whatever CommonUtil.htmlTable
 * returns for it.
 */
using System;
using System.Data;
using APIapps.Models;

namespace Example
{
    class Program
    {
        static void Main()
        {
            DataTable employees = new DataTable();
            employees.Columns.Add("EmployeeId");
            employees.Columns.Add("Name");
            employees.Columns.Add("Department");
            // Rows.Add matches values to columns by position, in the order the columns were added.
            employees.Rows.Add("101", "Asha Rao", "Payroll");
            employees.Rows.Add("102", "Ben <Lee>", "HR");

            // Column 0 holds the key: it is written hidden, with class exclude.
            Console.WriteLine(CommonUtil.htmlTable(employees, new[] { 0 }));
        }
    }
}

/*
 * Runs SysCustomDefineForm's designer queries on the test database. They list the form tables,
 * look up a form name, give a table's columns with type, nullability and description, and give
 * departments through the procedures. Results arrive as IGTable rows or as display and value pairs
 * and are compared as arrays of strings.
 */
using System;
using System.Linq;
using OpenExpressApp.DB.Utils;
using Xunit;

namespace BRARORIA.SYS.Library.Tests
{
    /// <summary>
    /// The form designer's queries, run as written on the database.
    /// </summary>
    public class FormDesignerTests
    {
        /// <summary>
        /// This form is never saved. It only serves as the object the query methods are called on.
        /// </summary>
        private readonly SysCustomDefineForm _form = SysCustomDefineForm.New();

        public FormDesignerTests()
        {
            Database.Create();
        }

        private static string[] Column(IGTable table, string column)
        {
            // Reads one column down all rows. Convert.ToString turns a null cell into an empty
            // string, so a missing value compares as "".
            return Enumerable.Range(0, table.Count).Select(i => Convert.ToString(table.Get(i, column))).ToArray();
        }

        [Fact]
        public void TableInfoListsTheFormTablesAsIdAndName()
        {
            var tables = _form.getTableInfo();

            var names = Column(tables, "DisplayMember");
            Assert.Contains("Announce", names);
            Assert.DoesNotContain(names, n => n.StartsWith("Dat") || n.StartsWith("Sys") || n.StartsWith("Set"));
            // The value of Announce's entry must be a 36-character ID of hex digits and dashes,
            // then @, then the table name.
            Assert.Matches("^[0-9a-f-]{36}@Announce$", Column(tables, "ValueMember")[Array.IndexOf(names, "Announce")]);
        }

        [Fact]
        public void ExistingFormNameIsFoundQuoteIncluded()
        {
            var form = SysCustomDefineForm.New();
            // The apostrophe checks that the name lookup copes with a quote inside the value.
            form.FormName = "O'Brien's form";
            form.Save();

            Assert.True(_form.getIExistFormName("O'Brien's form"));
            Assert.False(_form.getIExistFormName("Another form"));
        }

        [Fact]
        public void TableFieldGivesTheColumnsInOrder()
        {
            var fields = _form.getTableField("Announce");

            Assert.Equal(new[] { "ID", "Subject", "AddUser", "AddTime", "Content", "ClickedCount", "IsOnTop", "SendDeptId", "AddUserName" }, Column(fields, "ColName"));
            Assert.Equal(new[] { "string", "string", "string", "datetime", "string", "int", "int", "string", "string" }, Column(fields, "CType"));
            Assert.StartsWith("r", Column(fields, "CanNull")[0]);
            Assert.StartsWith("e", Column(fields, "CanNull")[1]);
            Assert.Equal("subject", Column(fields, "ColDesc")[1]);
        }

        [Fact]
        public void ProceduresGiveTheDepartments()
        {
            Guid company = Guid.NewGuid(), sales = Guid.NewGuid();
            // Sales gets Head office as its parent, and Head office has none. Database.Execute
            // binds company to @p0 and sales to @p1, and @p0 is used twice.
            Database.Execute("INSERT INTO SysDepartment (DeptID, DeptName, ParentID) VALUES (@p0, 'Head office', NULL), (@p1, 'Sales', @p0)", company, sales);

            var organizations = _form.GetOrganizeAll();
            var departments = _form.GetDepartmentByPost(company);

            // The department with no parent must be listed, but its child must not.
            Assert.Contains(organizations, d => d.DisplayMember == "Head office" && d.ValueMember == company.ToString());
            Assert.DoesNotContain(organizations, d => d.DisplayMember == "Sales");
            // Single holds because company is a fresh Guid, so Sales is the only row with it as
            // parent.
            Assert.Equal("Sales", departments.Single().DisplayMember);
            Assert.Equal(sales.ToString(), departments.Single().ValueMember);
        }
    }
}

/*
 * Works SysCustomDefineForm together with its FieldItems list through the database: a save and Get
 * round trip, saving an edited field and a removed field, a save whose field insert fails, delete
 * by FormID, and MergeOldObject from another form. NewForm builds each unsaved form these tests
 * use. Captions are compared after sorting, or one at a time, so no test relies on the order in
 * which fields load.
 */
using System;
using System.Linq;
using Xunit;

namespace BRARORIA.SYS.Library.Tests
{
    /// <summary>
    /// A custom form with its fields: saved in one transaction, loaded, changed, deleted, merged.
    /// </summary>
    public class CustomFormTests
    {
        public CustomFormTests()
        {
            Database.Create();
        }

        /// <summary>
        /// Each caption adds a field through FieldItems.AddNew and gives it the form's FormID, so
        /// the fields point at their form before anything is saved. With no captions, the form has
        /// no fields.
        /// </summary>
        private static SysCustomDefineForm NewForm(params string[] captions)
        {
            var form = SysCustomDefineForm.New();
            form.FormName = "Leave request";
            form.MasterTableName = "Announce";
            foreach (var caption in captions)
            {
                var field = (SysFieldItem)form.FieldItems.AddNew();
                field.FormID = form.FormID;
                field.Caption = caption;
            }
            return form;
        }

        [Fact]
        public void FormSavesWithItsFieldsAndLoadsThemBack()
        {
            var form = NewForm("From", "To");
            form.Save();

            var stored = SysCustomDefineForm.Get(form.FormID);

            Assert.Equal("Leave request", stored.FormName);
            // Sorting the loaded captions makes the check independent of the order the fields come
            // back in.
            Assert.Equal(new[] { "From", "To" }, stored.FieldItems.Select(f => f.Caption).OrderBy(c => c));
        }

        [Fact]
        public void ChangedAndRemovedFieldsAreSaved()
        {
            var form = NewForm("From", "To");
            form.Save();
            var stored = SysCustomDefineForm.Get(form.FormID);

            stored.FieldItems.Single(f => f.Caption == "From").Caption = "Start";
            stored.FieldItems.Remove(stored.FieldItems.Single(f => f.Caption == "To"));
            stored.Save();

            Assert.Equal(new[] { "Start" }, SysCustomDefineForm.Get(form.FormID).FieldItems.Select(f => f.Caption));
        }

        [Fact]
        public void FailingFieldInsertLeavesNoFormRow()
        {
            var form = NewForm("From", "To");
            // Copying the first field's ID onto the second is what makes a field insert fail here.
            // The Get after the failed save throwing shows that the form row did not stay either.
            form.FieldItems[1].ID = form.FieldItems[0].ID;

            Assert.ThrowsAny<Exception>(() => form.Save());

            Assert.ThrowsAny<Exception>(() => SysCustomDefineForm.Get(form.FormID));
        }

        [Fact]
        public void DeleteByFormIdRemovesTheForm()
        {
            // A form with no fields, so the delete is checked on the form row alone.
            var form = NewForm();
            form.Save();

            SysCustomDefineForm.Delete(form.FormID);

            Assert.ThrowsAny<Exception>(() => SysCustomDefineForm.Get(form.FormID));
        }

        [Fact]
        public void MergeOldObjectCopiesValuesAndFields()
        {
            // The old form is never saved, so MergeOldObject is tested on objects in memory only.
            var old = NewForm("From");
            var form = SysCustomDefineForm.New();

            form.MergeOldObject(old);

            Assert.Equal(old.FormID, form.FormID);
            Assert.Equal("Leave request", form.FormName);
            Assert.Equal("From", form.FieldItems.Single().Caption);
        }
    }
}

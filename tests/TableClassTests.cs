/*
 * Tests the Announce and other table classes against a database. Each test builds its rows through
 * the classes' New, Save, Get and Delete methods, then reads them back by key. xUnit creates a new
 * instance of the class for every test, so the constructor runs Database.Create before each test.
 * SavedAnnounce supplies an already stored Announce to the tests that need one.
 */
using System;
using System.Linq;
using BRARORIA.DBModule;
using Csla.Validation;
using OpenExpressApp.ORM;
using Xunit;

namespace BRARORIA.SYS.Library.Tests
{
    /// <summary>
    /// The table classes' rules, saves, loads, updates and deletes.
    /// </summary>
    public class TableClassTests
    {
        public TableClassTests()
        {
            Database.Create();
        }

        /// <summary>
        /// Sets every Announce field the tests rely on and returns the object that Save hands back,
        /// so callers work with the stored copy.
        /// </summary>
        private static Announce SavedAnnounce()
        {
            var announce = Announce.New();
            announce.ID = Guid.NewGuid();
            announce.Subject = "Subject";
            announce.Content = "Content";
            announce.AddUserName = "admin";
            return (Announce)announce.Save();
        }

        [Fact]
        public void StringOneOverItsCapBreaksTheRuleAndOneAtTheCapHolds()
        {
            var announce = SavedAnnounce();

            // A 101-character Subject breaks a rule on Subject, and a 100-character one leaves the
            // object valid, which pins the cap at exactly 100.
            announce.Subject = new string('s', 101);
            Assert.Contains(announce.BrokenRulesCollection, r => r.Property == "Subject");

            announce.Subject = new string('s', 100);
            Assert.True(announce.IsValid);
        }

        [Fact]
        public void SaveRefusesAnInvalidObject()
        {
            // A new MQ400Main with no fields set counts as invalid, so Save is expected to throw
            // ValidationException rather than write a row.
            Assert.Throws<ValidationException>(() => MQ400Main.New().Save());
        }

        [Fact]
        public void ChangedObjectSavedIsUpdated()
        {
            // Reloading through Get yields an object that is already stored, so the later Save
            // must update the row instead of inserting a second one.
            var announce = Announce.Get(SavedAnnounce().ID);

            announce.Subject = "Changed";
            announce.Save();

            Assert.Equal("Changed", Announce.Get(announce.ID).Subject);
        }

        [Fact]
        public void DeleteByKeyRemovesTheRow()
        {
            var id = SavedAnnounce().ID;

            Announce.Delete(id);

            // Get on a key with no row is expected to throw, and any exception type counts as
            // proof of the delete.
            Assert.ThrowsAny<Exception>(() => Announce.Get(id));
        }

        [Fact]
        public void DeletedObjectSavedRemovesTheRow()
        {
            var announce = Announce.Get(SavedAnnounce().ID);

            // Delete only marks the object; the following Save is what removes the row.
            announce.Delete();
            announce.Save();

            Assert.ThrowsAny<Exception>(() => Announce.Get(announce.ID));
        }

        [Fact]
        public void PlainRowsSaveThroughBaseEntity()
        {
            // FiledType is never set here, yet the read-back below expects "varchar".
            var field = new SysFormTableField("Announce", Guid.NewGuid()) { TableFieldID = Guid.NewGuid() };
            field.Save();
            var parameter = new SysReportQueryParameter { ID = Guid.NewGuid(), ParameterName = "From" };
            parameter.Save();
            field.Notes = "changed";
            // Each update goes through DataPortal_BatchSave, called directly rather than through
            // Save.
            field.DataPortal_BatchSave();
            parameter.DisplayName = "Date from";
            parameter.DataPortal_BatchSave();

            // The using block disposes the connection obtained from a throwaway Announce once the
            // checks finish.
            using (var ctx = new Announce().GetConnectionManager())
            {
                var db = DbFactory.Instance.GetDb(ctx);
                // Single throws if the key matches zero rows or more than one, so it also checks
                // that exactly one row was written.
                var fieldRow = db.Select<SysFormTableField>(db.Query().Constrain("TableFieldID").Equal(field.TableFieldID)).Single();
                Assert.Equal("varchar", fieldRow.FiledType);
                Assert.Equal("changed", fieldRow.Notes);
                var parameterRow = db.Select<SysReportQueryParameter>(db.Query().Constrain("ID").Equal(parameter.ID)).Single();
                Assert.Equal("From", parameterRow.ParameterName);
                Assert.Equal("Date from", parameterRow.DisplayName);
            }
        }

        [Fact]
        public void MessageQueueKeepsViewNameAndQueryIdThroughGet()
        {
            var queue = DatMessageQueue.New();
            queue.MsgID = Guid.NewGuid();
            queue.Title = "Title";
            queue.MsgTemplate = "Template";
            queue.MsgContent = "Content";
            queue.ViewName = "V_Orders";
            queue.QueryID = Guid.NewGuid();
            queue.Save();

            // ViewName and QueryID must survive the round trip through Get.
            var stored = DatMessageQueue.Get(queue.MsgID);

            Assert.Equal("V_Orders", stored.ViewName);
            Assert.Equal(queue.QueryID, stored.QueryID);
        }

        [Fact]
        public void FilledMQAccountIsValidAndSaves()
        {
            var account = MQAccount.New();
            account.MQAID = Guid.NewGuid();
            account.MQtype = "sms";
            account.Aname = "name";
            account.Aobject = "object";
            account.Acount = "count";
            account.Apwd = "pwd";
            account.Adetail = "detail";
            account.IsValue = "1";
            account.Remark = "remark";

            Assert.True(account.IsValid);
            account.Save();
            Assert.Equal("detail", MQAccount.Get(account.MQAID).Adetail);
        }

        [Fact]
        public void AnnounceAccessoryKeepsItsInheritedColumnsThroughGet()
        {
            var attachment = AnnounceAccessories.New();
            attachment.AttachID = Guid.NewGuid();
            attachment.Name = "plan.pdf";
            // Assert.Equal compares the stored bytes with the sent bytes element by element.
            attachment.Attach = new byte[] { 1, 2, 3 };
            attachment.Save();

            var stored = AnnounceAccessories.Get(attachment.AttachID);

            Assert.Equal("plan.pdf", stored.Name);
            Assert.Equal(new byte[] { 1, 2, 3 }, stored.Attach);
        }
    }
}

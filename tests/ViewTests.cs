/*
 * Tests the view classes, which read rows joined from tables written through the table classes.
 * Before each test, the constructor inserts a SysUser row keyed by a new _userId. Tests point
 * AddUser or ReceiverID at that key so the views can join the user's names. The last two tests
 * check that a view over one table writes through to that table, and that a delete through a view
 * over two tables is refused.
 */
using System;
using Xunit;

namespace BRARORIA.SYS.Library.Tests
{
    /// <summary>
    /// The view classes read the joined rows of rows saved through the table classes.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// A fresh Guid per test instance keeps each test's user row apart from the others.
        /// </summary>
        private readonly Guid _userId = Guid.NewGuid();

        public ViewTests()
        {
            Database.Create();
            Database.Execute("INSERT INTO SysUser (UserID, LoginName, Name) VALUES (@p0, 'zhang', 'Zhang San')", _userId);
        }

        [Fact]
        public void ViewReadsTheJoinedValues()
        {
            var message = MmsMessage.New();
            message.mmid = Guid.NewGuid();
            message.mtitle = "Spring sale";
            message.purtimes = "3";
            message.Save();
            var send = MmsSend.New();
            send.mmsid = Guid.NewGuid();
            send.mmid = message.mmid;
            send.AddUser = _userId;
            send.sendphone = "13800000000";
            send.sendXML = "<mms/>";
            send.backtxt = "ok";
            send.sendstatus = "sent";
            send.pici = "1";
            send.Save();

            // V_MmsSend is expected to combine the send row, the message row matched on mmid, and
            // the user row matched on AddUser.
            var row = V_MmsSend.Get(send.mmsid);

            Assert.Equal("13800000000", row.sendphone);
            Assert.Equal("Spring sale", row.mtitle);
            Assert.Equal("Zhang San", row.UName);
            Assert.Equal("zhang", row.LoginName);
        }

        [Fact]
        public void MessageItemReadsItsPoolRowByKey()
        {
            var queue = DatMessageQueue.New();
            queue.MsgID = Guid.NewGuid();
            queue.Title = "Meeting";
            queue.MsgTemplate = "Notice";
            queue.MsgContent = "At three";
            queue.MessageType = "1";
            queue.AddUser = _userId;
            queue.Save();
            var pool = DatMessagePool.New();
            pool.MPoolID = Guid.NewGuid();
            pool.MsgID = queue.MsgID;
            pool.ReceiverID = _userId;
            // MessageItem returns SendTime as a string in year-month-day hour:minute:second form,
            // with month, day and hour padded to two digits.
            pool.SendTime = new DateTime(2026, 3, 4, 5, 6, 7);
            pool.Save();

            var item = MessageItem.Get(pool.MPoolID);

            Assert.Equal(pool.MPoolID, item.MPoolID);
            Assert.Equal("Meeting", item.Title);
            // AddUserName is taken from the Name column of the inserted SysUser row, not from
            // LoginName.
            Assert.Equal("Zhang San", item.AddUserName);
            Assert.Equal("2026-03-04 05:06:07", item.SendTime);
        }

        [Fact]
        public void ViewOverOneTableWritesThatTable()
        {
            // V_Announce reads a single table, so New, Save, Get and Delete on the view act on the
            // underlying Announce row.
            var view = V_Announce.New();
            view.ID = Guid.NewGuid();
            view.Subject = "Holiday";
            view.Content = "Closed Friday for the holiday";
            view.AddUserName = "Zhang San";
            view.Save();
            Assert.Equal("Holiday", Announce.Get(view.ID).Subject);

            view = V_Announce.Get(view.ID);
            view.Subject = "Holiday moved";
            view.Save();
            Assert.Equal("Holiday moved", Announce.Get(view.ID).Subject);

            V_Announce.Delete(view.ID);
            Assert.ThrowsAny<Exception>(() => Announce.Get(view.ID));
        }

        [Fact]
        public void ViewOverTwoTablesRefusesADeleteAndKeepsTheRow()
        {
            var model = MQModel.New();
            model.mqmid = Guid.NewGuid();
            model.Mtitle = "Reminder";
            model.Mcontent = "Pay day";
            model.AddUser = _userId;
            model.Save();

            // A delete through V_MQModel is expected to throw, and the MQModel row must still read
            // back unchanged afterwards.
            Assert.ThrowsAny<Exception>(() => V_MQModel.Delete(model.mqmid));
            Assert.Equal("Reminder", MQModel.Get(model.mqmid).Mtitle);
        }
    }
}

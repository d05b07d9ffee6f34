/*
 * Checks three things about Announce: a new, unfilled object breaks a rule on Subject, a saved
 * object reads back through Get with its values, and Get of an ID with no row throws. Every test
 * goes through the one shared test database, so rows saved by one test remain for the tests after
 * it.
 */
using System;
using System.Linq;
using Xunit;

namespace BRARORIA.SYS.Library.Tests
{
    public class AnnounceTests
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so this runs before every test.
        /// Database.Create only rebuilds the file on its first call in a run, so later calls keep
        /// the rows that earlier tests saved.
        /// </summary>
        public AnnounceTests()
        {
            Database.Create();
        }

        [Fact]
        public void NewLeftEmptyIsInvalidAndNamesSubject()
        {
            var announce = Announce.New();

            Assert.False(announce.IsValid);
            Assert.Contains(announce.BrokenRulesCollection, r => r.Property == "Subject");
        }

        [Fact]
        public void SavedAnnounceReadsBackWithItsValues()
        {
            var announce = Announce.New();
            // A fresh Guid keeps this row apart from rows that other tests have left in the shared
            // database.
            announce.ID = Guid.NewGuid();
            announce.Subject = "Fire drill";
            announce.Content = "At ten o'clock, meet in the car park";
            announce.AddUserName = "admin";
            announce.AddTime = new DateTime(2026, 12, 1, 9, 30, 0);
            announce.ClickedCount = 3;
            announce.IsOnTop = true;
            announce.Save();

            var stored = Announce.Get(announce.ID);

            Assert.Equal("Fire drill", stored.Subject);
            Assert.Equal("At ten o'clock, meet in the car park", stored.Content);
            Assert.Equal(new DateTime(2026, 12, 1, 9, 30, 0), stored.AddTime);
            Assert.Equal(3, stored.ClickedCount);
            Assert.True(stored.IsOnTop);
            Assert.False(stored.IsNew);
        }

        [Fact]
        public void GetOfUnknownIdThrows()
        {
            // A new Guid matches no saved row, so Get has nothing to load. The test accepts an
            // exception of any type.
            Assert.ThrowsAny<Exception>(() => Announce.Get(Guid.NewGuid()));
        }
    }
}

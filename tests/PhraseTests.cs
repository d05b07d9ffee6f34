/*
 * Covers DataPortal_BatchSave of DatPhraseClass in two cases: a new class with new details, and a
 * loaded class whose details are edited and added to. Both are read back through Get.
 * SavedClassWithTwoDetails is the common setup; each call saves a class under a fresh ClassID, so
 * the two tests never see each other's rows.
 */
using System;
using System.Linq;
using Xunit;

namespace BRARORIA.SYS.Library.Tests
{
    /// <summary>
    /// A phrase class batch-saves itself and its details, and loads the details of its ClassID.
    /// </summary>
    public class PhraseTests
    {
        public PhraseTests()
        {
            Database.Create();
        }

        /// <summary>
        /// The detail gets a new PhraseID and the given ClassID. Its text also serves as its value.
        /// </summary>
        private static DatPhraseDetail NewDetail(Guid classId, string text)
        {
            var detail = DatPhraseDetail.New();
            detail.PhraseID = Guid.NewGuid();
            detail.ClassID = classId;
            detail.PhraseText = text;
            detail.PhraseValue = text;
            return detail;
        }

        private static Guid SavedClassWithTwoDetails()
        {
            var phraseClass = DatPhraseClass.New();
            phraseClass.ClassID = Guid.NewGuid();
            phraseClass.ClassValue = "greeting";
            phraseClass.ClassName = "Greetings";
            phraseClass.Description = "Opening lines";
            phraseClass.PhraseDetails.Add(NewDetail(phraseClass.ClassID, "Hello"));
            phraseClass.PhraseDetails.Add(NewDetail(phraseClass.ClassID, "Good day"));
            phraseClass.DataPortal_BatchSave();
            return phraseClass.ClassID;
        }

        [Fact]
        public void NewClassBatchSavesWithItsNewDetails()
        {
            var classId = SavedClassWithTwoDetails();

            var stored = DatPhraseClass.Get(classId);

            Assert.Equal("Greetings", stored.ClassName);
            Assert.Equal(new[] { "Good day", "Hello" }, stored.PhraseDetails.Select(d => d.PhraseText).OrderBy(t => t));
        }

        [Fact]
        public void LoadedClassBatchSavesChangedAndAddedDetails()
        {
            var classId = SavedClassWithTwoDetails();
            var stored = DatPhraseClass.Get(classId);

            stored.PhraseDetails.Single(d => d.PhraseText == "Hello").PhraseText = "Hi";
            stored.PhraseDetails.Add(NewDetail(classId, "Welcome"));
            stored.DataPortal_BatchSave();

            // Three texts with no "Hello" show two things. The edit updated the existing row
            // rather than adding one, and the added detail was inserted alongside the untouched
            // one.
            Assert.Equal(new[] { "Good day", "Hi", "Welcome" }, DatPhraseClass.Get(classId).PhraseDetails.Select(d => d.PhraseText).OrderBy(t => t));
        }
    }
}

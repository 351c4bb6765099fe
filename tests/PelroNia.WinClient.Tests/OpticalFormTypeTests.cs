using System;
using System.Collections.Generic;
using System.Linq;
using PelroNia.WinClient.Services;
using PelroNia.WinClient.Services.Exam;
using PelroNia.WinClient.Services.OpticalForm;
using Xunit;

namespace PelroNia.WinClient.Tests
{
    [Collection("server")]
    public class OpticalFormTypeTests
    {
        private readonly StandInServer _server;

        public OpticalFormTypeTests(StandInServer server)
        {
            _server = server;
        }

        /// <summary>
        /// A sections value of 0 gives an empty list through Enumerable.Range(1, 0), not a null
        /// one.
        /// </summary>
        private static OpticalFormTypeModel FormType(string code, SchoolType schoolType, int sections = 0)
        {
            return new OpticalFormTypeModel
            {
                Name = "LGS", Code = code, SchoolType = schoolType,
                FormLessonSections = Enumerable.Range(1, sections).Select(i => new FormLessonSectionReadModel { LessonId = i }).ToList()
            };
        }

        [Fact]
        public void TheFormTypeNameIsTaggedOnlyForALicenceOfBothSchoolTypes()
        {
            _server.SignIn();
            // After the default sign-in the school type is appended to the name. After the second
            // account signs in, the same name stays plain.
            Assert.Equal("LGS (İlk/Orta Okul)", FormType("FrmLgs", SchoolType.PrimaryAndSecondary).Name);
            Assert.Equal("LGS (Lise)", FormType("FrmLgs", SchoolType.High).Name);

            _server.SignIn("okul@okul.example", "okul123");
            Assert.Equal("LGS", FormType("FrmLgs", SchoolType.PrimaryAndSecondary).Name);
        }

        [Theory]
        [InlineData("Frm30ABC", SchoolType.PrimaryAndSecondary, "ABC")]
        [InlineData("FrmLgs", SchoolType.PrimaryAndSecondary, "ABCD")]
        [InlineData("FrmTyt", SchoolType.High, "ABCDE")]
        public void ValidOptionsFollowTheCodeThenTheSchoolType(string code, SchoolType schoolType, string options)
        {
            // Frm30ABC gives three options even for primary/secondary, FrmLgs on that school type
            // gives four, and FrmTyt on high school gives five.
            Assert.Equal(options, string.Concat(FormType(code, schoolType).ValidOptions));
        }

        [Fact]
        public void AFormTypeWithoutLessonSectionsIsSingleLessonAndTheExamTypesLastFormTypeDecides()
        {
            Assert.True(new OpticalFormTypeModel().SingleLesson);
            Assert.True(FormType("FrmTest", SchoolType.High).SingleLesson);
            Assert.False(FormType("FrmLgs", SchoolType.High, sections: 2).SingleLesson);

            Assert.False(new ExamTypeModel().SingleLesson);
            var formTypes = new List<OpticalFormTypeModel> { FormType("FrmLgs", SchoolType.High, sections: 2), FormType("FrmTest", SchoolType.High) };
            // The exam type follows its last form type. This list ends with a single-lesson
            // FrmTest, so the exam is single-lesson even though the first form type has two
            // sections.
            Assert.True(new ExamTypeModel { OpticalFormTypes = formTypes }.SingleLesson);
            Assert.True(new ExamTypeModel { Name = "AYT-Dil" }.AytExam);
            Assert.False(new ExamTypeModel { Name = "TYT" }.AytExam);
        }

        [Theory]
        [InlineData(1, 1, "A")]
        [InlineData(4, 1, "ABCD")]
        [InlineData(4, 2, "A")]
        public void GetBookletsGivesOnlyBookletAWhenQuestionNumbersAreMatched(int bookletTypeId, int formatId, string booklets)
        {
            var bookletType = ExamBookletType.All.Single(b => b.Id == bookletTypeId);
            var format = AnswerFormFormat.All.Single(f => f.Id == formatId);

            // Booklet type 4 gives four booklets under format 1 but only A under format 2. Without
            // a format, the count equals the type's id in these cases.
            Assert.Equal(booklets, string.Concat(ExamBookletType.GetBooklets(bookletType, format)));
            Assert.Equal(bookletTypeId, ExamBookletType.GetBooklets(bookletType).Count());
        }

    }
}

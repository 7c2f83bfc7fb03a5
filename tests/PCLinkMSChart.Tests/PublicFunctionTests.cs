/*
 * Checks the text conversions in PublicFunction. Dates stored as year/month/day come out in the
 * named culture's short form, and an unknown culture gives empty text. Times stored as an AM/PM
 * prefix plus a 24-hour clock give the hour and the current culture's short time.
 */
using System;
using Xunit;

namespace PCLinkMSChart.Tests
{
    public class PublicFunctionTests
    {
        [Fact]
        public void DatesAndTimes_AreWrittenInTheCallersLanguage()
        {
            Assert.Equal("3/4/2020", PublicFunction.transOSDate("2020/03/04", "en-US"));
            Assert.Equal("M\\/d\\/yyyy", PublicFunction.getOSDateFormat());
            Assert.Equal("04.03.2020", PublicFunction.transOSDate("2020/03/04", "de-DE"));
            Assert.Equal("", PublicFunction.transOSDate("2020/03/04", "no-such-language"));

            // The hour comes from the 24-hour part; the PM prefix adds nothing.
            Assert.Equal(14, PublicFunction.transOSTime_Hour("PM 14:37"));
            Assert.Equal(8, PublicFunction.transOSTime_Hour("AM 08:05"));
            Assert.Equal(new DateTime(2020, 1, 1, 14, 37, 0).ToShortTimeString(), PublicFunction.transOSTime("PM 14:37"));
            Assert.Equal(new DateTime(2020, 1, 1, 8, 5, 0).ToShortTimeString(), PublicFunction.transOSTime("AM 08:05"));
        }

        [Fact]
        public void UnreadableTimes_GiveEmptyTextButThrowForTheHour()
        {
            Assert.Equal("", PublicFunction.transOSTime("14:37"));
            Assert.Throws<FormatException>(() => PublicFunction.transOSTime_Hour("14:37"));
        }
    }
}

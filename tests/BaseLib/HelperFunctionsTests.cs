/*
 * Checks HelperFunctions through its public calls. It covers writing and reading dates in the
 * three US_European_DateFormat orders, grading typed dates as Valid, Invalid or Empty, rewriting a
 * date that was only partly understood, counting years between dates, splitting font sizes into
 * whole and half points, and turning enum values into text. The tests share no state.
 */
using System;
using Base_Lib;
using Xunit;

public class HelperFunctionsTests
{
    [Fact]
    public void DatesAreWrittenInTheFormatsOrderWithPaddedParts()
    {
        // March 7 keeps month and day different and both single-digit, so each format shows its
        // order and its zero padding.
        var date = new DateTime(2011, 3, 7);
        Assert.Equal("03/07/2011", HelperFunctions.ConvertDateToStr(date, US_European_DateFormat.US_MM_DD_YYYY, "/"));
        Assert.Equal("07.03.2011", HelperFunctions.ConvertDateToStr(date, US_European_DateFormat.EUROPEAN_DD_MM_YYYY, "."));
        Assert.Equal("2011-03-07", HelperFunctions.ConvertDateToStr(date, US_European_DateFormat.EUROPEAN_YYYY_MM_DD, "-"));
    }

    [Fact]
    public void TypedDatesAreReadInTheFormatsOrder()
    {
        DateTime parsed;
        // The parts are typed unpadded and split by -, space or /, and the same "3 7" reads as
        // March 7 in US order but July 3 in European order.
        Assert.True(HelperFunctions.TryParseDate("3-7-2011", US_European_DateFormat.US_MM_DD_YYYY, out parsed));
        Assert.Equal(new DateTime(2011, 3, 7), parsed);
        Assert.True(HelperFunctions.TryParseDate("3 7 2011", US_European_DateFormat.EUROPEAN_DD_MM_YYYY, out parsed));
        Assert.Equal(new DateTime(2011, 7, 3), parsed);
        Assert.True(HelperFunctions.TryParseDate("2011/7/3", US_European_DateFormat.EUROPEAN_YYYY_MM_DD, out parsed));
        Assert.Equal(new DateTime(2011, 7, 3), parsed);
    }

    /// <summary>
    /// 2012 has a Feb 29 and 2011 has none, September has 30 days, a two-digit year counts as
    /// Invalid rather than being expanded, and empty text has a status of its own.
    /// </summary>
    [Theory]
    [InlineData("02/29/2012", HelperFunctions.DateValidityStatus.Valid)]
    [InlineData("02/29/2011", HelperFunctions.DateValidityStatus.Invalid)]
    [InlineData("10/31/2011", HelperFunctions.DateValidityStatus.Valid)]
    [InlineData("09/31/2011", HelperFunctions.DateValidityStatus.Invalid)]
    [InlineData("03/07/11", HelperFunctions.DateValidityStatus.Invalid)]
    [InlineData("", HelperFunctions.DateValidityStatus.Empty)]
    public void DateValidityFollowsTheCalendar(string typed, HelperFunctions.DateValidityStatus expected)
    {
        DateTime parsed;
        int? month, day, year;
        Assert.Equal(expected, HelperFunctions.TryParseDate(typed, US_European_DateFormat.US_MM_DD_YYYY,
            out parsed, out month, out day, out year));
    }

    [Fact]
    public void AnInvalidDateIsRewrittenWithWhatWasUnderstood()
    {
        DateTime parsed;
        string text;
        int? month, day, year;
        // From "13/5", the understood month 5 and day 13 come back padded, with the missing year
        // left as four blanks, while the status stays Invalid.
        var status = HelperFunctions.TryParseDate("13/5", US_European_DateFormat.US_MM_DD_YYYY,
            US_European_DateFormat.EUROPEAN_DD_MM_YYYY, "/", out parsed, out text, out month, out day, out year);
        Assert.Equal(HelperFunctions.DateValidityStatus.Invalid, status);
        Assert.Equal("05/13/    ", text);
    }

    [Fact]
    public void YearsBetweenDatesCountWholeYearsThenDays()
    {
        // May 10 1980 to Aug 10 2010 is 30 whole years plus 31 + 30 + 31 = 92 days, with the days
        // over 365.25. A date three days short of an anniversary is asserted as 29 and 11/12, and
        // an exact anniversary gives a round 30.
        Assert.Equal(30 + 92 / 365.25f, HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(
            new DateTime(1980, 5, 10), new DateTime(2010, 8, 10)), 4);
        Assert.Equal(29 + 11f / 12, HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(
            new DateTime(1980, 1, 5), new DateTime(2010, 1, 2)), 4);
        Assert.Equal(30f, HelperFunctions.CalculateNumOfYearsMonthsBetweenDates(
            new DateTime(1980, 1, 5), new DateTime(2010, 1, 5)));
    }

    [Fact]
    public void FontSizesSplitIntoWholeAndHalfPointsWithinRange()
    {
        int whole, half;
        // A fraction of .7 gives a half part of 5 and .4 gives 0, while 7.5 and 28.5 fall outside
        // the accepted sizes and return false.
        Assert.True(HelperFunctions.GetFontSizeParts(10.7f, out whole, out half));
        Assert.Equal(10, whole);
        Assert.Equal(5, half);
        Assert.True(HelperFunctions.GetFontSizeParts(10.4f, out whole, out half));
        Assert.Equal(0, half);
        Assert.False(HelperFunctions.GetFontSizeParts(7.5f, out whole, out half));
        Assert.False(HelperFunctions.GetFontSizeParts(28.5f, out whole, out half));
    }

    [Fact]
    public void EnumTextIsItsDescriptionOrItsName()
    {
        Assert.Equal("MEAN HEIGHT", HelperFunctions.EnumToString(Base_Lib.Settings.Settings.HeightType.MEAN_HEIGHT));
        Assert.Equal("SmallFonts", HelperFunctions.EnumToString(Base_Lib.Charts.ChartBase.FontSizeCategory.SmallFonts));
    }
}

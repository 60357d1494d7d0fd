/*
 * Tests ParticipantInfosRelateToSamePerson on pairs built by Person. The cases are names that
 * differ only in case, surrounding spaces and middle name, a missing birth date, a different birth
 * year, and a different company id with and without the flag that ignores it. Its two out flags
 * report whether every detail matched and whether the company ids differ.
 */
using System;
using SPIROLA_Lib.Participant.BOL;
using Xunit;

public class ParticipantInfoBasicTests
{
    /// <summary>
    /// Every birth date falls on 17 May, so only the year varies between people. A null year gives
    /// no birth date at all.
    /// </summary>
    static ParticipantInfoBasic Person(string id, string firstName, string lastName, int? yearOfBirth, string middleName = "")
    {
        return new ParticipantInfoBasic(id) { FirstName = firstName, MiddleName = middleName, LastName = lastName,
            DateOfBirth = yearOfBirth == null ? (DateTime?)null : new DateTime(yearOfBirth.Value, 5, 17) };
    }

    [Fact]
    public void TheSamePersonHasTheNamesTheBirthYearAndUnlessIgnoredTheCompanyId()
    {
        bool allDetailsEqual, companyIdsDiffer;
        // The pair still matches although companyIdsDiffer comes back true for A1 against a1.
        // allDetailsEqual is false for the second person's case, spaces or middle name B.
        Assert.True(ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(Person("A1", "Ann", "Carter", 1960), Person("a1", " ANN", "carter ", 1960, "B"),
            false, out allDetailsEqual, out companyIdsDiffer));
        Assert.False(allDetailsEqual);
        Assert.True(companyIdsDiffer);

        // A missing birth date on one side does not stop a match.
        Assert.True(ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(Person("A1", "Ann", "Carter", 1960), Person("A1", "Ann", "Carter", null),
            false, out allDetailsEqual, out companyIdsDiffer));
        Assert.False(ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(Person("A1", "Ann", "Carter", 1960), Person("A1", "Ann", "Carter", 1961),
            false, out allDetailsEqual, out companyIdsDiffer));
        Assert.False(ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(Person("A1", "Ann", "Carter", 1960), Person("B2", "Ann", "Carter", 1960),
            false, out allDetailsEqual, out companyIdsDiffer));
        // The third argument true lets company ids A1 and B2 match, where the same call with false
        // failed above.
        Assert.True(ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(Person("A1", "Ann", "Carter", 1960), Person("B2", "Ann", "Carter", 1960),
            true, out allDetailsEqual, out companyIdsDiffer));
        Assert.True(ParticipantInfoBasic.ParticipantInfosRelateToSamePerson(Person("A1", "Ann", "Carter", 1960), Person("A1", "Ann", "Carter", 1960),
            false, out allDetailsEqual, out companyIdsDiffer) && allDetailsEqual && !companyIdsDiffer);
    }
}

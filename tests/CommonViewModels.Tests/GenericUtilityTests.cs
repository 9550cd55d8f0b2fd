/*
 * Tests the GenericUtility id generators against patterns built from the clock, a concurrent run
 * of complaint ids, the 70-character text wrapper and the SHA hex digests. AssertId reads the
 * clock before and after each call, so a second ticking over mid-call cannot fail a test.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using DalsaVan.Models;
using Xunit;

namespace CommonViewModels.Tests
{
    public class GenericUtilityTests
    {
        // TIME in the pattern stands for the clock read just before or just after the call.
        private static void AssertId(Func<string> generate, string pattern, string timeFormat)
        {
            DateTime before = DateTime.Now;
            string id = generate();
            DateTime after = DateTime.Now;
            // The digits of the formatted clock have no regex meaning and match literally, and the
            // id passes if either reading fits.
            Assert.True(Regex.IsMatch(id, pattern.Replace("TIME", before.ToString(timeFormat)))
                || Regex.IsMatch(id, pattern.Replace("TIME", after.ToString(timeFormat))), id);
        }

        [Fact]
        public void CcmsNumbersAreTypeTenDigitsAndTime()
        {
            // hh is the 12-hour clock, so an afternoon time shows as 01 to 12 rather than 13 to
            // 23.
            AssertId(GenericUtility.GenerateCcmsComplaintId, @"^CM\d{10}TIME$", "yyMMddhhmmss");
            AssertId(GenericUtility.GenerateCcmsEnquiryId, @"^EQ\d{10}TIME$", "yyMMddhhmmss");

            // Requests made at once share one generator, so no two of them may repeat a run of its numbers.
            var batches = new string[8][];
            // Eight threads each take 25000 ids and keep the ten digits after the two-letter
            // prefix.
            var threads = Enumerable.Range(0, 8).Select(t => new Thread(() => batches[t] = Enumerable.Range(0, 25000)
                .Select(i => GenericUtility.GenerateCcmsComplaintId().Substring(2, 10)).ToArray())).ToList();
            threads.ForEach(t => t.Start());
            threads.ForEach(t => t.Join());
            // Each value is joined to the next one in its own thread's batch, giving 8 × 24999 =
            // 199992 pairs. A repeated pair means two runs produced the same numbers in the same
            // order.
            var pairs = batches.SelectMany(b => b.Zip(b.Skip(1), (x, y) => x + y)).ToList();
            Assert.Equal(pairs.Count, pairs.Distinct().Count());
        }

        [Fact]
        public void ItsrIdIsScheduleKeyDateAndFiveDigits()
        {
            AssertId(new GenericUtility().GenerateItsrId, @"^SCHD2TIME\d{5}$", "yyMMdd");
        }

        [Fact]
        public void AdahiBatchAndInvoiceNumbers()
        {
            AssertId(GenericUtility.GenerateAdahiBatch, @"^AD2TIME\d{5}$", "yyMMddhhmmss");
            // The Hijri year is reduced to two digits and zero-padded, so a year ending in 5 gives
            // "05".
            string hijriYear = (new HijriCalendar().GetYear(DateTime.Now) % 100).ToString("00");
            Assert.Matches(@"^" + hijriYear + @"07P9\d{7}$", GenericUtility.GenerateAdahiInvoiceNumber("P9"));
        }

        [Fact]
        public void SidIsDepartmentAndNineDigits()
        {
            // The department argument "42" comes straight after the SD prefix.
            Assert.Matches(@"^SD42\d{9}$", GenericUtility.GenerateSidv2("42"));
        }

        [Fact]
        public void StringSplitterWrapsAtSpacesWithinSeventy()
        {
            string nl = Environment.NewLine;
            Assert.Equal("Dates and sheep for the market" + nl, GenericUtility.stringSplitter("Dates and sheep for the market"));

            string text = "The caravan left the oasis at dawn with dates, sheep and water for a long road "
                + "to the market where traders wait for new goods";
            // The first line is 68 characters long. Adding " long" would go past 70, so the break
            // falls at that space.
            Assert.Equal("The caravan left the oasis at dawn with dates, sheep and water for a" + nl
                + "long road to the market where traders wait for new goods" + nl, GenericUtility.stringSplitter(text));

            // With no space to break at, 150 characters are cut into lines of 70, 70 and 10, and
            // each line ends in a newline.
            Assert.Equal(new string('x', 70) + nl + new string('x', 70) + nl + new string('x', 10) + nl,
                GenericUtility.stringSplitter(new string('x', 150)));
        }

        [Fact]
        public void ShaGivesUpperCaseHexDigests()
        {
            Assert.Equal("BA7816BF8F01CFEA414140DE5DAE2223B00361A396177A9CB410FF61F20015AD", SHA.GenerateSHA256String("abc"));
            Assert.Equal("DDAF35A193617ABACC417349AE20413112E6FA4E89A97EA20A9EEEE64B55D39A"
                + "2192992A274FC1A836BA3C23A3FEEBBD454D4423643CE80E2A9AC94FA54CA49F", SHA.GenerateSHA512String("abc"));
        }
    }
}

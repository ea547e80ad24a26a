/*
 * xUnit tests that pin the expected results of the static Util helpers: input and format checks,
 * number and date parsing with their fallback values, Shift_JIS byte-based string cuts, hashes,
 * text filtering, colour parsing, rounding, temporary file names, DataSet sorting and CSV export.
 * Each test calls the helpers directly with hand-built inputs. The sort tests build a fresh
 * three-row table for every call, so one sort cannot affect the next.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using calvovia.common.utility;
using Xunit;

namespace Tests
{
    public class UtilTests
    {
        [Fact]
        public void InputChecks()
        {
            Assert.True(Util.InputCheck("0123", Util.InputChkType.NUMLIC));
            // An empty string fails NUMLIC, so at least one digit is required.
            Assert.False(Util.InputCheck("", Util.InputChkType.NUMLIC));
            // The full-width space between the names is accepted as ZENKANA, while the hiragana on
            // the next line is not.
            Assert.True(Util.InputCheck("ヤマダ　タロー", Util.InputChkType.ZENKANA));
            Assert.False(Util.InputCheck("やまだ", Util.InputChkType.ZENKANA));
            Assert.True(Util.InputCheck("ﾔﾏﾀﾞ", Util.InputChkType.HANKANA));
            // Half-width prolonged sound marks, small kana and ｦ also count as HANKANA.
            Assert.True(Util.InputCheck("ｽｰﾊﾟｰｦｯ", Util.InputChkType.HANKANA));
            Assert.True(Util.InputCheck("やまだ", Util.InputChkType.ZENHIRA));
            Assert.True(Util.InputCheck("abcXYZ", Util.InputChkType.HANEIJI));
            Assert.False(Util.InputCheck("ab1", Util.InputChkType.HANEIJI));
            Assert.True(Util.InputCheck("123-4567", Util.InputChkType.YUBIN));
            // YUBIN needs the hyphen: seven bare digits fail.
            Assert.False(Util.InputCheck("1234567", Util.InputChkType.YUBIN));
            Assert.True(Util.InputCheck("03-1234-5678", Util.InputChkType.TEL));
            Assert.True(Util.InputCheck("user.name@example.com", Util.InputChkType.MAIL));
            Assert.False(Util.InputCheck("user@example", Util.InputChkType.MAIL));
            // Plain ASCII must not be reported as EMOJI.
            Assert.False(Util.InputCheck("abc", Util.InputChkType.EMOJI));

            // 0X0 numbers must be 0X0-XXXX-XXXX and never fall back to the general pattern.
            Assert.True(Util.CheckTelNumber(" 090-1234-5678 "));
            Assert.False(Util.CheckTelNumber("090-12-3456"));
            Assert.True(Util.CheckTelNumber("03-1234-5678"));
            Assert.True(Util.CheckTelNumber("0120-12-3456"));
            // Hyphen positions matter: 03-123-45678 fails although its ten digits equal those of
            // the passing 03-1234-5678.
            Assert.False(Util.CheckTelNumber("03-123-45678"));
            // Digits without hyphens are rejected.
            Assert.False(Util.CheckTelNumber("0312345678"));
            // Only the shape is checked, so all-zero numbers pass in both layouts.
            Assert.True(Util.CheckTelNumber("000-0000-0000"));
            Assert.True(Util.CheckTelNumber("0000-00-0000"));
            // An empty number fails.
            Assert.False(Util.CheckTelNumber(""));

            Assert.True(Util.CheckIPAddress("192.168.0.255"));
            Assert.False(Util.CheckIPAddress("1.2.3.4.5"));
            // A trailing dot leaves an empty fourth part, which fails.
            Assert.False(Util.CheckIPAddress("1.2.3."));
            // Each part must stay within 0 to 255, so 256 fails here and -1 on the next line.
            Assert.False(Util.CheckIPAddress("1.2.3.256"));
            Assert.False(Util.CheckIPAddress("1.2.3.-1"));

            Assert.True(Util.isNumChk("-12"));
            // chknum rejects the leading minus that isNumChk accepts.
            Assert.False(Util.chknum("-12"));
            Assert.True(Util.chknum("12"));
            Assert.True(Util.isDecimalChk("1.5"));
            // isNumChk rejects a decimal point; isDecimalChk is the check that accepts fractions.
            Assert.False(Util.isNumChk("1.5"));
        }

        [Fact]
        public void Conversions()
        {
            Assert.Equal(1234, Util.GetNumber("1,234"));
            // The object overload ignores both the leading backslash and the commas.
            Assert.Equal(1234, Util.GetNumber((object)"\\1,234"));
            // Without a default, unparsable text yields -1.
            Assert.Equal(-1, Util.GetNumber("abc"));
            // With a default, unparsable text yields that default instead.
            Assert.Equal(0, Util.GetNumber((object)"1-2", 0));
            // Eleven digits exceed Int32's 2,147,483,647, so the default comes back rather than an
            // overflow.
            Assert.Equal(0, Util.GetNumber("99999999999", 0));
            Assert.Equal(0, Util.GetNumber((object)null, 0));
            // The Int64 variant holds 9,876,543,210, which is past the Int32 limit.
            Assert.Equal(9876543210L, Util.GetNumberInt64("9,876,543,210"));
            Assert.Equal(-1L, Util.GetNumberInt64((object)"x"));
            Assert.Equal(1234.5, Util.GetDouble("1,234.5"));
            Assert.Equal(0.0, Util.GetDouble((object)"x", 0.0));
            // A second decimal point makes the text unparsable.
            Assert.Equal(0.0, Util.GetDouble("1.2.3", 0.0));
            Assert.Equal(0.1m, Util.GetDecimal("0.1"));
            Assert.Equal(7m, Util.GetDecimal((object)DBNull.Value, 7m));
            // NulltoSpeace turns DBNull into an empty string.
            Assert.Equal("", Util.NulltoSpeace(DBNull.Value));
            Assert.True(Util.IsNull(null));
            // "2" counts as true, so more than just "1" is read as true.
            Assert.True(Util.GetBoolean("2"));
            Assert.False(Util.GetBoolean("0"));
            Assert.False(Util.GetBoolean("abc"));

            // Twelve digits are read as yyyyMMddHHmm; month 13 on the next line gives
            // DateTime.MinValue instead of throwing.
            Assert.Equal(new DateTime(2026, 12, 13, 15, 30, 0), Util.GetDateTimeObject("202612131530"));
            Assert.Equal(DateTime.MinValue, Util.GetDateTimeObject("202613131530"));
            // Eight digits are read as yyyyMMdd; day 32 falls back to MinValue.
            Assert.Equal(new DateTime(2026, 12, 13), Util.GetDateTimeString("20261213"));
            Assert.Equal(DateTime.MinValue, Util.GetDateTimeString("20261232"));
            // Fourteen digits include seconds; in the failing case the minute part is 60.
            Assert.Equal(new DateTime(2026, 12, 13, 15, 30, 45), Util.GetDateTimeString2("20261213153045"));
            Assert.Equal(DateTime.MinValue, Util.GetDateTimeString2("20261213156045"));
            Assert.Equal(new DateTime(2026, 12, 13), Util.GetDateTime("2026-12-13"));
            // GetDateTime parses hyphenated dates and returns null on failure, where the other
            // date helpers return MinValue.
            Assert.Null(Util.GetDateTime("abc"));
        }

        [Fact]
        public void ShiftJisByteStrings()
        {
            // Cuts where Mono and .NET Framework decode alike (see README).
            Assert.Equal(3, Util.LenB("aア"));
            // Byte counts use Shift_JIS, where a takes one byte and ア two, so three bytes end
            // right after ア.
            Assert.Equal("aア", Util.LeftB("aアb", 3));
            // Starts are 1-based, as MidB("abc", 2) below shows; start 3 falls on ア's second byte,
            // and the expected result keeps only the whole character b.
            Assert.Equal("b", Util.MidB("aアb", 3, 2));
            Assert.Equal("bc", Util.MidB("abc", 2));
            // A start past the end yields an empty string rather than an exception.
            Assert.Equal("", Util.MidB("abc", 5));
            // RightB keeps the last three bytes: ア's two plus b's one.
            Assert.Equal("アb", Util.RightB("aアb", 3));
            Assert.Equal(2, Util.IndexOfB("aアb", "b"));
            // Bytes 1 to 4 cover a, ア and half of イ, and the split イ is dropped.
            Assert.Equal("aア", Util.getStrPull("aアイ", 1, 4));
            // Bytes 2 to 5 are b, c and both bytes of ア, an exact fit.
            Assert.Equal("bcア", Util.getStrPull("abcアイ", 2, 4));
            // One byte of アイ is only half a character, so nothing is returned.
            Assert.Equal("", Util.getStrPull("アイ", 1, 1));
        }

        [Fact]
        public void Hashes()
        {
            // The expected values are the standard MD5 and SHA-1 digests of "abc" in lowercase
            // hex.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Util.Getmd5("abc"));
            Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", Util.GetsSha1("abc"));
        }

        [Fact]
        public void TextChecks()
        {
            // Tags are removed even when one spans a line break, and the text between them is
            // kept.
            Assert.Equal("xy", Util.TrimHtmlTag("<b>x</b><br\n/>y"));
            // CRLF pairs are removed outright, not replaced by a space.
            Assert.Equal("ab", Util.TrimCarriageReturn("a\r\nb"));
            Assert.True(Util.IsMatchStringNgTag("a<script>alert(1)</script>"));
            // The word script inside another tag is not flagged.
            Assert.False(Util.IsMatchStringNgTag("<b>script</b>"));
            Assert.True(Util.IsMatchStringTelNo("tel 03-1234-5678 まで"));
            Assert.False(Util.IsMatchStringTelNo("31234-5678"));
            Assert.True(Util.IsMatchStringMailAddr("to user@example.com"));
            // An address without a dot in the domain is rejected, as in the MAIL input check.
            Assert.False(Util.IsMatchStringMailAddr("user@example"));
        }

        [Fact]
        public void Colours()
        {
            // #FF8000 splits into R 255, G 128 and B 0.
            Color orange = Util.GetColorObject("#FF8000");
            Assert.Equal(new[] { 255, 128, 0 }, new int[] { orange.R, orange.G, orange.B });
            Assert.Equal(Color.White, Util.GetColorObject("#FFF"));
            Assert.Equal("#FF8000", Util.GetColorStringHex(orange));
            // Color.Empty is expected to format as #FFFFFF rather than #000000.
            Assert.Equal("#FFFFFF", Util.GetColorStringHex(Color.Empty));
        }

        [Fact]
        public void Rounding()
        {
            // Half-adjust rounds halves away from zero: 2.345 becomes 2.35 and -2.345 becomes
            // -2.35.
            Assert.Equal(2.35m, Util.ToHalfAdjust(2.345m, 2));
            Assert.Equal(-2.35m, Util.ToHalfAdjust(-2.345m, 2));
            // A negative digit count rounds left of the point: 1234 rounded to tens gives 1230.
            Assert.Equal(1230m, Util.ToHalfAdjust(1234m, -1));
            // The double overload must also give 2.35, even though 2.345 has no exact binary form.
            Assert.Equal(2.35, Util.ToHalfAdjust(2.345, 2));
            Assert.Equal(-2.35, Util.ToHalfAdjust(-2.345, 2));
            // Round-down truncates toward zero, so -2.349 gives -2.34, not -2.35.
            Assert.Equal(2.34m, Util.ToRoundDown(2.349m, 2));
            Assert.Equal(-2.34, Util.ToRoundDown(-2.349, 2));
            // Round-up moves away from zero, so -2.341 gives -2.35.
            Assert.Equal(2.35m, Util.ToRoundUp(2.341m, 2));
            Assert.Equal(-2.35, Util.ToRoundUp(-2.341, 2));
            // 0.1 * 3 in plain double arithmetic is 0.30000000000000004, so the helper is expected
            // to return exactly 0.3.
            Assert.Equal(0.3, Util.MathDecimalMultiply(0.1, 3));
            Assert.Equal(0.3m, Util.MathDecimalMultiply(0.1m, 3m));
        }

        [Fact]
        public void TemporaryFileName()
        {
            string szName = Util.GetTemporaryFileName("csv");
            // The name is a yyyyMMddHHmmss local timestamp followed by the extension; the
            // 60-second window allows for slow runs.
            DateTime dt = DateTime.ParseExact(szName.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            Assert.Equal(".csv", szName.Substring(14));
            Assert.InRange((DateTime.Now - dt).TotalSeconds, 0, 60);
        }

        /// <summary>
        /// Builds rows whose id, name and timestamp values order them differently, so each sort key
        /// is visible in the resulting id sequence.
        /// </summary>
        private static DataSet NewDataSet()
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("t");
            // Only id is typed int; name and at hold text, with at in yyyyMMddHHmm form.
            dt.Columns.Add("id", typeof(int));
            dt.Columns.Add("name");
            dt.Columns.Add("at");
            dt.Rows.Add(10, "b", "202601010000");
            dt.Rows.Add(2, "C", "202512310000");
            dt.Rows.Add(33, "a", "202602010000");
            return ds;
        }

        private static string[] Sorted(string szColumn, Util._SortDataType eType, bool bSortDesc)
        {
            DataSet ds = NewDataSet();
            DataSet sort;
            Assert.True(Util.SortDataSet(ref ds, out sort, szColumn, eType, bSortDesc));
            // The cast to string works only if the sorted copy stores id as text, unlike the
            // source's int column.
            return sort.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["id"]).ToArray();
        }

        [Fact]
        public void SortDataSet()
        {
            // Numeric order puts 2 before 10, where a text sort would give 10, 2, 33.
            Assert.Equal(new[] { "2", "10", "33" }, Sorted("id", Util._SortDataType.NUMBER, false));
            Assert.Equal(new[] { "33", "10", "2" }, Sorted("id", Util._SortDataType.NUMBER, true));
            // Names come out as a, b, C, so case is ignored; ordinal order would put C first.
            Assert.Equal(new[] { "33", "10", "2" }, Sorted("name", Util._SortDataType.STRING, false));
            // The at text is compared as dates, so row 2 with the earliest timestamp comes first.
            Assert.Equal(new[] { "2", "10", "33" }, Sorted("at", Util._SortDataType.DATETIME, false));

            DataSet empty = new DataSet();
            empty.Tables.Add("t").Columns.Add("id");
            DataSet sort;
            // A table without rows is reported as a failure and leaves the out DataSet null.
            Assert.False(Util.SortDataSet(ref empty, out sort, "id", Util._SortDataType.STRING, false));
            Assert.Null(sort);
        }

        [Fact]
        public void SaveDataSetCsvFile()
        {
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add("t");
            dt.Columns.Add("name");
            // A column name containing a comma must be quoted in the header line.
            dt.Columns.Add("note, x");
            dt.Rows.Add("ア", "He said \"hi\"");
            // A leading space and an embedded newline both force quoting; the LF stays inside the
            // field.
            dt.Rows.Add(" lead", "a\nb");
            string szPath = Path.GetTempFileName();

            Assert.True(Util.SaveDataSetCsvFile(szPath, ref ds));
            // Expected bytes are Shift_JIS: embedded quotes are doubled, ア stays unquoted, and
            // every record, the last included, ends with CRLF.
            Assert.Equal(Encoding.GetEncoding("Shift_JIS").GetBytes("name,\"note, x\"\r\nア,\"He said \"\"hi\"\"\"\r\n\" lead\",\"a\nb\"\r\n"), File.ReadAllBytes(szPath));
            // A path under an existing file cannot be created, so the save reports false rather
            // than throwing.
            Assert.False(Util.SaveDataSetCsvFile(Path.Combine(szPath, "no", "such.csv"), ref ds));
        }
    }
}

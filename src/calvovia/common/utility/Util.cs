//
// デフォルトディレクトリ > calvovia > common > utility
//
// 機能概要
// ユーティリティクラス
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Drawing;
using System.Net.Mail;
using System.Net.Mime;
using System.ComponentModel;
using System.Data;

namespace calvovia.common.utility
{
    /// <summary>
    /// Static helpers shared across the program: Shift_JIS byte-length string slicing, regex input
    /// checks, lenient number and date parsing that falls back to a default, rounding, DataSet
    /// sorting and CSV export, and SMTP mail. The mutable state is the lazily created SMTP client
    /// used by the async mail methods and the static sort settings inside RowItem.
    /// </summary>
    public static class Util
    {
        //グローバル
        private static SmtpClient m_SmtpClient;
        #region 入力チェック用 列挙型

        //入力チェック用 列挙型
        public enum InputChkType {
            NUMLIC = 0, //半角
            ZENKANA,    //全角
            HANKANA,    //半角
            ZENHIRA,    //全角
            HANEIJI,    //半角
            YUBIN,      //半角+-
            TEL,        //半角+-
            MAIL,       //半角
            EMOJI       //全角+半角
        };

        #endregion

        /// <summary>
        ///  数値文字列チェック
        /// </summary>
        /// <param name="sWord"></param>
        /// <returns></returns>
        public static bool isNumChk(string sWord)
        {
            // Any run of digits and hyphens passes, so "1-2" or "--" are accepted here; the
            // GetNumber family relies on TryParse afterwards to reject such text. An empty string
            // fails because + needs at least one character, and a null argument makes Regex.Match
            // throw.
            Regex r = new Regex("^[-0-9]+$");
            Match m = r.Match(sWord);
            return m.Success;
        }

        /// <summary>
        ///  数値文字列チェック
        /// </summary>
        /// <param name="sWord"></param>
        /// <returns></returns>
        public static bool isDecimalChk(string sWord)
        {
            // Same as isNumChk but dots are also allowed, so "1.2.3" passes the pattern; GetDouble
            // and GetDecimal then let TryParse decide.
            Regex r = new Regex("^[-0-9.]+$");
            Match m = r.Match(sWord);
            return m.Success;
        }

        /// <summary>
        /// 文字列変換
        /// </summary>
        /// <param name="oWord"></param>
        /// <returns></returns>
        public static string NulltoSpeace(object oWord)
        {
            try
            {
                // A null reference and a database DBNull both map to an empty string, which lets
                // the numeric and date converters below treat missing values as unparsable text
                // instead of throwing.
                if (oWord == null || oWord == System.DBNull.Value)
                {
                    return "";
                }
                else
                {
                    return oWord.ToString();
                }
            }
            catch (Exception e)
            {
                Console.Out.Write(e.Message);
                return "";
            }
        }

        /// <summary>
        /// object 変換
        /// </summary>
        /// <param name="oWord"></param>
        /// <returns></returns>
        public static Object NulltoObjSpeace(Object oWord)
        {
            try
            {
                // A null argument makes oWord.Equals throw, and the catch returns an empty string,
                // so null and DBNull both end up as ""; any other value comes back as the same
                // reference.
                if (oWord.Equals(null) || oWord.Equals(System.DBNull.Value))
                {
                    return "";
                }
                else
                {
                    return oWord;
                }
            }
            catch (Exception e)
            {
                Console.Out.Write(e.Message);
                return "";
            }
        }

        /// <summary>
        /// 空チェック
        /// nullでも "" (空文字列）でもTrueを返す。
        /// </summary>
        /// <param name="oWord"></param>
        /// <returns></returns>
        public static bool IsNull(object oWord)
        {
            // The null test comes first so ToString is never called on null; whitespace-only text
            // such as " " has a length above zero and is not treated as empty.
            if (oWord == null || oWord.ToString() == null || oWord.ToString().Length == 0)
            {
                return true;
            }
            return false;

        }

        /// <summary>
        /// InStrメソッド
        /// </summary>
        /// <param name="stTarget"></param>
        /// <param name="stcomp"></param>
        /// <returns></returns>
        public static Int32 IndexOfB(string stTarget, object stcomp)
        {
            // Both strings go through Shift_JIS and back, so characters the encoding cannot
            // represent are replaced on both sides before comparing; the result is a character
            // index from string.IndexOf, not a byte offset, and -1 when not found.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");

            byte[] TargetByte = enc.GetBytes(stTarget);
            byte[] CompByte = enc.GetBytes(stcomp.ToString());

            return enc.GetString(TargetByte).IndexOf(enc.GetString(CompByte));
        }
		
        /// <summary>
        /// LenBメソッド
        /// </summary>
        /// <param name="stTarget"></param>
        /// <returns></returns>
        public static Int32 LenB(string stTarget)
        {
            // Counts Shift_JIS bytes, so full-width characters count 2 and ASCII or half-width
            // katakana count 1; for example "aあ" gives 3.
            return System.Text.Encoding.GetEncoding("Shift_JIS").GetByteCount(stTarget);
        }
		
        /// <summary>
        /// LeftBメソッド
        /// </summary>
        /// <param name="stTarget"></param>
        /// <param name="iByteSize"></param>
        /// <returns></returns>
        public static string LeftB(string stTarget, Int32 iByteSize)
        {
            // Byte positions are 1-based, so a left cut is a middle cut starting at byte 1 with
            // the same character-boundary trimming.
            return MidB(stTarget, 1, iByteSize);
        }

        /// <summary>
        /// MidBメソッド
        /// </summary>
        /// <param name="stTarget"></param>
        /// <param name="iStart"></param>
        /// <returns></returns>
        public static string MidB(string stTarget, Int32 iStart)
        {
            // Returns everything from the 1-based byte position iStart to the end; iStart must be
            // at least 1, and a start past the last byte gives an empty string.
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
            byte[] bstring = enc.GetBytes(stTarget);

            if (bstring.Length < iStart)
            {
                return "";
            }

            Int32 iByteSize = bstring.Length - (iStart - 1);

            if (bstring.Length < (iStart - 1 + iByteSize))
            {
                iByteSize = bstring.Length - (iStart - 1);
            }

            string tmpstring = enc.GetString(bstring, iStart - 1, iByteSize);
            // Decoding the first iStart bytes ends at the character that holds byte iStart, and
            // leftchar is that character from the source. If the cut begins on a second byte, the
            // decoded slice starts with a fragment that differs from leftchar and is removed.
            // Example: "あいう" is 6 bytes; starting at byte 2 gives leftchar 'あ', the slice begins
            // with a fragment, and the result starts at 'い'.
            string bufstring = enc.GetString(bstring, 0, iStart);
            char leftchar = stTarget[bufstring.Length - 1];

            if (tmpstring != "" && leftchar != tmpstring[0])
            {
                tmpstring = tmpstring.Substring(1);
            }

            bufstring = enc.GetString(bstring, 0, iStart - 1 + iByteSize);
            char rightchar = stTarget[bufstring.Length - 1];

            if (tmpstring != "" && rightchar != tmpstring[tmpstring.Length - 1])
            {
                tmpstring = tmpstring.Substring(0, tmpstring.Length - 1);
            }

            return tmpstring;
        }

        /// <summary>
        /// MidBメソッド
        /// </summary>
        /// <param name="stTarget"></param>
        /// <param name="iStart"></param>
        /// <param name="iByteSize"></param>
        /// <returns></returns>
        public static string MidB(string stTarget, Int32 iStart, Int32 iByteSize)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
            byte[] bstring = enc.GetBytes(stTarget);

            // A start past the last byte or a zero size returns an empty string; iStart must be at
            // least 1, since GetString is given iStart - 1 as an offset.
            if (bstring.Length < iStart || 0 == iByteSize)
            {
                return "";
            }

            // A size running past the end is clamped to the bytes left; for "abc", MidB(s, 2, 10)
            // uses size 2 and returns "bc".
            if (bstring.Length < (iStart - 1 + iByteSize))
            {
                iByteSize = bstring.Length - (iStart - 1);
            }

            string tmpstring = enc.GetString(bstring, iStart - 1, iByteSize);
            // Left-edge check as in the two-argument overload: a slice beginning on a second byte
            // starts with a fragment that differs from leftchar and is dropped.
            string bufstring = enc.GetString(bstring, 0, iStart);
            char leftchar = stTarget[bufstring.Length - 1];

            if (tmpstring != "" && leftchar != tmpstring[0])
            {
                tmpstring = tmpstring.Substring(1);
            }

            // Decoding up to the last requested byte ends at the source character holding that
            // byte; if the slice ends differently, the cut split a double-byte character and its
            // lone first byte is dropped. Example: "あいう" with start 1 and size 3 covers あ plus
            // half of い; rightchar is 'い', the slice ends in a fallback character, and the result
            // is "あ".
            bufstring = enc.GetString(bstring, 0, iStart - 1 + iByteSize);
            char rightchar = stTarget[bufstring.Length - 1];

            if (tmpstring != "" && rightchar != tmpstring[tmpstring.Length - 1])
            {
                tmpstring = tmpstring.Substring(0, tmpstring.Length - 1);
            }

            return tmpstring;
        }

        /// <summary>
        /// RightBメソッド
        /// </summary>
        /// <param name="stTarget"></param>
        /// <param name="iByteSize"></param>
        /// <returns></returns>
        public static string RightB(string stTarget, Int32 iByteSize)
        {
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("Shift_JIS");
            byte[] bstring = enc.GetBytes(stTarget);

            // Takes exactly the last iByteSize bytes with none of MidB's boundary trimming, so a
            // cut through a double-byte character keeps a decoded fragment; a size larger than the
            // byte length makes GetString throw.
            return enc.GetString(bstring, bstring.Length - iByteSize, iByteSize);
        }

        /// <summary>
        /// 指定バイト数取得
        /// </summary>
        /// <returns></returns>
        public static String getStrPull(string strData, int iStart, int iCnt)
        {
            int i;
            int idata = 0;
            int ibuf = 0;

            // The count starts at byte iStart; a character cut there is dropped.
            if (1 < iStart)
            {
                strData = Util.MidB(strData, iStart);
            }
            // Adds each character's Shift_JIS length and stops before the first character that
            // would pass iCnt, so idata is the largest whole-character byte count not above iCnt.
            // Example: "aあb" with iCnt 2 sums 1, then 3, stops, and idata is 1.
            for (i = 0; i < strData.Length; i++)
            {
                ibuf = LenB(strData[i].ToString());
                idata = idata + ibuf;

                if (idata > iCnt)
                {
                    idata = idata - ibuf;
                    break;
                }
            }
            // Because idata ends on a character boundary, MidB here has nothing to trim; an iCnt
            // of 0 gives idata 0 and MidB returns an empty string.
            return Util.MidB(strData, 1, idata);
        }

        /// <summary>
        ///  MD5 の生成
        /// </summary>
        /// <param name="s">変換元</param>
        /// <returns>MD5文字列値</returns>
        public static string Getmd5(string s)
        {
            //文字列をbyte型配列に変換する
            byte[] data = Encoding.ASCII.GetBytes(s);
            //MD5CryptoServiceProviderオブジェクトを作成
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            //ハッシュ値を計算する
            byte[] bs = md5.ComputeHash(data);
            //byte型配列を16進数の文字列に変換
            StringBuilder result = new StringBuilder();
            // Two lowercase hex digits per byte give a 32-character string; the input went through
            // Encoding.ASCII, so every non-ASCII character was hashed as '?'.
            foreach (byte b in bs)
            {
                result.Append(b.ToString("x2"));
            }
            return result.ToString();
        }

        /// <summary>
        ///  SHA1 の生成
        /// </summary>
        /// <param name="s">変換元</param>
        /// <returns>SHA1文字列値</returns>
        public static string GetsSha1(string s)
        {
            //文字列をbyte型配列に変換する
            byte[] data = Encoding.ASCII.GetBytes(s);
            //SHA1CryptoServiceProviderオブジェクトを作成
            SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
            //ハッシュ値を計算する
            byte[] bs = sha.ComputeHash(data);
            //byte型配列を16進数の文字列に変換
            StringBuilder result = new StringBuilder();
            // Same hex formatting as Getmd5, giving 40 characters for the 20-byte SHA-1 hash, with
            // the same ASCII conversion of the input.
            foreach (byte b in bs)
            {
                result.Append(b.ToString("x2"));
            }
            return result.ToString();
        }

        /// <summary>
        /// 文字列チェック
        /// </summary>
        /// <param name="strchk"></param>
        /// <returns></returns>
        public static bool chknum(string strchk)
        {
            // Unlike isNumChk, only digits are allowed, so a minus sign fails; empty text fails
            // too.
            Regex num = new Regex("^[0-9]+$");
            Match match = num.Match(strchk);

            if (match.Success)
                return true;
            else
                return false;
        }

        /// <summary>
        ///  電話番号の妥当性をチェック
        /// </summary>
        /// <param name="szTelNo">電話番号</param>
        /// <returns>true:電話番号は妥当, false:電話番号は妥当でない</returns>
        public static bool CheckTelNumber(string szTelNo)
        {
            //ローカル変数
            bool bRes = false;

            //Strip any white space
            szTelNo = szTelNo.Trim();

            //未入力の場合
            if (szTelNo == "000-0000-0000" || szTelNo == "0000-00-0000")
            {
                return true;
            }
            
            //0 + 数字 + 0 + ハイフン + 4文字 + ハイフン + 4文字
            Regex reg1 = new Regex("^0[0-9]0-\\d{4}-\\d{4}$");

            //全市外局番と連動の文字数が上記のルールで分散しているのを、M35対策で総数で判定するように変更
            Regex reg2 = new Regex("^\\d{2,5}-\\d{1,4}-\\d{4}$");

            // The length test guards Substring(2, 1), and a null argument has already thrown at
            // Trim. A number starting with 0 whose third character is also 0 must match reg1 and
            // never falls through to reg2; any other number passes only if it is 11 or 12
            // characters long and matches reg2, so a 2-4-4 form such as 12-3456-7890 passes at
            // length 12.
            if ((3 <= szTelNo.Length) && (szTelNo.Substring(0, 1) == "0") && ((szTelNo.Substring(2, 1) == "0")))
            {
                Match m = reg1.Match(szTelNo);
                if (m.Success == true)
                {
                    bRes = true;
                }

            }
            else if ((11 == szTelNo.Length) || (12 == szTelNo.Length))
            {
                Match m = reg2.Match(szTelNo);
                if (m.Success == true)
                {
                    bRes = true;
                }
            }

            return bRes;
        }

        /// <summary>
        ///  IP アドレスの妥当性をチェック
        /// </summary>
        /// <param name="szIPAddress">IP アドレス</param>
        /// <returns></returns>
        public static bool CheckIPAddress(string szIPAddress)
        {
            // Counting the removed dots gives the number of periods; exactly three are needed, so
            // "1.2.3" and "1.2.3.4.5" fail before any part is parsed.
            int iPeriodCount = szIPAddress.Length - szIPAddress.Replace(".", "").Length;
            if (iPeriodCount != 3)
            {
                return (false);
            }

            string[] IP = szIPAddress.Split('.');
            foreach (string x in IP)
            {
                try
                {
                    // A part that int.Parse rejects, such as the empty one in "1..2.3" or letters,
                    // returns false; int.Parse allows surrounding whitespace and a sign, so " 1"
                    // and "+1" still pass here.
                    int.Parse(x);
                }
                catch
                {
                    return (false);
                }

                if (int.Parse(x) < 0 || int.Parse(x) > 255)
                {
                    return (false);
                }
            }

            return true;
        }

        /// <summary>
        ///  テキスト入力欄トリム
        /// </summary>
        /// <param name="szInputText">テキスト</param>
        /// <returns></returns>
        public static string StrTrim(string szInputText)
        {
            szInputText = szInputText.Trim();
            return szInputText;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <param name="szInputText"></param>
        /// <param name="eChkType"></param>
        /// <returns></returns>
        public static bool InputCheck(string szInputText, InputChkType eChkType)
        {
            bool bRes = false;
            Regex regex = null;

            // Each case picks an anchored pattern that must cover the whole text; ZENKANA first
            // removes full-width and half-width spaces, so a name written with spaces can still
            // pass, and its class also admits the long vowel mark and '!'.
            switch (eChkType)
            {
                case InputChkType.NUMLIC: // 数字
                    regex = new Regex(@"^[0-9]+$");
                    break;
                case InputChkType.ZENKANA: // 全角カナ入力チェック用
                    szInputText = szInputText.Replace("　", "");
                    szInputText = szInputText.Replace(" ", "");
                    regex = new System.Text.RegularExpressions.Regex(@"^[ァ-ヴ!ー]+$");
                    break;
                case InputChkType.HANKANA: // 半角カナ入力チェック用
                    regex = new System.Text.RegularExpressions.Regex(@"^[ｦ-ﾟ]+$");
                    break;
                case InputChkType.HANEIJI: // 半角英字入力チェック用
                    regex = new System.Text.RegularExpressions.Regex(@"^[a-zA-Z]+$");
                    break;
                case InputChkType.ZENHIRA: // 全角ひらがな入力チェック用
                    regex = new System.Text.RegularExpressions.Regex(@"^[ぁ-ん!ー]+$");
                    break;
                case InputChkType.YUBIN: // 郵便番号入力チェック用
                    regex = new System.Text.RegularExpressions.Regex(@"^[0-9]{3}[-][0-9]{4}$");
                    break;
                case InputChkType.TEL: //TEL入力チェック用
                    regex = new System.Text.RegularExpressions.Regex(@"^[0-9]{2,5}-[0-9]{1,4}-[0-9]{4}$");
                    break;
                case InputChkType.MAIL: //メールアドレス入力チェック
                    regex = new System.Text.RegularExpressions.Regex(@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
                    break;
            }
            // A type with no case, such as EMOJI, leaves regex null and the result stays false; a
            // null szInputText throws from Replace or IsMatch.
            if (null != regex)
            {
                if(regex.IsMatch(szInputText))
                {
                    bRes = true;
                }
            }

            return bRes;
        }

        /// <summary>
        /// object 型を int に変換
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public static int GetNumber(object dat, params int[] args)
        {
            // Null and DBNull become "" through NulltoSpeace, then commas and backslashes are
            // removed. The result is args[0] when given, else -1, unless the text passes both
            // isNumChk and int.TryParse. Examples: "1,234" gives 1234; "abc" or "" gives the
            // default; "1-2" passes the pattern but fails TryParse; "99999999999" overflows int,
            // so TryParse fails and the default is returned.
            string szNumber = Util.NulltoSpeace(dat);
            int iRes = -1;
            szNumber = szNumber.Trim().Replace(",", "");
            szNumber = szNumber.Trim().Replace("\\", "");

            if (0 < args.Length)
            {
                iRes = args[0];
            }
            if (Util.isNumChk(szNumber.Trim()))
            {
                iRes = int.TryParse(szNumber, out int iNumber) ? iNumber : iRes;
            }

            return iRes;
        }

        /// <summary>
        /// string 型を int に変換
        /// </summary>
        /// <param name="szNumber"></param>
        /// <returns></returns>
        public static int GetNumber(string szNumber, params int[] args)
        {
            // Same steps as the object overload, but a null string throws at Trim instead of
            // becoming the default; string arguments, such as the substrings in the date helpers,
            // bind to this overload.
            int iRes = -1;
            szNumber = szNumber.Trim().Replace(",", "");
            szNumber = szNumber.Trim().Replace("\\", "");

            if (0 < args.Length)
            {
                iRes = args[0];
            }
            if (Util.isNumChk(szNumber.Trim()))
            {
                iRes = int.TryParse(szNumber, out int iNumber) ? iNumber : iRes;
            }

            return iRes;
        }

        /// <summary>
        /// object 型を Int64 に変換
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public static long GetNumberInt64(object dat, params long[] args)
        {
            // Same flow as GetNumber with long, so values up to long.MaxValue parse; text beyond
            // that range returns the default.
            string szNumber = Util.NulltoSpeace(dat);
            long lRes = -1;
            szNumber = szNumber.Trim().Replace(",", "");
            szNumber = szNumber.Replace("\\", "");
            if (0 < args.Length)
            {
                lRes = args[0];
            }
            if (Util.isNumChk(szNumber.Trim()))
            {
                lRes = long.TryParse(szNumber, out long lNumber) ? lNumber : lRes;
            }

            return lRes;
        }

        /// <summary>
        /// string 型を Int64 に変換
        /// </summary>
        /// <param name="szNumber"></param>
        /// <returns></returns>
        public static long GetNumberInt64(string szNumber, params long[] args)
        {
            long lRes = -1;
            szNumber = szNumber.Trim().Replace(",", "");
            szNumber = szNumber.Trim().Replace("\\", "");
            if (0 < args.Length)
            {
                lRes = args[0];
            }
            if (Util.isNumChk(szNumber.Trim()))
            {
                lRes = long.TryParse(szNumber, out long lNumber) ? lNumber : lRes;
            }

            return lRes;
        }

        /// <summary>
        /// string 型を double に変換
        /// </summary>
        /// <param name="szNumber"></param>
        /// <returns></returns>
        public static double GetDouble(string szNumber, params double[] args)
        {
            //ローカル変数
            double dRes = -1;

            // Dots are allowed by isDecimalChk, but an exponent or a leading '+' fails the
            // pattern, and "1.2.3" passes it only to fail TryParse, leaving the default of args[0]
            // or -1.
            szNumber = szNumber.Trim().Replace(",", "");
            szNumber = szNumber.Trim().Replace("\\", "");

            if (0 < args.Length)
            {
                dRes = args[0];
            }

            if (Util.isDecimalChk(szNumber.Trim()))
            {
                dRes = double.TryParse(szNumber, out double dNumber) ? dNumber : dRes;
            }

            //復帰
            return dRes;
        }

        /// <summary>
        /// object 型を double に変換
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public static double GetDouble(object dat, params double[] args)
        {
            //ローカル変数
            string szNumber = Util.NulltoSpeace(dat);
            double dRes = -1;

            // Object input goes through NulltoSpeace first, so null and DBNull give the default
            // instead of throwing.
            szNumber = szNumber.Trim().Replace(",", "");
            szNumber = szNumber.Trim().Replace("\\", "");

            if (0 < args.Length)
            {
                dRes = args[0];
            }

            if (Util.isDecimalChk(szNumber.Trim()))
            {
                dRes = double.TryParse(szNumber, out double dNumber) ? dNumber : dRes;
            }

            return dRes;
        }

        /// <summary>
        /// string 型を decimal に変換
        /// </summary>
        /// <param name="szNumber"></param>
        /// <returns></returns>
        public static decimal GetDecimal(string szNumber, params decimal[] args)
        {
            //ローカル変数
            decimal dRes = -1;

            // Decimal version of GetDouble; text outside the decimal range fails TryParse and
            // returns the default.
            szNumber = szNumber.Trim().Replace(",", "");
            szNumber = szNumber.Trim().Replace("\\", "");

            if (0 < args.Length)
            {
                dRes = args[0];
            }

            if (Util.isDecimalChk(szNumber.Trim()))
            {
                dRes = decimal.TryParse(szNumber, out decimal dNumber) ? dNumber : dRes;
            }

            return dRes;
        }

        /// <summary>
        /// object 型を decimal に変換
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public static decimal GetDecimal(object dat, params decimal[] args)
        {
            //ローカル変数
            string szNumber = Util.NulltoSpeace(dat);
            decimal dRes = -1;

            szNumber = szNumber.Trim().Replace(",", "");
            szNumber = szNumber.Trim().Replace("\\", "");

            if (0 < args.Length)
            {
                dRes = args[0];
            }

            if (Util.isDecimalChk(szNumber.Trim()))
            {
                dRes = decimal.TryParse(szNumber, out decimal dNumber) ? dNumber : dRes;
            }

            return dRes;
        }

        /// <summary>
        /// object 型を bool に変換
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public static bool GetBoolean(object dat)
        {
            // GetNumber's default of -1 decides most cases: null, DBNull, "" or "true" give -1 and
            // so false, "0" gives false, and any positive integer such as "1" or "5" gives true.
            if (GetNumber(dat) <= 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// object 型を byte[] 型[1] に変換
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public static byte[] GetByteImage(object dat)
        {
            byte[] bufdat = null;

            try
            {
                // Returns the same array reference the object holds, not a copy. A null argument
                // makes Equals throw, and a value that is not a byte array fails the cast; both
                // are caught and give null, as DBNull does.
                if (!dat.Equals(null) && !dat.Equals(System.DBNull.Value))
                {
                    bufdat = (byte[])dat;
                }
            }
            catch (Exception e)
            {
                Console.Out.Write(e.Message);
            }
            return bufdat;
        }

        /// <summary>
        /// object を DateTime に変換（yyyyMMddHHmm）
        /// </summary>
        /// <param name="dat"></param>
        /// <returns>yyyyMMddHHmm をDateTimeに変換して取得。</returns>
        public static System.DateTime GetDateTimeObject(object dat)
        {
            System.DateTime objDate = System.DateTime.MinValue;

            string szDate = Util.NulltoSpeace(dat);

            // Needs at least 12 characters and reads fixed yyyyMMddHHmm positions, ignoring
            // anything after them, with seconds set to 0. A non-numeric field becomes -1 through
            // GetNumber, and a month of 13 or a day of 32 makes the constructor throw; either way
            // the result is DateTime.MinValue, as it is for shorter text.
            if (12 <= szDate.Trim().Length)
            {
                int iYear = GetNumber(szDate.Substring(0, 4));
                int iMonth = GetNumber(szDate.Substring(4, 2));
                int iDay = GetNumber(szDate.Substring(6, 2));
                int iHour = GetNumber(szDate.Substring(8, 2));
                int iMin = GetNumber(szDate.Substring(10, 2));
                int iSecond = 0;

                try
                {
                    objDate = new System.DateTime(iYear, iMonth, iDay, iHour, iMin, iSecond);
                }
                catch (Exception e)
                {
                    objDate = System.DateTime.MinValue;
                }
            }

            return objDate;
        }

        /// <summary>
        /// string を DateTime に変換（yyyyMMdd）
        /// </summary>
        /// <param name="szDate"></param>
        /// <returns>yyyyMMdd をDateTimeに変換して取得。</returns>
        public static System.DateTime GetDateTimeString(string szDate)
        {
            System.DateTime objDate = System.DateTime.MinValue;

            // Only the first eight characters are read as yyyyMMdd, giving midnight; shorter text
            // or an impossible date returns DateTime.MinValue.
            if (8 <= szDate.Trim().Length)
            {
                int iYear = GetNumber(szDate.Substring(0, 4));
                int iMonth = GetNumber(szDate.Substring(4, 2));
                int iDay = GetNumber(szDate.Substring(6, 2));

                try
                {
                    objDate = new System.DateTime(iYear, iMonth, iDay);
                }
                catch (Exception e)
                {
                    objDate = System.DateTime.MinValue;
                }
            }

            return objDate;
        }

        /// <summary>
        /// string を DateTime に変換（yyyyMMddHHmmss）
        /// </summary>
        /// <param name="szDate"></param>
        /// <returns>yyyyMMddHHmmss をDateTimeに変換して取得。</returns>
        public static System.DateTime GetDateTimeString2(string szDate)
        {
            System.DateTime objDate = System.DateTime.MinValue;

            // Needs 14 characters for yyyyMMddHHmmss, including seconds; any unparsable field
            // makes the constructor throw and gives DateTime.MinValue.
            if (14 <= szDate.Trim().Length)
            {
                int iYear = GetNumber(szDate.Substring(0, 4));
                int iMonth = GetNumber(szDate.Substring(4, 2));
                int iDay = GetNumber(szDate.Substring(6, 2));
                int iHour = GetNumber(szDate.Substring(8, 2));
                int iMin = GetNumber(szDate.Substring(10, 2));
                int iSecond = GetNumber(szDate.Substring(12, 2));

                try
                {
                    objDate = new System.DateTime(iYear, iMonth, iDay, iHour, iMin, iSecond);
                }
                catch (Exception e)
                {
                    objDate = System.DateTime.MinValue;
                }
            }

            return objDate;
        }

        /// <summary>
        /// object 型を DateTime 型に変換
        /// </summary>
        /// <param name="dat"></param>
        /// <returns></returns>
        public static System.DateTime? GetDateTime(object dat)
        {
            System.DateTime? objTime = null;
            string szTime = Util.NulltoSpeace(dat);
            System.DateTime tmpTime;
            // Parsing uses DateTime.TryParse with the current culture; unlike the fixed-format
            // helpers above, a failure returns null rather than MinValue, and null or DBNull input
            // fails because it becomes an empty string.
            if (System.DateTime.TryParse(szTime, out tmpTime))
            {
                objTime = tmpTime;
            }

            return objTime;
        }

        /// <summary>
        /// 改行文字を除去
        /// </summary>
        /// <param name="szTextBuffer"></param>
        /// <returns></returns>
        public static String TrimCarriageReturn(String szTextBuffer)
        {
            // Every CR and LF is removed wherever it appears, not only at the ends, and no space
            // replaces it, so "a\r\nb" becomes "ab".
            szTextBuffer = szTextBuffer.Replace("\r", "");
            szTextBuffer = szTextBuffer.Replace("\n", "");
            return szTextBuffer;
        }

        /// <summary>
        /// HTML タグを除去
        /// </summary>
        /// <param name="szTextBuffer"></param>
        /// <returns></returns>
        public static String TrimHtmlTag(String szTextBuffer)
        {
            // The lazy .*? stops at the first '>', so each tag is removed on its own and the text
            // between tags stays: "<b>x</b>" becomes "x"; Singleline lets one tag span several
            // lines, and a '<' with no later '>' is left as is.
            Regex regex = new Regex(@"<.*?>", RegexOptions.Singleline);
            return regex.Replace(szTextBuffer, "");
        }

        /// <summary>
        /// 正規表現による NG タグチェック
        /// </summary>
        /// <param name="szTextBuffer"></param>
        /// <returns></returns>
        public static bool IsMatchStringNgTag(String szTextBuffer)
        {
            // Unanchored and case-sensitive: it finds "<script" or "<noscript" followed by the
            // nearest "script>" anywhere in the text, and without Singleline both must be on the
            // same line.
            if (Regex.IsMatch(szTextBuffer, @"<(no)?script.*?script>"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 正規表現による 電話番号チェック
        /// </summary>
        /// <param name="szTextBuffer"></param>
        /// <returns></returns>
        public static bool IsMatchStringTelNo(String szTextBuffer)
        {
            // Unanchored, so the hyphenated form with a leading 0 anywhere inside longer text is
            // enough to return true.
            if (Regex.IsMatch(szTextBuffer, @"(0\d{1,4})-(\d{1,4})-(\d{4})"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 正規表現によるメールアドレスチェック
        /// </summary>
        /// <param name="szTextBuffer"></param>
        /// <returns></returns>
        public static bool IsMatchStringMailAddr(String szTextBuffer)
        {
            if (Regex.IsMatch(szTextBuffer, @"[\w\d_-]+@[\w\d_-]+\.[\w\d._-]+", RegexOptions.IgnoreCase))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 表示色設定用。
        /// </summary>
        /// <param name="szColorValue"></param>
        /// <returns></returns>
        public static Color GetColorObject(String szColorValue)
        {
            Color objColor = Color.White;

            // 文字列からハッシュを除去
            szColorValue = szColorValue.Replace("#", "");

            // All '#' characters are stripped, then the first six characters are read as hex red,
            // green and blue pairs; extra characters are ignored, shorter text keeps white, and
            // non-hex digits make Convert.ToInt32 throw to the caller. Example: "#FF8000" gives
            // 255, 128, 0 with full alpha.
            if (6 <= szColorValue.Length)
            {
                // RGBの値を16進数から変換(文字列 => Int32 => byte)
                int iRed = System.Convert.ToInt32(szColorValue.Substring(0, 2), 16);
                int iGreen = System.Convert.ToInt32(szColorValue.Substring(2, 2), 16);
                int iBlue = System.Convert.ToInt32(szColorValue.Substring(4, 2), 16);

                // RGBからColorを作成
                objColor = Color.FromArgb(iRed, iGreen, iBlue);
            }

            return objColor;
        }

        /// <summary>
        /// 表示色を設定する。
        /// </summary>
        /// <param name="color"></param>
        /// <returns></returns>
        public static String GetColorStringHex(Color color)
        {
            String szColorValue = "#FFFFFF";

            // Only an empty Color, such as default(Color), falls back to "#FFFFFF"; alpha is
            // dropped and the digits are uppercase, so Color.FromArgb(255, 128, 0) gives
            // "#FF8000", which GetColorObject reads back.
            if (!color.IsEmpty)
            {
                szColorValue = String.Format("#{0}{1}{2}", color.R.ToString("X2"), color.G.ToString("X2"), color.B.ToString("X2"));
            }

            return szColorValue;
        }

        /// <summary>
        /// 四捨五入。decimal 型
        /// </summary>
        /// <param name="dValue">処理対象</param>
        /// <param name="iDigits">桁数</param>
        /// <returns></returns>
        public static decimal ToHalfAdjust(decimal dValue, int iDigits)
        {
            const decimal dbHalf = 0.5m;

            // Scales by 10 to the iDigits, moves half a unit away from zero, then floors or ceils
            // and scales back, so halves round away from zero. Example: 2.345 with 2 digits gives
            // 234.5 + 0.5 = 235, so 2.35, and -2.345 gives -2.35. A negative iDigits rounds to
            // tens and above; an iDigits of 29 or more makes the cast of Math.Pow to decimal throw
            // OverflowException.
            decimal dbDigitsRoot = (decimal)Math.Pow(10, iDigits);
            return dValue > 0 ? (Math.Floor(dValue * dbDigitsRoot + dbHalf) / dbDigitsRoot) : (Math.Ceiling(dValue * dbDigitsRoot - dbHalf) / dbDigitsRoot);
        }

        /// <summary>
        /// 四捨五入。double 型
        /// </summary>
        /// <param name="dValue">処理対象</param>
        /// <param name="iDigits">桁数</param>
        /// <returns></returns>
        public static double ToHalfAdjust(double dValue, int iDigits)
        {
            const decimal dbHalf = 0.5m;
            // The double is converted to decimal first, and that conversion keeps at most 15
            // significant digits, so 1.005 becomes exactly 1.005 and rounds at 2 digits to 1.01
            // without binary error; NaN or infinity makes the cast throw.
            decimal dbValue = (decimal)dValue;

            decimal dbDigitsRoot = (decimal)Math.Pow(10, iDigits);
            return (double)(dValue > 0 ? Math.Floor(dbValue * dbDigitsRoot + dbHalf) / dbDigitsRoot : Math.Ceiling(dbValue * dbDigitsRoot - dbHalf) / dbDigitsRoot);
        }

        /// <summary>
        /// 切り捨て処理します。decimal のバージョンです。
        /// </summary>
        /// <param name="dValue">処理対象</param>
        /// <param name="iDigits">桁数</param>
        /// <returns></returns>
        public static decimal ToRoundDown(decimal dValue, int iDigits)
        {
            // Truncates toward zero: floor for positive values, ceiling for negative, so 2.349 and
            // -2.349 at 2 digits give 2.34 and -2.34.
            decimal dbDigitsRoot = (decimal)Math.Pow(10, iDigits);
            return dValue > 0 ? Math.Floor(dValue * dbDigitsRoot) / dbDigitsRoot : Math.Ceiling(dValue * dbDigitsRoot) / dbDigitsRoot;
        }

        /// <summary>
        /// 切り捨て処理します。double のバージョンです。
        /// </summary>
        /// <param name="dValue">処理対象</param>
        /// <param name="iDigits">桁数</param>
        /// <returns></returns>
        public static double ToRoundDown(double dValue, int iDigits)
        {
            // Same truncation after converting to decimal, so the scaled value carries no binary
            // error before Floor or Ceiling.
            decimal dbValue = (decimal)dValue;
            decimal dbDigitsRoot = (decimal)Math.Pow(10, iDigits);
            return (double)(dValue > 0 ? Math.Floor(dbValue * dbDigitsRoot) / dbDigitsRoot : Math.Ceiling(dbValue * dbDigitsRoot) / dbDigitsRoot);
        }

        /// <summary>
        /// 切り上げ処理。decimal のバージョンです。
        /// </summary>
        /// <param name="dValue">処理対象</param>
        /// <param name="iDigits">桁数</param>
        /// <returns></returns>
        public static decimal ToRoundUp(decimal dValue, int iDigits)
        {
            // Rounds away from zero: ceiling for positive values, floor for negative, so 2.341 and
            // -2.341 at 2 digits give 2.35 and -2.35.
            decimal dbDigitsRoot = (decimal)Math.Pow(10, iDigits);
            return dValue > 0 ? Math.Ceiling(dValue * dbDigitsRoot) / dbDigitsRoot : Math.Floor(dValue * dbDigitsRoot) / dbDigitsRoot;
        }

        /// <summary>
        /// 切り上げ処理。double のバージョンです。
        /// </summary>
        /// <param name="dValue">処理対象</param>
        /// <param name="iDigits">桁数</param>
        /// <returns></returns>
        public static double ToRoundUp(double dValue, int iDigits)
        {
            decimal dbValue = (decimal)dValue;
            decimal dbDigitsRoot = (decimal)Math.Pow(10, iDigits);
            return (double)(dValue > 0 ? Math.Ceiling(dbValue * dbDigitsRoot) / dbDigitsRoot : Math.Floor(dbValue * dbDigitsRoot) / dbDigitsRoot);
        }

        /// <summary>
        /// 10進数での浮動小数点数計算
        /// (一部計算の丸め誤差でで計算できない場合があります)
        /// </summary>
        /// <param name="fV0"></param>
        /// <param name="fV1"></param>
        /// <returns></returns>
        public static double MathDecimalMultiply(double fV0, double fV1)
        {
            // Both doubles are turned into decimals, so 0.1 times 0.2 gives exactly 0.02 before
            // the cast back, where plain double multiplication gives 0.020000000000000004; values
            // beyond the decimal range throw OverflowException.
            decimal dbV0 = new decimal(fV0);
            decimal dbV1 = new decimal(fV1);

            return (double)decimal.Multiply(dbV0, dbV1);
        }
        /// <summary>
        /// 10進数での浮動小数点数計算
        /// (一部計算の丸め誤差でで計算できない場合があります)
        /// </summary>
        /// <param name="dV0"></param>
        /// <param name="dV1"></param>
        /// <returns></returns>
        public static decimal MathDecimalMultiply(decimal dV0, decimal dV1)
        {
            return decimal.Multiply(dV0, dV1);
        }



        /// <summary>
        /// 実行時一時ファイル名を生成
        /// </summary>
        /// <param name="szExt"></param>
        /// <returns></returns>
        public static string GetTemporaryFileName(string szExt)
        {
            DateTime obj = DateTime.Now;
            // The name has one-second resolution and no directory, so two calls in the same second
            // return the same name; szExt should not start with a dot, or the name holds two.
            string szOutFile = obj.ToString("yyyyMMddHHmmss") + "." + szExt;
            return szOutFile;
        }

        /// <summary>
        /// データテーブルをソート
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="sort"></param>
        public static bool SortDataSet(ref DataSet ds, out DataSet sort, string szColumn, _SortDataType eType, bool bSortDesc)
        {
            // Only the first table of ds is read and it is left unchanged; the result is a new
            // DataSet in sort. An empty table returns false with sort null.
            bool bRes = false;

            int iTot = ds.Tables[0].Rows.Count;
            sort = null;

            // 0 件は処理しない。
            if (0 == iTot)
            {
                return bRes;
            }

            try
            {
                // Each RowItem keeps the source row index with the sort column's value, so only
                // the keys are sorted and rows are copied afterwards; a column name that does not
                // exist throws and is caught below.
                Util.RowItem[] arList = new Util.RowItem[iTot];

                // ソート用データへ格納
                for (int i = 0; i < iTot; i++)
                {
                    arList[i] = new Util.RowItem(i, ds.Tables[0].Rows[i][szColumn]);
                }

                // ソートを行う。
                RowItem.m_bAscending = !bSortDesc;
                RowItem.m_eType = eType;
                // The comparison mode was just written to static fields of RowItem, shared by
                // every call, so they must be set before this line; Array.Sort is not stable, so
                // rows with equal keys can change relative order.
                Array.Sort(arList);

                // データセットを生成。
                sort = new DataSet();
                // The new table keeps the table name and column names only; columns added by name
                // get the default string type, and other column settings are not carried over.
                sort.Tables.Add(ds.Tables[0].TableName);
                int iColTot = ds.Tables[0].Columns.Count;

                for (int i = 0; i < iColTot; i++)
                {
                    sort.Tables[0].Columns.Add(ds.Tables[0].Columns[i].ColumnName);
                }

                for (int i = 0; i < iTot; i++)
                {
                    // m_iRowIndex maps each sorted position back to its source row, whose cells
                    // are copied by column position.
                    int iIndex = arList[i].m_iRowIndex;
                    int idx;

                    // レコード生成
                    DataRow objRow = sort.Tables[0].NewRow();
                    for (idx = 0; idx < iColTot; idx++)
                    {
                        objRow[idx] = ds.Tables[0].Rows[iIndex][idx];
                    }

                    // レコードを新規列データテーブルへ格納
                    sort.Tables[0].Rows.Add(objRow);
                }

                bRes = true;
            }
            catch (Exception e)
            {
                // If an error occurs after the new DataSet is created, sort holds the rows copied
                // so far while the method returns false.
                Console.Out.WriteLine("データセットソート時にエラーが発生しました。: " + e.Message);
                // 処理続行可能なので強制終了はなし。
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// ソートデータセットのデータ型情報
        /// </summary>
        public enum _SortDataType { STRING = 0, NUMBER, DATETIME }

        /// <summary>
        /// ソート用オブジェクト
        /// </summary>
        private class RowItem : System.IComparable
        {
            /// <summary>
            /// Set by SortDataSet before each sort and read by every CompareTo call.
            /// </summary>
            public static _SortDataType m_eType;
            public static bool m_bAscending;
            public int m_iRowIndex;
            public Object m_Object;

            /// <summary>
            /// RowItem インスタンスを初期化する。
            /// </summary>
            /// <param name="idx"></param>
            /// <param name="value"></param>
            public RowItem(int idx, Object value)
            {
                m_iRowIndex = idx;
                m_Object = value;
            }

            /// <summary>
            /// 比較関数
            /// </summary>
            /// <param name="obj"></param>
            /// <returns></returns>
            public int CompareTo(object obj)
            {
                int iRes = 0;
                // STRING compares ToString text ignoring case, so DBNull sorts as an empty string;
                // descending order swaps the operands.
                if (_SortDataType.STRING == m_eType)
                {
                    string szWork1 = m_Object.ToString();
                    string szWork2 = ((RowItem)obj).m_Object.ToString();
                    if (m_bAscending)
                    {
                        iRes = string.Compare(szWork1, szWork2, true);
                    }
                    else
                    {
                        iRes = string.Compare(szWork2, szWork1, true);
                    }
                }
                else if (_SortDataType.NUMBER == m_eType)
                {
                    // NUMBER compares through GetNumber, so text that does not parse counts as -1
                    // and sorts with negative one.
                    int iWork1 = Util.GetNumber(m_Object);
                    int iWork2 = Util.GetNumber(((RowItem)obj).m_Object);
                    if (m_bAscending)
                    {
                        iRes = iWork1 - iWork2;
                    }
                    else
                    {
                        iRes = iWork2 - iWork1;
                    }
                }
                else if (_SortDataType.DATETIME == m_eType)
                {
                    // DATETIME expects yyyyMMddHHmm text in the cells; anything GetDateTimeObject
                    // cannot read becomes DateTime.MinValue and sorts first in ascending order.
                    DateTime dtWork1 = Util.GetDateTimeObject(m_Object);
                    DateTime dtWork2 = Util.GetDateTimeObject(((RowItem)obj).m_Object);
                    if (m_bAscending)
                    {
                        iRes = DateTime.Compare(dtWork1, dtWork2);
                    }
                    else
                    {
                        iRes = DateTime.Compare(dtWork2, dtWork1);
                    }
                }

                // An eType outside the three values leaves iRes 0, so every pair counts as equal.
                return iRes;
            }
        }

        /// <summary>
        /// CSVファイル保存【データセット】
        /// </summary>
        /// <param name="szFilePath"></param>
        /// <param name="ds"></param>
        /// <returns></returns>
        public static bool SaveDataSetCsvFile(string szFilePath, ref DataSet ds)
        {
            // Writes the first table of ds to szFilePath in Shift_JIS, replacing any existing
            // file, with a header line of column captions and one CRLF-ended line per row; any
            // error is logged and returns false.
            bool bRes = false;

            try
            {
                DataTable dt = ds.Tables[0];

                Encoding enc = Encoding.GetEncoding("Shift_JIS");

                System.IO.StreamWriter sw = new System.IO.StreamWriter(szFilePath, false, enc);

                int iColCount = dt.Columns.Count;
                int iLastIdx = iColCount - 1;

                // ヘッダ出力
                for (int i = 0; i < iColCount; i++)
                {
                    // カラム名取得
                    string szColName = dt.Columns[i].Caption;

                    // A field is quoted when it holds a quote, comma, CR or LF, or starts or ends
                    // with a space or tab; inner quotes are doubled first, so He said "hi" is
                    // written as "He said ""hi""" and " x" is wrapped in quotes.
                    if ((-1 < szColName.IndexOf('"')) || (-1 < szColName.IndexOf(',')) || (-1 < szColName.IndexOf('\r')) || (-1 < szColName.IndexOf('\n')) || szColName.StartsWith(" ") || szColName.StartsWith("\t") || szColName.EndsWith(" ") || szColName.EndsWith("\t"))
                    {
                        if (-1 < szColName.IndexOf('"'))
                        {
                            szColName = szColName.Replace("\"", "\"\"");
                        }
                        szColName = "\"" + szColName + "\"";
                    }

                    // 出力
                    sw.Write(szColName);
                    // The comma goes only between fields, so no line ends with a trailing comma.
                    if (iLastIdx > i)
                    {
                        // CSV 区切り
                        sw.Write(',');

                    }
                }
                sw.Write("\r\n");

                // レコード出力
                foreach (DataRow dr in dt.Rows)
                {
                    // Each cell goes through ToString, so DBNull becomes an empty field, and the
                    // same quoting rule as the header applies.
                    for (int i = 0; i < iColCount; i++)
                    {
                        // 文字列取得
                        string szWord = dr[i].ToString();

                        // 書出可能な状態にする
                        if ((-1 < szWord.IndexOf('"')) || (-1 < szWord.IndexOf(',')) || (-1 < szWord.IndexOf('\r')) || (-1 < szWord.IndexOf('\n')) || szWord.StartsWith(" ") || szWord.StartsWith("\t") || szWord.EndsWith(" ") || szWord.EndsWith("\t"))
                        {
                            if (-1 < szWord.IndexOf('"'))
                            {
                                szWord = szWord.Replace("\"", "\"\"");
                            }
                            szWord = "\"" + szWord + "\"";
                        }

                        // 出力
                        sw.Write(szWord);
                        if (iLastIdx > i)
                        {
                            // CSV 区切り
                            sw.Write(',');

                        }
                    }
                    sw.Write("\r\n");
                }

                // 出力終了
                sw.Close();

                // 処理完了
                bRes = true;
            }
            catch (Exception e)
            {
                Console.Out.WriteLine("CSVファイル保存時にエラーが発生しました。: " + e.Message);
                //強制終了はしない。異常終了して結構です。
            }

            return bRes;
        }

        /// <summary>
        /// Builds a Shift_JIS subject and body and sends synchronously. No sender, host or port is
        /// set here, so the default SmtpClient takes them from the application's mail
        /// configuration. Any exception, including an invalid szTo in To.Add, returns false.
        /// </summary>
        static public bool Send_SMTP_Mail(string szTo, string szSubject, string szBody)
        {
            bool bRes = false;

            try
            {
                Encoding enc = Encoding.GetEncoding("Shift_JIS");

                MailMessage objMail = new MailMessage();
                objMail.SubjectEncoding = enc;
                objMail.BodyEncoding = enc;
                objMail.To.Add(szTo);
                objMail.Subject = szSubject;
                objMail.Body = szBody;

                SmtpClient objSMTP = new SmtpClient();

                try
                {
                    objSMTP.Send(objMail);
                }
                finally
                {
                    // Both objects are disposed whether or not Send throws; the exception then
                    // still reaches the outer catch.
                    objMail.Dispose();
                    objSMTP.Dispose();
                }

                bRes = true;
            }
            catch (Exception e)
            {
                bRes = false;
            }
            return bRes;
        }

        /// <summary>
        /// Starts an asynchronous send and returns true once it has begun, not when delivery
        /// finishes; the text is carried in ISO-2022-JP, which is a 7-bit encoding.
        /// </summary>
        static public bool Send_SMTP_Mail_Async(string szTo, string szSubject, string szBody)
        {
            bool bRes = false;

            try
            {
                Encoding enc = Encoding.GetEncoding("csISO2022JP");
                MailMessage mailTo = new MailMessage();
                mailTo.To.Add(szTo);

                // The subject is encoded by hand as a MIME encoded word, =?charset?B?base64?=,
                // using the encoding's HeaderName as the charset.
                string strbase64Subject = Convert.ToBase64String(enc.GetBytes(szSubject), Base64FormattingOptions.None);
                mailTo.Subject = String.Format("=?{0}?B?{1}?=", enc.HeaderName, strbase64Subject);

                //AlternateView(ISO-2022-JP/7Bit対応)
                AlternateView avText = AlternateView.CreateAlternateViewFromString(szBody, enc, "text/plain");
                avText.TransferEncoding = TransferEncoding.SevenBit;
                mailTo.AlternateViews.Add(avText);

                // The client is created once and kept in m_SmtpClient so the completion handler is
                // attached only once and SendMailCancel can reach the send in progress.
                if (m_SmtpClient == null)
                {
                    m_SmtpClient = new SmtpClient();
                    m_SmtpClient.SendCompleted += new SendCompletedEventHandler(SendCompleted_CallBack);
                }
                // The message is passed as the user state so SendCompleted_CallBack can dispose
                // it. SmtpClient allows one pending asynchronous send, so a second call before the
                // first completes throws InvalidOperationException, which returns false.
                m_SmtpClient.SendAsync(mailTo, mailTo);

                bRes = true;
            }
            catch (Exception objExp)
            {
                bRes = false;
            }
            return bRes;
        }

        static public void SendMailCancel()
        {
            // Does nothing before the first async send; otherwise the pending send is cancelled
            // and the completion callback still runs, disposing the message.
            if (m_SmtpClient != null)
                m_SmtpClient.SendAsyncCancel();
        }
        static private void SendCompleted_CallBack(object sender, AsyncCompletedEventArgs e)
        {
            // The callback runs after success, failure or cancellation alike and disposes the
            // message carried as user state.
            MailMessage mailInfo = (MailMessage)(e.UserState);
            mailInfo.Dispose();
        }

    }

}

/*
 * Console demo that runs a text argument through several Util helpers and prints each result,
 * returning 1 with a usage line when no argument is given and 0 otherwise.
 */
using System;
using calvovia.common.utility;

namespace UtilExample
{
    /// <summary>
    /// Util の使用例。引数: テキスト [メールアドレス]
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (1 > args.Length)
            {
                Console.WriteLine("usage: mono UtilExample.exe TEXT [MAIL-ADDRESS]");
                return 1;
            }
            string szText = args[0];
            Console.WriteLine("LenB: " + Util.LenB(szText));
            Console.WriteLine("getStrPull(6 bytes): " + Util.getStrPull(szText, 1, 6));
            Console.WriteLine("InputCheck ZENKANA: " + Util.InputCheck(szText, Util.InputChkType.ZENKANA));
            Console.WriteLine("Getmd5: " + Util.Getmd5(szText));

            // メール送信（App.config の mailSettings のサーバーへ）
            if (1 < args.Length)
            {
                // Only a second argument triggers a send, used as the recipient, with a fixed
                // subject and the text as the body; the printed value is the call's result.
                Console.WriteLine("Send_SMTP_Mail: " + Util.Send_SMTP_Mail(args[1], "UtilExample", szText));
            }
            return 0;
        }
    }
}

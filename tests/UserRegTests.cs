using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the built tool as Program.Main starts it, with HOME in a new folder, so that Mono keeps
    /// its HKCU in that folder's .mono/registry. Needs DISPLAY (Xvfb) and xdotool to press OK.
    /// </summary>
    public class UserRegTests
    {
        private static string ValuesFile(string szHome)
        {
            return Path.Combine(szHome, ".mono/registry/CurrentUser/software/calvovia/signset/values.xml");
        }

        private static void WriteState(string szHome, string szType, string szValue)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ValuesFile(szHome)));
            new XDocument(new XElement("values", new XElement("value", new XAttribute("name", "State"), new XAttribute("type", szType), szValue))).Save(ValuesFile(szHome));
        }

        private static string ReadState(string szHome)
        {
            XElement value = XDocument.Load(ValuesFile(szHome)).Root.Elements("value").Single(v => (string)v.Attribute("name") == "State");
            return (string)value.Attribute("type") + ":" + value.Value;
        }

        private static void RunTool(string szHome)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + typeof(UserRegWin10Anniver.Form1).Assembly.Location + "\"");
            info.UseShellExecute = false;
            info.EnvironmentVariables["HOME"] = szHome;
            using (Process tool = Process.Start(info))
            {
                // The tool waits on its 完了 or error dialog; Return presses OK once it is up.
                for (int i = 0; i < 60 && !tool.WaitForExit(500); i++)
                {
                    Process.Start("xdotool", "key Return").WaitForExit();
                }
                bool bExited = tool.HasExited;
                if (!bExited)
                {
                    tool.Kill();
                }
                Assert.True(bExited, "the tool did not close");
            }
        }

        private static string NewHome()
        {
            string szHome = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(szHome);
            return szHome;
        }

        [Fact]
        public void LoadOrsRegistIntoState()
        {
            // No State: Owner|Serial|Install is the default, and Regist is added. A second run keeps it.
            string szHome = NewHome();
            RunTool(szHome);
            Assert.Equal("int:15", ReadState(szHome));
            RunTool(szHome);
            Assert.Equal("int:15", ReadState(szHome));

            // Bits already set are kept.
            szHome = NewHome();
            WriteState(szHome, "int", "1");
            RunTool(szHome);
            Assert.Equal("int:9", ReadState(szHome));

            // A string cannot be cast to the flags: the error dialog shows and State is left alone.
            szHome = NewHome();
            WriteState(szHome, "string", "abc");
            RunTool(szHome);
            Assert.Equal("string:abc", ReadState(szHome));
        }
    }
}

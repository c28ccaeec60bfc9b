/*
 * Checks DebugModel, which stays silent until SetDebug(true), then stamps each line like Debugger
 * and wraps the text in a color tag (white unless set) and a bracketed module name ("model" unless
 * set). SaveLog writes the logged lines to a file and creates any missing folders. The file is
 * UTF-8 without a byte order mark, and a later save holds only the lines logged since the earlier
 * one.
 */
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.GameFramework;
using Xunit;
using static GameFramework.Tests.DebuggerTests;

namespace GameFramework.Tests {
    public class DebugModelTests {
        /// <summary>
        /// A random folder per test instance keeps runs from colliding on disk.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public DebugModelTests() {
            // Frame 7 is expected to print unchanged as "-7".
            Time.frameCount = 7;
        }

        [Fact]
        public void LogWrapsModuleAndColorThenStamps() {
            var model = new DebugModel();
            string silent = Capture(() => model.Log("before"));
            model.SetDebug(true);
            string defaults = Capture(() => model.Log((object)1));
            model.SetModel("net");
            model.SetColor("cyan");
            string output = Capture(() => model.Log("{0}-{1}-{2}-{3}", 1, 2, 3, 4));
            Assert.Equal("", silent);
            Assert.Matches("^" + TIME + "-7: <color=white>\\[model\\]1</color>\n$", defaults);
            Assert.Matches("^" + TIME + "-7: <color=cyan>\\[net\\]1-2-3-4</color>\n$", output);
        }

        [Fact]
        public void SaveLogWritesNewLinesOnlyToACreatedFolder() {
            string file = Path.Combine(folder, "logs", "net.txt");
            var model = new DebugModel();
            model.SetDebug(true);
            model.Log("第一");
            string output = Capture(() => model.SaveLog(file));
            byte[] first = File.ReadAllBytes(file);
            model.Log("second");
            model.SaveLog(file);
            string second = File.ReadAllText(file);
            // The folder is removed before the asserts, so a failing assert does not leave it
            // behind.
            Directory.Delete(folder, true);

            Assert.Equal("[SUCCESS] 导出" + file + "\n", output);
            // A first byte of 0xEF would mean a UTF-8 byte order mark was written.
            Assert.NotEqual(0xEF, first[0]);
            // The decoder throws on invalid bytes, so a wrongly encoded "第一" fails here rather
            // than passing as garbled text.
            Assert.Matches("^" + TIME + "-7: <color=white>\\[model\\]第一</color>\r?\n$", new UTF8Encoding(false, true).GetString(first));
            // The second save holds only "second", so lines already saved are not written again.
            Assert.Matches("^" + TIME + "-7: <color=white>\\[model\\]second</color>\r?\n$", second);
        }

        [Fact]
        public void SwitchedOffModelSavesNothingUnderABareName() {
            string file = Path.GetRandomFileName();
            var model = new DebugModel();
            model.Log("hidden {0}", 1);
            Capture(() => model.SaveLog(file));
            // A bare file name resolves against the current directory.
            string saved = File.ReadAllText(Path.Combine(Directory.GetCurrentDirectory(), file));
            File.Delete(file);
            Assert.Equal("", saved);
        }
    }
}

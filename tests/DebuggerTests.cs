using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.GameFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameFramework.Tests {
    public class DebuggerTests {
        // H:M:S.ms with no zero padding
        internal const string TIME = @"\d{1,2}:\d{1,2}:\d{1,2}\.\d{1,3}";

        /// <summary>
        /// Runs the action with Console redirected and returns what the stand-in wrote.
        /// </summary>
        internal static string Capture(Action action) {
            TextWriter original = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try {
                action();
            }
            finally {
                // Restoring in finally keeps a throwing action from leaving later tests writing
                // into this StringWriter.
                Console.SetOut(original);
            }
            // Console.WriteLine ends lines with Environment.NewLine, which is "\r\n" on Windows,
            // so normalizing lets every pattern end in "\n".
            return writer.ToString().Replace("\r\n", "\n");
        }

        internal static void OnWorker(Action action) {
            var worker = new Thread(() => action());
            worker.Start();
            // Join waits for the worker, so everything it writes lands inside the surrounding
            // Capture before Console.Out is restored.
            worker.Join();
        }

        public DebuggerTests() {
            // xUnit builds a new instance for each test, so every test starts at frame 1234. The
            // expected output shows this frame as "-235", not "-1234".
            Time.frameCount = 1234;
        }

        [Fact]
        public void LogStampsTextWithTimeAndWrappedFrame() {
            string output = Capture(() => {
                Debugger.Log("hp {0} of {1}", 3, 10);
                Debugger.Log((object)42);
            });
            Assert.Matches("^" + TIME + "-235: hp 3 of 10\n" + TIME + "-235: 42\n$", output);
        }

        [Fact]
        public void LogWarningGoesThroughDebugLogWarning() {
            string output = Capture(() => Debugger.LogWarning("low {0}", "ammo"));
            Assert.Matches("^\\[Warning\\] " + TIME + "-235: low ammo\n$", output);
        }

        [Fact]
        public void LogErrorAndLogExceptionGoThroughDebugLogError() {
            var e = new InvalidOperationException("locked");
            string output = Capture(() => {
                Debugger.LogError("bad {0}", 1);
                Debugger.LogException(e);
                Debugger.LogException("load: ", e);
            });
            Assert.Matches("^\\[Error\\] " + TIME + "-235: bad 1\n" +
                "\\[Error\\] " + TIME + "-235: locked\n" +
                "\\[Error\\] " + TIME + "-235: load: locked\n$", output);
        }

        [Fact]
        public void LogAsyncFromAWorkerThreadLeavesOutTheFrame() {
            string output = Capture(() => OnWorker(() => {
                Debugger.LogAsync("one");
                Debugger.LogAsync("two {0}", 2);
                Debugger.LogErrorAsync("three");
            }));
            // These lines come from a worker thread, so no "-235" follows the time, but
            // LogErrorAsync still gets the "[Error] " prefix.
            Assert.Matches("^" + TIME + ": one\n" + TIME + ": two 2\n\\[Error\\] " + TIME + ": three\n$", output);
        }

        [Fact]
        public void AssertReportsOnlyAFalseCondition() {
            string output = Capture(() => {
                Debugger.Assert(true, "fine", true);
                Debugger.Assert(false, "no target");
                Debugger.Assert(false, "no path", true);
            });
            // Only the call passing true as the third argument adds a "[Break]" line, and its text
            // is matched loosely.
            Assert.Matches("^\\[Error\\] " + TIME + "-235: assert failed! no target\n" +
                "\\[Error\\] " + TIME + "-235: assert failed! no path\n\\[Break\\] [^\n]*\n$", output);
        }

        [Fact]
        public void SwitchedOffSilencesAllButErrorsAndFailedAsserts() {
            // Switching logging off here also affects every other test, which is why the finally
            // block turns it back on.
            Debugger.isDebugLog = false;
            string output;
            try {
                output = Capture(() => {
                    Debugger.Log("a");
                    Debugger.Log("a {0} {1} {2} {3}", 1, 2, 3, 4);
                    Debugger.LogWarning("b");
                    OnWorker(() => {
                        Debugger.LogAsync("c");
                        Debugger.LogErrorAsync("d");
                    });
                    Debugger.LogError("e");
                    Debugger.Assert(false, "f");
                });
            }
            finally {
                Debugger.isDebugLog = true;
            }
            // Only error-level output survives: LogErrorAsync "d" (no frame, because it came from
            // the worker), LogError "e" and the failed assert "f".
            Assert.Matches("^\\[Error\\] " + TIME + ": d\n\\[Error\\] " + TIME + "-235: e\n" +
                "\\[Error\\] " + TIME + "-235: assert failed! f\n$", output);
        }

        [Fact]
        public void ColorWrapsTheWholeLine() {
            Debugger.color = "red";
            string output;
            try {
                output = Capture(() => Debugger.LogWarning("hot"));
            }
            finally {
                // Other tests expect no color tag, so the empty string is restored.
                Debugger.color = string.Empty;
            }
            Assert.Matches("^\\[Warning\\] <color=red>" + TIME + "-235: hot</color>\n$", output);
        }

        [Fact]
        public void WorkerBuilderAndFlagDoNotReachTheGameThread() {
            System.Text.StringBuilder held = null;
            OnWorker(() => {
                // Releasing and then acquiring on the worker leaves the worker holding a builder.
                StringBuilderCache.Release(StringBuilderCache.Acquire());
                held = StringBuilderCache.Acquire();
                held.Append("worker text");
                // The flag is set only on the worker thread.
                Debugger.isDebugLogAsync = true;
            });
            string output;
            try {
                output = Capture(() => Debugger.Log("main"));
            }
            finally {
                Debugger.isDebugLogAsync = false;
            }
            // The main-thread line still carries its frame, so setting the flag on the worker did
            // not change how this thread stamps lines.
            Assert.Matches("^" + TIME + "-235: main\n$", output);
            // The main thread's Log did not reuse or clear the builder the worker still holds.
            Assert.Equal("worker text", held.ToString());
        }
    }
}

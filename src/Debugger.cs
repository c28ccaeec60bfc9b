/*
 * Static logger for the Unity console: every print formats its text with GetLogFormat, which
 * stamps the local time and, unless the current thread has raised isDebugLogAsync, the frame
 * number. It can also wrap the line in a color tag. isDebugLog silences the Log, LogWarning and
 * LogAsync overloads, while LogError, LogException, LogErrorAsync and Assert print regardless. The
 * Async variants raise the thread-static flag around one call and lower it again, so only that
 * line leaves out the frame number.
 */
using System;

namespace UnityEngine.GameFramework {
    /// <summary>
    /// 用于控制台打印信息
    /// </summary>
    public static class Debugger {
        public static bool isDebugLog = true;

        /// <summary>
        /// Thread-static, so setting it on one thread does not drop the frame number from lines
        /// formatted on other threads.
        /// </summary>
        [ThreadStatic]
        public static bool isDebugLogAsync = false;

        /// <summary>
        /// 颜色
        /// </summary>
        public static string color = string.Empty;

        /// <summary>
        /// 可以设置颜色的控制台打印
        /// </summary>
        private const string COLOR_INTERNAL = "fuchsia";

        /// <summary>
        /// The builder comes from the per-thread StringBuilderCache and goes back to it on return.
        /// Internal takes precedence over color: it opens a fuchsia tag with a [GameFramework]
        /// prefix. At 9:04:02.007 on frame 1015 with no color, the result is "9:4:2.7-16: msg",
        /// since the fields are not zero-padded.
        /// </summary>
        internal static string GetLogFormat(string str,bool Internal = false) {
            var sb = StringBuilderCache.Acquire();
            if (Internal) {
                sb.Append("<color=");
                sb.Append(COLOR_INTERNAL);
                sb.Append(">[GameFramework]");
            }
            else if (color != string.Empty) {
                sb.Append("<color=");
                sb.Append(color);
                sb.Append(">");
            }
            DateTime dt = DateTime.Now;
            sb.Append(dt.Hour);
            sb.Append(":");
            sb.Append(dt.Minute);
            sb.Append(":");
            sb.Append(dt.Second);
            sb.Append(".");
            sb.Append(dt.Millisecond);
            if (!isDebugLogAsync) {
                sb.Append("-");
                // The modulo keeps the number between 0 and 998; frame 999 prints 0.
                sb.Append(Time.frameCount % 999);
            }
            sb.Append(": ");
            sb.Append(str);
            // The closing tag matches whichever opening tag was added above; with neither, the
            // line carries no tag.
            if (color != string.Empty || Internal) {
                sb.Append("</color>");
            }
            return StringBuilderCache.GetStringAndRelease(sb);
        }

        public static void LogAsync(string str) {
            if (isDebugLog) {
                // The flag is per thread, so only this thread's line leaves out the frame number.
                isDebugLogAsync = true;
                Debug.Log(GetLogFormat(str));
                isDebugLogAsync = false;
            }
        }

        public static void LogAsync(string str, System.Object arg0) {
            if (isDebugLog) {
                isDebugLogAsync = true;
                // Log checks isDebugLog again and formats while the flag is still raised, so this
                // line also omits the frame number.
                Log(string.Format(str, arg0));
                isDebugLogAsync = false;
            }
        }
        //线程调用
        public static void LogErrorAsync(string str) {
            // Unlike LogAsync, this is not gated by isDebugLog, so errors from worker threads
            // print even when logging is switched off.
            isDebugLogAsync = true;
            Debug.LogError(GetLogFormat(str));
            isDebugLogAsync = false;
        }
        /// <summary>
        /// 输出一个提示消息OK
        /// </summary>
        public static void Log(string str) {
            if (isDebugLog) {
                Debug.Log(GetLogFormat(str));
            }
        }

        public static void Log(System.Object message) {
            if (isDebugLog) {
                // A null message throws here, as ToString is called on it; the same holds for the
                // object overloads of LogWarning and LogError.
                Log(message.ToString());
            }
        }

        public static void Log(string str, System.Object arg0) {
            if (isDebugLog) {
                Log(string.Format(str, arg0));
            }
        }

        public static void Log(string str, System.Object arg0, System.Object arg1) {
            if (isDebugLog) {
                Log(string.Format(str, arg0, arg1));
            }
        }
        public static void Log(string str, System.Object arg0, System.Object arg1, System.Object arg2) {
            if (isDebugLog) {
                Log(string.Format(str, arg0, arg1, arg2));
            }
        }
        public static void Log(string str, params System.Object[] param) {
            if (isDebugLog) {
                Log(string.Format(str, param));
            }
        }

        /// <summary>
        /// 输出一个警告消息
        /// </summary>
        public static void LogWarning(string str) {
            if (isDebugLog) {
                Debug.LogWarning(GetLogFormat(str));
            }
        }

        public static void LogWarning(System.Object message) {
            if (isDebugLog) {
                LogWarning(message.ToString());
            }
        }

        public static void LogWarning(string str, System.Object arg0) {
            if (isDebugLog) {
                LogWarning(string.Format(str, arg0));
            }
        }

        public static void LogWarning(string str, System.Object arg0, System.Object arg1) {
            if (isDebugLog) {
                LogWarning(string.Format(str, arg0, arg1));
            }
        }
        public static void LogWarning(string str, System.Object arg0, System.Object arg1, System.Object arg2) {
            if (isDebugLog) {
                LogWarning(string.Format(str, arg0, arg1, arg2));
            }
        }
        public static void LogWarning(string str, params System.Object[] param) {
            if (isDebugLog) {
                LogWarning(string.Format(str, param));
            }
        }

        /// <summary>
        /// 输出一个错误信息
        /// </summary>
        public static void LogError(string str) {
            // Errors skip the isDebugLog check, so they print even when normal logging is turned
            // off.
            Debug.LogError(GetLogFormat(str));
        }

        public static void LogError(System.Object message) {
            LogError(message.ToString());
        }

        public static void LogError(string str, System.Object arg0) {
            LogError(string.Format(str, arg0));
        }

        public static void LogError(string str, System.Object arg0, System.Object arg1) {
            LogError(string.Format(str, arg0, arg1));
        }
        public static void LogError(string str, System.Object arg0, System.Object arg1, System.Object arg2) {
            LogError(string.Format(str, arg0, arg1, arg2));
        }
        public static void LogError(string str, params System.Object[] param) {
            LogError(string.Format(str, param));
        }
        public static void LogException(Exception e) {
            Debug.LogError(GetLogFormat(e.Message));
        }
        public static void LogException(string str, Exception e) {
            // The text and the exception message are joined with no separator, so "load failed: "
            // plus "timeout" gives "load failed: timeout"; callers supply their own spacing.
            Debug.LogError(GetLogFormat(str + e.Message));
        }

        //判断条件不成制的时候 将会有错误输出 形同Debug.LogError()
        public static void Assert(bool condition, string assertString) {
            // Defaults to not pausing, so a failed assertion only prints an error.
            Assert(condition, assertString, false);
        }

        public static void Assert(bool condition, string assertString, bool pauseOnFail) {
            if (!condition) {
                LogError("assert failed! " + assertString);

                if (pauseOnFail)
                    Debug.Break();
            }
        }
    }
}

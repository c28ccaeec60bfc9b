/*
 * Per-module logger: each message passes the instance's debug switch and is wrapped in a color tag
 * with a [model] prefix. Debugger.GetLogFormat then timestamps it, and the result is appended to
 * an in-memory buffer and printed through Debug.Log. SaveLog writes the buffer to a file through
 * DebugUtil.WriteFile and then empties it, so each save holds only lines logged since the previous
 * one. The switch starts off, so nothing is printed or buffered until SetDebug(true) is called.
 */
using System.Text;

namespace UnityEngine.GameFramework {
    /// <summary>
    /// 调试Log  
    /// </summary>
    public class DebugModel {
        /// <summary>
        /// 是否开启log
        /// </summary>
        private bool debug;

        /// <summary>
        /// 修改debug
        /// </summary>
        public void SetDebug(bool value) {
            this.debug = value;
        }

        /// <summary>
        /// 控制台输出的颜色
        /// </summary>
        private string color = "white";

        /// <summary>
        /// 修改颜色值，改为string屏蔽掉Unity的报错
        /// </summary>
        public void SetColor(string color1) {
            this.color = color1;
        }

        /// <summary>
        /// 模块名称  
        /// </summary>
        private string model = "model";

        /// <summary>
        /// 模块类型
        /// </summary>
        public void SetModel(string model1) {
            this.model = model1;
        }

        /// <summary>
        /// Log缓存，用于写入文件
        /// </summary>
        private StringBuilder _cache = new StringBuilder();

        /// <summary>
        /// 写入到Txt
        /// </summary>
        /// <param name="file">保存的路径</param>
        public void SaveLog(string file) {
            DebugUtil.WriteFile(file, this._cache);
            // The buffer is cleared only after the write returns; if WriteFile throws, the lines
            // stay for a later save.
            this._cache.Length = 0;//清空
        }

        private string Wrap(string msg) {
            // With color "red", model "Net" and msg "hi" this gives "<color=red>[Net]hi</color>";
            // GetLogFormat later puts the timestamp outside this tag.
            return "<color=" + this.color + ">" + "[" + this.model + "]" + msg + "</color>";
        }

        public void Log(System.Object message) {
            if (this.debug) {
                // A null message throws here when debug is on, since ToString is called on it.
                this.Log(message.ToString());
            }
        }
        public void Log(string str) {
            if (this.debug) {
                str = Wrap(str);
                str = Debugger.GetLogFormat(str);
                _cache.AppendLine(str);//写入缓存
                Debug.Log(str);
            }
        }

        public void Log(string str, object arg0) {
            if (this.debug) {
                this.Log(string.Format(str, arg0));
            }
        }

        public void Log(string str, params System.Object[] param) {
            if (this.debug) {
                this.Log(string.Format(str, param));
            }
        }

        public void Log(string str, object arg0, object arg1) {
            if (this.debug) {
                this.Log(string.Format(str, arg0, arg1));
            }
        }

        public void Log(string str, object arg0, object arg1, object arg2) {
            if (this.debug) {
                this.Log(string.Format(str, arg0, arg1, arg2));
            }
        }
    }
}

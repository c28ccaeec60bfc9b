/*
 * Writes a buffered log to a text file, creating the file's directory first when the path names
 * one, and reports the export on the Unity console.
 */
using System.IO;
using System.Text;

namespace UnityEngine.GameFramework {
    internal class DebugUtil {

        /// <summary>
        /// 写入到Txt
        /// </summary>
        /// <param name="fileFullName">保存的路径</param>
        /// <param name="builder">缓存stringbuilder</param>
        internal static void WriteFile(string fileFullName, StringBuilder builder) {
            string path = Path.GetDirectoryName(fileFullName);

            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
            // FileMode.Create overwrites an existing file; the encoding writes no byte-order mark
            // and throws on invalid characters instead of replacing them.
            using (FileStream fileStream = new FileStream(fileFullName, FileMode.Create)) {
                using (StreamWriter write = new StreamWriter(fileStream, new UTF8Encoding(false, true))) {
                    write.Write(builder.ToString());
                    write.Flush();
                    write.Close();
                }
                fileStream.Close();
            }
            Debug.Log("[SUCCESS] 导出" + fileFullName);
        }
    }
}

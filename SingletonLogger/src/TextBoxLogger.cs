/*
 * Writes coloured lines into a RichTextBox and can also append them to a log file whose path
 * InitPath sets. Both AppendText extension overloads check InvokeRequired and, when called off the
 * UI thread, re-queue themselves with BeginInvoke. On the UI thread they move the caret to the
 * end, set colour and font, and append the line, optionally timestamped. The file-writing overload
 * needs InitPath to have succeeded first, or it skips the file. GetLogColor maps a log level to
 * the colour a caller can pass in.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA.SharedClasses.Style;

namespace SingletonLogger.Logger
{
    public static class TextBoxLogger
    {
        /// <summary>
        /// Stays null until InitPath succeeds; a null or empty value makes the file-writing
        /// overload skip the file.
        /// </summary>
        private static string logFileName;
        public static void InitPath(string appName = null)
        {
            try
            {
                General.CreateLogFolder(appName);
                // The file is named after the executable, so app.exe logs to app.log inside the
                // application's log folder.
                logFileName = Path.Combine(General.GetLogFolder(appName), Path.GetFileNameWithoutExtension(Application.ExecutablePath)) + ".log";
            }
            catch (Exception e)
            {
                // On failure logFileName keeps its earlier value, which is null if InitPath never
                // succeeded.
                MessageBox.Show("The process failed: " + e.ToString());
            }
        }
        public static void AppendText(this RichTextBox box, string text, Color color, bool bold = false, bool displayDateTime = true)
        {
            if (!box.InvokeRequired) {
                try
                {
                    // A zero-length selection at the end makes the colour and font set next apply
                    // only to the text appended after them.
                    box.SelectionStart = box.TextLength;
                    box.SelectionLength = 0;

                    box.SelectionColor = color;
                    // The new font is derived from the box's own font, so only the bold or regular
                    // style changes.
                    box.SelectionFont = new Font(box.Font, bold ? FontStyle.Bold : FontStyle.Regular);

                    if (displayDateTime)
                    {
                        box.AppendText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + text + "\n");
                    }
                    else
                    {
                        box.AppendText(text + "\n");
                    }

                    box.ScrollToCaret();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // BeginInvoke returns without waiting, so a line written from a worker thread
                // appears later, in queue order.
                box.BeginInvoke(new MethodInvoker(() => AppendText(box, text, color, bold, displayDateTime)));
            }
        }
        public static void AppendText(this RichTextBox box, bool write_in_file, string text, Color color, bool bold = false, bool displayDateTime = true)
        {
            if (!box.InvokeRequired) {
                try
                {
                    if (write_in_file)
                    {
                        // text is passed as an argument rather than as the format string, so braces
                        // in it are written as they are.
                        string message = TextBoxLogger.BuildMessage("{0}", text);
                        if (TextBoxLogger.logFileName != null && TextBoxLogger.logFileName != string.Empty)
                        {
                            // File.AppendText creates the file if it is missing, and the using
                            // block closes it after every single line.
                            using (StreamWriter w = File.AppendText(logFileName))
                            {
                                w.WriteLine(message);
                            }
                        }
                    }

                    box.SelectionStart = box.TextLength;
                    box.SelectionLength = 0;

                    box.SelectionColor = color;
                    box.SelectionFont = new Font(box.Font, bold ? FontStyle.Bold : FontStyle.Regular);

                    if (displayDateTime)
                    {
                        box.AppendText(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + text + "\n");
                    }
                    else
                    {
                        box.AppendText(text + "\n");
                    }

                    box.ScrollToCaret();
                }
                catch (Exception)
                {
                }
            }
            else
            {
                box.BeginInvoke(new MethodInvoker(() => AppendText(box, write_in_file, text, color, bold, displayDateTime)));
            }
        }
        public static string BuildMessage(string message, params object[] args)
        {
            DateTime eventMachineLocalDateTime = System.DateTime.Now;
            // In a custom format, '/' becomes the culture's date separator, so any dashes are
            // turned back into slashes; hours use the 24-hour clock.
            var date = $"{eventMachineLocalDateTime:MM/dd/yyyy} {eventMachineLocalDateTime.Hour.ToString("00")}:{eventMachineLocalDateTime.Minute.ToString("00")}:{eventMachineLocalDateTime.Second.ToString("00")}> ".Replace('-', '/');

            // The message is a composite format string, so literal braces in it must be doubled.
            return date + string.Format(message, args);
        }
        public static Color GetLogColor(LogLevel logLevel)
        {
            if (logLevel == LogLevel.Error)       return Colors.ALT_RED;
            if (logLevel == LogLevel.Warning)        return Colors.ORANGE;
            if (logLevel == LogLevel.Info)        return Colors.BLUE_MEDIUM;
            if (logLevel == LogLevel.OTHER)       return Color.Black;
            if (logLevel == LogLevel.Success)     return Color.Green;
            if (logLevel == LogLevel.DATAFILE)    return Color.RoyalBlue;
            // Any level not matched above falls back to black.
            return Color.Black;
        }
    }
}

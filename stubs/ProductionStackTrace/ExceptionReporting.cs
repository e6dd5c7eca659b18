// Stand-in for ProductionStackTrace.ExceptionReporting: formats one exception, its message and its
// stack; the caller walks the inner exceptions itself. A frame without source lines (a release build
// with no symbols) is written with its IL offset, so the frame can still be found in the method.
using System;
using System.Diagnostics;
using System.Text;

namespace ProductionStackTrace
{
    public static class ExceptionReporting
    {
        public static string GetExceptionReport(Exception ex)
        {
            var report = new StringBuilder();
            report.Append(ex.GetType().FullName).Append(": ").AppendLine(ex.Message);
            foreach (var frame in new StackTrace(ex, true).GetFrames() ?? new StackFrame[0])
            {
                var method = frame.GetMethod();
                report.Append("   at ").Append(method?.DeclaringType?.FullName).Append('.').Append(method?.Name);
                if (frame.GetFileName() != null)
                {
                    report.Append(" in ").Append(frame.GetFileName()).Append(":line ").Append(frame.GetFileLineNumber());
                }
                else
                {
                    report.Append(" +0x").Append(frame.GetILOffset().ToString("x"));
                }

                report.AppendLine();
            }

            return report.ToString();
        }
    }
}

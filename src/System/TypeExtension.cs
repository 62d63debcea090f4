/*
 * Adds extension methods in the System, System.Threading and System.IO namespaces. They cover
 * short-date formatting, culture-specific upper-casing, Type queries through TypeInfo, thread
 * culture access, and Close on wait handles, readers and writers. Where an instance member with
 * the same signature exists, the compiler chooses it over these.
 */
using System.Globalization;
using System.Reflection;

namespace System
{
    public static class DateTimeExtension
    {
        public static string ToShortDateString(this DateTime dateTime)
        {
            // The "d" standard format uses the current culture's short date pattern, so the output
            // varies with the thread culture.
            return dateTime.ToString("d");
        }
    }

    public static class StringExtension
    {
        /// <summary>
        /// Upper-cases with the given culture.
        /// </summary>
        public static string ToUpper(this string str, CultureInfo culture)
        {
            // Upper-casing follows the given culture's TextInfo rules, not the current thread
            // culture.
            return culture.TextInfo.ToUpper(str);
        }
    }
    
    public static class TypeExtension
    {
        public static bool IsEnum(this Type type)
        {
            return type.GetTypeInfo().IsEnum;
        }

        public static bool IsPrimitive(this Type type)
        {
            return type.GetTypeInfo().IsPrimitive;
        }

        public static Assembly GetAssembly(this Type type)
        {
            return type.GetTypeInfo().Assembly;
        }
    }
}

namespace System.Threading
{
    public static class EventWaitHandleExtension
    {
        public static void Close(this EventWaitHandle handle)
        {
            // An extension method can be called on a null reference, so this check turns Close on
            // null into a no-op.
            if (handle != null)
            {
                handle.Dispose();
            }
        }
    }

    public static class ThreadExtension
    {
        /// <summary>
        /// Sets the thread's current culture.
        /// </summary>
        public static void SetCurrentCulture(this Thread thread, CultureInfo info)
        {
            thread.CurrentCulture = info;
        }

        /// <summary>
        /// Returns the thread's current culture.
        /// </summary>
        public static CultureInfo GetCurrentCulture(this Thread thread)
        {
            return thread.CurrentCulture;
        }
    }
}

namespace System.IO
{
    public static class StreamReaderExtension
    {
        public static void Close(this StreamReader sr)
        {
            // A null reader is ignored; otherwise closing means disposing.
            if (sr != null)
            {
                sr.Dispose();
            }
        }
    }
    /// <summary>
    /// For a StreamWriter-typed variable the compiler picks this overload over the TextWriter one
    /// below, because its receiver is more specific. Both overloads dispose.
    /// </summary>
    public static class StreamWriterExtension
    {
        public static void Close(this StreamWriter sw)
        {
            if (sw != null)
            {
                sw.Dispose();
            }
        }
    }

    public static class TextWriterExtension
    {
        public static void Close(this TextWriter sw)
        {
            // Null is ignored, so Close can follow a failed or skipped writer creation without a
            // separate check.
            if (sw != null)
            {
                sw.Dispose();
            }
        }
    }
}

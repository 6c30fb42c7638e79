/*
 * Gathers small shims: Split on a separator string, an enumerable Reverse for arrays, an awaitable
 * process exit, and static members added to string, Enum and Size through extension blocks.
 */
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Masters
{
    /// <summary>
    /// Calls the masters make that .NET has and .NET Framework 4.8 lacks.
    /// </summary>
    internal static class NetFrameworkExtensions
    {
        /// <summary>
        /// StringSplitOptions.None keeps empty entries, so "a  b" split on " " gives three parts.
        /// </summary>
        public static string[] Split(this string text, string separator) => text.Split(new[] { separator }, StringSplitOptions.None);

        /// <summary>
        /// Enumerable.Reverse, so that an array is not taken as a span reversed in place.
        /// </summary>
        public static IEnumerable<T> Reverse<T>(this T[] array) => Enumerable.Reverse(array);

        public static Task WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
        {
            var exited = new TaskCompletionSource<bool>();
            process.EnableRaisingEvents = true;
            process.Exited += (s, e) => exited.TrySetResult(true);
            cancellationToken.Register(() => exited.TrySetCanceled());
            // Checked after subscribing, so an exit that happened before the handler was attached
            // still completes the task; TrySetResult makes a second completion harmless.
            if (process.HasExited)
            {
                exited.TrySetResult(true);
            }
            return exited.Task;
        }

        extension(string)
        {
            // Lets string.Join take a char separator by turning it into a one-character string.
            public static string Join(char separator, params string[] values) => string.Join(separator.ToString(), values);

            public static string Join<T>(char separator, IEnumerable<T> values) => string.Join(separator.ToString(), values);
        }

        extension(Enum)
        {
            public static T Parse<T>(string value) where T : struct => (T)Enum.Parse(typeof(T), value);
        }

        extension(Size)
        {
            // Integer division truncates each side, so 101 by 51 divided by 2 gives 50 by 25.
            public static Size operator /(Size size, int divisor) => new Size(size.Width / divisor, size.Height / divisor);
        }
    }
}

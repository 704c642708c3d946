/*
 * Reflection helpers that let tests read and write forms' private fields, call their private
 * handlers, and wait for their worker threads by pumping the message loop.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace AppTests
{
    // Reaches the forms' private handlers and fields, and pumps the test thread while their
    // worker threads Invoke back into it.
    internal static class FormAccess
    {
        /// <summary>
        /// Instance members of any visibility; static members are not found with these flags.
        /// </summary>
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static object Get(object o, string name)
        {
            // GetField returns null for an unknown name, so a misspelt field name fails here with
            // a NullReferenceException.
            return o.GetType().GetField(name, ANY).GetValue(o);
        }

        public static T Get<T>(object o, string name)
        {
            return (T)Get(o, name);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, ANY).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // GetMethod by name alone throws AmbiguousMatchException if the handler is overloaded.
            return o.GetType().GetMethod(name, ANY).Invoke(o, args);
        }

        public static void Click(object form, string handler)
        {
            Call(form, handler, form, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        public static void PumpUntil(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Sleeps 10 ms between DoEvents passes. On timeout the final Assert fails the test
            // instead of hanging it.
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }
    }
}

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using WSBuilder;

namespace WSBuilder.Tests
{
    /// <summary>
    /// Runs the program's forms on one message loop for all tests, and reaches their private
    /// members the way the designer wires them.
    /// </summary>
    static class Ui
    {
        static Form host;

        static Form Host()
        {
            lock (typeof(Ui))
            {
                if (host == null)
                    Start();
            }
            return host;
        }

        static void Start()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            // WD-003 gets a mark in its top left corner, so that a turned card can be told from an
            // upright one.
            using (Bitmap picture = new Bitmap(130, 182))
            using (Graphics paint = Graphics.FromImage(picture))
            {
                paint.Clear(Color.White);
                paint.FillRectangle(Brushes.Black, 0, 0, 30, 30);
                picture.Save("Resources/WD-003.png", System.Drawing.Imaging.ImageFormat.Png);
            }
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                Application.ThreadException += (s, e) => Console.WriteLine("Exception on the UI thread: " + e.Exception);
                Form form = new Form { ShowInTaskbar = false };
                IntPtr handle = form.Handle;
                host = form;
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
        }

        public static T Run<T>(Func<T> work)
        {
            return (T)Host().Invoke(work);
        }

        public static void Run(Action work)
        {
            Host().Invoke(work);
        }

        /// <summary>
        /// Queues work that may open a modal dialog, and returns at once.
        /// </summary>
        public static void Post(Action work)
        {
            Host().BeginInvoke(work);
        }

        /// <summary>
        /// Waits until the condition, checked on the UI thread, holds.
        /// </summary>
        public static void WaitFor(Func<bool> condition, string what, int seconds = 10)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Run(condition))
            {
                if (DateTime.Now > end)
                    throw new TimeoutException("Waited in vain for " + what);
                Thread.Sleep(50);
            }
        }

        public static T Get<T>(object owner, string name)
        {
            FieldInfo field = owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (field != null)
                return (T)field.GetValue(owner);
            return (T)owner.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            MethodInfo method = owner.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length);
            return method.Invoke(owner, args);
        }

        /// <summary>
        /// Waits for a message box, closes it and returns the text it showed.
        /// </summary>
        public static string CloseMessage(int seconds = 10)
        {
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible)) != null, "a message box", seconds);
            string text = Run(() => Get<string>(box, "msgbox_text"));
            // A box that a background thread opened is closed on that thread, and again until it
            // is gone.
            WaitFor(() =>
            {
                if (!Application.OpenForms.Cast<Form>().Contains(box))
                    return true;
                box.BeginInvoke(new Action(box.Close));
                return false;
            }, "the message box to close");
            return text;
        }
    }
}

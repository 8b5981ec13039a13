using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Zallavo.Tests
{
    /// <summary>Drives forms the way a user does: reads private controls, clicks, and closes message boxes.</summary>
    static class TestUi
    {
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Runs an action; every message box it opens is closed, and their texts are returned.</summary>
        public static List<string> Answering(Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    if (f.GetType().FullName.IndexOf("MessageBox", StringComparison.Ordinal) < 0) continue;
                    foreach (FieldInfo fi in f.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
                        if (fi.FieldType == typeof(string) && fi.GetValue(f) != null) texts.Add((string)fi.GetValue(f));
                    texts.Add(f.Text);
                    f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms) yield return f;
        }

        /// <summary>Lets the form's pending events (Load, timers) run.</summary>
        public static void Pump()
        {
            for (int i = 0; i < 5; i++) Application.DoEvents();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

// Windows Forms under Mono: one window thread at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Answers every modal dialog (message boxes, vd0Dump, ...) that opens while it runs with its
    /// OK button, as a user would, and records their texts.
    /// </summary>
    public sealed class Dialoge : IDisposable
    {
        public readonly List<string> Texte = new List<string>();
        public readonly List<Form> Formulare = new List<Form>();
        /// <summary>Fills a dialog's fields before it is confirmed.</summary>
        public Action<Form> Ausfuellen;
        readonly Timer timer = new Timer();

        public Dialoge()
        {
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in new List<Form>(EnumerateForms()))
                {
                    if (!f.Modal || !f.Visible)
                        continue;
                    FieldInfo fld = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    Texte.Add(fld != null ? (string)fld.GetValue(f) : f.Text);
                    Formulare.Add(f);
                    if (Ausfuellen != null)
                        Ausfuellen(f);
                    if (f.AcceptButton != null)
                        f.AcceptButton.PerformClick();
                    else
                        f.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
        }

        static IEnumerable<Form> EnumerateForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}

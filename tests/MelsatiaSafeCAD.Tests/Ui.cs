using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace MelsatiaSafeCAD.Tests
{
    /// <summary>
    /// Drives modal dialogs as a user would. A WinForms timer ticks inside the dialog's own message
    /// loop; each step waits until its form is shown and no message box is open above it, then
    /// runs from that loop. Message boxes and file dialogs are answered the same way, the boxes'
    /// texts kept. A failed
    /// step, or a dialog that waits for no step for ten seconds, closes the dialogs, and Dispose
    /// then fails the test.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> _steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly Timer _timer = new Timer { Interval = 20 };
        private bool _pending;
        private DateTime _lastStep = DateTime.Now;
        private bool _timedOut;
        private Exception _failure;
        public readonly List<string> Messages = new List<string>();

        public Ui()
        {
            _timer.Tick += Tick;
            _timer.Start();
        }

        public Ui On<T>(Action<T> act) where T : Form
        {
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form is T, form => act((T)form)));
            return this;
        }

        /// <summary>
        /// Answers the next message box with result.
        /// </summary>
        public Ui Answer(DialogResult result)
        {
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form.GetType().Name == "MessageBoxForm", form =>
            {
                Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                form.DialogResult = result;
            }));
            return this;
        }

        /// <summary>
        /// Answers the next file dialog (Open or Save) with the path, as if typed and confirmed.
        /// </summary>
        public Ui File(string path)
        {
            _steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(form => form.GetType().Name == "DialogForm", form =>
            {
                form.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                form.Controls.OfType<Button>().Single(button => button.Text == "Open" || button.Text == "Save").PerformClick();
            }));
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            var shown = Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToList();
            if (shown.Count > 0 && DateTime.Now - _lastStep > TimeSpan.FromSeconds(10))
            {
                _timedOut = true;
                shown.ForEach(form => form.DialogResult = DialogResult.Abort);
                return;
            }
            // An open message box blocks the forms below it; otherwise a modeless window counts as
            // much as the dialog that opened it.
            var top = shown.LastOrDefault(form => form.GetType().Name == "MessageBoxForm" || form.GetType().Name == "DialogForm") ?? (_steps.Count > 0 ? shown.LastOrDefault(_steps.Peek().Key) : null);
            if (_pending || _steps.Count == 0 || top == null || !_steps.Peek().Key(top))
                return;
            var step = _steps.Dequeue();
            _pending = true;
            top.BeginInvoke(new Action(() =>
            {
                _pending = false;
                _lastStep = DateTime.Now;
                try
                {
                    step.Value(top);
                }
                catch (Exception ex)
                {
                    // A failed step ends the dialogs; Dispose reports it.
                    _failure = _failure ?? ex;
                    _steps.Clear();
                    Application.OpenForms.Cast<Form>().Where(form => form.Visible).ToList().ForEach(form => form.DialogResult = DialogResult.Abort);
                }
            }));
        }

        public void Dispose()
        {
            _timer.Dispose();
            if (_failure != null)
                throw new InvalidOperationException("A dialog step failed: " + _failure.Message, _failure);
            Assert.False(_timedOut, "A dialog was left waiting.");
            Assert.Empty(_steps);
        }

        public static T Get<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string button)
        {
            Get<Button>(parent, button).PerformClick();
        }
    }
}

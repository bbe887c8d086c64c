using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Notepad.Tests
{
    // Answers, in order, the modal dialogs that a test opens, and keeps what each one said.
    // A dialog that no answer is left for, or that an answer left open, is closed with Cancel,
    // so a test never waits on one.
    public sealed class Dialogs : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly Timer timer = new Timer();
        private readonly Queue<Action<Form>> answers = new Queue<Action<Form>>();
        private readonly List<Form> answered = new List<Form>();
        public readonly List<string> Texts = new List<string>();

        public Dialogs()
        {
            timer.Interval = 20;
            timer.Tick += Tick;
            timer.Start();
        }

        // A message box, answered with the button that gives this result.
        public Dialogs Answer(DialogResult result)
        {
            answers.Enqueue(dialog => dialog.DialogResult = result);
            return this;
        }

        // A file dialog, answered by typing the path into its file name box and clicking Open or Save.
        public Dialogs Choose(FileDialog fileDialog, string path)
        {
            answers.Enqueue(dialog =>
            {
                ((Control)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(fileDialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(fileDialog)).PerformClick();
            });
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            // The newest dialog first, so that one opened over another is answered.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form dialog = Application.OpenForms[i];
                if (!dialog.Modal)
                    continue;
                if (answered.Contains(dialog))
                {
                    dialog.DialogResult = DialogResult.Cancel;
                    return;
                }
                answered.Add(dialog);
                // A file dialog's form comes back for the next call.
                dialog.VisibleChanged += delegate { answered.Remove(dialog); };
                FieldInfo message = dialog.GetType().GetField("msgbox_text", Private);
                Texts.Add(message != null ? (string)message.GetValue(dialog) : dialog.Text);
                if (answers.Count > 0)
                    answers.Dequeue()(dialog);
                else
                    dialog.DialogResult = DialogResult.Cancel;
                return;
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}

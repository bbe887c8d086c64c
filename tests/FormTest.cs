using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Notepad.Tests
{
    // Starts Form1 as Program does and reaches its controls, from the default settings.
    public abstract class FormTest : IDisposable
    {
        protected const string SettingsKey = @"Software\Notepad\Settings";
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        protected readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        protected readonly Dialogs dialogs = new Dialogs();
        protected Form1 form;

        // Each test starts as a new process does: no settings, no file.
        protected FormTest()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            typeof(NotepadServices).GetField("textFile", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Directory.CreateDirectory(folder);
            // Mono's file dialogs would start in the last folder, which an earlier test deleted.
            Dialog("openDialog").InitialDirectory = folder;
            Dialog("saveDialog").InitialDirectory = folder;
        }

        public void Dispose()
        {
            dialogs.Dispose();
            if (form != null)
                form.Dispose();
            Directory.Delete(folder, true);
        }

        protected void Start(params string[] args)
        {
            if (form != null)
                form.Dispose();
            form = new Form1(args);
        }

        protected T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, Private).GetValue(form);
        }

        protected TextBox Text
        {
            get { return Get<TextBox>("textBox1"); }
        }

        protected string WriteFile(string name, string text)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        protected static FileDialog Dialog(string name)
        {
            return (FileDialog)typeof(NotepadServices).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        protected void Click(string menuItem)
        {
            Get<MenuItem>(menuItem).PerformClick();
        }

        protected void DoubleClick(string control)
        {
            typeof(Control).GetMethod("OnDoubleClick", Private).Invoke(Get<Control>(control), new object[] { EventArgs.Empty });
        }

        // Raises the menu's Popup as opening it does.
        protected void Popup(string menuItem)
        {
            typeof(MenuItem).GetMethod("OnPopup", Private).Invoke(Get<MenuItem>(menuItem), new object[] { EventArgs.Empty });
        }

        // Presses Enter in a box.
        protected void Enter(string textBox)
        {
            typeof(Control).GetMethod("OnKeyPress", Private).Invoke(Get<TextBox>(textBox), new object[] { new KeyPressEventArgs('\r') });
        }

        // Shows the form with its find panel.
        protected void ShowFindPanel()
        {
            form.Show();
            Click("menuItemFind");
        }
    }
}

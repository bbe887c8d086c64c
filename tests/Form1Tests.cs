using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;
using Xunit;

namespace Notepad.Tests
{
    // The jobs, through Form1 as Program creates it and through its own menus, buttons and boxes.
    public class Form1Tests : IDisposable
    {
        private const string SettingsKey = @"Software\Notepad\Settings";
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private Form1 form;

        public Form1Tests()
        {
            // Each test starts from the default settings.
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
            Directory.Delete(folder, true);
        }

        private void Start(params string[] args)
        {
            if (form != null)
                form.Dispose();
            form = new Form1(args);
        }

        private T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private TextBox Text
        {
            get { return Get<TextBox>("textBox1"); }
        }

        private void Click(string menuItem)
        {
            Get<MenuItem>(menuItem).PerformClick();
        }

        private void Popup(string menuItem)
        {
            typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<MenuItem>(menuItem), new object[] { EventArgs.Empty });
        }

        [Fact]
        public void StartsUntitledOrWithTheFileGivenOnTheCommandLine()
        {
            Start();
            Assert.Equal(Notepad.Properties.Resources.UntitledText, form.Text);
            Assert.Equal(2, form.Menu.MenuItems.Count);

            string path = Path.Combine(folder, "My Notes.txt");
            File.WriteAllText(path, "first line\r\nsecond line");
            Start(path);
            Assert.Equal("first line\r\nsecond line", Text.Text);
            Assert.Equal("My Notes.txt", form.Text);
        }

        [Fact]
        public void EditMenuPastesOnlyClipboardText()
        {
            Start();
            Clipboard.Clear();
            Popup("menuItemEdit");
            Assert.False(Get<MenuItem>("menuItemEditPaste").Enabled);
            Click("menuItemEditPaste");
            Assert.Equal("", Text.Text);

            Text.Text = "word";
            Text.SelectAll();
            Click("menuItemCopy");
            Text.Select(4, 0);
            Popup("menuItemEdit");
            Assert.True(Get<MenuItem>("menuItemEditPaste").Enabled);
            Click("menuItemEditPaste");
            Assert.Equal("wordword", Text.Text);
        }

        [Fact]
        public void TextBoxFillsTheClientAreaLessFindPanelAndKeyboard()
        {
            Start();
            Assert.Equal(form.ClientSize.Height, Text.Height);

            form.Show();
            Panel panel = Get<Panel>("panel1");
            Click("menuItemFind");
            Assert.Equal(0, panel.Top);
            Assert.Equal(form.ClientSize.Height - panel.Height, Text.Height);
            Assert.True(Get<Button>("buttonFind").Right <= panel.ClientSize.Width);

            Get<InputPanel>("inputPanel1").Enabled = true;
            Assert.Equal(form.ClientSize.Height - panel.Height - 80, Text.Height);
            Click("menuItemFind");
            Assert.Equal(form.ClientSize.Height - 80, Text.Height);
        }

        [Fact]
        public void ExitAsksOnceAndWritesTheSettings()
        {
            Start();
            form.Show();
            Text.Text = "changed";
            Click("menuItemWrap");
            using (Dialogs dialogs = new Dialogs().Answer(DialogResult.No))
            {
                Click("menuItemExit");
                Assert.Single(dialogs.Texts);
            }
            Assert.True(form.IsDisposed);
            Assert.Equal("False", Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("Wrap"));
        }

        [Fact]
        public void FontAndZoomAreKeptForTheNextStart()
        {
            Start();
            form.Show();
            Click("menuItemFontFixed");
            Click("menuItemMag2x");
            form.Close();

            Start();
            Assert.True(Get<MenuItem>("menuItemFontFixed").Checked);
            Assert.False(Get<MenuItem>("menuItemFontNormal").Checked);
            Assert.True(Get<MenuItem>("menuItemMag2x").Checked);
            Assert.Equal("Courier New", Text.Font.Name);
            Assert.True(Text.Font.Bold);
            Assert.Equal(14F, Text.Font.Size);
        }
    }
}

using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Notepad.Tests
{
    public class Form1Tests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private Form1 form;

        public Form1Tests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            if (form != null)
                form.Dispose();
            Directory.Delete(folder, true);
        }

        private T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartsUntitledOrWithTheFileGivenOnTheCommandLine()
        {
            form = new Form1(new string[0]);
            Assert.Equal(Notepad.Properties.Resources.UntitledText, form.Text);
            Assert.Equal(2, form.Menu.MenuItems.Count);
            form.Dispose();

            string path = Path.Combine(folder, "My Notes.txt");
            File.WriteAllText(path, "first line\r\nsecond line");
            form = new Form1(new[] { path });
            Assert.Equal("first line\r\nsecond line", Get<TextBox>("textBox1").Text);
            Assert.Equal("My Notes.txt", form.Text);
        }
    }
}

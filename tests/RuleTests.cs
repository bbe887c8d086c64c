/*
 * Checks the rules beneath the jobs: counting matches without overlap, where Find starts and when
 * it offers the top, what marks the text as changed, and how the command line names the file to
 * open.
 */
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Notepad.Properties;
using Xunit;

namespace Notepad.Tests
{
    // The rules that the jobs rest on.
    public class RuleTests : FormTest
    {
        [Fact]
        public void MatchCountCountsWithoutOverlap()
        {
            // Matches do not overlap, so aa in aaaa counts 2, not 3. With the flag true, case is
            // ignored and Aa and aA both count; with it false, neither does.
            Assert.Equal(2, NotepadServices.MatchCount("aaaa", "aa", false));
            Assert.Equal(2, NotepadServices.MatchCount("Aa aA", "aa", true));
            Assert.Equal(0, NotepadServices.MatchCount("Aa aA", "aa", false));
            // An empty search would loop for ever.
            Task<int> empty = Task.Run(() => NotepadServices.MatchCount("abc", "", false));
            // Running the call on a task with a five-second wait makes an endless loop fail the
            // test instead of hanging it.
            Assert.True(empty.Wait(5000));
            Assert.Equal(0, empty.Result);
        }

        [Fact]
        public void FindSearchesOnFromTheCaretThenOffersTheTop()
        {
            Start();
            Text.Text = "One two one";
            ShowFindPanel();
            TextBox find = Get<TextBox>("textBoxFind");
            Button button = Get<Button>("buttonFind");
            find.Text = "one";
            dialogs.Answer(DialogResult.Yes).Answer(DialogResult.Yes);
            Text.Select(1, 0);
            // From the caret at 1, the One at 0 is behind, so the first Find selects one at 8. The
            // next Find finds nothing further and asks to go to the top, and Yes finds One at 0
            // with case ignored.
            button.PerformClick();
            Assert.Equal(8, Text.SelectionStart);
            button.PerformClick();
            Assert.Equal(0, Text.SelectionStart);

            Get<CheckBox>("checkBoxCase").Checked = true;
            Text.Select(9, 0);
            // With case matched and the caret at 9, inside the last one, nothing follows. The
            // second Yes restarts at the top, skips One and selects one at 8.
            button.PerformClick();
            Assert.Equal(8, Text.SelectionStart);
            Assert.Equal(3, Text.SelectionLength);

            find.Text = "zzz";
            Text.Select(0, 0);
            button.PerformClick();
            find.Text = "";
            button.PerformClick();
            string question = string.Format(Resources.DialogSearchResultText, "one");
            Assert.Equal(new[] { question, question, string.Format(Resources.DialogSearchNotFound, "zzz"), Resources.DialogNothingToFindText }, dialogs.Texts);
        }

        [Fact]
        public void OnlyAnEditMarksTheTextChanged()
        {
            Start(WriteFile("a.txt", "text"));
            Click("menuItemNew");
            Assert.Empty(dialogs.Texts);

            Text.Text = "edit";
            dialogs.Answer(DialogResult.Cancel).Answer(DialogResult.Cancel);
            Click("menuItemNew");
            Click("menuItemOpen");
            // New and Open each ask about the edit, and Cancel keeps it. After the save, opening
            // c.txt and then New ask nothing, so the four texts are two prompts, the save dialog
            // and the open dialog.
            Assert.Equal(2, dialogs.Texts.Count);
            Assert.Equal("edit", Text.Text);

            dialogs.Choose(Dialog("saveDialog"), Path.Combine(folder, "b.txt"));
            Click("menuItemSave");
            dialogs.Choose(Dialog("openDialog"), WriteFile("c.txt", "c"));
            Click("menuItemOpen");
            Click("menuItemNew");
            Assert.Equal(4, dialogs.Texts.Count);
        }

        [Fact]
        public void CommandLineOpensAnExistingFirstArgumentAloneElseAllJoined()
        {
            Start(Path.Combine(folder, "missing.txt"));
            Assert.Equal(new[] { Resources.DialogOpenErrorText }, dialogs.Texts);
            Assert.Equal(Resources.UntitledText, form.Text);

            Start(WriteFile("My", "alone"), "Notes.txt");
            Assert.Equal("alone", Text.Text);

            string joined = WriteFile("Two Words.txt", "joined");
            // Cutting the last ten characters, a space and Words.txt, leaves a Two path that
            // doesn't exist. The arguments are therefore joined with a space into Two Words.txt,
            // with no error added.
            Start(joined.Substring(0, joined.Length - 10), "Words.txt");
            Assert.Equal("joined", Text.Text);
            Assert.Single(dialogs.Texts);
        }
    }
}

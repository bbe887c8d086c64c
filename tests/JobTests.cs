/*
 * Drives Form1 only through its menu items, buttons, boxes and panel, then checks the text box,
 * title, layout, registry settings and dialog texts that follow. Each test gets FormTest's fresh
 * start, with no settings key and no current file, and builds the form with Start. Answers are
 * queued on dialogs before the click that opens a dialog, and they are taken in order. A dialog
 * left without an answer is cancelled. Every dialog's text is added to dialogs.Texts, so counting
 * that list shows whether a prompt appeared.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsCE.Forms;
using Notepad.Properties;
using Xunit;

namespace Notepad.Tests
{
    // One test a job of ../shared/jobs.md, through Form1's own menus, buttons and boxes.
    public class JobTests : FormTest
    {
        [Fact]
        public void StartsUntitledOrWithTheFileGivenOnTheCommandLine()
        {
            Start();
            // With no arguments the title is the untitled text and the main menu has two top-level
            // items.
            Assert.Equal(Resources.UntitledText, form.Text);
            Assert.Equal(2, form.Menu.MenuItems.Count);

            // Given an existing path, the file loads with its CR LF line break intact, and the
            // title shows only the file name without the temporary folder.
            Start(WriteFile("My Notes.txt", "first line\r\nsecond line"));
            Assert.Equal("first line\r\nsecond line", Text.Text);
            Assert.Equal("My Notes.txt", form.Text);
        }

        [Fact]
        public void NewAsksToSaveChangedTextThenClears()
        {
            string path = WriteFile("a.txt", "old");
            Start(path);
            Text.Text = "edited";
            // No answers the save prompt, so New clears the edit without writing it, and the last
            // check proves a.txt still holds old.
            dialogs.Answer(DialogResult.No);
            Click("menuItemNew");
            // The prompt names the file by its name alone, formatted into DialogConfirmSaveText.
            Assert.Equal(new[] { string.Format(Resources.DialogConfirmSaveText, "a.txt") }, dialogs.Texts);
            Assert.Equal("", Text.Text);
            Assert.Equal(Resources.UntitledText, form.Text);
            Assert.Equal("old", File.ReadAllText(path));
        }

        [Fact]
        public void OpenLoadsTheChosenFile()
        {
            Start();
            // Choose types the full path into the open dialog, and the title then drops the
            // folder.
            dialogs.Choose(Dialog("openDialog"), WriteFile("b.txt", "opened"));
            Click("menuItemOpen");
            Assert.Equal("opened", Text.Text);
            Assert.Equal("b.txt", form.Text);
            // The open dialog carries the filter list from the resources.
            Assert.Equal(Resources.FileFilters, Dialog("openDialog").Filter);

            // A file that can't be read leaves the document on its own file.
            string locked = WriteFile("c.txt", "kept");
            // FileShare.None holds c.txt exclusively while Open runs, so reading it fails. The
            // lock is released at the closing brace, before Save, so a write to c.txt would
            // succeed, and that makes its unchanged content a real check.
            using (new FileStream(locked, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                dialogs.Choose(Dialog("openDialog"), locked);
                Click("menuItemOpen");
            }
            Click("menuItemSave");
            // Three dialogs in all: the two open dialogs and one more. c.txt still reads kept and
            // b.txt still reads opened, so the document did not move to c.txt.
            Assert.Equal(3, dialogs.Texts.Count);
            Assert.Equal("kept", File.ReadAllText(locked));
            Assert.Equal("opened", File.ReadAllText(Path.Combine(folder, "b.txt")));
        }

        [Fact]
        public void SaveWritesTheCurrentFileAndSaveAsAsksForAName()
        {
            Start();
            Text.Text = "first";
            string first = Path.Combine(folder, "first.txt"), second = Path.Combine(folder, "second.txt");
            // An untitled document has no file, so Save shows the save dialog, and the chosen path
            // becomes the current file and the title.
            dialogs.Choose(Dialog("saveDialog"), first);
            Click("menuItemSave");
            Assert.Equal("first.txt", form.Text);

            Text.Text = "second";
            // With a file set, Save writes it directly: dialogs.Texts still holds only the first
            // save dialog.
            Click("menuItemSave");
            Assert.Single(dialogs.Texts);
            Assert.Equal("second", File.ReadAllText(first));

            dialogs.Choose(Dialog("saveDialog"), second);
            // Save As asks for a path even though a file is set, then switches the title and
            // writes the text there.
            Click("menuItemSaveAs");
            Assert.Equal("second.txt", form.Text);
            Assert.Equal("second", File.ReadAllText(second));
        }

        [Fact]
        public void FindPanelFindsTheNextMatch()
        {
            Start();
            Text.Text = "one two one";
            // Selecting two, at 4 with length 3, before opening the panel shows that the find box
            // is seeded from the selection.
            Text.Select(4, 3);
            ShowFindPanel();
            TextBox find = Get<TextBox>("textBoxFind");
            Assert.True(Get<Panel>("panel1").Visible);
            Assert.Equal("two", find.Text);

            find.Text = "one";
            // With the caret at 0 and nothing selected, Find selects the first one, at 0 with
            // length 3.
            Text.Select(0, 0);
            Get<Button>("buttonFind").PerformClick();
            Assert.Equal(0, Text.SelectionStart);
            Assert.Equal(3, Text.SelectionLength);
            // Enter in the find box acts as Find and moves past the current match to the next one,
            // at 8 in one two one.
            Enter("textBoxFind");
            Assert.Equal(8, Text.SelectionStart);

            // Double-clicking the panel hides it.
            DoubleClick("panel1");
            Assert.False(Get<Panel>("panel1").Visible);
        }

        [Fact]
        public void ReplaceReplacesTheSelectedMatchElseTheNextOne()
        {
            Start();
            Text.Text = "Cat cat cat";
            ShowFindPanel();
            Get<TextBox>("textBoxFind").Text = "cat";
            Get<TextBox>("textBoxReplace").Text = "dog";
            Text.Select(0, 0);
            // Match case is off, so Find from the caret selects Cat at 0, and Replace swaps that
            // selection for dog.
            Get<Button>("buttonFind").PerformClick();
            Get<Button>("buttonReplace").PerformClick();
            Assert.Equal("dog cat cat", Text.Text);

            Text.Select(0, 0);
            // With nothing selected, Enter in the replace box replaces the next match after the
            // caret, the cat at 4, and leaves the last cat alone.
            Enter("textBoxReplace");
            Assert.Equal("dog dog cat", Text.Text);
        }

        [Fact]
        public void ReplaceAllAsksThenReplacesEveryMatchAndReportsTheCount()
        {
            Start();
            Text.Text = "The CAT and the Cat";
            ShowFindPanel();
            Get<TextBox>("textBoxFind").Text = "cat";
            Get<TextBox>("textBoxReplace").Text = "dog";
            Get<CheckBox>("checkBoxReplaceAll").Checked = true;
            // With Replace all checked, Replace asks first, and the prompt names both texts;
            // Cancel leaves the text as it was.
            dialogs.Answer(DialogResult.Cancel);
            Get<Button>("buttonReplace").PerformClick();
            Assert.Equal(new[] { string.Format(Resources.DialogReplaceAllText, "cat", "dog") }, dialogs.Texts);
            Assert.Equal("The CAT and the Cat", Text.Text);

            // Case ignored: the text outside the matches keeps its case; the count is from before.
            dialogs.Answer(DialogResult.OK).Answer(DialogResult.OK);
            // Two OKs are queued, one to confirm and one to close the result. Texts[1] is the
            // second prompt and Texts[2] the result, counting the two matches CAT and Cat.
            Get<Button>("buttonReplace").PerformClick();
            Assert.Equal(string.Format(Resources.DialogReplaceAllResultText, 2), dialogs.Texts[2]);
            Assert.Equal("The dog and the dog", Text.Text);

            Text.Text = "cat Cat";
            // With Match case on, only the lowercase cat in cat Cat matches, so the count is 1.
            // The result is Texts[4], after the prompt at Texts[3].
            Get<CheckBox>("checkBoxCase").Checked = true;
            dialogs.Answer(DialogResult.OK).Answer(DialogResult.OK);
            Get<Button>("buttonReplace").PerformClick();
            Assert.Equal(string.Format(Resources.DialogReplaceAllResultText, 1), dialogs.Texts[4]);
            Assert.Equal("dog Cat", Text.Text);
        }

        [Fact]
        public void EditMenuPastesOnlyClipboardText()
        {
            Start();
            // After the clipboard is emptied, Popup leaves Paste disabled, and clicking it anyway
            // leaves the text empty.
            Clipboard.Clear();
            Popup("menuItemEdit");
            Assert.False(Get<MenuItem>("menuItemEditPaste").Enabled);
            Click("menuItemEditPaste");
            Assert.Equal("", Text.Text);

            Text.Text = "word";
            Text.SelectAll();
            Click("menuItemCopy");
            // Copy puts word on the clipboard, and with the caret at the end, position 4, Paste
            // appends it, giving wordword.
            Text.Select(4, 0);
            Popup("menuItemEdit");
            Assert.True(Get<MenuItem>("menuItemEditPaste").Enabled);
            Click("menuItemEditPaste");
            Assert.Equal("wordword", Text.Text);
        }

        [Fact]
        public void EditMenuEditsTheText()
        {
            Start();
            form.Show();
            Text.Text = "abc def";
            // With only a caret, Popup disables Cut, Copy and Clear, while Select All stays
            // enabled.
            Text.Select(0, 0);
            Popup("menuItemEdit");
            Assert.False(Get<MenuItem>("menuItemCut").Enabled);
            Assert.False(Get<MenuItem>("menuItemCopy").Enabled);
            Assert.False(Get<MenuItem>("menuItemClear").Enabled);
            Assert.True(Get<MenuItem>("menuItemSelectAll").Enabled);

            Click("menuItemSelectAll");
            Assert.Equal(7, Text.SelectionLength);
            // 0 with length 4 selects abc with its trailing space. Cut leaves def and puts abc
            // plus the space on the clipboard as string data.
            Text.Select(0, 4);
            Popup("menuItemEdit");
            Assert.True(Get<MenuItem>("menuItemCut").Enabled);
            Click("menuItemCut");
            Assert.Equal("def", Text.Text);
            Assert.Equal("abc ", Clipboard.GetDataObject().GetData(DataFormats.StringFormat));
            Popup("menuItemEdit");
            // The cut enables Undo, and Undo brings back abc def.
            Assert.True(Get<MenuItem>("menuItemUndo").Enabled);
            Click("menuItemUndo");
            Assert.Equal("abc def", Text.Text);

            // Clear deletes just the selected space at 3, which joins the text into abcdef.
            Text.Select(3, 1);
            Click("menuItemClear");
            Assert.Equal("abcdef", Text.Text);
            Text.Select(0, 0);
            Click("menuItemInsertDate");
            // Insert Date puts the date before the caret at 0. Everything but the last six
            // characters, abcdef, is the date, and it must parse and fall within the last minute.
            string date = Text.Text.Substring(0, Text.TextLength - 6);
            Assert.InRange(DateTime.Parse(date), DateTime.Now.AddMinutes(-1), DateTime.Now);
        }

        [Fact]
        public void WordCountShowsWordsAndCharacters()
        {
            Start();
            // The text splits on space, CR, LF and tab.
            Text.Text = " a  b\r\n\r\nc\t\td ";
            // Separators at both ends and in runs make no empty words: four words, a b c d, and 14
            // characters, with each CR, LF and tab counted as one.
            Click("menuItemWordCount");
            Text.Text = " \r\n";
            // Only separators gives no words and three characters, and the zero count uses the
            // singular word.
            Click("menuItemWordCount");
            Assert.Equal(new[] { "4 word(s)\n14 character(s)", "0 word\n3 character(s)" }, dialogs.Texts);
        }

        [Fact]
        public void FontZoomWrapAndFullScreenFollowTheirMenuItems()
        {
            // Not shown: under Mono a shown form's WindowState reads Normal even when maximized.
            Start();
            // The fixed font is bold Courier New and checks its item; Normal restores plain Tahoma
            // and clears the check.
            Click("menuItemFontFixed");
            Assert.Equal("Courier New", Text.Font.Name);
            Assert.True(Text.Font.Bold);
            Assert.True(Get<MenuItem>("menuItemFontFixed").Checked);
            Click("menuItemFontNormal");
            Assert.Equal("Tahoma", Text.Font.Name);
            Assert.False(Text.Font.Bold);
            Assert.False(Get<MenuItem>("menuItemFontFixed").Checked);

            string[] zooms = { "menuItemZoom_p50", "menuItemZoom_p75", "menuItemZoomNormal", "menuItemZoom_p150", "menuItemZoom_p200" };
            float[] sizes = { 5F, 7F, 9F, 14F, 20F };
            // Each zoom item sets its own size, from 5 to 20 points with Normal at 9, and only the
            // item just clicked stays checked.
            for (int i = 0; i < zooms.Length; i++)
            {
                Click(zooms[i]);
                Assert.Equal(sizes[i], Text.Font.Size);
                for (int j = 0; j < zooms.Length; j++)
                    Assert.Equal(i == j, Get<MenuItem>(zooms[j]).Checked);
            }

            // Wrap starts on, so one click turns off both the wrap and its check.
            Click("menuItemWrap");
            Assert.False(Text.WordWrap);
            Assert.False(Get<MenuItem>("menuItemWrap").Checked);
            // Full screen toggles: the first click maximizes the form and checks the item, and the
            // second restores Normal and clears the check.
            Click("menuItemFS");
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            Assert.True(Get<MenuItem>("menuItemFS").Checked);
            Click("menuItemFS");
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            Assert.False(Get<MenuItem>("menuItemFS").Checked);
        }

        [Fact]
        public void AboutShowsVersionRuntimeAndOs()
        {
            Start();
            // About opens the only dialog, so Texts[0] is its message.
            Click("menuItemAbout");
            Assert.Contains("Version " + form.AppVersion, dialogs.Texts[0]);
            Assert.Contains(Environment.Version.ToString(), dialogs.Texts[0]);
            Assert.Contains(Environment.OSVersion.ToString(), dialogs.Texts[0]);
        }

        [Fact]
        public void SettingsAreWrittenOnCloseAndReadAtTheNextStart()
        {
            Start();
            Click("menuItemFontFixed");
            Click("menuItemZoom_p150");
            Click("menuItemWrap");
            Click("menuItemFS");
            Text.Text = "changed";
            dialogs.Answer(DialogResult.Cancel);
            // Cancel on the save prompt stops Close, so the form lives on and no Font value has
            // been written to the settings key yet.
            form.Close();
            Assert.False(form.IsDisposed);
            Assert.Null(Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("Font"));
            dialogs.Answer(DialogResult.No);
            // No discards the edit and lets Close finish, which writes the settings.
            form.Close();

            // A new form reads back each setting: the bold fixed font, 150 percent at 14 points,
            // wrap off, and full screen with the form maximized.
            Start();
            Assert.True(Get<MenuItem>("menuItemFontFixed").Checked);
            Assert.Equal("Courier New", Text.Font.Name);
            Assert.True(Text.Font.Bold);
            Assert.True(Get<MenuItem>("menuItemZoom_p150").Checked);
            Assert.Equal(14F, Text.Font.Size);
            Assert.False(Text.WordWrap);
            Assert.True(Get<MenuItem>("menuItemFS").Checked);
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
        }

        [Fact]
        public void ExitAsksOnceAndWritesTheSettings()
        {
            Start();
            form.Show();
            Text.Text = "changed";
            Click("menuItemWrap");
            dialogs.Answer(DialogResult.No);
            // Exit with changed text asks only once. No closes and disposes the form without a
            // second prompt and stores Wrap as the string False.
            Click("menuItemExit");
            Assert.Single(dialogs.Texts);
            Assert.True(form.IsDisposed);
            Assert.Equal("False", Registry.CurrentUser.OpenSubKey(SettingsKey).GetValue("Wrap"));
        }

        [Fact]
        public void TextBoxFillsTheClientAreaLessFindPanelAndKeyboard()
        {
            Start();
            // With nothing else showing, the text box fills the whole client height.
            Assert.Equal(form.ClientSize.Height, Text.Height);

            ShowFindPanel();
            Panel panel = Get<Panel>("panel1");
            Assert.Equal(0, panel.Top);
            // The find panel sits at the top, the text box takes the height below it, and the Find
            // button must fit inside the panel's width.
            Assert.Equal(form.ClientSize.Height - panel.Height, Text.Height);
            Assert.True(Get<Button>("buttonFind").Right <= panel.ClientSize.Width);

            // Enabling the keyboard takes its 80-pixel height from the bottom as well.
            Get<InputPanel>("inputPanel1").Enabled = true;
            Assert.Equal(form.ClientSize.Height - panel.Height - 80, Text.Height);
            // A resize to 300 x 320 redoes the layout: 320 less the panel less 80, and the Find
            // button still fits the panel.
            form.ClientSize = new Size(300, 320);
            Assert.Equal(320 - panel.Height - 80, Text.Height);
            Assert.True(Get<Button>("buttonFind").Right <= panel.ClientSize.Width);
            // Find again hides the panel, which leaves the text box 320 - 80 = 240 high.
            Click("menuItemFind");
            Assert.Equal(320 - 80, Text.Height);
        }
    }
}

/*
 * Runs a single-window text editor form for Windows CE: menu handlers hand file and clipboard work
 * to NotepadServices, which is bound to the main text box in the constructor, and edit the box
 * directly for undo, select all and clear. Font, zoom, word wrap and full screen are restored from
 * a registry key when the form is built and written back only when a close goes ahead. A hidden
 * find and replace panel docks above the text box. repositionOnResize is the one place that sizes
 * the text box, and it runs on resize, on soft keyboard changes and when the panel is toggled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using Microsoft.WindowsCE.Forms;
using Notepad.Properties;

namespace Notepad
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Registers the shell's extra window classes; the SIPPREF child windows created in the
        /// constructor rely on it having run first.
        /// </summary>
        [DllImport("aygshell.dll")]
        private static extern int SHInitExtraControls();

        [DllImport("coredll.dll")]
        private static extern IntPtr CreateWindowEx(uint dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);

        /// <summary>
        /// Window class name passed to CreateWindowEx; 0x40000000 below is the Win32 child window
        /// style.
        /// </summary>
        readonly string WC_SIPPREF = "SIPPREF";
        readonly uint WS_CHILD = 0x40000000;

        /// <summary>
        /// Shown as the third format argument in the About box.
        /// </summary>
        public string AppVersion = "1.6.0";
        public Form1(string[] CommandArgs)
        {
            // Builds the soft keyboard object before the designer code; if that throws,
            // inputPanel1 stays null and repositionOnResize skips the keyboard height.
            LoadTouchSafeComponents();
            InitializeComponent();

            SHInitExtraControls();
            // One SIPPREF child is created on the form and one on the find panel; the returned
            // handles are not kept.
            CreateWindowEx(0, WC_SIPPREF, "", WS_CHILD, 0, 0, 0, 0, this.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
            CreateWindowEx(0, WC_SIPPREF, "", WS_CHILD, 0, 0, 0, 0, panel1.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);

            // NotepadServices gets the text box before any Open, Save or edit call can reach it.
            NotepadServices.Initialize(textBox1);
            if (CommandArgs != null && CommandArgs.Length > 0)
            {
                // An existing first argument is opened as is; otherwise all arguments are joined
                // with spaces, so "My" and "Notes.txt" become "My Notes.txt".
                NotepadServices.Open(System.IO.File.Exists(CommandArgs[0]) ? CommandArgs[0] : string.Join(" ", CommandArgs));
            }

            // Set after the optional open, so the title names the file just loaded.
            this.Text = NotepadServices.FileTitle;
            // Runs after InitializeComponent, so stored settings replace the designer's checked
            // defaults (Normal font, wrap on, 100%).
            SyncSettings(true);
            // Sizes the text box once up front, since no Resize has yet run with the current panel
            // and keyboard state.
            repositionOnResize();
        }

        private void LoadTouchSafeComponents()
        {
            try
            {
                inputPanel1 = new InputPanel();
                inputPanel1.EnabledChanged += new EventHandler(inputPanel1_EnabledChanged);
            }
            catch
            {
                // nothing to do
            }
        }

        /// <summary>
        /// Flips between Normal and Maximized and keeps the Fullscreen menu check in step; the only
        /// two states it leaves are these.
        /// </summary>
        private void toggleFullScreen()
        {
            if (this.WindowState == FormWindowState.Maximized)
            {
                this.WindowState = FormWindowState.Normal;
                menuItemFS.Checked = false;
                return;
            }
            this.WindowState = FormWindowState.Maximized;
            menuItemFS.Checked = true;
        }

        private void positionControls()
        {
            if (panel1.Visible)
            {
                // The find box's left margin is used three times: left edge, gap before the button
                // and right edge. With a 240 form, a 72 button and a 12 margin: 240 - 72 - 36 =
                // 132, and the buttons move to 132 + 12 = 144.
                textBoxFind.Width = this.Width - buttonFind.Width - (textBoxFind.Left * 3);
                textBoxReplace.Width = textBoxFind.Width;
                buttonFind.Left = textBoxFind.Right + textBoxFind.Left;
                buttonReplace.Left = buttonFind.Left;
            }
        }

        /// <summary>
        /// Keeps the current font name and style, so a bold fixed-width font stays bold. A size
        /// other than the five listed, for example one read from the registry, leaves no zoom item
        /// checked.
        /// </summary>
        private void setZoom(float Size)
        {
            textBox1.Font = new Font(textBox1.Font.Name, Size, textBox1.Font.Style);
            menuItemZoom_p50.Checked = Size == 5F;
            menuItemZoom_p75.Checked = Size == 7F;
            menuItemZoomNormal.Checked = Size == 9F;
            menuItemZoom_p150.Checked = Size == 14F;
            menuItemZoom_p200.Checked = Size == 20F;
        }

        private void repositionOnResize()
        {
            positionControls();

            // The find panel takes space only while visible; both controls dock to the top with
            // the panel above the text box.
            int PanelHeight = panel1.Visible ? panel1.Height : 0;
            int TextBoxHeight = this.ClientSize.Height;

            if (inputPanel1 != null && inputPanel1.Enabled)
            {
                // The text box fills what is left of the client area after the keyboard and the
                // visible find panel. With a 268 client area, an 80 keyboard and a 91 panel, that
                // is 268 - 80 - 91 = 97. A negative result is clamped to 0.
                TextBoxHeight = this.ClientSize.Height - inputPanel1.Bounds.Height;
            }

            TextBoxHeight -= PanelHeight;
            // Only the height is set because the dock fixes the width and the top.
            textBox1.Height = TextBoxHeight > 0 ? TextBoxHeight : 0;
        }

        /// <summary>
        /// Any name other than "Courier New" falls back to regular Tahoma; the current size is
        /// kept.
        /// </summary>
        private void setFont(string FontName)
        {
            bool fixedWidth = FontName == "Courier New";
            textBox1.Font = new Font(fixedWidth ? "Courier New" : "Tahoma", textBox1.Font.Size, fixedWidth ? FontStyle.Bold : FontStyle.Regular);
            menuItemFontNormal.Checked = !fixedWidth;
            menuItemFontFixed.Checked = fixedWidth;
        }

        private void setWrap(bool state)
        {
            menuItemWrap.Checked = state;
            textBox1.WordWrap = state;
            // Adds another SIPPREF child to the form on every call, including the one made from
            // SyncSettings at startup.
            CreateWindowEx(0, WC_SIPPREF, "", WS_CHILD, 0, 0, 0, 0, this.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// true reads and applies the stored settings, false writes the current ones. The key is
        /// opened for writing, or created if it does not exist, in both modes.
        /// </summary>
        private void SyncSettings(bool ReadOnly)
        {
            RegistryKey RootKey = Registry.CurrentUser.OpenSubKey(@"Software\Notepad\Settings", true);
            if (RootKey == null)
            {
                RootKey = Registry.CurrentUser.CreateSubKey(@"Software\Notepad\Settings");
            }
            if (!ReadOnly)
            {
                RootKey.SetValue("Font", textBox1.Font.Name, RegistryValueKind.String);
                // All values are stored as strings; the size's ToString and the float.Parse on
                // reading both use the current culture.
                RootKey.SetValue("Zoom", textBox1.Font.Size.ToString(), RegistryValueKind.String);
                RootKey.SetValue("Wrap", textBox1.WordWrap.ToString(), RegistryValueKind.String);
                RootKey.SetValue("FullScreen", this.WindowState.ToString(), RegistryValueKind.String);
            }
            else
            {
                // Font is applied before zoom because setZoom copies the name and style that
                // setFont has just set.
                setFont(RootKey.GetValue("Font", "Tahoma").ToString());
                setZoom(float.Parse(RootKey.GetValue("Zoom", "9").ToString()));
                // Any stored value other than "False", including a missing one, turns wrap on.
                setWrap(RootKey.GetValue("Wrap", "True").ToString() != "False");
                // The form starts Normal, so a single toggle maximizes it; any other stored value
                // leaves it unchanged.
                if (RootKey.GetValue("FullScreen", "Normal").ToString() == "Maximized")
                {
                    toggleFullScreen();
                }
            }
            RootKey.Close();
        }

        private void menuItemWrap_Click(object sender, EventArgs e)
        {
            setWrap(!menuItemWrap.Checked);
        }

        private void menuItemExit_Click(object sender, EventArgs e)
        {
            // Form1_Closing asks to save the text and writes the settings.
            this.Close();
        }

        private void menuItemOpen_Click(object sender, EventArgs e)
        {
            // The title is refreshed only when the service reports the action went through; the
            // same holds for Save, Save As and New.
            if (NotepadServices.Open())
            {
                this.Text = NotepadServices.FileTitle;
            }
        }

        private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A false answer cancels the close, and then the settings are not written either.
            e.Cancel = !NotepadServices.IsTextDisposible();
            if (!e.Cancel)
            {
                SyncSettings(false);
            }
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            if (NotepadServices.Save())
            {
                this.Text = NotepadServices.FileTitle;
            }
        }

        private void menuItemSaveAs_Click(object sender, EventArgs e)
        {
            if (NotepadServices.SaveAs())
            {
                this.Text = NotepadServices.FileTitle;
            }
        }

        private void menuItemNew_Click(object sender, EventArgs e)
        {
            if (NotepadServices.New())
            {
                this.Text = NotepadServices.FileTitle;
            }
        }

        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            repositionOnResize();
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            repositionOnResize();
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            // Placeholder {2} is the app version, {0} the runtime version and {1} the OS version,
            // in that order of use.
            String AboutMessage = String.Format(
                 "Notepad\n" +
                "Version {2}\n\n" +
                ".NET CF Version {0}\n" +
                "{1}\n" +
                "Copyright 2008-2009. Some Rights Reserved.\n\n" +
                "Support: http://www.support-site.example/",
                Environment.Version.ToString(),
                Environment.OSVersion.ToString(),
                AppVersion);
            MessageBox.Show(AboutMessage, "About Notepad");
        }

        private void menuItemZoom_p75_Click(object sender, EventArgs e)
        {
            setZoom(7F);
        }

        private void menuItemZoom_p50_Click(object sender, EventArgs e)
        {
            setZoom(5F);
        }

        private void menuItemZoomNormal_Click(object sender, EventArgs e)
        {
            setZoom(9F);
        }

        private void menuItemZoom_p150_Click(object sender, EventArgs e)
        {
            setZoom(14F);
        }

        private void menuItemZoom_p200_Click(object sender, EventArgs e)
        {
            setZoom(20F);
        }

        private void menuItemFontNormal_Click(object sender, EventArgs e)
        {
            setFont("Tahoma");
        }

        private void menuItemFontFixed_Click(object sender, EventArgs e)
        {
            setFont("Courier New");
        }

        private void menuItemEditPaste_Click(object sender, EventArgs e)
        {
            NotepadServices.Paste();
        }

        private void menuItemCopy_Click(object sender, EventArgs e)
        {
            NotepadServices.Copy();
        }

        private void menuItemCut_Click(object sender, EventArgs e)
        {
            NotepadServices.Cut();
        }

        private void menuItemInsertDate_Click(object sender, EventArgs e)
        {
            // The current date and time, in the current culture's default format, is handed to
            // NotepadServices.Paste as text.
            NotepadServices.Paste(DateTime.Now.ToString());
        }

        private void menuItemSelectAll_Click(object sender, EventArgs e)
        {
            textBox1.SelectAll();
        }

        private void menuItemClear_Click(object sender, EventArgs e)
        {
            // Assigning an empty string removes only the selected text and leaves the caret there.
            if (textBox1.SelectionLength > 0)
            {
                textBox1.SelectedText = "";
            }
        }

        private void menuItemUndo_Click(object sender, EventArgs e)
        {
            textBox1.Undo();
        }

        private void menuItemEdit_Popup(object sender, EventArgs e)
        {
            // Item states are recomputed each time the Edit menu opens, so they match the text box
            // at that moment. Clear and Copy follow Cut: all three need a selection.
            menuItemUndo.Enabled = textBox1.CanUndo;
            menuItemCut.Enabled = textBox1.SelectionLength > 0;
            menuItemClear.Enabled = menuItemCut.Enabled;
            menuItemCopy.Enabled = menuItemCut.Enabled;
            // Paste is enabled only for text data, including data that can be converted to text.
            // An empty clipboard gives no data object.
            IDataObject data = Clipboard.GetDataObject();
            menuItemEditPaste.Enabled = data != null && data.GetDataPresent(DataFormats.StringFormat, true);
            menuItemSelectAll.Enabled = textBox1.TextLength > 0;
        }

        private void menuItemFind_Click(object sender, EventArgs e)
        {
            panel1.Visible = !panel1.Visible;
            menuItemFind.Checked = panel1.Visible;
            // Runs after the visibility change so the text box grows or shrinks by the panel's
            // height.
            repositionOnResize();
            if (panel1.Visible)
            {
                // Prefills the find box from the selection only when it is empty, so an earlier
                // search term is kept.
                if (textBoxFind.TextLength == 0)
                {
                    if (textBox1.SelectionLength > 0)
                    {
                        textBoxFind.Text = textBox1.SelectedText;
                    }
                }
                textBoxFind.Focus();
            }
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            if (textBoxFind.TextLength < 1)
            {
                MessageBox.Show(Resources.DialogNothingToFindText, Resources.ProgramName);
                return;
            }
            // Match Case picks a culture-aware exact comparison; otherwise case is ignored.
            NotepadServices.Find(textBoxFind.Text, checkBoxCase.Checked ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
        }

        private void panel1_DoubleClick(object sender, EventArgs e)
        {
            menuItemFind_Click(sender, e);
        }

        private void buttonReplace_Click(object sender, EventArgs e)
        {
            if (textBoxFind.TextLength < 1)
            {
                MessageBox.Show(Resources.DialogNothingToFindText, Resources.ProgramName);
                return;
            }

            if (checkBoxReplaceAll.Checked)
            {
                // The second button, Cancel, is the default, so replace all runs only on an
                // explicit OK.
                if (MessageBox.Show(
                    string.Format(Resources.DialogReplaceAllText, textBoxFind.Text, textBoxReplace.Text),
                    Resources.DialogReplaceAllTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2
                    ) == DialogResult.Cancel)
                {
                    return;
                }

                NotepadServices.ReplaceAll(textBoxFind.Text, textBoxReplace.Text, checkBoxCase.Checked ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
            }
            else
            {
                NotepadServices.Replace(textBoxFind.Text, textBoxReplace.Text, checkBoxCase.Checked ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
            }
        }

        private void textBoxFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter runs the search. Marking it handled keeps the key out of the single-line
            // box.
            if (e.KeyChar == (char)Keys.Enter)
            {
                buttonFind_Click(sender, new EventArgs());
                e.Handled = true;
            }
        }

        private void textBoxReplace_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                // Enter in the replace box goes through the same path as the button, including the
                // replace all confirmation.
                buttonReplace_Click(sender, new EventArgs());
                e.Handled = true;
            }
        }

        private void menuItemFS_Click(object sender, EventArgs e)
        {
            toggleFullScreen();
        }

        private void menuItemWordCount_Click(object sender, EventArgs e)
        {
            // The character count uses the untrimmed text, CR and LF included.
            String TrimmedText = textBox1.Text.Trim();

            // Whitespace-only text still reports its full length, for example "  \r\n" gives 0
            // words and 4 characters.
            if (TrimmedText.Length == 0)
            {
                MessageBox.Show(String.Format("0 word\n{0} character(s)", textBox1.Text.Length), "Word Count", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
            else
            {
                // The text is split on space, CR, LF and tab, without empty items. For "a  b\r\n\r\nc"
                // that gives "a", "b" and "c", which is 3 words.
                MessageBox.Show(String.Format("{0} word(s)\n{1} character(s)", TrimmedText.Split(new char[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries).Length, textBox1.Text.Length), "Word Count", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
            }
        }
    }
}

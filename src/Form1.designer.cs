using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace Notepad
{
    partial class Form1
    {
        private InputPanel inputPanel1;
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItemExit;
        private MenuItem menuItemNew;
        private MenuItem menuItemOpen;
        private MenuItem menuItemSaveAs;
        private MenuItem menuItemSave;
        private MenuItem menuItem8;
        private MenuItem menuItemAbout;
        private MenuItem menuItem3;
        private MenuItem menuItemZoom;
        private MenuItem menuItemZoomNormal;
        private MenuItem menuItemZoom_p150;
        private MenuItem menuItemZoom_p200;
        private MenuItem menuItem4;
        private MenuItem menuItemFontNormal;
        private MenuItem menuItemFontFixed;
        private MenuItem menuItemEdit;
        private MenuItem menuItemEditPaste;
        private MenuItem menuItem6;
        private MenuItem menuItemUndo;
        private MenuItem menuItem15;
        private MenuItem menuItemCut;
        private MenuItem menuItemCopy;
        private MenuItem menuItemClear;
        private MenuItem menuItem11;
        private MenuItem menuItemSelectAll;
        private MenuItem menuItemInsertDate;
        private TextBox textBox1;
        private TextBox textBoxFind;
        private TextBox textBoxReplace;
        private Panel panel1;
        private Button buttonReplace;
        private Button buttonFind;
        private MenuItem menuItemFind;
        private CheckBox checkBoxCase;
        private CheckBox checkBoxReplaceAll;
        private MenuItem menuItemZoom_p75;
        private MenuItem menuItemZoom_p50;
        private MenuItem menuItemFS;
        private MenuItem menuItemWrap;
        private MenuItem menuItemWordCount;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.mainMenu1 = new MainMenu();
            this.menuItem1 = new MenuItem();
            this.menuItemFind = new MenuItem();
            this.menuItemEdit = new MenuItem();
            this.menuItemUndo = new MenuItem();
            this.menuItem15 = new MenuItem();
            this.menuItemCut = new MenuItem();
            this.menuItemCopy = new MenuItem();
            this.menuItemEditPaste = new MenuItem();
            this.menuItemClear = new MenuItem();
            this.menuItem11 = new MenuItem();
            this.menuItemSelectAll = new MenuItem();
            this.menuItemInsertDate = new MenuItem();
            this.menuItem6 = new MenuItem();
            this.menuItemNew = new MenuItem();
            this.menuItemOpen = new MenuItem();
            this.menuItemSaveAs = new MenuItem();
            this.menuItemSave = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.menuItemAbout = new MenuItem();
            this.menuItem3 = new MenuItem();
            this.menuItem4 = new MenuItem();
            this.menuItemFontNormal = new MenuItem();
            this.menuItemFontFixed = new MenuItem();
            this.menuItemFS = new MenuItem();
            this.menuItemWrap = new MenuItem();
            this.menuItemZoom = new MenuItem();
            this.menuItemZoom_p50 = new MenuItem();
            this.menuItemZoom_p75 = new MenuItem();
            this.menuItemZoomNormal = new MenuItem();
            this.menuItemZoom_p150 = new MenuItem();
            this.menuItemZoom_p200 = new MenuItem();
            this.menuItem8 = new MenuItem();
            this.menuItemExit = new MenuItem();
            this.textBox1 = new TextBox();
            this.textBoxFind = new TextBox();
            this.textBoxReplace = new TextBox();
            this.panel1 = new Panel();
            this.checkBoxReplaceAll = new CheckBox();
            this.checkBoxCase = new CheckBox();
            this.buttonReplace = new Button();
            this.buttonFind = new Button();
            this.menuItemWordCount = new MenuItem();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            //
            // mainMenu1
            //
            this.mainMenu1.MenuItems.Add(this.menuItem1);
            this.mainMenu1.MenuItems.Add(this.menuItem2);
            //
            // menuItem1
            //
            this.menuItem1.MenuItems.Add(this.menuItemFind);
            this.menuItem1.MenuItems.Add(this.menuItemEdit);
            this.menuItem1.MenuItems.Add(this.menuItem6);
            this.menuItem1.MenuItems.Add(this.menuItemNew);
            this.menuItem1.MenuItems.Add(this.menuItemOpen);
            this.menuItem1.MenuItems.Add(this.menuItemSaveAs);
            this.menuItem1.MenuItems.Add(this.menuItemSave);
            this.menuItem1.Text = "&File";
            //
            // menuItemFind
            //
            this.menuItemFind.Text = "&Find";
            this.menuItemFind.Click += new EventHandler(this.menuItemFind_Click);
            //
            // menuItemEdit
            //
            this.menuItemEdit.MenuItems.Add(this.menuItemUndo);
            this.menuItemEdit.MenuItems.Add(this.menuItem15);
            this.menuItemEdit.MenuItems.Add(this.menuItemCut);
            this.menuItemEdit.MenuItems.Add(this.menuItemCopy);
            this.menuItemEdit.MenuItems.Add(this.menuItemEditPaste);
            this.menuItemEdit.MenuItems.Add(this.menuItemClear);
            this.menuItemEdit.MenuItems.Add(this.menuItem11);
            this.menuItemEdit.MenuItems.Add(this.menuItemSelectAll);
            this.menuItemEdit.MenuItems.Add(this.menuItemInsertDate);
            this.menuItemEdit.Text = "&Edit";
            this.menuItemEdit.Popup += new EventHandler(this.menuItemEdit_Popup);
            //
            // menuItemUndo
            //
            this.menuItemUndo.Text = "&Undo";
            this.menuItemUndo.Click += new EventHandler(this.menuItemUndo_Click);
            //
            // menuItem15
            //
            this.menuItem15.Text = "-";
            //
            // menuItemCut
            //
            this.menuItemCut.Text = "Cu&t";
            this.menuItemCut.Click += new EventHandler(this.menuItemCut_Click);
            //
            // menuItemCopy
            //
            this.menuItemCopy.Text = "&Copy";
            this.menuItemCopy.Click += new EventHandler(this.menuItemCopy_Click);
            //
            // menuItemEditPaste
            //
            this.menuItemEditPaste.Text = "&Paste";
            this.menuItemEditPaste.Click += new EventHandler(this.menuItemEditPaste_Click);
            //
            // menuItemClear
            //
            this.menuItemClear.Text = "Clear";
            this.menuItemClear.Click += new EventHandler(this.menuItemClear_Click);
            //
            // menuItem11
            //
            this.menuItem11.Text = "-";
            //
            // menuItemSelectAll
            //
            this.menuItemSelectAll.Text = "Select All";
            this.menuItemSelectAll.Click += new EventHandler(this.menuItemSelectAll_Click);
            //
            // menuItemInsertDate
            //
            this.menuItemInsertDate.Text = "Insert Date";
            this.menuItemInsertDate.Click += new EventHandler(this.menuItemInsertDate_Click);
            //
            // menuItem6
            //
            this.menuItem6.Text = "-";
            //
            // menuItemNew
            //
            this.menuItemNew.Text = "&New";
            this.menuItemNew.Click += new EventHandler(this.menuItemNew_Click);
            //
            // menuItemOpen
            //
            this.menuItemOpen.Text = "&Open...";
            this.menuItemOpen.Click += new EventHandler(this.menuItemOpen_Click);
            //
            // menuItemSaveAs
            //
            this.menuItemSaveAs.Text = "Save &As...";
            this.menuItemSaveAs.Click += new EventHandler(this.menuItemSaveAs_Click);
            //
            // menuItemSave
            //
            this.menuItemSave.Text = "&Save";
            this.menuItemSave.Click += new EventHandler(this.menuItemSave_Click);
            //
            // menuItem2
            //
            this.menuItem2.MenuItems.Add(this.menuItemAbout);
            this.menuItem2.MenuItems.Add(this.menuItem3);
            this.menuItem2.MenuItems.Add(this.menuItem4);
            this.menuItem2.MenuItems.Add(this.menuItemWordCount);
            this.menuItem2.MenuItems.Add(this.menuItemFS);
            this.menuItem2.MenuItems.Add(this.menuItemWrap);
            this.menuItem2.MenuItems.Add(this.menuItemZoom);
            this.menuItem2.MenuItems.Add(this.menuItem8);
            this.menuItem2.MenuItems.Add(this.menuItemExit);
            this.menuItem2.Text = "&Menu";
            //
            // menuItemAbout
            //
            this.menuItemAbout.Text = "&About";
            this.menuItemAbout.Click += new EventHandler(this.menuItemAbout_Click);
            //
            // menuItem3
            //
            this.menuItem3.Text = "-";
            //
            // menuItem4
            //
            this.menuItem4.MenuItems.Add(this.menuItemFontNormal);
            this.menuItem4.MenuItems.Add(this.menuItemFontFixed);
            this.menuItem4.Text = "&Font";
            //
            // menuItemFontNormal
            //
            this.menuItemFontNormal.Checked = true;
            this.menuItemFontNormal.Text = "&Normal";
            this.menuItemFontNormal.Click += new EventHandler(this.menuItemFontNormal_Click);
            //
            // menuItemFontFixed
            //
            this.menuItemFontFixed.Text = "&Fixed-width";
            this.menuItemFontFixed.Click += new EventHandler(this.menuItemFontFixed_Click);
            //
            // menuItemFS
            //
            this.menuItemFS.Text = "Full&screen";
            this.menuItemFS.Click += new EventHandler(this.menuItemFS_Click);
            //
            // menuItemWrap
            //
            this.menuItemWrap.Checked = true;
            this.menuItemWrap.Text = "Word &Wrap";
            this.menuItemWrap.Click += new EventHandler(this.menuItemWrap_Click);
            //
            // menuItemZoom
            //
            this.menuItemZoom.MenuItems.Add(this.menuItemZoom_p50);
            this.menuItemZoom.MenuItems.Add(this.menuItemZoom_p75);
            this.menuItemZoom.MenuItems.Add(this.menuItemZoomNormal);
            this.menuItemZoom.MenuItems.Add(this.menuItemZoom_p150);
            this.menuItemZoom.MenuItems.Add(this.menuItemZoom_p200);
            this.menuItemZoom.Text = "&Zoom";
            //
            // menuItemZoom_p50
            //
            this.menuItemZoom_p50.Text = "50%";
            this.menuItemZoom_p50.Click += new EventHandler(this.menuItemZoom_p50_Click);
            //
            // menuItemZoom_p75
            //
            this.menuItemZoom_p75.Text = "75%";
            this.menuItemZoom_p75.Click += new EventHandler(this.menuItemZoom_p75_Click);
            //
            // menuItemZoomNormal
            //
            this.menuItemZoomNormal.Checked = true;
            this.menuItemZoomNormal.Text = "100%";
            this.menuItemZoomNormal.Click += new EventHandler(this.menuItemZoomNormal_Click);
            //
            // menuItemZoom_p150
            //
            this.menuItemZoom_p150.Text = "150%";
            this.menuItemZoom_p150.Click += new EventHandler(this.menuItemZoom_p150_Click);
            //
            // menuItemZoom_p200
            //
            this.menuItemZoom_p200.Text = "200%";
            this.menuItemZoom_p200.Click += new EventHandler(this.menuItemZoom_p200_Click);
            //
            // menuItem8
            //
            this.menuItem8.Text = "-";
            //
            // menuItemExit
            //
            this.menuItemExit.Text = "E&xit";
            this.menuItemExit.Click += new EventHandler(this.menuItemExit_Click);
            //
            // textBox1
            //
            this.textBox1.AcceptsReturn = true;
            this.textBox1.AcceptsTab = true;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Dock = DockStyle.Top;
            this.textBox1.HideSelection = false;
            this.textBox1.Location = new Point(0, 91);
            this.textBox1.MaxLength = 0;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = ScrollBars.Both;
            this.textBox1.Size = new Size(240, 70);
            this.textBox1.TabIndex = 1;
            //
            // textBoxFind
            //
            this.textBoxFind.Location = new Point(12, 12);
            this.textBoxFind.Name = "textBoxFind";
            this.textBoxFind.Size = new Size(129, 21);
            this.textBoxFind.TabIndex = 2;
            this.textBoxFind.KeyPress += new KeyPressEventHandler(this.textBoxFind_KeyPress);
            //
            // textBoxReplace
            //
            this.textBoxReplace.Location = new Point(12, 40);
            this.textBoxReplace.Name = "textBoxReplace";
            this.textBoxReplace.Size = new Size(129, 21);
            this.textBoxReplace.TabIndex = 4;
            this.textBoxReplace.KeyPress += new KeyPressEventHandler(this.textBoxReplace_KeyPress);
            //
            // panel1
            //
            this.panel1.Controls.Add(this.checkBoxReplaceAll);
            this.panel1.Controls.Add(this.checkBoxCase);
            this.panel1.Controls.Add(this.buttonReplace);
            this.panel1.Controls.Add(this.buttonFind);
            this.panel1.Controls.Add(this.textBoxReplace);
            this.panel1.Controls.Add(this.textBoxFind);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(240, 91);
            this.panel1.Visible = false;
            this.panel1.DoubleClick += new EventHandler(this.panel1_DoubleClick);
            //
            // checkBoxReplaceAll
            //
            this.checkBoxReplaceAll.Location = new Point(111, 67);
            this.checkBoxReplaceAll.Name = "checkBoxReplaceAll";
            this.checkBoxReplaceAll.Size = new Size(93, 20);
            this.checkBoxReplaceAll.TabIndex = 7;
            this.checkBoxReplaceAll.Text = "Replace All";
            //
            // checkBoxCase
            //
            this.checkBoxCase.Location = new Point(12, 67);
            this.checkBoxCase.Name = "checkBoxCase";
            this.checkBoxCase.Size = new Size(93, 20);
            this.checkBoxCase.TabIndex = 6;
            this.checkBoxCase.Text = "Match Case";
            //
            // buttonReplace
            //
            this.buttonReplace.Location = new Point(147, 41);
            this.buttonReplace.Name = "buttonReplace";
            this.buttonReplace.Size = new Size(72, 20);
            this.buttonReplace.TabIndex = 5;
            this.buttonReplace.Text = "Replace";
            this.buttonReplace.Click += new EventHandler(this.buttonReplace_Click);
            //
            // buttonFind
            //
            this.buttonFind.Location = new Point(147, 13);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new Size(72, 20);
            this.buttonFind.TabIndex = 3;
            this.buttonFind.Text = "Find";
            this.buttonFind.Click += new EventHandler(this.buttonFind_Click);
            //
            // menuItemWordCount
            //
            this.menuItemWordCount.Text = "Word &Count";
            this.menuItemWordCount.Click += new EventHandler(this.menuItemWordCount_Click);
            //
            // Form1
            //
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(240, 268);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.panel1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.Text = "Notepad";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
            this.Resize += new EventHandler(this.Form1_Resize);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

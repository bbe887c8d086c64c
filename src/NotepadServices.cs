using System;
using System.Windows.Forms;
using System.IO;
using Notepad.Properties;

namespace Notepad
{
    static class NotepadServices
    {
        // Z³o¿ony obiekt FileInfo do zapisanego pliku
        private static FileInfo textFile;
        // Element tekstowy Notepada (TextBox)
        private static TextBox textControl;
        // Flaga oznaczajaca zmiane tekstu
        private static bool textChangeFlag = false;
        // Okno dialogowe Zapisz jako
        private static SaveFileDialog saveDialog;
        // Okno dialogowe Otwórz
        private static OpenFileDialog openDialog;

        static NotepadServices()
        {
            // Both dialogs are created once and reused, so they keep the last chosen folder and
            // file name between calls.
            saveDialog = new SaveFileDialog();
            saveDialog.Filter = Resources.FileFilters;
            openDialog = new OpenFileDialog();
            openDialog.Filter = Resources.FileFilters;
        }

        // Nazwa zapisanego pliku
        public static string FileTitle
        {
            // A document with no file yet is shown under the untitled text from resources.
            get
            {
                if (textFile != null)
                    return textFile.Name;
                return Resources.UntitledText;
            }
        }

        // ***** Metody glówne ***** //
        
        /// <summary>
        /// Przygotowanie do dzia³ania klasy NotepadServices
        /// </summary>
        public static void Initialize(TextBox textControl)
        {
            NotepadServices.textControl = textControl;
            // Called with null arguments to subscribe to TextChanged and start with the text
            // marked unchanged. Every other method uses textControl, so this must run before any
            // of them.
            TextChangeMonitor(null, null);
        }

        /// <summary>
        /// Nowy plik: Czyszczenie obiektu FileInfo i kontrolki textControl
        /// </summary>
        /// <returns>Zwraca false je¿eli tekst nie zosta³ zapisany I u¿ytkownik anuowa³ czynnoœæ</returns>
        public static bool New()
        {
            // Je¿eli tekst nie zosta³ zapisany i u¿ytkownik anulowa³ czynnoœæ, zakoñcz
            if (!IsTextDisposible())
                return false;
            // Setting Text raises TextChanged and marks the text as changed. The reset below must
            // come after it to clear the flag again.
            textControl.Text = "";
            textFile = null;
            // Ustaw flagê zmiany tekstu na fa³sz, poniewa¿ tekst jest nowy - pusty
            TextChangeMonitor(null, null);
            return true;
        }

        /// <summary>
        /// Dzia³anie: Polecenie Otwórz
        /// </summary>
        /// <returns>Zwraca false je¿eli wyst¹pi³ b³¹d lub u¿ytkownik anulowa³ czynnoœæ</returns>
        public static bool Open()
        {
            // Je¿eli tekst nie zosta³ zapisany i u¿ytkownik anulowa³ czynnoœæ, zakoñcz
            if (!IsTextDisposible())
                return false;
            // Je¿eli mimo wszystko pojawi³o siê okno dialogowe (tekst zosta³ zmieniony) a u¿ytkownik anulowa³ czynnoœæ, zakoñcz
            if (openDialog.ShowDialog() == DialogResult.Cancel)
                return false;
            // Nie ponawiaj zapytania (ForceDispose = true)
            return Open(openDialog.FileName, true);
        }

        /// <summary>
        /// Dzia³anie: Otwórz plik z kodu programu
        /// </summary>
        /// <param name="FilePath">Œcie¿ka dostêpu do pliku ('@' na pocz¹tku, w jêzyku C# identyfikuje literal)</param>
        /// <returns></returns>
        public static bool Open(string FilePath)
        {
            // NIE ponawiaj zapytania (ForceDispose = false)
            return Open(FilePath, false);
        }

        /// <summary>
        /// Dzia³anie: Standardowy zapis (bez okna dialogowego)
        /// </summary>
        public static bool Save()
        {
            return Save(false);
        }

        /// <summary>
        /// Dzia³anie: Zapis plku pod now¹ nazw¹ (okno dialogowe)
        /// </summary>
        public static bool SaveAs()
        {
            return Save(true);
        }

        /// <summary>
        /// Dzia³anie: przeszukanie tekstu i zaznaczenie szukanej frazy
        /// </summary>
        /// <returns>True je¿eli fraza zosta³a znaleziona</returns>
        public static bool Find(string strText, StringComparison compareType)
        {
            // Wywo³anie przecioi¹¿one (nie zmienia wartoœci flagi isIterated)
            return Find(strText, compareType, false);
        }

        /// <summary>
        /// Zamiana tekstu (opcja - uwzglêdnij wielkoœc liter)
        /// </summary>
        /// <param name="strFindText">Szukana fraza</param>
        /// <param name="strReplace">Zamiana na fraze</param>
        /// <param name="compareType">Opcja uwzglêdniaj¹ca wielkoœæ liter</param>
        /// <returns>True je¿eli fraza zotsa³a znaleziona i zamieniona</returns>
        public static bool Replace(string strFindText, string strReplace, StringComparison compareType)
        {
            // Je¿eli istnie¿e zaznaczony tekst i szukany tekst jest taki sam jak fraza do zamiany
            if (textControl.SelectionLength > 0 && string.Equals(strFindText, textControl.SelectedText, compareType))
            {
                textControl.SuspendLayout();
                textControl.SelectedText = strReplace;
                // Collapses the selection so the next Replace call searches onward instead of
                // comparing against the inserted text.
                textControl.Select(textControl.SelectionStart, 0);
                textControl.ResumeLayout();
                return true;
            }
            textControl.SuspendLayout();
            // Szukaj podanej frazy i je¿eli fraza zosta³a znaleziona to wklej w to miejsce frazê zmienion¹
            if (Find(strFindText, compareType))
            {
                // Find has just selected the match, so Paste removes that selection and inserts
                // the replacement in its place.
                Paste(strReplace);
                textControl.ResumeLayout();
                return true;
            }
            textControl.ResumeLayout();
            return false;
        }

        /// <summary>
        /// Zamiana wszystkich opcja uwzglêdniania wielkoœci liter
        /// </summary>
        /// <param name="oldString">Szukany tekst</param>
        /// <param name="newString">Zmiana na tekst</param>
        /// <param name="compareType">Okcja uwzglêdniania wielkoœci liter</param>
        public static void ReplaceAll(string oldString, string newString, StringComparison compareType)
        {
            // Liczba wyst¹pieñ szukanego tekstu
            int foundCount;
            // The count is taken before replacing, so the message reports how many occurrences
            // were in the text before the change.
            foundCount = MatchCount(textControl.Text, oldString, compareType == StringComparison.CurrentCultureIgnoreCase);
            textControl.SuspendLayout();
            // Je¿eli wyszukiwano z ignorowaniem wielkoœci znaków
            if (compareType == StringComparison.CurrentCultureIgnoreCase)
                textControl.Text = ReplaceEx(textControl.Text, oldString, newString);
            else
                // Lub bez
                textControl.Text = textControl.Text.Replace(oldString, newString);
            textControl.ResumeLayout();
            MessageBox.Show(string.Format(Resources.DialogReplaceAllResultText, foundCount.ToString()));
        }

        /// <summary>
        /// Zlicza wyst¹pienia tekstu w innym
        /// </summary>
        /// <param name="strSource">Tekst Ÿród³owy</param>
        /// <param name="strToCount">Tekst do policzenia</param>
        /// <param name="IgnoreCase">Wielkoœæ liter</param>
        /// <returns>Liczba policzonych tekstów</returns>
        public static int MatchCount(string strSource, string strToCount, bool IgnoreCase)
        {
            // Je¿eli podano wielkoœæ liter
            if (IgnoreCase)
            {
                strSource = strSource.ToLower();
                strToCount = strToCount.ToLower();
            }
            // An empty search string would match at every position and never shrink the source, so
            // it returns 0 before the loop.
            if (strToCount.Length == 0)
                return 0;
            // Licznik
            int foundCount = 0;            
            // Each match cuts the source after the matched text, so matches are counted without
            // overlap. For example, "aaaa" with "aa" gives 2, not 3.
            for (int iFoundMatch = strSource.IndexOf(strToCount); iFoundMatch != -1; iFoundMatch = strSource.IndexOf(strToCount))
            {
                foundCount++;
                strSource = strSource.Substring(iFoundMatch + strToCount.Length);
            }
            return foundCount;
        }


        // ***** Metody pomocnicze ***** //

        /// <summary>
        /// Szukaj tekstu w zawartoœci textBox, wywo³ywana ponownie po przeszukaniu od pocz¹tku
        /// </summary>
        /// <param name="strText">Szukana fraza</param>
        /// <param name="compareType">Sposób porównywania tekstu</param>
        /// <returns>Zwraca true, je¿eli fraza zosta³a znaleziona, false je¿eli NIE znaleziono frazy</returns>
        public static bool Find(string strText, StringComparison compareType, bool isIterated)
        {
            // Je¿eli szukana fraza jest pusta lub nie ciekawi Ciê co znajduje siê na tej pustej stronie
            if (strText.Length < 1)
                return false;
            // W tek. zmiennej umieszczam pozycjê karetki w textBoxie
            int startFromMarker = textControl.SelectionStart + textControl.SelectionLength;
            // Object IndexOf wykonuje operacje wyszukiwania wyznaczonej frazy
            int foundMatch = (textControl.TextLength >= strText.Length) ?
                textControl.Text.IndexOf(strText, startFromMarker, compareType) : -1;
            // Je¿eli fraze znajdzie, metoda IndexOf zwróci pozycjê wyst¹pienia tej frazy w tek. zmiennej foundMatch (o ile jest inna od -1)
            if (foundMatch >= 0)
            {
                // To zaznaczone s³owo - uwaga na widok spoza zakresu s³owa
                textControl.Select(foundMatch, strText.Length);
                // Przesuñ widok w miejsce zaznaczenia
                textControl.ScrollToCaret();
                return true;
            }
            // Je¿eli metoda Find() nie jest wywo³ana ponownie, textBox ! jest na pocz¹tku i szukana fraza nie zosta³a znaleziona
            if (!isIterated && textControl.SelectionStart != 0)
            {
                if (MessageBox.Show(string.Format(Resources.DialogSearchResultText, strText),
                    Resources.DialogSearchResultTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {                    
                    // Przesuñ karetkê na pocz¹tek tekstu i ponów szukanie
                    textControl.Select(0, 0);                    
                    // The caret is now at 0, so this pass searches the whole text from the
                    // beginning.
                    return Find(strText, compareType, true);
                }
            }
            else
                // Jest ju¿ na pocz¹tku, fraza nie zosta³a znaleziona
                MessageBox.Show(string.Format(Resources.DialogSearchNotFound, strText), Resources.DialogSearchResultTitle);
            return false;
        }

        /// <summary>
        /// Wykonuje funkcje ReplaceAll, lecz z ignorowaniem wielkoœci liter
        /// </summary>
        private static string ReplaceEx(string original, string pattern, string replacement)
        {
            int foundMatch = 0, result = 0, startFrom = 0;
            string originalUpper = original.ToUpper();
            string patternUpper = pattern.ToUpper();
            // The buffer is sized for the worst case, where the text is made entirely of
            // back-to-back matches. For a 10-character original, a 2-character pattern and a
            // 5-character replacement, dl = 10 / 2 * 3 = 15, so the array holds 25 chars, which is
            // exactly five matches each growing by 3. When the replacement is shorter, dl is
            // negative and Math.Max keeps the original length.
            int dl = original.Length / pattern.Length * (replacement.Length - pattern.Length);
            char[] chars = new char[original.Length + Math.Max(0, dl)];
            // Matching runs on the upper-cased copies, but characters are always copied from the
            // original, so text outside the matches keeps its case. The search resumes after each
            // match, so matches never overlap.
            while((foundMatch = originalUpper.IndexOf(patternUpper, startFrom)) != -1)
            {
                for(int i = startFrom; i < foundMatch; i++)
                    chars[result++] = original[i];
                for (int i = 0; i < replacement.Length; i++)
                    chars[result++] = replacement[i];
                startFrom = foundMatch + pattern.Length;
            }
            // If the first search found nothing, startFrom is still 0 and the original string is
            // returned as is.
            if (startFrom == 0)
                return original;
            for (int i = startFrom; i < original.Length; i++)
                chars[result++] = original[i];
            // Only the first result characters are used, because the buffer may be longer than the
            // output.
            return new string(chars, 0, result);
        }
        /// <summary>
        /// Procedura otwierania pliku
        /// </summary>
        /// <param name="FilePath">Œcie¿ka dostêpu do pliku</param>
        /// <param name="ForceDispose">Ponów zapytanie (wygeneruj okno dialogowe) je¿eli tekst nie zosta³ zapisany</param>
        private static bool Open(string FilePath, bool ForceDispose)
        {
            // With ForceDispose true the caller has already handled unsaved changes.
            if (!ForceDispose && !IsTextDisposible())
                return false;
            if (!File.Exists(FilePath))
            {
                MessageBox.Show(Resources.DialogOpenErrorText, Resources.DialogOpenErrorTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            try
            {
                // Otwórz plik
                FileInfo file = new FileInfo(FilePath);
                // The reader is closed also when reading fails.
                using (StreamReader stream = file.OpenText())
                    // Wypisz jego zawartoœæ w TextBox
                    textControl.Text = stream.ReadToEnd();
                textControl.SuspendLayout();
                // Urzyj przeszukania ustawiaj¹c na pocz¹tek linii znak 0, i d³ugoœci zaznaczenia 0, skutecznie go kasuj¹c
                textControl.SelectionStart = 0;
                textControl.SelectionLength = 0;
                textControl.ResumeLayout();
                // The file becomes the document's only once it has been read.
                textFile = file;
                // Ustaw flagê zmiany tekstu na fa³sz, poniewa¿ nie tylko nie by³ zmieniany, ale od razu zapisany
                TextChangeMonitor(null, null);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.DialogOpenErrorTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        /// <summary>
        /// Procedura zapisu
        /// </summary>
        /// <param name="showSaveDialog">Otwórz okno dialogowe</param>
        /// <returns></returns>
        private static bool Save(bool showSaveDialog)
        {
            // Je¿eli nie ma przypisanego pliku, otwórz okno dialogowe Zapisz jako
            if (textFile == null || showSaveDialog)
            {
                if (saveDialog.ShowDialog() == DialogResult.Cancel)
                    return false;
                // Przypisz wybrany plik do FileInfo
                textFile = new FileInfo(saveDialog.FileName);
            }
            try
            {
                // The writer is closed also when writing fails.
                // Otwórz do zapisu
                using (StreamWriter stream = textFile.CreateText())
                    // Przenieœ zawartoœæ TextBox do pliku
                    stream.Write(textControl.Text);
                // Ustaw flagê zmiany tekstu na fa³sz, poniewa¿ tekst jest zapisany
                TextChangeMonitor(null, null);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.DialogSaveErrorTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        /// <summary>
        /// Metoda zwraca false je¿eli tekst nie zosta³ zapisany i u¿ytkownik odmówi³ dalszych czynnoœci
        /// </summary>
        public static bool IsTextDisposible()
        {
            // Czy tekst zosta³ zmieniony
            if (!textChangeFlag)
                return true;
            // Wyœwietl okno dialogowe z zapytaniem o zapisanie
            switch (MessageBox.Show(string.Format(Resources.DialogConfirmSaveText, FileTitle),
                Resources.DialogConfirmSaveTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3))
            {                    
                // Je¿eli u¿ytkownik chce zapisaæ zmieniony tekst
                case DialogResult.Yes:
                    // A failed or cancelled save returns false, so the action that asked (New,
                    // Open) is abandoned.
                    return Save();
                // Je¿eli u¿ytkownik wybiera Anuluj, zakoñcz
                case DialogResult.Cancel:
                    return false;
            }
            // "No" falls through to here, and the changes are discarded.
            return true;
        }

        /// <summary>
        /// Wykonuje siê tylko przy zmianie tekstu w textControl
        /// </summary>
        private static void TextChangeMonitor(object sender, EventArgs e)
        {
            // Kiedy nowy plik jest otwarty
            if (e == null)
            {
                // A null EventArgs marks an internal reset after New, Open or Save. It clears the
                // flag and re-subscribes, so the next user edit is caught.
                textControl.TextChanged += new EventHandler(TextChangeMonitor);
                textChangeFlag = false;
                return;
            }
            // On the first real change the handler unsubscribes itself, so later keystrokes don't
            // run it again. The flag stays true until the next reset.
            textControl.TextChanged -= new EventHandler(TextChangeMonitor);
            textChangeFlag = true;
        }

        // ***** Operacje schowka ***** //

        /// <summary>
        /// Wycinanie zaznaczonego tekstu do schowka
        /// </summary>
        public static void Cut()
        {
            // Je¿eli nie ma zaznaczonego tekstu, zakoñcz, oszczêdŸmy procesor
            if (textControl.SelectionLength <= 0)
                return;
            // Skopiuj zaznaczenie
            Copy();
            textControl.SuspendLayout();
            // Skasuj je
            textControl.SelectedText = "";
            // Przewiñ widok tekstu w s³usznej pozycji
            textControl.ScrollToCaret();
            textControl.ResumeLayout();
        }

        /// <summary>
        /// Kopiowanie do schowka
        /// </summary>
        public static void Copy()
        {
            // Je¿eli istnieje zaznaczony tekst, skopiuj go
            if (textControl.SelectionLength > 0)
                Clipboard.SetDataObject(textControl.SelectedText);
        }

        /// <summary>
        /// Wklejanie ze schowka
        /// </summary>
        public static void Paste()
        {
            IDataObject data = Clipboard.GetDataObject();
            // Je¿eli nie ma ¿adnych danych w schowku zakoñcz
            if (data == null || !data.GetDataPresent(DataFormats.StringFormat, true))
                return;
            // Pobierz dane ze schowka (istnieje ryzyko, ¿e bêd¹ to niepoprawne dane)
            Paste(data.GetData(DataFormats.StringFormat, true).ToString());
        }
        
        /// <summary>
        /// Wk³ejanie ze schowka do textControl
        /// </summary>
        public static void Paste(string PasteData)
        {
            // Odczytaj pozycjê karetki (znak na którym siê znajduje)
            int selStart = textControl.SelectionStart;
            // Odczytaj d³ugoœc zaznaczenia
            int selLength = textControl.SelectionLength;
            textControl.SuspendLayout();
            // Je¿eli tekst jest zaznaczony, skasuj go
            if (selLength > 0)
                textControl.Text = textControl.Text.Remove(selStart, selLength);
            // Wklej dane ze schowka na pozycjê karetki (poprawnie wstawia nawet w œrodek linii)
            textControl.Text = textControl.Text.Insert(selStart, PasteData);
            // Ustaw zaznaczenie za wstawionym tekstem
            textControl.Select(selStart + PasteData.Length, 0);
            // Przesuñ widok tekstu w miejsce karetki
            textControl.ScrollToCaret();
            textControl.ResumeLayout();
        }
    }
}

/*
 * Drives the real forms through TestApp taps and typed keys to check the on-screen keyboards. The
 * tests cover which keyboard each switch key makes active, how Shift and Del edit the focused text
 * box, and how the customer book pages and fills a field. Each test runs inside TestApp.Run, which
 * passes in the app object whose forms, activeForm and myKeyboards instances the asserts inspect.
 * Shared static state that a test changes, such as myGlobals.Erfassungsart, is put back in a
 * finally block.
 */
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Sense.Db;
using Sense.Forms;
using Xunit;

namespace DorvoTec.Tests
{
  /// <summary>The on-screen keyboard's rules, tapped on the real forms with myKeyboards.</summary>
  public class KeyboardTests
  {
    [Fact]
    public void BackupPathIsTypedWithShiftDeleteAndKeyboardSwitches()
    {
      TestApp.Run(app =>
      {
        TestApp.Tap(app.formMain, "btEinstellungen");
        TestApp.Tap(app.formSETUP, "btDataBackup");
        FormDATABACKUP f = app.formDATABACKUP;
        Assert.Same(f, app.activeForm);
        Assert.False(TestApp.Control<ButtonKeyb>(f, "btBackup").Visible);
        TextBox tb = TestApp.Control<TextBox>(f, "tbDatensicherungspfad");
        Assert.True(tb.Focused);

        // bt123 is the form's virtual: from the backup keys it opens the letters.
        TestApp.Tap(f, "bt123");
        Assert.Same(myKeyboards.keyb_alpha, f.ActKeyboard);
        // SelectAll makes the first typed key replace whatever path was there, so the expected
        // text starts at "ab".
        tb.SelectAll();
        TestApp.Type(f, "ab");
        TestApp.Tap(f, "btShift");
        TestApp.Type(f, "c");
        // Between the two Shift taps "c" comes out as "C"; after the second tap "d" is lowercase
        // again, giving "abCd".
        TestApp.Tap(f, "btShift");
        TestApp.Type(f, "d");
        Assert.Equal("abCd", tb.Text);
        // With no selection and the caret at the end, Del removes the last character: "abCd"
        // becomes "abC".
        TestApp.Tap(f, "btDel");
        Assert.Equal("abC", tb.Text);
        // With a selection, Del removes only the selected text: selecting "ab" of "abC" leaves "C"
        // with the caret at position 0.
        tb.Select(0, 2);
        TestApp.Tap(f, "btDel");
        Assert.Equal("C", tb.Text);
        Assert.True(tb.Focused);

        // btkeyb_sonder and btkeyb_alpha raise the Click of the form's hidden buttons.
        TestApp.Tap(f, "btkeyb_sonder");
        Assert.Same(myKeyboards.keyb_sonder, f.ActKeyboard);
        // The caret still sits at position 0 after the deletion, so "/" goes in front and the text
        // becomes "/C".
        TestApp.Type(f, "/");
        Assert.Equal("/C", tb.Text);
        TestApp.Tap(f, "btkeyb_alpha");
        Assert.Same(myKeyboards.keyb_alpha, f.ActKeyboard);
        // From the letters, bt123 returns to keyb_DATABACKUP, so the key toggles between the two
        // keyboards.
        TestApp.Tap(f, "bt123");
        Assert.Same(myKeyboards.keyb_DATABACKUP, f.ActKeyboard);

        // Enter on the backup keys saves the path and leaves.
        TestApp.Tap(f, "btEnter");
        Assert.Equal("/C", myGlobals.Configuration.Read(myConfiguration._ALLGEMEIN, myConfiguration.Datensicherungspfad));
        Assert.Same(app.formSETUP, app.activeForm);
      });
    }

    [Fact]
    public void NumberFieldKeepsItsMaxLengthAndIgnoresKeysWithoutButton()
    {
      TestApp.Run(app =>
      {
        // Erfassungsart is static and shared with other tests, so the old value is kept for the
        // finally block.
        long old = myGlobals.Erfassungsart;
        myGlobals.Erfassungsart = 3;
        try
        {
          app.SwitchToForm(app.formINPUT);
          FormINPUT f = app.formINPUT;
          TextBox tb = TestApp.Control<TextBox>(f, "tbTextBox1");
          int changes = 0;
          tb.TextChanged += delegate { changes++; };
          TestApp.Type(f, "23");
          // The second key is dropped: "23" leaves only "2" in the field.
          Assert.Equal("2", tb.Text);
          // A single TextChanged shows that the refused key raised no event at all.
          Assert.Equal(1, changes);
          // keyb_num's letter key has no receiver on this form.
          TestApp.Tap(f, "btkeyb_alpha");
          Assert.Same(myKeyboards.keyb_num, f.ActKeyboard);
          TestApp.Tap(f, "btDel");
          TestApp.Type(f, "4");
          Assert.Equal("4", tb.Text);
          // Del and "4" each raise one TextChanged, which brings the count from 1 to 3.
          Assert.Equal(3, changes);
        }
        finally { myGlobals.Erfassungsart = old; }
      });
    }

    [Fact]
    public void CustomerListPagesWithinItsPagesAndTheChosenRowFillsTheField()
    {
      TestApp.Run(app =>
      {
        // Nine customers at seven rows a page give the book its two pages.
        for (int i = 1; i <= 9; i++)
          new SqlCeCommand("INSERT INTO KUNDE (KundenNr, Kuerzel, Name1) VALUES (" + i + ", 'K" + i + "', 'Kunde " + i + "')", GlobalsDb.conn).ExecuteNonQuery();
        using (new MessageBoxes("OK"))
          TestApp.Tap(app.formMain, "btSchnittholz");
        using (new MessageBoxes("OK"))
          TestApp.Tap(app.formAUFMASSSel, "btNeuesAufmass");
        FormAUFMASS f = app.formAUFMASS;
        TextBox tb = TestApp.Control<TextBox>(f, "tbKundenKuerzel");
        TestApp.Tap(f, "btBOOK");
        ClassKeyboard book = myKeyboards.keyb_kunde;
        Assert.Same(book, f.ActKeyboard);
        Assert.Equal(2, book.tot_pages);
        // page_up on the first page stays at 1, and two page_down taps stop at the last page, 2.
        TestApp.Tap(f, "page_up");
        Assert.Equal(1, book.act_page);
        TestApp.Tap(f, "page_down");
        TestApp.Tap(f, "page_down");
        Assert.Equal(2, book.act_page);
        // Seven rows a page: the second page holds K8 and K9, its third row is empty.
        string before = tb.Text;
        // Rows are tapped at y = 159 + 21 × row index. Row 2 of page 2 has no customer, so the
        // field keeps its text.
        TestApp.TapAt(f, 100, 159 + 21 * 2);
        Assert.Equal(before, tb.Text);
        // Row 1 of page 2 is the ninth customer, so the field gets "K9".
        TestApp.TapAt(f, 100, 159 + 21);
        Assert.Equal("K9", tb.Text);
        Assert.True(tb.Focused);
      });
    }
  }
}

using System;
using System.Windows.Forms;

namespace DorvoTec
{
  /// <summary>
  /// The printer of the program: lists the printers, ports and baud rates to choose from and
  /// prints line by line, counting lines, pages and the characters of the current line.
  /// </summary>
  public class myPrinter
  {
    public int LINES;
    public int LINESMAX;
    public int PAGES;
    public int CHARS_IN_LINE;
    public bool NEXTPAGE_FUNC;

    public void FillComboBoxPrinter(ComboBox cb) { }
    public void FillComboBoxPort(ComboBox cb) { }
    public void FillComboBoxBaud(ComboBox cb) { }
    public void SetPrinter(int printer, int port, int baud, string job, int linesPerPage) { }
    public void SetPrinter(string printer, string port, string baud, string job, int linesPerPage) { }
    public bool PrintStart() { return false; }
    public void PrintEnd() { }
    public void PrintString(string s) { }
    public void PrintStringBold(string s) { }
    public void PrintStringDouble(string s) { }
    public void PrintLF() { }
    public void PrintFF() { }
  }
}

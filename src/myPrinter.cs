using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;

namespace DorvoTec
{
  /// <summary>
  /// The printer of the program: lists the printers, ports and baud rates to choose from and
  /// prints line by line, counting lines, pages and the characters of the current line.
  /// A printer whose name begins with "RTF" writes the job, every copy on new pages, as an RTF
  /// file into the folder "My Documents" beside the program; the others are ESC/P printers on a
  /// serial port. The device of a port is the Drucker setting named like the port without its
  /// colon (COM1: -> Drucker/COM1), or the port name itself when that setting is empty.
  /// </summary>
  public class myPrinter
  {
    public int LINES;
    public int LINESMAX;
    public int PAGES;
    public int CHARS_IN_LINE;
    public bool NEXTPAGE_FUNC;

    // The lists in the order of the indexes SetPrinter takes.
    private static readonly string[] PRINTERS = { "RTF-Datei", "ESC/P seriell" };
    private static readonly string[] PORTS = { "COM1:", "COM2:", "COM3:", "COM4:" };
    private static readonly string[] BAUDS = { "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };

    private const string ESC = "\x1b";

    private string m_Printer = "";
    private string m_Port = "";
    private string m_Baud = "";
    private string m_Job = "";
    private bool m_bRTF;
    // Set once the job's file is written: the next copy goes on a new page of the same file.
    private bool m_bNextCopy;
    private Stream m_Stream;
    private SerialPort m_SerialPort;
    // ESC/P printers take the German characters in code page 850; RTF escapes them itself.
    private Encoding m_Encoding = Encoding.ASCII;

    public void FillComboBoxPrinter(ComboBox cb) { Fill(cb, PRINTERS); }
    public void FillComboBoxPort(ComboBox cb) { Fill(cb, PORTS); }
    public void FillComboBoxBaud(ComboBox cb) { Fill(cb, BAUDS); }

    private void Fill(ComboBox cb, string[] items)
    {
      cb.Items.Clear();
      foreach (string s in items)
      {
        cb.Items.Add(s);
      }
    }

    public void SetPrinter(int printer, int port, int baud, string job, int linesPerPage)
    {
      SetPrinter(ItemOf(PRINTERS, printer), ItemOf(PORTS, port), ItemOf(BAUDS, baud), job, linesPerPage);
    }

    private string ItemOf(string[] items, int i)
    {
      return (i >= 0 && i < items.Length) ? items[i] : "";
    }

    /// <summary>
    /// Chooses the printer for the next job. Automatic page change is off until the job switches
    /// it on, so that a print without FormPRINT never turns to its page break.
    /// </summary>
    public void SetPrinter(string printer, string port, string baud, string job, int linesPerPage)
    {
      m_Printer = printer ?? "";
      m_Port = port ?? "";
      m_Baud = baud ?? "";
      m_Job = job ?? "";
      m_bRTF = m_Printer.StartsWith("RTF");
      LINESMAX = linesPerPage;
      NEXTPAGE_FUNC = false;
      m_bNextCopy = false;
    }

    /// <summary>
    /// Opens the file or the port. When that fails, the reason is logged and shown, and the
    /// callers' info text is removed.
    /// </summary>
    public bool PrintStart()
    {
      LINES = 0;
      CHARS_IN_LINE = 0;
      PAGES = 1;
      string strTarget = m_Port;
      try
      {
        if (m_bRTF)
        {
          string strFolder = myGlobals.theApp.DIRECTORY_PATH + "My Documents";
          Directory.CreateDirectory(strFolder);
          strTarget = strFolder + "\\" + m_Job + ".rtf";
          m_Encoding = Encoding.ASCII;
          m_Stream = new FileStream(strTarget, m_bNextCopy ? FileMode.Open : FileMode.Create, FileAccess.Write);
          if (m_bNextCopy)
          {
            // The closing brace of the copy before gives way to a page break.
            m_Stream.Seek(-1, SeekOrigin.End);
            Write("\\page\r\n");
          }
          else
          {
            Write(@"{\rtf1\ansi\ansicpg1252\deff0{\fonttbl{\f0\fmodern Courier New;}}\paperw11906\paperh16838\margl567\margr567\margt567\margb567\f0\fs16 ");
          }
          m_bNextCopy = true;
        }
        else
        {
          strTarget = myGlobals.Configuration.Read(myConfiguration._DRUCKER, m_Port.TrimEnd(':'));
          if (strTarget.Length == 0)
          {
            strTarget = m_Port.TrimEnd(':');
          }
          m_Encoding = Encoding.GetEncoding(850);
          m_SerialPort = new SerialPort(strTarget, int.Parse(m_Baud), Parity.None, 8, StopBits.One);
          try
          {
            m_SerialPort.Open();
            m_Stream = m_SerialPort.BaseStream;
          }
          catch (IOException)
          {
            // Mono's SerialPort refuses a pseudo-terminal (setting DTR fails there), so such a
            // device is written as it is, with the line settings the terminal already has.
            m_SerialPort = null;
            m_Stream = new FileStream(strTarget, FileMode.Open, FileAccess.Write);
          }
          // Reset, then condensed type, so that lines of 88 characters fit.
          Write(ESC + "@\x0f");
        }
      }
      catch (Exception ex)
      {
        myGlobals.theApp.WriteToLogFile(this.ToString() + " PrintStart ", ex);
        Close();
        myGlobals.theApp.HideInfo();
        myGlobals.theApp.ShowMessageOk("Drucker kann nicht geöffnet werden:\n" + strTarget, "OK");
        return false;
      }
      return true;
    }

    public void PrintEnd()
    {
      if (m_bRTF && m_Stream != null)
      {
        Write("}");
      }
      Close();
    }

    private void Close()
    {
      if (m_Stream != null)
      {
        m_Stream.Close();
        m_Stream = null;
      }
      if (m_SerialPort != null)
      {
        m_SerialPort.Close();
        m_SerialPort = null;
      }
    }

    public void PrintString(string s)
    {
      Write(m_bRTF ? Rtf(s) : s);
      CHARS_IN_LINE += s.Length;
    }

    public void PrintStringBold(string s)
    {
      Write(m_bRTF ? @"{\b " + Rtf(s) + "}" : ESC + "E" + s + ESC + "F");
      CHARS_IN_LINE += s.Length;
    }

    public void PrintStringDouble(string s)
    {
      Write(m_bRTF ? @"{\fs32 " + Rtf(s) + "}" : ESC + "W1" + s + ESC + "W0");
      CHARS_IN_LINE += s.Length;
    }

    /// <summary>
    /// Ends the line. While NEXTPAGE_FUNC is on, FormPRINT's NextPage then decides whether the
    /// page is full and breaks it.
    /// </summary>
    public void PrintLF()
    {
      Write(m_bRTF ? "\\par\r\n" : "\r\n");
      LINES++;
      CHARS_IN_LINE = 0;
      if (NEXTPAGE_FUNC)
      {
        myGlobals.theApp.formPRINT.NextPage();
      }
    }

    public void PrintFF()
    {
      Write(m_bRTF ? "\\page\r\n" : "\f");
      LINES = 0;
      CHARS_IN_LINE = 0;
      PAGES++;
    }

    private void Write(string s)
    {
      byte[] b = m_Encoding.GetBytes(s);
      m_Stream.Write(b, 0, b.Length);
    }

    /// <summary>Escapes the RTF control characters; other characters than ASCII go as \'xx or \uN.</summary>
    private string Rtf(string s)
    {
      StringBuilder sb = new StringBuilder();
      foreach (char c in s)
      {
        if (c == '\\' || c == '{' || c == '}')
        {
          sb.Append('\\').Append(c);
        }
        else if (c < 128)
        {
          sb.Append(c);
        }
        else if (c < 256)
        {
          sb.Append("\\'").Append(((int)c).ToString("x2"));
        }
        else
        {
          sb.Append("\\u").Append((int)(short)c).Append('?');
        }
      }
      return sb.ToString();
    }
  }
}

// Stand-in for the in-house Sense.Forms framework (forms with an on-screen keyboard for a
// 240x320 Windows CE screen). Written from its callers in src/; only the members they use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sense.Forms
{
  /// <summary>Column and input types. Text-shaped names share Text, number-shaped ones Long.</summary>
  public enum ValidationType
  {
    None = 0, Default = 0,
    Text = 1, IsAny = 1, ALPHA = 1, Alpha = 1, String = 1, string_type = 1,
    Long = 2, IsNumeric = 2, NUMERIC = 2, Numeric = 2, numeric_type = 2, int_type = 2, Integer = 2, NumOnly = 2,
  }

  /// <summary>A hidden button whose Click a named key raises.</summary>
  public class ButtonKeyb : Button
  {
    public void DoClick() { OnClick(EventArgs.Empty); }
  }

  public class ClassKey
  {
    public int X, Y, Width, Height;
    public string Text1, Text2, Name;
    public int Index = -1, Flags;
    public Bitmap Icon, Icon_Pressed;
    public ClassKey(int x, int y, int w, int h, string text1, string text2) { X = x; Y = y; Width = w; Height = h; Text1 = text1; Text2 = text2; }
    public ClassKey(int x, int y, int w, int h, int index, int style) { X = x; Y = y; Width = w; Height = h; Index = index; Flags = style; }
    public ClassKey(int x, int y, int w, int h, string text1, string name, object reserved, int flags, Bitmap[] icons)
    {
      X = x; Y = y; Width = w; Height = h; Text1 = text1; Name = name; Flags = flags;
      if (icons != null && icons.Length > 0) Icon = icons[0];
      if (icons != null && icons.Length > 1) Icon_Pressed = icons[1];
    }
  }

  public class ClassKeyboard
  {
    public ClassKey[] keys;
    public ClassKeyboard parent;
    public Array texts, values;
    public string textBoxName;
    public int act_page = 1, tot_pages = 1, page_length, max_pages;
    public ClassKeyboard(int x, int y, int w, int h, ClassKey[] keys, ClassKeyboard parent) { this.keys = keys; this.parent = parent; }
    public ClassKeyboard(int x, int y, int w, int h, ClassKey[] keys, string[] texts, string[] values, string textBoxName, int pageLength, int maxPages, ClassKeyboard parent)
      : this(x, y, w, h, keys, parent) { this.texts = texts; this.values = values; this.textBoxName = textBoxName; page_length = pageLength; max_pages = maxPages; }
    public ClassKeyboard(int x, int y, int w, int h, ClassKey[] keys, string[] texts, long[] values, string textBoxName, int pageLength, int maxPages, ClassKeyboard parent)
      : this(x, y, w, h, keys, parent) { this.texts = texts; this.values = values; this.textBoxName = textBoxName; page_length = pageLength; max_pages = maxPages; }
    /// <summary>Redraws the form if it shows this keyboard.</summary>
    public void Refresh(int keyIndex, FormKeyb form) { }
  }

  public class FormBase : Form
  {
    protected ButtonKeyb btEnter;
    public FormBase() { }
    public virtual void InitDialog() { }
    public virtual void btClose_Click(object sender, EventArgs e) { }
    public virtual void btEnter_Click(object sender, EventArgs e) { }
    public void ResizeControl(Control c) { }
  }

  public class FormKeyb : FormBase
  {
    protected Panel keybpanel;
    public FormKeyb() { }
    public ClassKeyboard ActKeyboard { get; set; }
    public ClassKeyboard Keyboard { get; set; }
    public void SetKeyboard(ClassKeyboard kb) { ActKeyboard = kb; }
    public virtual void bt123_Click(object sender, EventArgs e) { }
  }
}

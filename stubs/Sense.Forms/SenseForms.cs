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

  /// <summary>
  /// One key: a character key (Text1, Text2 shifted), a book key (Index = slot on the page) or a
  /// named key (Name) with an optional pair of icons. Flags only choose how the key is drawn.
  /// </summary>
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

  /// <summary>
  /// A set of keys shown over the keys of its parent chain. A book keyboard also holds a list
  /// (texts shown, values chosen) that it pages through page_length entries at a time.
  /// </summary>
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
    public void Refresh(int keyIndex, FormKeyb form)
    {
      if (form != null && form.Shows(this)) form.RepaintKeys();
    }

    /// <summary>The list position of a book key on the current page, or -1 when it has no entry.</summary>
    internal int BookIndex(ClassKey key)
    {
      if (texts == null || key.Index < 0) return -1;
      int i = (act_page - 1) * page_length + key.Index;
      return i >= 0 && i < texts.Length && !string.IsNullOrEmpty((string)texts.GetValue(i)) ? i : -1;
    }
  }

  public class FormBase : Form
  {
    /// <summary>The 240x320 design is drawn 1:1 on this screen.</summary>
    protected const float Factor = 1f;
    protected ButtonKeyb btEnter;

    public FormBase()
    {
      btEnter = new ButtonKeyb();
      btEnter.Name = "btEnter";
      btEnter.Visible = false;
      btEnter.Click += delegate (object s, EventArgs e) { btEnter_Click(s, e); };
      Controls.Add(btEnter);
    }

    /// <summary>Runs on every activation; the screen is the full 240x320 area.</summary>
    public virtual void InitDialog()
    {
      ClientSize = new Size(Scale(240), Scale(320));
    }

    public virtual void btClose_Click(object sender, EventArgs e) { }
    public virtual void btEnter_Click(object sender, EventArgs e) { }

    /// <summary>Scales a control's Bounds from the 240x320 design to the screen.</summary>
    public void ResizeControl(Control c)
    {
      Rectangle r = c.Bounds;
      c.Bounds = new Rectangle(Scale(r.X), Scale(r.Y), Scale(r.Width), Scale(r.Height));
    }

    protected static int Scale(int v) { return (int)(v * Factor); }
  }

  /// <summary>
  /// A form with an on-screen keyboard drawn on keybpanel, a surface behind the form's controls
  /// that never takes the focus, so the keys type into the focused text box.
  /// </summary>
  public class FormKeyb : FormBase
  {
    protected Panel keybpanel;
    private ClassKeyboard pressedKb;
    private ClassKey pressed;
    private bool shift;

    public FormKeyb()
    {
      keybpanel = new KeybPanel(this);
      keybpanel.Bounds = new Rectangle(0, 0, Scale(240), Scale(320));
      Controls.Add(keybpanel);
    }

    public ClassKeyboard ActKeyboard { get; set; }
    public ClassKeyboard Keyboard { get; set; }

    public override void InitDialog()
    {
      base.InitDialog();
      keybpanel.Bounds = new Rectangle(0, 0, Scale(240), Scale(320));
      keybpanel.SendToBack();
      if (ActKeyboard != null) HideButtons(this);
      RepaintKeys();
    }

    public void SetKeyboard(ClassKeyboard kb)
    {
      ActKeyboard = kb;
      if (kb != null) HideButtons(this);
      RepaintKeys();
    }

    public virtual void bt123_Click(object sender, EventArgs e) { }

    /// <summary>The input that btTab moves to after c: the next text box in tab order.</summary>
    protected virtual Control NextInput(Control c)
    {
      Control n = c;
      for (int i = 0; i < 500; i++)
      {
        n = GetNextControl(n, true);
        if (n == c) return null;
        if (n is TextBox && n.CanSelect) return n;
      }
      return null;
    }

    internal bool Shows(ClassKeyboard kb)
    {
      for (ClassKeyboard k = ActKeyboard; k != null; k = k.parent) if (k == kb) return true;
      return false;
    }

    internal void RepaintKeys()
    {
      keybpanel.Invalidate();
      if (keybpanel.IsHandleCreated) keybpanel.Update();
    }

    private static void HideButtons(Control parent)
    {
      foreach (Control c in parent.Controls)
      {
        if (c is ButtonKeyb) c.Visible = false;
        else HideButtons(c);
      }
    }

    private Rectangle KeyRect(ClassKey k)
    {
      return new Rectangle(Scale(k.X) - keybpanel.Left, Scale(k.Y) - keybpanel.Top, Scale(k.Width), Scale(k.Height));
    }

    /// <summary>The key under a point of the panel: the active keyboard's own keys first.</summary>
    private ClassKey HitTest(Point p, out ClassKeyboard owner)
    {
      for (owner = ActKeyboard; owner != null; owner = owner.parent)
        foreach (ClassKey k in owner.keys)
          if (k.X < 240 && KeyRect(k).Contains(p)) return k;
      return null;
    }

    internal void TapDown(Point p)
    {
      pressed = HitTest(p, out pressedKb);
      if (pressed != null) keybpanel.Invalidate(KeyRect(pressed));
    }

    internal void TapUp(Point p)
    {
      ClassKeyboard kb = pressedKb;
      ClassKey key = pressed;
      pressed = null;
      pressedKb = null;
      if (key == null) return;
      keybpanel.Invalidate(KeyRect(key));
      if (KeyRect(key).Contains(p)) Dispatch(kb, key);
    }

    private void Dispatch(ClassKeyboard kb, ClassKey key)
    {
      if (key.Name == null && key.Index >= 0)
      {
        int i = kb.BookIndex(key);
        Control[] found = kb.textBoxName == null ? new Control[0] : Controls.Find(kb.textBoxName, true);
        if (i >= 0 && found.Length > 0 && kb.values != null && i < kb.values.Length)
          found[0].Text = Convert.ToString(kb.values.GetValue(i));
        return;
      }
      if (key.Name == null) { TypeText(shift ? key.Text2 : key.Text1); return; }
      EventArgs e = EventArgs.Empty;
      switch (key.Name)
      {
        case "btClose": btClose_Click(this, e); break;
        case "btEnter": btEnter_Click(this, e); break;
        case "bt123": bt123_Click(this, e); break;
        case "btEmpty": break;
        case "btShift": shift = !shift; RepaintKeys(); break;
        case "btDel": Delete(); break;
        case "btTab":
          Control n = FocusedControl() == null ? null : NextInput(FocusedControl());
          if (n != null) n.Focus();
          break;
        case "page_up":
          if (kb.act_page > 1) { kb.act_page--; RepaintKeys(); }
          break;
        case "page_down":
          if (kb.act_page < kb.tot_pages && (kb.max_pages <= 0 || kb.act_page < kb.max_pages)) { kb.act_page++; RepaintKeys(); }
          break;
        default:
          foreach (Control c in Controls.Find(key.Name, true))
            if (c is ButtonKeyb) { ((ButtonKeyb)c).DoClick(); break; }
          break;
      }
    }

    private Control FocusedControl()
    {
      Control c = ActiveControl;
      while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null) c = ((ContainerControl)c).ActiveControl;
      return c;
    }

    /// <summary>The focused text box if it is shown: keys never reach a hidden one.</summary>
    private TextBox FocusedTextBox()
    {
      TextBox tb = FocusedControl() as TextBox;
      return tb != null && tb.Visible ? tb : null;
    }

    /// <summary>Inserts s at the caret of the focused text box, replacing the selection, within MaxLength.</summary>
    private void TypeText(string s)
    {
      TextBox tb = FocusedTextBox();
      if (tb == null || string.IsNullOrEmpty(s)) return;
      foreach (char ch in s)
      {
        int start = tb.SelectionStart, len = tb.SelectionLength;
        string text = tb.Text.Remove(start, len).Insert(start, ch.ToString());
        if (tb.MaxLength > 0 && text.Length > tb.MaxLength) return;
        tb.Text = text;
        tb.Select(Math.Min(start + 1, tb.Text.Length), 0);
      }
    }

    /// <summary>Deletes the selection, or the character before the caret, of the focused text box.</summary>
    private void Delete()
    {
      TextBox tb = FocusedTextBox();
      if (tb == null) return;
      int start = tb.SelectionStart, len = tb.SelectionLength;
      if (len == 0 && start > 0) { start--; len = 1; }
      if (len == 0) return;
      tb.Text = tb.Text.Remove(start, len);
      tb.Select(Math.Min(start, tb.Text.Length), 0);
    }

    internal void PaintKeys(Graphics g)
    {
      if (ActKeyboard == null) return;
      System.Collections.Generic.List<ClassKeyboard> chain = new System.Collections.Generic.List<ClassKeyboard>();
      for (ClassKeyboard k = ActKeyboard; k != null; k = k.parent) chain.Insert(0, k);
      foreach (ClassKeyboard kb in chain)
        foreach (ClassKey k in kb.keys)
          if (k.X < 240) PaintKey(g, kb, k);
    }

    private void PaintKey(Graphics g, ClassKeyboard kb, ClassKey k)
    {
      Rectangle r = KeyRect(k);
      bool down = k == pressed;
      string text = k.Text1;
      if (k.Index >= 0 && k.Name == null)
      {
        int i = kb.BookIndex(k);
        text = i >= 0 ? (string)kb.texts.GetValue(i) : "";
      }
      else if (k.Name == null && shift) text = k.Text2;
      using (Brush back = new SolidBrush(down ? Color.DimGray : Color.Gainsboro))
        g.FillRectangle(back, r);
      g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width - 1, r.Height - 1);
      Bitmap icon = down && k.Icon_Pressed != null ? k.Icon_Pressed : k.Icon;
      bool hasText = !string.IsNullOrEmpty(text);
      if (icon != null)
      {
        int w = Math.Min(icon.Width, r.Width), h = Math.Min(icon.Height, hasText ? r.Height * 2 / 3 : r.Height);
        g.DrawImage(icon, new Rectangle(r.X + (r.Width - w) / 2, r.Y + (hasText ? 1 : (r.Height - h) / 2), w, h));
        r = hasText ? new Rectangle(r.X, r.Y + h, r.Width, r.Height - h) : r;
      }
      if (!hasText) return;
      bool left = (k.Flags & 32) != 0 || (k.Index >= 0 && k.Flags == 1);
      using (StringFormat sf = new StringFormat { Alignment = left ? StringAlignment.Near : StringAlignment.Center, LineAlignment = StringAlignment.Center })
      using (Font f = (k.Flags & 32) != 0 ? new Font(FontFamily.GenericMonospace, 8f) : new Font(Font.FontFamily, 8f, (k.Flags & 770) == 770 ? FontStyle.Bold : FontStyle.Regular))
      using (Brush fore = new SolidBrush(down ? Color.White : Color.Black))
        g.DrawString(text, f, fore, r, sf);
    }

    /// <summary>The drawing surface; it is not selectable, so a tap leaves the focus where it is.</summary>
    private class KeybPanel : Panel
    {
      private readonly FormKeyb form;
      public KeybPanel(FormKeyb form)
      {
        this.form = form;
        TabStop = false;
        SetStyle(ControlStyles.Selectable, false);
        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
      }
      protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); form.PaintKeys(e.Graphics); }
      protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (e.Button == MouseButtons.Left) form.TapDown(e.Location); }
      protected override void OnMouseUp(MouseEventArgs e) { base.OnMouseUp(e); if (e.Button == MouseButtons.Left) form.TapUp(e.Location); }
    }
  }
}

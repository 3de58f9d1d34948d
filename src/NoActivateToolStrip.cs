/*
 * A ToolStrip that takes focus whenever an item is clicked. When noActivate is set, it turns an
 * activate-and-eat answer to mouse activation into plain activate, so the first click on an
 * inactive window still reaches the strip.
 */
using System;
using System.Windows.Forms;

public sealed class NoActivateToolStrip : ToolStrip
{
    private const int WM_MOUSEACTIVATE = 0x21;
    private const int MA_ACTIVATE = 1;
    private const int MA_ACTIVATEANDEAT = 2;

    private bool noActivate;

    public NoActivateToolStrip()
    {
    }

    public bool GetNoActivate()
    {
        return noActivate;
    }

    public void SetNoActivate(bool value)
    {
        noActivate = value;
    }

    protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
    {
        this.Focus();
        base.OnItemClicked(e);
    }

    protected override void WndProc(ref Message m)
    {
        base.WndProc(ref m);
        if (noActivate && m.Msg == WM_MOUSEACTIVATE && m.Result == (IntPtr)MA_ACTIVATEANDEAT)
        {
            m.Result = (IntPtr)MA_ACTIVATE;
        }
    }
}

using System;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// The states of a control in which its tooltip is meant to be shown.
/// </summary>
[Flags]
public enum ControlFlags
{
    None = 0,
    Enabled = 1,
    Disabled = 2
}

/// <summary>
/// A ToolTip set up by ToolTipDefaults, which also gives tree nodes and tool strip items their tips.
/// </summary>
public class ConfiguredToolTip : ToolTip
{
    public ConfiguredToolTip()
    {
    }

    public ConfiguredToolTip(IContainer container) : base(container)
    {
    }

    public void SetToolTip(TreeNode node, string caption)
    {
        node.ToolTipText = caption;
        if (node.TreeView != null)
        {
            node.TreeView.ShowNodeToolTips = true;
        }
    }

    public void SetToolTip(ToolStripItem item, string caption)
    {
        item.ToolTipText = caption;
    }

    public void SetToolTip(Control control, string caption, ControlFlags flags)
    {
        SetToolTip(control, caption);
    }

    public void SetHint(Control control, string caption)
    {
        SetToolTip(control, caption);
    }

    public void AssignToolTip(Control control, string caption)
    {
        SetToolTip(control, caption);
    }

    public void SetToolTipText(Control control, string caption)
    {
        SetToolTip(control, caption);
    }
}

/*
 * Holds the state of one command (its enabled and checked flags, caption, image, icon color and
 * execute handlers) and after each change calls the matching method on the attached tracker, if
 * there is one. When the component is disposed it asks the tracker's menu item controller to
 * remove it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

[ToolboxItem(false)]
[DefaultEvent("Execute")]
public sealed class CommandComponent : Component
{
	/// <summary>
	/// Stays null until it is set from outside this class; while it is null, every setter only
	/// stores its value.
	/// </summary>
	internal CommandBinder tracker;

	private bool				_Enabled	= true;
    private string				_Caption	= string.Empty;
    private bool				_Checked;
	private Image				_Image;
    private Color				_IconColor	= Color.White;
	internal EventHandler		ExecuteHandler;

	public CommandComponent()
	{
		// Hooked in the constructor so that removal from the menu happens whenever the Disposed
		// event is raised.
		Disposed += new EventHandler(
			delegate(object sender, EventArgs e)
				{
					if (tracker != null)
						tracker.GetMenuItemController().RemoveMenuItem(this);                    
				}
			);
	}

	public bool GetEnabled()
	{
		return _Enabled;
	}

	public void SetEnabled(bool value)
	{
		_Enabled = value;
		if (tracker != null)
			tracker.EnabledMenuItem(this);
	}

	public bool GetChecked()
	{
		return _Checked;
	}

	public void SetChecked(bool value)
	{
		_Checked = value;
		if (tracker != null)
		{
			tracker.DefaultMenuItem(this);
		}
	}

	public string GetCaption()
	{
		return _Caption;
	}

	public void SetCaption(string value)
	{
        _Caption = value;
        if (tracker != null)
            tracker.CaptionMenuItem(this);
	}

	public Image GetIcon()
	{
		return _Image;
	}

	public void SetIcon(Image value)
	{
		_Image = value;
        if (tracker != null)
            tracker.ImageMenuItem(this);
	}

	public Color GetIconColor()
	{
		return this._IconColor;
	}

	public void SetIconColor(Color value)
	{
		this._IconColor = value;
        if (tracker != null)
            tracker.BackColorMenuItem(this);
	}

	public void AddExecuteHandler(EventHandler handler)
	{
		// The field is changed before the tracker is called, the same order every setter here
		// uses.
		ExecuteHandler += handler;
		if (tracker != null)
			tracker.AddClickMenuItem(this);
	}

	public void RemoveExecuteHandler(EventHandler handler)
	{
		ExecuteHandler -= handler;
		if (tracker != null)
			tracker.AddClickMenuItem(this);
	}
}

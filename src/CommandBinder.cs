/*
 * Keeps a map from each component to its command; the internal methods push one part of a
 * command's state to every ToolStripItem bound to it. Clicks go through OnItemClick, which looks
 * up the command again, so a rebound item runs its new command. An item's Click is subscribed only
 * while its command has an execute handler, and each rewiring removes the handler before adding it
 * so an item never holds two subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

/// <summary>
/// Binds menu items and tool buttons to CommandComponents: a bound item shows its command's
/// enabled, checked, caption and icon state, and a click on it runs the command's handlers with
/// the item as sender.
/// </summary>
[ToolboxItem(false)]
public sealed class CommandBinder : Component, ISupportInitialize
{
	private readonly EntryCollection commands = new EntryCollection();
	private readonly Dictionary<Component, CommandComponent> bindings = new Dictionary<Component, CommandComponent>();

	public CommandBinder(IContainer container)
	{
		container.Add(this);
		commands.SetOwner(this);
	}

	public EntryCollection GetCommands()
	{
		return commands;
	}

	public CommandComponent GetCommand(Component item)
	{
		CommandComponent command;
		if (item != null && bindings.TryGetValue(item, out command))
			return command;
		return null;
	}

	/// <summary>
	/// A null command unbinds the item. Other components are stored too, but they get no click
	/// wiring and GetItems skips them.
	/// </summary>
	public void SetCommand(Component item, CommandComponent command)
	{
		ToolStripItem menuItem = item as ToolStripItem;
		if (menuItem != null)
			menuItem.Click -= OnItemClick;
		if (command == null)
		{
			bindings.Remove(item);
			return;
		}
		bindings[item] = command;
		if (menuItem != null && command.ExecuteHandler != null)
			menuItem.Click += OnItemClick;
	}

	void ISupportInitialize.BeginInit()
	{
	}

	void ISupportInitialize.EndInit()
	{
	}

	internal CommandBinder GetMenuItemController()
	{
		return this;
	}

	/// <summary>
	/// GetItems returns a new list, so removing bindings inside this loop does not change the
	/// dictionary being enumerated.
	/// </summary>
	internal void RemoveMenuItem(CommandComponent command)
	{
		foreach (ToolStripItem item in GetItems(command))
		{
			item.Click -= OnItemClick;
			bindings.Remove(item);
		}
	}

	internal void EnabledMenuItem(CommandComponent command)
	{
		foreach (ToolStripItem item in GetItems(command))
			item.Enabled = command.GetEnabled();
	}

	internal void DefaultMenuItem(CommandComponent command)
	{
		foreach (ToolStripItem item in GetItems(command))
		{
			// Checked exists on menu items and buttons but not on ToolStripItem, so each type is
			// cast; other item kinds are left unchanged.
			if (item is ToolStripMenuItem)
				((ToolStripMenuItem)item).Checked = command.GetChecked();
			else if (item is ToolStripButton)
				((ToolStripButton)item).Checked = command.GetChecked();
		}
	}

	internal void CaptionMenuItem(CommandComponent command)
	{
		foreach (ToolStripItem item in GetItems(command))
			item.Text = command.GetCaption();
	}

	internal void ImageMenuItem(CommandComponent command)
	{
		foreach (ToolStripItem item in GetItems(command))
			item.Image = command.GetIcon();
	}

	internal void BackColorMenuItem(CommandComponent command)
	{
		foreach (ToolStripItem item in GetItems(command))
			item.ImageTransparentColor = command.GetIconColor();
	}

	/// <summary>
	/// Items of a command run it on click only while it has execute handlers.
	/// </summary>
	internal void AddClickMenuItem(CommandComponent command)
	{
		foreach (ToolStripItem item in GetItems(command))
		{
			// Removing an absent handler does nothing, so remove-then-add always leaves zero or
			// one subscription.
			item.Click -= OnItemClick;
			if (command.ExecuteHandler != null)
				item.Click += OnItemClick;
		}
	}

	/// <summary>
	/// A linear scan over all bindings; since the keys are items, each item appears at most once.
	/// </summary>
	private List<ToolStripItem> GetItems(CommandComponent command)
	{
		List<ToolStripItem> items = new List<ToolStripItem>();
		foreach (KeyValuePair<Component, CommandComponent> binding in bindings)
		{
			if (binding.Value == command && binding.Key is ToolStripItem)
				items.Add((ToolStripItem)binding.Key);
		}
		return items;
	}

	/// <summary>
	/// The handler is checked again because it may have been cleared after the item was subscribed.
	/// </summary>
	private void OnItemClick(object sender, EventArgs e)
	{
		CommandComponent command = GetCommand(sender as Component);
		if (command != null && command.ExecuteHandler != null)
			command.ExecuteHandler(sender, e);
	}
}

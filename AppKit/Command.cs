using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// A command the user can give, sent to responders through the CommandRouter.
	/// </summary>
	public class Command : System.Windows.Input.ICommand
	{
		#region Properties
		/// <summary>
		/// The command's title in menus.
		/// </summary>
		public virtual string MenuTitle
		{
			get { return GetType().Name; }
		}

		public virtual string ToolTipText
		{
			get { return MenuTitle.Replace("&", "").TrimEnd('.'); }
		}

		/// <summary>
		/// The name of the undoable operation the command starts, as undo lists show it.
		/// </summary>
		public virtual string OperationName
		{
			get { return ToolTipText; }
		}

		public virtual Image Image
		{
			get { return null; }
		}

		public virtual string KeyTip
		{
			get { return null; }
		}

		public virtual Keys ShortcutKeys
		{
			get { return Keys.None; }
		}

		public virtual CommandControlType PrimaryControlType
		{
			get { return CommandControlType.Button; }
		}

		/// <summary>
		/// The argument a handler gets (CommandContext.Argument) when none is given.
		/// </summary>
		public object DefaultArgument
		{
			get { return mDefaultArgument; }
			set { mDefaultArgument = value; }
		}

		/// <summary>
		/// Sends the command of a menu or tool strip item to the responder it was added for.
		/// </summary>
		public CommandRouter Router
		{
			get { return mRouter; }
		}
		#endregion

		#region Local Data
		private object mDefaultArgument = null;
		private CommandRouter mRouter = null;
		#endregion

		#region Constructors
		public Command()
		{
		}

		public Command(object argument)
		{
			mDefaultArgument = argument;
		}
		#endregion

		#region Menus and Tool Strips
		/// <summary>
		/// Adds the command as a button (or drop-down) to a tool strip, or as an item to a menu bar
		/// or context menu; its click sends the command to the responder.
		/// </summary>
		public ToolStripItem AddTo(IResponder responder, ToolStrip strip)
		{
			ToolStripItem item = CreateItem(responder, strip is MenuStrip || strip is ToolStripDropDownMenu);
			strip.Items.Add(item);
			PostInit(item);
			return item;
		}

		public ToolStripItem AddTo(IResponder responder, ToolStripMenuItem menu)
		{
			ToolStripItem item = CreateItem(responder, true);
			menu.DropDownItems.Add(item);
			PostInit(item);
			return item;
		}

		public ToolStripItem AddTo(IResponder responder, ToolStripDropDown dropDown)
		{
			ToolStripItem item = CreateItem(responder, true);
			dropDown.Items.Add(item);
			PostInit(item);
			return item;
		}

		public static void AddSeparatorTo(ToolStrip strip)
		{
			strip.Items.Add(new ToolStripSeparator());
		}

		public static void AddSeparatorTo(ToolStripMenuItem menu)
		{
			menu.DropDownItems.Add(new ToolStripSeparator());
		}

		/// <summary>
		/// Called once the item is made and added.
		/// </summary>
		public virtual void PostInit(ToolStripItem item)
		{
		}

		/// <summary>
		/// The drop-down of the item; null when it has none.
		/// </summary>
		public ToolStripDropDown GetDropDown(ToolStripItem item)
		{
			ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
			return dropDownItem != null ? dropDownItem.DropDown : null;
		}

		/// <summary>
		/// The update pass: asks the responders of the items' commands whether each is handled,
		/// enabled and checked. An item nobody handles is disabled; a submenu stays enabled.
		/// </summary>
		public static void UpdateItems(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				Command command = item.Tag as Command;
				if (command == null)
					continue;
				ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
				if (dropDownItem != null && dropDownItem.HasDropDownItems && !(dropDownItem.DropDownItems[0].Tag is DialogItem))
				{
					item.Enabled = true;
					continue;
				}
				CommandContext cc = new CommandContext(command, item);
				cc.InUpdate = true;
				bool handled = CommandRouter.Route(command.mRouter.FirstResponder, cc);
				item.Enabled = handled && cc.Enabled;
				if (item is ToolStripMenuItem)
					((ToolStripMenuItem)item).Checked = handled && cc.Checked;
				else if (item is ToolStripButton)
					((ToolStripButton)item).Checked = handled && cc.Checked;
				else if (item is ToolStripDropDownButton && handled && cc.Value != null)
					item.Text = cc.Value.ToString();
			}
		}

		/// <summary>
		/// An image from the resources of the anchor's assembly; null when there is none.
		/// </summary>
		protected static Image LoadImage(Type anchor, string name)
		{
			using (Stream stream = anchor.Assembly.GetManifestResourceStream(name))
				return stream != null ? Image.FromStream(stream) : null;
		}
		#endregion

		#region Helper Functions
		private ToolStripItem CreateItem(IResponder responder, bool inMenu)
		{
			mRouter = new CommandRouter(responder);
			ToolStripItem item;
			if (inMenu)
			{
				ToolStripMenuItem menuItem = new ToolStripMenuItem(MenuTitle, Image);
				if (ShortcutKeys != Keys.None)
					menuItem.ShortcutKeys = ShortcutKeys;
				menuItem.DropDownOpening += delegate { UpdateItems(menuItem.DropDownItems); };
				item = menuItem;
			}
			else if (PrimaryControlType == CommandControlType.Dropdown)
			{
				ToolStripDropDownButton button = new ToolStripDropDownButton(MenuTitle, Image);
				button.DropDownOpening += delegate { LoadListItems(button); };
				item = button;
			}
			else
				item = new ToolStripButton(MenuTitle, Image);
			if (!inMenu && Image != null)
				item.DisplayStyle = ToolStripItemDisplayStyle.Image;
			item.ToolTipText = ToolTipText;
			item.Tag = this;
			if (!(item is ToolStripDropDownButton))
				item.Click += delegate { CommandRouter.TryInvoke(mRouter.FirstResponder, item, this); };
			return item;
		}

		/// <summary>
		/// A list command's drop-down is opening: the update pass with LoadNewItems gives its items
		/// (a drop-down whose handler gives none keeps its own); choosing one sends the command with
		/// the item's value as argument.
		/// </summary>
		private void LoadListItems(ToolStripDropDownButton button)
		{
			CommandContext cc = new CommandContext(this, button);
			cc.InUpdate = true;
			cc.LoadNewItems = true;
			if (!CommandRouter.Route(mRouter.FirstResponder, cc) || cc.Items == null)
				return;
			button.DropDownItems.Clear();
			foreach (DialogItem entry in cc.Items)
			{
				DialogItem chosen = entry;
				ToolStripMenuItem choice = new ToolStripMenuItem(entry.Text);
				choice.Tag = entry;
				choice.Checked = cc.Value != null && entry.Text == cc.Value.ToString();
				choice.Click += delegate
				{
					CommandContext run = new CommandContext(this, choice);
					run.Argument = chosen.Value;
					CommandRouter.Route(mRouter.FirstResponder, run);
					if (button.Owner != null)
						UpdateItems(button.Owner.Items);
				};
				button.DropDownItems.Add(choice);
			}
		}
		#endregion

		#region ICommand Members
		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return true;
		}

		/// <summary>
		/// Sends the command to the main editor (used by the ribbon).
		/// </summary>
		public void Execute(object parameter)
		{
			CommandRouter.TryInvoke(mRouter != null ? mRouter.FirstResponder : Application.Shared.PrimaryEditor, parameter, this);
		}
		#endregion
	}
}

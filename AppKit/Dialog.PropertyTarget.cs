using System;
using System.Windows.Forms;

using TELTATRO.CoreKit;

namespace TELTATRO.AppKit
{
	/// <summary>
	/// The part of Dialog that binds the sync_ controls of a page to the properties of the editor
	/// that hosts it (an IPropertyTarget): a change of a control sets the property at once.
	/// </summary>
	public partial class Dialog
	{
		#region Local Data
		private int mLoadingTarget = 0;
		#endregion

		#region Properties
		/// <summary>
		/// The help topic of the dialog.
		/// </summary>
		public string HelpSystemCSHID { get; set; }
		#endregion

		#region Public Functions
		/// <summary>
		/// Adds the filter "All files (*.*)".
		/// </summary>
		public static void AddFilterAll(FileDialog dlg)
		{
			AddFilterExtensionList(dlg, "All files", "*");
		}

		/// <summary>
		/// The editor this dialog is shown in, found through its parents; null when none.
		/// </summary>
		public Editor FindCallerEditor()
		{
			for (Control c = Parent; c != null; c = c.Parent)
			{
				if (c is Editor)
					return (Editor)c;
			}
			return null;
		}

		/// <summary>
		/// The property path of a control: sync_a_b gives a/b; null for other controls.
		/// </summary>
		public virtual DialogPropertyPath GetSyncName(Control c)
		{
			string name = c.Name;
			if (name == null || !name.StartsWith(SyncPrefix))
				return null;
			return new DialogPropertyPath(name.Substring(SyncPrefix.Length).Split('_'));
		}
		#endregion

		#region Protected Functions
		/// <summary>
		/// The control's value changed: it is set on the editor's property at once.
		/// </summary>
		protected virtual void OnValueChanged(Control c)
		{
			IPropertyTarget target = FindCallerEditor() as IPropertyTarget;
			DialogPropertyPath path = GetSyncName(c);
			if (mLoadingTarget == 0 && target != null && path != null)
			{
				target.SetProperty(path, GetControl(c));
				PropertiesEditor editor = target as PropertiesEditor;
				if (editor != null)
					editor.MarkModified();
			}
			OnUpdateUI(c);
		}

		/// <summary>
		/// Empties a list: the items of a combo box, the rows of a table.
		/// </summary>
		protected void ClearList(Control c)
		{
			if (c is DataGridView)
				((DataGridView)c).Rows.Clear();
			else
				((ComboBox)c).Items.Clear();
		}

		/// <summary>
		/// Adds the item "(default)", which stands for no value.
		/// </summary>
		protected void AddDefaultList(Control c)
		{
			AddList(c, "", "(default)");
		}

		protected void AddList(Control c, string value, string text)
		{
			((ComboBox)c).Items.Add(new DialogItem(value, text));
		}

		/// <summary>
		/// The value of a control: a check box's state, a list's chosen value, else its text.
		/// </summary>
		protected object GetControl(Control c)
		{
			if (c is CheckBox)
				return ((CheckBox)c).Checked;
			ComboBox combo = c as ComboBox;
			if (combo != null && combo.SelectedItem is DialogItem && (combo.DropDownStyle == ComboBoxStyle.DropDownList || combo.Text == combo.SelectedItem.ToString()))
				return ((DialogItem)combo.SelectedItem).Value;
			return c.Text;
		}
		#endregion

		#region Internal Functions (for the hosting PropertiesDialog)
		/// <summary>
		/// Shows the target's values in the sync_ controls and hooks their changes.
		/// </summary>
		internal void LoadFromTarget(IPropertyTarget target, bool hook)
		{
			mLoadingTarget++;
			try
			{
				LoadTargetControls(this, target, hook);
			}
			finally
			{
				mLoadingTarget--;
			}
			OnUpdateUI(null);
		}

		/// <summary>
		/// Shows the value in each control bound to the path.
		/// </summary>
		internal void SetControl(PropertyPath path, object value)
		{
			mLoadingTarget++;
			try
			{
				SetTargetControls(this, path, value);
			}
			finally
			{
				mLoadingTarget--;
			}
			OnSetPath(path, value);
		}

		internal void ShowPage()
		{
			OnDialogVisible(EventArgs.Empty);
		}

		/// <summary>
		/// The page is hidden: its next activation calls OnDialogVisible again.
		/// </summary>
		internal void HidePage()
		{
			mDialogVisible = false;
		}
		#endregion

		#region Helper Functions
		private void LoadTargetControls(Control parent, IPropertyTarget target, bool hook)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Dialog)
					continue;
				DialogPropertyPath path = GetSyncName(c);
				if (path != null)
				{
					SetControlValue(c, target.TryGetProperty(path, target.GetDefaultValue(path, null)));
					if (hook && c is CheckBox)
						((CheckBox)c).CheckedChanged += delegate(object s, EventArgs a) { OnValueChanged((Control)s); };
					else if (hook && (c is TextBoxBase || (c is ComboBox && ((ComboBox)c).DropDownStyle != ComboBoxStyle.DropDownList)))
						c.TextChanged += delegate(object s, EventArgs a) { OnValueChanged((Control)s); };
				}
				LoadTargetControls(c, target, hook);
			}
		}

		private void SetTargetControls(Control parent, PropertyPath path, object value)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is Dialog)
					continue;
				if (path.Equals(GetSyncName(c)))
					SetControlValue(c, value);
				SetTargetControls(c, path, value);
			}
		}

		private static void SetControlValue(Control c, object value)
		{
			string text = value == null ? "" : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
			if (c is CheckBox)
			{
				((CheckBox)c).Checked = text == "True" || text == "true";
				return;
			}
			ComboBox combo = c as ComboBox;
			if (combo != null)
			{
				foreach (object item in combo.Items)
				{
					if (item is DialogItem && Equals(((DialogItem)item).Value, text))
					{
						combo.SelectedItem = item;
						return;
					}
				}
			}
			if (c.Text != text)
				c.Text = text;
		}
		#endregion
	}
}

/*
 * Column header whose caption comes from a translation key or from literal text; while LockText is
 * true, the default, a set key wins and literal text is ignored.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace TALVALIX
{
	public class LabeledColumnHeader : ColumnHeader
	{
		public string HeaderText
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		public string Text_
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Locked headers take literal text only while no key is set, so a translated
				// caption stays.
				if (!this.lockText)
				{
					this.SetDisplayText(value);
				}
				else if (this.textKey == null)
				{
					this.SetDisplayText(value);
				}
			}
		}

		public bool ShouldSerializeText_()
		{
			if (this.TextKey == null && this.Text_ != null)
			{
				return true;
			}
			return false;
		}

		private void SetDisplayText(string text)
		{
			base.Text = text;
		}

		public bool LockText
		{
			get
			{
				return this.lockText;
			}
			set
			{
				this.lockText = value;
			}
		}

		public string TextKey
		{
			get
			{
				return this.textKey;
			}
			set
			{
				// Locked headers skip re-setting the same key; unlocked ones translate again even
				// then.
				if (this.textKey != value || !this.lockText)
				{
					this.textKey = value;
					if (this.textKey == "")
					{
						this.textKey = null;
					}
					string text;
					if (this.textKey != null)
					{
						text = Translation.Translate(this.textKey, null);
					}
					else
					{
						// ControlName returns null, so clearing the key with null or "" clears the
						// caption.
						text = this.ControlName;
					}
					this.SetDisplayText(text);
				}
			}
		}

		[Browsable(false)]
		public string ControlName
		{
			get
			{
				return null;
			}
		}

		public virtual bool ShouldSerializeName()
		{
			return false;
		}

		private string textKey;

		private bool lockText = true;
	}
}

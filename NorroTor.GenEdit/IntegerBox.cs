using System;
using System.Windows.Forms;

namespace NorroTor.GenEdit
{
	/// <summary>
	/// A TextBox for whole numbers: only digits are typed, and the number is kept within
	/// Minimum..Maximum. The text may be left blank, and Value then keeps its last number.
	/// </summary>
	public class IntegerBox : TextBox
	{
		private int Value_ = 0;
		private int Minimum_ = 0;
		private int Maximum_ = int.MaxValue;

		/// <summary>
		/// Raised when Value changes, whether set from code or typed.
		/// </summary>
		public event EventHandler ValueChanged;

		public int Minimum
		{
			get { return Minimum_; }
			set { Minimum_ = value; }
		}

		public int Maximum
		{
			get { return Maximum_; }
			set { Maximum_ = value; }
		}

		public int Value
		{
			get { return Value_; }
			set { Text = Math.Max(Minimum_, Math.Min(Maximum_, value)).ToString(); }
		}

		private void SetValue(int NewValue)
		{
			if (NewValue == Value_)
				return;
			Value_ = NewValue;
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// Editing keys such as Backspace pass; other characters than digits are dropped.
			if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (Text == string.Empty)
				return;
			long Typed;
			if (!long.TryParse(Text, out Typed))
			{
				Text = Value_.ToString();
				return;
			}
			int NewValue = (int)Math.Max(Minimum_, Math.Min(Maximum_, Typed));
			if (NewValue.ToString() != Text)
			{
				// Setting the kept number comes back here once with the text in range.
				Text = NewValue.ToString();
				return;
			}
			SetValue(NewValue);
		}
	}
}

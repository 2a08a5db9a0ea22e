using System;
using System.ComponentModel;
using System.Security.Permissions;

using System.Windows.Forms;
using System.Windows.Forms.Design;

using PdfSharp.Drawing;

namespace Bildfpl.UserControls
{
	// http://www.codeproject.com/KB/edit/numerictextbox.aspx
    public class XUnitNumericUpDown : NumericUpDown
    {
        
		#region fields

        XUnit _selectedUnit;
        bool _parsingTypedText;

        #endregion

        
		#region constructors

        /// <summary>
        /// Decimal.MaxValue keeps parsed values below the Value setter's upper limit, which throws
        /// ArgumentOutOfRangeException (an ArgumentException) otherwise; Minimum stays as set, so
        /// smaller values are still rejected.
        /// </summary>
        public XUnitNumericUpDown()
        {
            //nasty hack to allow down and up buttins to work same as TextChanged event
            Maximum = Decimal.MaxValue;
        }

        #endregion
  
		#region event handlers

        protected override void OnTextBoxTextChanged(object source, EventArgs e)
        {
            // Text set by UpdateEditText must not be parsed back; partial input is parsed silently
            // while typing, and the text typed is not rewritten meanwhile.
            if (ChangingText == false)
            {
                _parsingTypedText = true;
                SetValueFromText(true);
                _parsingTypedText = false;
            }
            base.OnTextBoxTextChanged(source, e);
        }

        private bool SetValueFromText(bool ignoreInvalidValues)
        {
            try
            {
                // The unit typed is kept so the up/down buttons change the number in that unit.
                _selectedUnit = (XUnit)Text;
                Value = (decimal)_selectedUnit.Value;
                return true;
            }
            catch (Exception ex) when (ex is ArgumentException || ex is OverflowException)
            {
                if (ignoreInvalidValues == false)
                {
                    MessageBox.Show("Ungültiger Wert");
                }
                return false;
            }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            _selectedUnit = new XUnit((double) Value, _selectedUnit.Type);
            base.OnValueChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            // Invalid text keeps focus here after the message is shown.
            e.Cancel = !SetValueFromText(false);
            base.OnValidating(e);
        }

        /// <summary>
        /// Base is not called, so the text includes the unit. Text being typed is left as it is.
        /// </summary>
        protected override void UpdateEditText()
        {
            if (_parsingTypedText) return;
            ChangingText = true;
            Text = SelectedUnit.ToString();
        }

        protected override void OnTextBoxKeyDown(object source, KeyEventArgs e)
        {
            base.OnTextBoxKeyDown(source, e);
            if (e.KeyCode == Keys.Return)
            {
                SetValueFromText(false);
            }
        }

        /// <summary>
        /// Left empty so the base digit filter does not block unit letters.
        /// </summary>
        protected override void OnTextBoxKeyPress(object source, KeyPressEventArgs e) 
        {
        }
        
		#endregion

        public XUnit SelectedUnit
        {
            get { return _selectedUnit; }
            set
            {
                _selectedUnit = value;
                Value = (decimal)value.Value;
            }
        }

    }

}

/*
 * A TextBox whose Text setter stores only integers: any value int.TryParse rejects, including null
 * or empty, is stored as "0".
 */
using System.Windows.Forms;
using System.ComponentModel;

namespace Lorbelor
{
    class TextBoxEx : TextBox
    {
        [Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                int vaule = 0;
                int.TryParse(value, out vaule);

                base.Text = vaule.ToString();
            }
        }
    }
}

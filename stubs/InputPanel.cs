// Stand-in for the device's on-screen keyboard, Microsoft.WindowsCE.Forms.InputPanel, which
// these machines lack. It starts hidden; Bounds is an 80-high keyboard along the bottom of the
// 240 x 268 form, and EnabledChanged is raised when Enabled changes.
using System;
using System.Drawing;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel
    {
        private bool enabled;

        public event EventHandler EnabledChanged;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (enabled == value)
                    return;
                enabled = value;
                if (EnabledChanged != null)
                    EnabledChanged(this, EventArgs.Empty);
            }
        }

        public Rectangle Bounds
        {
            get { return new Rectangle(0, 268 - 80, 240, 80); }
        }
    }
}
